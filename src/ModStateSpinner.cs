/*
 * Spins this object around its up axis while a chosen act flag on a linked ModStatesBrain is set,
 * and slows it to a stop otherwise. UpdateActBool copies that flag each frame. Update then
 * restarts an acceleration or deceleration coroutine, and both coroutines share currentSpeed.
 */
using UnityEngine;
using System.Collections;

public class ModStateSpinner : MonoBehaviour
{
	public float rotationspeed = 5f; // 回転速度
	public float acceltime = 1.0f; // 加速にかける時間
	public float decceltime = 1.0f; // 減速にかける時間
	// Parameter reference for the ModStatesBrain
	public ModStatesBrain _brain;
	private Transform _transform;
	private Coroutine rotationCoroutine;
	private float currentSpeed;

	// Event-Act Preset toggle
	public bool actBool;
	public bool act2nd;
	public bool act3rd;

	void Start()
	{
		_transform = transform;
	}

	void Update()
	{
		UpdateActBool();

		if (_brain != null)
		{
			if (actBool)
			{
				if (rotationCoroutine != null)
				{
					StopCoroutine(rotationCoroutine);
				}
				// The coroutine is replaced every frame, so usually only its first step runs. Each
				// frame, currentSpeed closes deltaTime/acceltime of the remaining gap, which eases
				// toward the target instead of ramping linearly.
				rotationCoroutine = StartCoroutine(AccelerateToSpeed(rotationspeed, acceltime));
			}
			else
			{
				if (rotationCoroutine != null)
				{
					StopCoroutine(rotationCoroutine);
				}
				rotationCoroutine = StartCoroutine(DecelerateToSpeed(0f, decceltime));
			}
		}
	}

	private void UpdateActBool()
	{
		if (_brain == null) return;

		// act2nd wins over act3rd when both are set; with neither set, the first act flag is used.
		if (act2nd == true)
		{
			actBool = _brain.isAct2;
		}
		else if (act3rd == true)
		{
			actBool = _brain.isAct3;
		}
		else
		{
			actBool = _brain.isAct;
		}
	}

	private IEnumerator AccelerateToSpeed(float targetSpeed, float duration)
	{
		float initialSpeed = currentSpeed;
		float elapsed = 0f;

		while (elapsed < duration)
		{
			elapsed += Time.deltaTime;
			currentSpeed = Mathf.Lerp(initialSpeed, targetSpeed, elapsed / duration);
			_transform.Rotate(Vector3.up, currentSpeed * Time.deltaTime);
			yield return null;
		}

		currentSpeed = targetSpeed;
	}

	private IEnumerator DecelerateToSpeed(float targetSpeed, float duration)
	{
		float initialSpeed = currentSpeed;
		float elapsed = 0f;

		while (elapsed < duration)
		{
			elapsed += Time.deltaTime;
			currentSpeed = Mathf.Lerp(initialSpeed, targetSpeed, elapsed / duration);
			_transform.Rotate(Vector3.up, currentSpeed * Time.deltaTime);
			yield return null;
		}

		currentSpeed = targetSpeed;
	}
}
