/*
 * Picks which part variant to show in each of seven part groups, based on the stats a
 * ModStatesBrain publishes. Start caches the brain component and its refresh interval. After that,
 * Update polls: when the brain's updateStats flag is on and the interval has passed, UpdateParts
 * reads the current stats and runs one decision tree per group. Toggle then keeps only the chosen
 * object of a group active.
 */
using UnityEngine;

public class ModPartSelectorVIVID : MonoBehaviour
{
	public GameObject	ModStatesBrain;

	public GameObject	C1, C2, C3, C4;
	public GameObject	V1, V2, V3, V4, V0;
	public GameObject	S1, S2, S3;
	public GameObject	J1, J2, J3, J4, J5, J6, J7;
	public GameObject	B1, B2, B3, B4, B5;
	public GameObject	A1, A2, A3, A4, A5, A6, A7, A8, A0;
	public GameObject	E1, E2, E3;

	private ModStatesBrain ModStatesBrainComponent;
	private float updateInterval;
	private float nextUpdateTime;

	void Start()
	{
		if (ModStatesBrain != null)
		{
			ModStatesBrainComponent = ModStatesBrain.GetComponent<ModStatesBrain>();
			if (ModStatesBrainComponent != null)
			{
				// The interval is copied once, so later changes to the brain's updateInterval have
				// no effect here. If the brain object or its component is missing, the component
				// stays null and Update never refreshes parts.
				updateInterval = ModStatesBrainComponent.updateInterval;
				nextUpdateTime = Time.time + updateInterval;
			}
		}
	}

	void Update()
	{
		if (ModStatesBrainComponent != null && ModStatesBrainComponent.updateStats)
		{
			if (Time.time >= nextUpdateTime)
			{
				UpdateParts();
				nextUpdateTime = Time.time + updateInterval;
			}
		}
	}

	/// <summary>
	/// Each group's index comes from nested conditionals on the stat snapshot. For example, Speed
	/// 230 with ALLAVO false and Dataload 30000 gives the accelerator group index 1, so only C2
	/// stays on. LockRange 90 gives the autobalancer index 8, which shows A0.
	/// </summary>
	void UpdateParts()
	{
		float Armor = ModStatesBrainComponent.Armor;
		float Dataload = ModStatesBrainComponent.Dataload;
		float Speed = ModStatesBrainComponent.Speed;
		float Cornering = ModStatesBrainComponent.Cornering;
		float LockRange = ModStatesBrainComponent.LockRange;
		float LockSpeed = ModStatesBrainComponent.LockSpeed;
		bool ALLAVO = ModStatesBrainComponent.ALLAVO;

		// Overboost
		// 3 Accelrator
		Toggle(new GameObject[] { C1, C2, C3, C4 },
			Speed > 219
				? ALLAVO ? 3
				: Dataload > 24999 ? 1
				: Dataload < 14999 ? 2
				: 0
			: 0
		);
		// Vernier Thruster
		Toggle(new GameObject[] { V1, V2, V3, V4, V0 },
			ALLAVO
				? Speed > 219 && Cornering > 1.29 && Armor > 24999
					? Armor > 79999 && LockSpeed > 127 ? 3 : 2
					: 1
				: Speed > 219 && Cornering > 1.29 ? 0
				: 4
		);
		// Supporter
		Toggle(new GameObject[] { S1, S2, S3 },
			LockRange > 649 && LockSpeed > 135
				? Cornering > 1.34 ? 2 : 1
				: LockSpeed > 127 && Cornering > 1.19 ? 2
				: 0
		);
		// Jack Rabbit
		Toggle(new GameObject[] { J1, J2, J3, J4, J5, J6, J7 },
			ALLAVO
				? Speed > 219 && Cornering > 1.29
					? Armor > 79999 && LockSpeed > 127 ? 6 : 5
					: 4
				: Armor > 44999
					? Armor > 79999 ? 2 : 1
				: Speed > 219 && Cornering > 1.29 && Armor > 29999 ? 3
				: 0
		);
		// Bypiler
		Toggle(new GameObject[] { B1, B2, B3, B4, B5 },
			Speed > 219 && Cornering > 1.3
				? Armor > 34999
					? ALLAVO && LockRange > 399 ? 4 : 3
				: Dataload < 15999 && Speed > 219 ? 2
				: LockSpeed > 153 ? 1
				: 0
			: 0
		);
		// Autobalancer
		Toggle(new GameObject[] { A1, A2, A3, A4, A5, A6, A7, A8, A0 },
			LockRange > 99
				? LockRange > 149
					? LockRange > 249
						? LockRange > 549
							? LockRange > 749
								? Speed > 219 ? 7 : 6
								: Cornering > 1.29 && LockSpeed < 0.7 ? 5 : Cornering > 1.29 ? 4 : 3
							: LockSpeed > 127 ? 2 : 1
						: 1
					: 0
				: 8
		);
		// Quadruble EQ
		if (Dataload > 13999 && LockRange > 149 && LockSpeed > 127)
		{
			// E3 is only ever switched on here; when the condition fails, it keeps whatever state
			// it already had.
			Toggle(new GameObject[] { E3 }, 0);
		}
		Toggle(new GameObject[] { E1, E2 },
			Armor > 24999 || LockSpeed > 102 ? 1 :
			0
		);
	}

	/// <summary>
	/// An index outside 0..Length-1 would switch the whole group off; every index UpdateParts
	/// passes is in range.
	/// </summary>
	void Toggle(GameObject[] parts, int index)
	{
		for (int i = 0; i < parts.Length; i++)
		{
			parts[i].SetActive(i == index);
		}
	}
}
