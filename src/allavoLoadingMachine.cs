/*
 * Keeps the latest awoken instance in a static field. For BACKTOMAINMENU it loads scene 0, and for
 * any other value it does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class allavoLoadingMachine : MonoBehaviour
{
	public static allavoLoadingMachine _instance;

	void Awake()
	{
		_instance = this;
	}

	public void LoadALLAVO(loadingMachineAction action)
	{
		if (action == loadingMachineAction.BACKTOMAINMENU)
		{
			// The main menu is scene 0.
			SceneManager.LoadScene(0);
		}
	}
}
