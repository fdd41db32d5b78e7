/// <summary>
/// The actions LoadALLAVO accepts; BACKTOMAINMENU is the only member, and the only one that method
/// acts on.
/// </summary>
public enum loadingMachineAction
{
	BACKTOMAINMENU
}
