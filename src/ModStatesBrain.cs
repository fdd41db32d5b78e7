/*
 * Gathers the player machine's stats and animation state for the mod parts. Start launches
 * FindStatus, which locates the machineStatus component according to
 * commonVariables._currentPlace. Once that status reports the machine and both weapons built,
 * Update recomputes Armor, Dataload, Speed, Cornering, the lock stats and ALLAVO whenever
 * snatchStats is set. Every frame it also derives isAct, isAct2 and isAct3 by ANDing the inspector
 * toggles with the status animation flags. ModPartSelectorVIVID reads the stats and
 * ModStateSpinner reads the act flags.
 */
using UnityEngine;
using System.Collections;

public class ModStatesBrain : MonoBehaviour
{
	// Parameter storages
	public float Armor;
	public float Dataload;
	public float Speed;
	public float Cornering;
	public float LockRange;
	public float LockSpeed;
	public bool ALLAVO;

	// Machine character status
	public machineStatus _status;
	private Transform _transform;

	public bool isLeft;
	public bool isRight;

	/// Toggle the act
	/// It will be individually called in the parent node of the ModStateSpinner's script.
	/// Please toggle with inspector's checkbox.
	/// It takes account OR.
	/// __isAct2 for after the 2nd burst__
	/// __isAct3 for after the final burst__

	[Header("isAct Toggles")]
	public bool _actBst;
	public bool _actFire;
	public bool _actReload;
	public bool _actKamae;
	public bool _actOR;
	public bool _actBrake;
	public bool _actAllavo;
	public bool isAct;

	public bool isAct2;
	public bool _actBst2;
	public bool _actFire2;
	public bool _actReload2;
	public bool _actKamae2;
	public bool _actOR2;
	public bool _actBrake2;
	public bool _actAllavo2;

	public bool isAct3;
	public bool _actBst3;
	public bool _actFire3;
	public bool _actReload3;
	public bool _actKamae3;
	public bool _actOR3;
	public bool _actBrake3;
	public bool _actAllavo3;


	/// <summary>
	/// Keeps FindStatus from running twice at once, since Update can start it every frame while the
	/// status is missing.
	/// </summary>
	bool _getStatusLock;
	public bool updateStats = true;
	public float updateInterval = 0.2f;
	
	public bool snatchStats;
	public float _cruiseMod = 2.0f;

	// Start is called before the first frame update
	void Start()
	{
		_transform = transform;
		StartCoroutine(FindStatus());

		if(ModEngine._runningMod)
		{
			// _cruiseMod is only written here; it takes the engine multiplier while the mod is
			// running.
			_cruiseMod = ModEngine._cruiseDataloadMultiplier;
		}
	}

	/// <summary>
	/// Place 2 takes the status from a root child named Player3, and places above 2 take the shared
	/// one from commonVariables. Any other place uses the root's own component, or climbs the
	/// parents one level per frame until one holds a machineStatus. The lock is released half a
	/// second later, and the closing loop only waits for the build to finish without changing
	/// anything.
	/// </summary>
	private IEnumerator FindStatus()
	{
		if(_getStatusLock) yield break;
		_getStatusLock = true;

		if(commonVariables._currentPlace == 2)
		{
			// VR main storage
			GameObject playerChild3 = _transform.root.transform.FindChild("Player3").gameObject;
			_status = playerChild3.GetComponent<machineStatus>();
			isLeft = true;
		}
		else if(commonVariables._currentPlace > 2)
		{
			// Other sku stage
			_status = commonVariables._machineStatus;
			isLeft = true;
		}
		else
		{
			// Custom stage
			if (_transform.root.GetComponent<machineStatus>() != null)
			{
				_status = _transform.root.GetComponent<machineStatus>();
			}
			else
			{
				GameObject playerChild3 = gameObject;
				while(_status == null)
				{
					if (playerChild3.transform.parent.gameObject.GetComponent<machineStatus>() != null)
					{
						_status = playerChild3.transform.parent.gameObject.GetComponent<machineStatus>();
						break;
					}
					else
					{
						playerChild3 = playerChild3.transform.parent.gameObject;
					}
					yield return null;
				}
			}
		}
		yield return new WaitForSeconds(0.5f);
		_getStatusLock = false;

		while(!(_status._buildCompMachine && _status._buildCompLWep && _status._buildCompRWep))
		{
			yield return null;
		}
	}

