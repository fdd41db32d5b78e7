/*
 * Shows a menu overlay loaded from Resources, hides it about seven seconds after the component
 * starts updating, and plays scripted console sequences on a shared label. Each XInject coroutine
 * writes lines to _allavoLabel while driving the _vShift and _vNoise glitch amounts and sound
 * effects. It then starts ResetConsole, which erases the label one character per frame and finally
 * hides the overlay. HideMenu is where the overlay is removed; both Update and ResetConsole call
 * it, and when no overlay exists it starts an erase pass instead. _menuObject, the label and the
 * two effects are the state these methods share.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class allavoMainMenuEffect : MonoBehaviour
{
	/// <summary>
	/// Unless _stopWorring is set, each enable instantiates the overlay prefab and makes it a
	/// sibling of this object, at the parent's origin with unit scale. The instance is kept in
	/// _menuObject for HideMenu and ResetConsole.
	/// </summary>
	private void OnEnable()
	{
		if (!this._stopWorring)
		{
			this._menuObject = UnityEngine.Object.Instantiate(Resources.Load("ivan/allavoMainMenu"), Vector3.zero, Quaternion.identity) as GameObject;
			// The parent is assigned before the local scale and position, so those two values are
			// measured in the shared parent's space rather than in world space.
			this._menuObject.transform.parent = base.transform.parent;
			this._menuObject.transform.localScale = Vector3.one;
			this._menuObject.transform.localPosition = Vector3.zero;
		}
	}

	/// <summary>
	/// Neither _t nor _done is reset in OnEnable, so the timed hide happens only once per
	/// component. If no overlay exists, HideMenu erases the label instead.
	/// </summary>
	private void Update()
	{
		if (!this._done && this._t >= 7f)
		{
			this.HideMenu();
			this._done = true;
		}
		// Time is added after the check, so the hide fires on the first frame whose earlier
		// accumulated time has already reached 7 s.
		this._t += Time.deltaTime;
	}

	/// <summary>
	/// Each XInject variant runs the same script: greeting, timeline, future event, install notice,
	/// a 200-step countdown, a closing message, then ResetConsole. The variants differ only in
	/// glitch amounts, waits and the LOADING or INJECTING word.
	/// </summary>
	private IEnumerator XInject()
	{
		// The IVAN flag is written and saved only on the first run; later runs leave the stored
		// value alone and skip the Save call.
		if (SaveData.GetInt("IVAN", 0) == 0)
		{
			SaveData.SetInt("IVAN", 1);
			SaveData.Save();
		}
		// Both effects are switched on here and left on, and the closing ResetConsole keeps
		// adjusting the same amounts.
		this._vShift.enabled = true;
		this._vNoise.enabled = true;
		this._vShift.amount = 0f;
		this._vNoise.amount = 0.1f;
		this._allavoLabel.text = "[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] STARSEEKER PROJECT ACCESS GRANTED |[ffffff]]";
		SoundManager.Instance.PlaySE(99);
		yield return new WaitForSeconds(2f);
		// The int overload of Random.Range excludes its maximum, so the numbers run from 10 to 99
		// and from 1 to 9, giving text such as Timeline: 42-7- followed by the first character of
		// _steamID. That string must be non-empty, or Substring throws.
		string timeline = "Timeline: " + UnityEngine.Random.Range(10, 100).ToString() + "-" + UnityEngine.Random.Range(1, 10).ToString() + "-" + playerParameter._steamID.Substring(0, 1);
		this._allavoLabel.text = this._allavoLabel.text + "\n" + timeline;
		// Each 0.1 s spike of shift or noise is cleared before the next wait, which gives a short
		// glitch burst with each new line.
		this._vShift.amount = 10f;
		this._vNoise.amount = 0f;
		SoundManager.Instance.PlaySE(99);
		yield return new WaitForSeconds(0.1f);
		this._vShift.amount = 0f;
		this._vNoise.amount = 0f;
		yield return new WaitForSeconds(1.5f);
		string[] events = new string[]
		{
			"UNKNOWN",
			"ALKAINE SCHISM",
			"ORNATUS MANIFESTATION",
			"ALKAINE EMPIRE",
			"ALKAINE DISSOLUTION",
			"ERADICATION",
			"ASCENSION"
		};
		// Because the upper bound is exclusive, the index runs from 0 to events.Length - 1 and can
		// pick any of the seven entries.
		string futureEvent = "Future Event: " + events[UnityEngine.Random.Range(0, events.Length)];
		this._allavoLabel.text = this._allavoLabel.text + "\n" + futureEvent;
		this._vShift.amount = 0f;
		this._vNoise.amount = 10f;
		SoundManager.Instance.PlaySE(7);
		yield return new WaitForSeconds(0.1f);
		this._vShift.amount = 0f;
		this._vNoise.amount = 0f;
		yield return new WaitForSeconds(2f);
		// This line is appended rather than replacing the text, so the label holds four lines
		// until the countdown overwrites it.
		this._allavoLabel.text = this._allavoLabel.text + "\n" + "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
		this._vShift.amount = 0.2f;
		this._vNoise.amount = 0.2f;
		SoundManager.Instance.PlaySE(8);
		yield return new WaitForSeconds(4f);
		for (int i = 0; i < 200; i++)
		{
			// The shown percentage is (i + 1) * 100 / 200. For example, i = 0 shows 0% and i = 199
			// shows 100%.
			this._allavoLabel.text = "[ffffff]SYS.PROTO_|-ORN INSTALLATION: " + (i + 1) * 100 / 200 + "% [ffff00]LOADING...[ffffff]";
			// Mathf.Lerp clamps i / 20 to 1, so the glitch climbs from 0.25 at i = 0 through about
			// 50.1 at i = 10 and stays at 100 from i = 20 onward.
			this._vShift.amount = Mathf.Lerp(0.25f, 100f, i / 20f);
			this._vNoise.amount = Mathf.Lerp(0.25f, 100f, i / 20f);
			SoundManager.Instance.PlaySE(9);
			// The wait shrinks as 2 / i: i = 0 and i = 1 wait 2 s, i = 2 waits 1 s, and i = 199
			// about 0.01 s. The 200 waits add up to roughly 13.7 s, and once a wait is shorter
			// than a frame each step lasts about one frame.
			yield return new WaitForSeconds(2f / Mathf.Max(1f, i));
			// These cues are checked after the wait, so each one plays just before the label for
			// the next step is shown.
			if (i == 15)
			{
				SoundManager.Instance.PlaySE(16);
			}
			if (i == 20)
			{
				SoundManager.Instance.PlaySE(15);
			}
			if (i == 25)
			{
				SoundManager.Instance.PlaySE(14);
			}
			if (i == 199)
			{
				SoundManager.Instance.PlaySE(15);
			}
		}
		yield return new WaitForSeconds(3f);
		this._vShift.amount = 0.1f;
		this._vNoise.amount = 0f;
		// The whole label is replaced here, so the greeting and the countdown text are gone before
		// the erase pass begins.
		this._allavoLabel.text = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n" + "[ffffff]SHALL THE [00FF00]VERDANT[ffffff] GUIDE YOU UNDER THE [b][c29cff]INDIGO SKY[ffffff][/b] AND [b]RINGED SUN[/b] |[ffffff]]\n\nPress Enter to exit.";
		SoundManager.Instance.PlaySE(6);
		yield return new WaitForSeconds(3f);
		// ResetConsole runs as its own coroutine on this component. This coroutine ends right
		// after starting it, so nothing here waits for the erase.
		base.StartCoroutine(this.ResetConsole());
		yield return null;
	}

	/// <summary>
	/// Same steps as XInject, except that the countdown noise ramps toward -100 instead of 100 and
	/// the closing shift is 0.25 rather than 0.1.
	/// </summary>
	private IEnumerator XInject2()
	{
		if (SaveData.GetInt("IVAN", 0) == 0)
		{
			SaveData.SetInt("IVAN", 1);
			SaveData.Save();
		}
		this._vShift.enabled = true;
		this._vNoise.enabled = true;
		this._vShift.amount = 0f;
		this._vNoise.amount = 0.1f;
		this._allavoLabel.text = "[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] STARSEEKER PROJECT ACCESS GRANTED |[ffffff]]";
		SoundManager.Instance.PlaySE(99);
		yield return new WaitForSeconds(2f);
		string timeline = "Timeline: " + UnityEngine.Random.Range(10, 100).ToString() + "-" + UnityEngine.Random.Range(1, 10).ToString() + "-" + playerParameter._steamID.Substring(0, 1);
		this._allavoLabel.text = this._allavoLabel.text + "\n" + timeline;
		this._vShift.amount = 10f;
		this._vNoise.amount = 0f;
		SoundManager.Instance.PlaySE(99);
		yield return new WaitForSeconds(0.1f);
		this._vShift.amount = 0f;
		this._vNoise.amount = 0f;
		yield return new WaitForSeconds(1.5f);
		string[] events = new string[]
		{
			"UNKNOWN",
			"ALKAINE SCHISM",
			"ORNATUS MANIFESTATION",
			"ALKAINE EMPIRE",
			"ALKAINE DISSOLUTION",
			"ERADICATION",
			"ASCENSION"
		};
		string futureEvent = "Future Event: " + events[UnityEngine.Random.Range(0, events.Length)];
		this._allavoLabel.text = this._allavoLabel.text + "\n" + futureEvent;
		this._vShift.amount = 0f;
		this._vNoise.amount = 10f;
		SoundManager.Instance.PlaySE(7);
		yield return new WaitForSeconds(0.1f);
		this._vShift.amount = 0f;
		this._vNoise.amount = 0f;
		yield return new WaitForSeconds(2f);
		this._allavoLabel.text = this._allavoLabel.text + "\n" + "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
		this._vShift.amount = 0.2f;
		this._vNoise.amount = 0.2f;
		SoundManager.Instance.PlaySE(8);
		yield return new WaitForSeconds(4f);
		for (int i = 0; i < 200; i++)
		{
			this._allavoLabel.text = "[ffffff]SYS.PROTO_|-ORN INSTALLATION: " + (i + 1) * 100 / 200 + "% [ffff00]INJECTING...[ffffff]";
			this._vShift.amount = Mathf.Lerp(0.25f, 100f, i / 20f);
			// With the factor clamped at 1, the noise sits at -100 from i = 20 on, and i = 10
			// gives about -49.9.
			this._vNoise.amount = Mathf.Lerp(0.25f, -100f, i / 20f);
			SoundManager.Instance.PlaySE(9);
			yield return new WaitForSeconds(2f / Mathf.Max(1f, i));
			if (i == 15)
			{
				SoundManager.Instance.PlaySE(16);
			}
			if (i == 20)
			{
				SoundManager.Instance.PlaySE(15);
			}
			if (i == 25)
			{
				SoundManager.Instance.PlaySE(14);
			}
			if (i == 199)
			{
				SoundManager.Instance.PlaySE(15);
			}
		}
		yield return new WaitForSeconds(3f);
		this._vShift.amount = 0.25f;
		this._vNoise.amount = 0f;
		this._allavoLabel.text = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n" + "[ffffff]SHALL THE [00FF00]VERDANT[ffffff] GUIDE YOU UNDER THE [b][c29cff]INDIGO SKY[ffffff][/b] AND [b]RINGED SUN[/b] |[ffffff]]\n\nPress Enter to exit.";
		SoundManager.Instance.PlaySE(6);
		yield return new WaitForSeconds(3f);
		base.StartCoroutine(this.ResetConsole());
		yield return null;
	}

	/// <summary>
	/// Same steps as XInject, except that the countdown glitch is capped at 10 instead of 100 and
	/// the closing shift is 0.25.
	/// </summary>
	private IEnumerator XInject3()
	{
		if (SaveData.GetInt("IVAN", 0) == 0)
		{
			SaveData.SetInt("IVAN", 1);
			SaveData.Save();
		}
		this._vShift.enabled = true;
		this._vNoise.enabled = true;
		this._vShift.amount = 0f;
		this._vNoise.amount = 0.1f;
		this._allavoLabel.text = "[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] STARSEEKER PROJECT ACCESS GRANTED |[ffffff]]";
		SoundManager.Instance.PlaySE(99);
		yield return new WaitForSeconds(2f);
		string timeline = "Timeline: " + UnityEngine.Random.Range(10, 100).ToString() + "-" + UnityEngine.Random.Range(1, 10).ToString() + "-" + playerParameter._steamID.Substring(0, 1);
		this._allavoLabel.text = this._allavoLabel.text + "\n" + timeline;
		this._vShift.amount = 10f;
		this._vNoise.amount = 0f;
		SoundManager.Instance.PlaySE(99);
		yield return new WaitForSeconds(0.1f);
		this._vShift.amount = 0f;
		this._vNoise.amount = 0f;
		yield return new WaitForSeconds(1.5f);
		string[] events = new string[]
		{
			"UNKNOWN",
			"ALKAINE SCHISM",
			"ORNATUS MANIFESTATION",
			"ALKAINE EMPIRE",
			"ALKAINE DISSOLUTION",
			"ERADICATION",
			"ASCENSION"
		};
		string futureEvent = "Future Event: " + events[UnityEngine.Random.Range(0, events.Length)];
		this._allavoLabel.text = this._allavoLabel.text + "\n" + futureEvent;
		this._vShift.amount = 0f;
		this._vNoise.amount = 10f;
		SoundManager.Instance.PlaySE(7);
		yield return new WaitForSeconds(0.1f);
		this._vShift.amount = 0f;
		this._vNoise.amount = 0f;
		yield return new WaitForSeconds(2f);
		this._allavoLabel.text = this._allavoLabel.text + "\n" + "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
		this._vShift.amount = 0.2f;
		this._vNoise.amount = 0.2f;
		SoundManager.Instance.PlaySE(8);
		yield return new WaitForSeconds(4f);
		for (int i = 0; i < 200; i++)
		{
			this._allavoLabel.text = "[ffffff]SYS.PROTO_|-ORN INSTALLATION: " + (i + 1) * 100 / 200 + "% [ffff00]LOADING...[ffffff]";
			// At i = 10 this gives 0.25 + 0.5 * 9.75, about 5.1, and each step from i = 20 on
			// holds 10.
			this._vShift.amount = Mathf.Lerp(0.25f, 10f, i / 20f);
			this._vNoise.amount = Mathf.Lerp(0.25f, 10f, i / 20f);
			SoundManager.Instance.PlaySE(9);
			yield return new WaitForSeconds(2f / Mathf.Max(1f, i));
			if (i == 15)
			{
				SoundManager.Instance.PlaySE(16);
			}
			if (i == 20)
			{
				SoundManager.Instance.PlaySE(15);
			}
			if (i == 25)
			{
				SoundManager.Instance.PlaySE(14);
			}
			if (i == 199)
			{
				SoundManager.Instance.PlaySE(15);
			}
		}
		yield return new WaitForSeconds(3f);
		this._vShift.amount = 0.25f;
		this._vNoise.amount = 0f;
		this._allavoLabel.text = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n" + "[ffffff]SHALL THE [00FF00]VERDANT[ffffff] GUIDE YOU UNDER THE [b][c29cff]INDIGO SKY[ffffff][/b] AND [b]RINGED SUN[/b] |[ffffff]]\n\nPress Enter to exit.";
		SoundManager.Instance.PlaySE(6);
		yield return new WaitForSeconds(3f);
		base.StartCoroutine(this.ResetConsole());
		yield return null;
	}

	/// <summary>
	/// Like XInject2, but the timeline line gets a 0.2 s shift burst with slight negative noise,
	/// and the future event is followed by a second 0.1 s noise flash at -10.
	/// </summary>
	private IEnumerator XInject4()
	{
		if (SaveData.GetInt("IVAN", 0) == 0)
		{
			SaveData.SetInt("IVAN", 1);
			SaveData.Save();
		}
		this._vShift.enabled = true;
		this._vNoise.enabled = true;
		this._vShift.amount = 0f;
		this._vNoise.amount = 0.1f;
		this._allavoLabel.text = "[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] STARSEEKER PROJECT ACCESS GRANTED |[ffffff]]";
		SoundManager.Instance.PlaySE(99);
		yield return new WaitForSeconds(2f);
		string timeline = "Timeline: " + UnityEngine.Random.Range(10, 100).ToString() + "-" + UnityEngine.Random.Range(1, 10).ToString() + "-" + playerParameter._steamID.Substring(0, 1);
		this._allavoLabel.text = this._allavoLabel.text + "\n" + timeline;
		this._vShift.amount = 10f;
		this._vNoise.amount = -0.5f;
		SoundManager.Instance.PlaySE(99);
		yield return new WaitForSeconds(0.2f);
		this._vShift.amount = 0f;
		this._vNoise.amount = 0f;
		yield return new WaitForSeconds(1.5f);
		string[] events = new string[]
		{
			"UNKNOWN",
			"ALKAINE SCHISM",
			"ORNATUS MANIFESTATION",
			"ALKAINE EMPIRE",
			"ALKAINE DISSOLUTION",
			"ERADICATION",
			"ASCENSION"
		};
		string futureEvent = "Future Event: " + events[UnityEngine.Random.Range(0, events.Length)];
		this._allavoLabel.text = this._allavoLabel.text + "\n" + futureEvent;
		this._vShift.amount = 0f;
		this._vNoise.amount = 10f;
		SoundManager.Instance.PlaySE(7);
		yield return new WaitForSeconds(0.1f);
		this._vShift.amount = 0f;
		this._vNoise.amount = -10f;
		yield return new WaitForSeconds(0.1f);
		this._vShift.amount = 0f;
		this._vNoise.amount = 0f;
		yield return new WaitForSeconds(2f);
		this._allavoLabel.text = this._allavoLabel.text + "\n" + "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
		this._vShift.amount = 0.2f;
		this._vNoise.amount = 0.2f;
		SoundManager.Instance.PlaySE(8);
		yield return new WaitForSeconds(4f);
		for (int i = 0; i < 200; i++)
		{
			this._allavoLabel.text = "[ffffff]SYS.PROTO_|-ORN INSTALLATION: " + (i + 1) * 100 / 200 + "% [ffff00]INJECTING...[ffffff]";
			this._vShift.amount = Mathf.Lerp(0.25f, 100f, i / 20f);
			this._vNoise.amount = Mathf.Lerp(0.25f, -100f, i / 20f);
			SoundManager.Instance.PlaySE(9);
			yield return new WaitForSeconds(2f / Mathf.Max(1f, i));
			if (i == 15)
			{
				SoundManager.Instance.PlaySE(16);
			}
			if (i == 20)
			{
				SoundManager.Instance.PlaySE(15);
			}
			if (i == 25)
			{
				SoundManager.Instance.PlaySE(14);
			}
			if (i == 199)
			{
				SoundManager.Instance.PlaySE(15);
			}
		}
		yield return new WaitForSeconds(3f);
		this._vShift.amount = 0.25f;
		this._vNoise.amount = 0f;
		this._allavoLabel.text = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n" + "[ffffff]SHALL THE [00FF00]VERDANT[ffffff] GUIDE YOU UNDER THE [b][c29cff]INDIGO SKY[ffffff][/b] AND [b]RINGED SUN[/b] |[ffffff]]\n\nPress Enter to exit.";
		SoundManager.Instance.PlaySE(6);
		yield return new WaitForSeconds(3f);
		base.StartCoroutine(this.ResetConsole());
		yield return null;
	}

	/// <summary>
	/// Same steps as XInject, except that the countdown glitch ramps across all 200 steps instead
	/// of the first 20 and the closing shift is 0.25.
	/// </summary>
	private IEnumerator XInject5()
	{
		if (SaveData.GetInt("IVAN", 0) == 0)
		{
			SaveData.SetInt("IVAN", 1);
			SaveData.Save();
		}
		this._vShift.enabled = true;
		this._vNoise.enabled = true;
		this._vShift.amount = 0f;
		this._vNoise.amount = 0.1f;
		this._allavoLabel.text = "[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] STARSEEKER PROJECT ACCESS GRANTED |[ffffff]]";
		SoundManager.Instance.PlaySE(99);
		yield return new WaitForSeconds(2f);
		string timeline = "Timeline: " + UnityEngine.Random.Range(10, 100).ToString() + "-" + UnityEngine.Random.Range(1, 10).ToString() + "-" + playerParameter._steamID.Substring(0, 1);
		this._allavoLabel.text = this._allavoLabel.text + "\n" + timeline;
		this._vShift.amount = 10f;
		this._vNoise.amount = 0f;
		SoundManager.Instance.PlaySE(99);
		yield return new WaitForSeconds(0.1f);
		this._vShift.amount = 0f;
		this._vNoise.amount = 0f;
		yield return new WaitForSeconds(1.5f);
		string[] events = new string[]
		{
			"UNKNOWN",
			"ALKAINE SCHISM",
			"ORNATUS MANIFESTATION",
			"ALKAINE EMPIRE",
			"ALKAINE DISSOLUTION",
			"ERADICATION",
			"ASCENSION"
		};
		string futureEvent = "Future Event: " + events[UnityEngine.Random.Range(0, events.Length)];
		this._allavoLabel.text = this._allavoLabel.text + "\n" + futureEvent;
		this._vShift.amount = 0f;
		this._vNoise.amount = 10f;
		SoundManager.Instance.PlaySE(7);
		yield return new WaitForSeconds(0.1f);
		this._vShift.amount = 0f;
		this._vNoise.amount = 0f;
		yield return new WaitForSeconds(2f);
		this._allavoLabel.text = this._allavoLabel.text + "\n" + "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
		this._vShift.amount = 0.2f;
		this._vNoise.amount = 0.2f;
		SoundManager.Instance.PlaySE(8);
		yield return new WaitForSeconds(4f);
		for (int step = 0; step < 200; step++)
		{
			this._allavoLabel.text = "[ffffff]SYS.PROTO_|-ORN INSTALLATION: " + (step + 1) * 100 / 200 + "% [ffff00]LOADING...[ffffff]";
			// In this variant the ramp spans all the steps, so full strength is reached only at
			// the last one. For example, step 99 gives a factor of about 0.5.
			float progress = step / 199f;
			this._vShift.amount = Mathf.Lerp(0.25f, 100f, progress);
			this._vNoise.amount = Mathf.Lerp(0.25f, 100f, progress);
			SoundManager.Instance.PlaySE(9);
			yield return new WaitForSeconds(2f / Mathf.Max(1f, step));
			if (step == 15)
			{
				SoundManager.Instance.PlaySE(16);
			}
			if (step == 20)
			{
				SoundManager.Instance.PlaySE(15);
			}
			if (step == 25)
			{
				SoundManager.Instance.PlaySE(14);
			}
			if (step == 199)
			{
				SoundManager.Instance.PlaySE(15);
			}
		}
		yield return new WaitForSeconds(3f);
		this._vShift.amount = 0.25f;
		this._vNoise.amount = 0f;
		this._allavoLabel.text = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n" + "[ffffff]SHALL THE [00FF00]VERDANT[ffffff] GUIDE YOU UNDER THE [b][c29cff]INDIGO SKY[ffffff][/b] AND [b]RINGED SUN[/b] |[ffffff]]\n\nPress Enter to exit.";
		SoundManager.Instance.PlaySE(6);
		yield return new WaitForSeconds(3f);
		base.StartCoroutine(this.ResetConsole());
		yield return null;
	}

	/// <summary>
	/// Erases the label text one character per frame while i walks in strides of _rMultiplier,
	/// adjusting the glitch and playing sounds as it goes. It then waits 3 s and hides the menu if
	/// the overlay is still there.
	/// </summary>
	private IEnumerator ResetConsole()
	{
		// i moves forward by (int)(i + _rMultiplier), and because i is a whole number that always
		// adds the whole part of _rMultiplier. For example, 1.5 gives 0, 1, 2, 3. _rMultiplier
		// must be at least 1, because its whole part is used as a divisor below.
		int i = 0;
		// Exactly one character goes per frame, so the pass lasts as many frames as the label has
		// characters, markup tags included, whatever _rMultiplier is. An empty label skips
		// straight to the 3 s wait.
		while (this._allavoLabel.text.Length > 0)
		{
			this._allavoLabel.text = this._allavoLabel.text.Remove(this._allavoLabel.text.Length - 1);
			// Both tests compare i with the characters still left. With _rMultiplier 1 and 200
			// characters at the start, this one first holds at i = 34 (165 left) and the next one
			// at i = 100 (99 left).
			if (i >= this._allavoLabel.text.Length * 0.2f)
			{
				// The current amount is the Lerp factor, clamped to 0..1: 0 gives 4, 0.25 gives 3,
				// and 4 gives 0, so once this holds the shift flips between high and 0 on
				// alternate frames.
				this._vShift.amount = Mathf.Lerp(4f, 0f, this._vShift.amount);
			}
			if (i >= this._allavoLabel.text.Length)
			{
				// Again the amount is the factor: a shift of 4 becomes 10 while 0 stays 0. The
				// install sequences leave the noise at 0, so it stays 0 here.
				this._vShift.amount = Mathf.Lerp(0f, 10f, this._vShift.amount);
				this._vNoise.amount = Mathf.Lerp(0f, 10f, this._vNoise.amount);
			}
			// i is always a multiple of the whole part of _rMultiplier, so this sound plays on
			// every frame of the erase.
			if (i % (int)this._rMultiplier == 0)
			{
				SoundManager.Instance.PlaySE(9);
			}
			// These cues fire only when i lands exactly on the product and the text lasts that
			// long. With _rMultiplier 1, the 700 cue needs at least 701 characters at the start,
			// and the 1600 cue needs at least 1601.
			if (i == (int)(700f * this._rMultiplier))
			{
				SoundManager.Instance.PlaySE(16);
			}
			if (i == (int)(800f * this._rMultiplier))
			{
				SoundManager.Instance.PlaySE(15);
			}
			if (i == (int)(900f * this._rMultiplier))
			{
				SoundManager.Instance.PlaySE(14);
			}
			if (i == (int)(1600f * this._rMultiplier))
			{
				SoundManager.Instance.PlaySE(15);
			}
			yield return null;
			i = (int)(i + this._rMultiplier);
		}
		// The overlay is hidden only if it still exists, because HideMenu with no overlay would
		// start another erase pass.
		yield return new WaitForSeconds(3f);
		if (this._menuObject != null)
		{
			this.HideMenu();
		}
	}

	/// <summary>
	/// When no overlay exists, this starts an erase pass instead.
	/// </summary>
	private void HideMenu()
	{
		if (this._menuObject == null)
		{
			base.StartCoroutine(this.ResetConsole());
			return;
		}
		// SetActive(false) hides the overlay at once, since Destroy takes effect only at the end
		// of the frame.
		this._menuObject.SetActive(false);
		UnityEngine.Object.Destroy(this._menuObject);
	}

	/// <summary>
	/// Every sequence writes this label and ResetConsole erases it. Its bracketed color and bold
	/// tags count toward the length that ResetConsole trims.
	/// </summary>
	public UILabel _allavoLabel;

	/// <summary>
	/// Glitch effect whose amount the sequences set, and which ResetConsole also reads as a Lerp
	/// factor.
	/// </summary>
	public VertexShift _vShift;

	public VertexNoise _vNoise;

	/// <summary>
	/// When set, OnEnable creates no overlay, so the timed hide in Update erases the label instead.
	/// </summary>
	public bool _stopWorring;

	public float _wMultiplier;

	/// <summary>
	/// Stride for ResetConsole's counter. Only its whole part matters there, and it must be at
	/// least 1.
	/// </summary>
	public float _rMultiplier;

	/// <summary>
	/// The overlay instance made by OnEnable; it is null when _stopWorring prevented its creation.
	/// </summary>
	private GameObject _menuObject;

	/// <summary>
	/// Seconds accumulated by Update and compared with 7 to time the automatic hide.
	/// </summary>
	private float _t;

	/// <summary>
	/// Set once the automatic hide has run, so Update performs it only once.
	/// </summary>
	private bool _done;

	/// <summary>
	/// Set while a console sequence holds the menu.
	/// </summary>
	public bool _runningLock;

	public GameObject _allavoConsole;

	/// <summary>
	/// Lines listed by the last unlocked-systems list.
	/// </summary>
	public int TextLine;

	/// <summary>
	/// The entry as a line of its own in the console text.
	/// </summary>
	private string SplitText(string text)
	{
		return text + "\n";
	}

	/// <summary>
	/// One random printable character, for the noise rows of the install sequences.
	/// </summary>
	private string rndTextGenerator()
	{
		// The int overload of Random.Range excludes 127, so the codes run from 33 to 126: the
		// visible ASCII characters, without space.
		return ((char)UnityEngine.Random.Range(33, 127)).ToString();
	}
}