	// Update is called once per frame
	void Update()
	{
		if(_status != null)
		{
			if(_status._buildCompMachine && _status._buildCompLWep && _status._buildCompRWep)
			{
				// Loading Status
				if (commonVariables._currentPlace == 3)
				{
					if (snatchStats)
					{
						// Place 3 builds every stat from playerParameter base values plus their
						// add-ons.
						Armor = playerParameter._maxHealth + playerParameter._addMaxHealth;
						Dataload = playerParameter._currentWeight + playerParameter._addCurrentWeight + playerParameter._wWeightL + playerParameter._wWeightR;
						// Speed is 250 times log10 of thrust*0.3/(Dataload*2)*1200, rounded,
						// floored at 10, then halved above 180 and halved again above 250. For
						// thrust 10000 and Dataload 5000: 3000/10000*1200 = 360, log10 is about
						// 2.556, times 250 rounds to 639, then 180+459*0.5 = 409.5, and
						// 250+159.5*0.5 = 329.75.
						float Speedtemp = Mathf.RoundToInt(Mathf.Log10((playerParameter._thrust + playerParameter._addThrust) * 0.3f / (Dataload * 2.0f) * 1200.0f) * 250.0f);
						if (Speedtemp < 10) Speedtemp = 10;

						if (Speedtemp > 180) Speedtemp = 180 + (Speedtemp - 180) * 0.5f;
						if (Speedtemp > 250) Speedtemp = 250 + (Speedtemp - 250) * 0.5f;
						Speed = Speedtemp;

						// Cornering uses a tenth of the force and a factor of 215, then divides
						// the rounded result by 100 to keep two decimals. Force 10000 with
						// Dataload 5000 gives 120, log10 about 2.079, rounded 447, so 4.47.
						Speedtemp = Mathf.RoundToInt(Mathf.Log10((playerParameter._corneringForce + playerParameter._addCorneringForce) * 0.1f / (Dataload * 2.0f) * 1200.0f) * 215.0f) / 100.0f;
						Cornering = Speedtemp;

						LockRange = playerParameter._lockonRange + playerParameter._addLockonRange;
						LockSpeed = playerParameter._processingSpeed + playerParameter._addProcessingSpeed;

						// ALLAVO is on whenever at least one JKR mod is counted.
						if (ModPlayerParameter._JKRmodCount > 0)
						{
							ALLAVO = true;
						}
						else
						{
							ALLAVO = false;
						}
					}
				}
				else
				{
					if (snatchStats)
					{
						// Outside place 3, Armor and the lock stats come from the status
						// component. Speed and Cornering use only the base thrust and cornering
						// force, without add-ons.
						Armor = _status._maxHealth;
						Dataload = playerParameter._currentWeight + playerParameter._addCurrentWeight + playerParameter._wWeightL + playerParameter._wWeightR;
						float Speedtemp = Mathf.RoundToInt(Mathf.Log10((playerParameter._thrust) * 0.3f / (Dataload * 2.0f) * 1200.0f) * 250.0f);
						float Speedtemp2 = Mathf.RoundToInt(Mathf.Log10((playerParameter._thrust + playerParameter._addThrust) * 0.3f / (((Dataload + playerParameter._addCurrentWeight) * 2.0f)) * 1200.0f) * 250.0f);
						if (Speedtemp < 10) Speedtemp = 10;
						if (Speedtemp2 < 10) Speedtemp2 = 10;

						
						if (Speedtemp > 180) Speedtemp = 180 + (Speedtemp - 180) * 0.5f;
						if (Speedtemp > 250) Speedtemp = 250 + (Speedtemp - 250) * 0.5f;
						if (Speedtemp2 > 180) Speedtemp2 = 180 + (Speedtemp2 - 180) * 0.5f;
						if (Speedtemp2 > 250) Speedtemp2 = 250 + (Speedtemp2 - 250) * 0.5f;
							Speed = Speedtemp;

						Cornering = Mathf.RoundToInt(Mathf.Log10((playerParameter._corneringForce) * 0.1f / (Dataload * 2.0f) * 1200.0f) * 215.0f) / 100.0f;
						LockRange = _status._lockonRange;
						LockSpeed = _status._processingSpeed;

						if (ModPlayerParameter._JKRmodCount > 0 )
						{
							ALLAVO = true;
						}
						else
						{
							ALLAVO = false;
						}
					}
				}

				// Fire, reload and kamae count only on the side set by isLeft or isRight; boost,
				// OR, brake and ALLAVO count on either side.
				this.isAct =
					(_actBst && _status._animBst ) ||
					(_actFire && _status._animFireL && isLeft) ||
					(_actFire && _status._animFireR && isRight) ||
					(_actReload && _status._animReloadL && isLeft) ||
					(_actReload && _status._animReloadR && isRight) ||
					(_actKamae && _status._animKamaeL && isLeft) ||
					(_actKamae && _status._animKamaeR && isRight) ||
					(_actOR && _status._animOr ) ||
					(_actBrake && _status._animBrake) ||
					(_actAllavo && _status._animAllavo)
				;

				this.isAct2 =
					(_actBst2 && _status._animBst ) ||
					(_actFire2 && _status._animFireL && isLeft) ||
					(_actFire2 && _status._animFireR && isRight) ||
					(_actReload2 && _status._animReloadL && isLeft) ||
					(_actReload2 && _status._animReloadR && isRight) ||
					(_actKamae2 && _status._animKamaeL && isLeft) ||
					(_actKamae2 && _status._animKamaeR && isRight) ||
					(_actOR2 && _status._animOr ) ||
					(_actBrake2 && _status._animBrake) ||
					(_actAllavo2 && _status._animAllavo)
				;

				this.isAct3 =
					(_actBst3 && _status._animBst ) ||
					(_actFire3 && _status._animFireL && isLeft) ||
					(_actFire3 && _status._animFireR && isRight) ||
					(_actReload3 && _status._animReloadL && isLeft) ||
					(_actReload3 && _status._animReloadR && isRight) ||
					(_actKamae3 && _status._animKamaeL && isLeft) ||
					(_actKamae3 && _status._animKamaeR && isRight) ||
					(_actOR3 && _status._animOr ) ||
					(_actBrake3 && _status._animBrake) ||
					(_actAllavo3 && _status._animAllavo)
				;
			}
		}

		// Retries the search each frame while the status is missing in places 2 and below; places
		// above 2 are not retried.
		if(commonVariables._currentPlace <= 2 && _status == null)
		{
			StartCoroutine(FindStatus());
		}
	}
}
