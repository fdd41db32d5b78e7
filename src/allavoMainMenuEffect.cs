/*
 * Coroutines that drive an on-screen console overlay, a label (_allavoLabel) inside a GameObject
 * (_allavoConsole). Prompt coroutines stop the music, set _runningLock, show the console, and wait
 * for Enter before starting another coroutine by name. Unlock coroutines set a SaveData flag,
 * print a banner and hand off to ResetConsole after one second. One coroutine plays a longer
 * scripted install animation with escalating screen-distortion effects, then restores the lock,
 * the music and the console itself.
 */
using UnityEngine;
using System.Collections;

public partial class allavoMainMenuEffect : MonoBehaviour {

	IEnumerator ZephSequence() {
		// Writes 1 under the key only while it still reads 0, so later runs skip the save; the
		// same pattern repeats in each unlock coroutine below.
		if (SaveData.GetInt("ZEPH", 0) == 0) {
			SaveData.SetInt("ZEPH", 1);
			SaveData.Save();
		}
		_allavoLabel.text = "\n\n[ffffff][[c29cff]| RESERVED FOR ZEPH'S PRIVATE HEAD |[ffffff]]\n\nPress Enter to exit.";
		yield return new WaitForSeconds(1.0f);
		StartCoroutine(ResetConsole());
		yield return null;
	}

	/// <summary>
	/// Generic install prompt: the text is shown above the Enter hint, and coroutine must name a
	/// method on this MonoBehaviour, because StartCoroutine(string) looks the method up on this
	/// script.
	/// </summary>
	IEnumerator confirmInstall(string text, string coroutine) {
		SoundManager.Instance.StopBGM();
		_runningLock = true;
		_allavoLabel.text = text + "\n\nPress Enter to start the installation.\n\n";
		_allavoConsole.SetActive(true);
		// Polling starts only after this delay, so a Return press during the first 0.2 s is not
		// taken as confirmation.
		yield return new WaitForSeconds(0.2f);

		// Checked once per frame; there is no cancel key here, so the loop ends only on Enter.
		while (true)
		{
			if(Input.GetKeyDown(KeyCode.Return))
			{
				SoundManager.Instance.PlaySE(3);
				StartCoroutine(coroutine);
				yield break;
			}
			yield return null;
		}
	}

	IEnumerator OlekSequence() {
		if (SaveData.GetInt("OLEK", 0) == 0) {
			SaveData.SetInt("OLEK", 1);
			SaveData.Save();
		}
		_allavoLabel.text = "\n\n[ffffff][[c29cff]| RESERVED FOR OLEK'S PRIVATE HEAD |[ffffff]]\n\nPress Enter to exit.";
		yield return new WaitForSeconds(1.0f);
		StartCoroutine(ResetConsole());
		yield return null;
	}

	IEnumerator TavoSequence() {
		if (SaveData.GetInt("TAVO", 0) == 0) {
			SaveData.SetInt("TAVO", 1);
			SaveData.Save();
		}
		_allavoLabel.text = "\n\n[ffffff][[c29cff]| RESERVED FOR TAVO'S PRIVATE HEAD |[ffffff]]\n\nPress Enter to exit.";
		yield return new WaitForSeconds(1.0f);
		StartCoroutine(ResetConsole());
		yield return null;
	}

	/// <summary>
	/// Parameterised form of the fixed unlock coroutines: pass is the SaveData key and name goes
	/// into the banner.
	/// </summary>
	IEnumerator unlockSequence(string pass, string name) {
		if (SaveData.GetInt(pass, 0) == 0) {
			SaveData.SetInt(pass, 1);
			SaveData.Save();
		}
		_allavoLabel.text = "\n\n[ffffff][[c29cff]| " + name + " UNLOCKED |[ffffff]]\n\nPress Enter to exit.";
		yield return new WaitForSeconds(1.0f);
		StartCoroutine(ResetConsole());
		yield return null;
	}

	/// <summary>
	/// Same prompt flow as confirmInstall, but the body is built from the given frame ID and
	/// codename.
	/// </summary>
	IEnumerator hdCheck(string frameID, string codename, string coroutine) {
		SoundManager.Instance.StopBGM();
		_runningLock = true;
		var strResultCLR = "BIOMOCS v2.29-R3\n\n" +
		"[c29cff]Biometric Module Control System[-]\n" +
		"Frame ID: [00ff00]" + frameID + "[-]\n" +
		"Codename: [00ff00]'" + codename + "'[-]";
		_allavoLabel.text = strResultCLR + "\n\nPress Enter to start the installation.\n\n";
		_allavoConsole.SetActive(true);
		yield return new WaitForSeconds(0.2f);

		while (true)
		{
			if(Input.GetKeyDown(KeyCode.Return))
			{
				SoundManager.Instance.PlaySE(3);
				StartCoroutine(coroutine);
				yield break;
			}
			yield return null;
		}
	}

	IEnumerator ptCheckList() {
		_allavoLabel.text = "[ffffff][[c29cff] UNLOCKED SYSTEMS [ffffff]]\n\n";
		// TextLine counts the listed entries and is raised before each SplitText call; for
		// example, two unlocked heads and one part leave it at 3 before the secret checks.
		TextLine = 0;

		// Status arrays are read by the same index as the rows of the locked tables, and column 3
		// of each row supplies the display name.
		for(int i = 0; i < ModLockedModules._headUnlockStatus.Length; i++) {
			if (ModLockedModules._headUnlockStatus[i]) {
				TextLine++;
				_allavoLabel.text += SplitText(ModLockedModules._lockedHeads[i,3]);
			}
		}
		for(int i = 0; i < ModLockedModules._partUnlockStatus.Length; i++) {
			if (ModLockedModules._partUnlockStatus[i]) {
				TextLine++;
				_allavoLabel.text += SplitText(ModLockedModules._lockedParts[i,3]);
			}
		}
		
		// Both entries are guarded by the same check, so they are listed together or not at all.
		if (playerParameter.checkSecretParts01()) {
			TextLine++;
			_allavoLabel.text += SplitText("Blockhead IV");
		}
		if (playerParameter.checkSecretParts01()) {
			TextLine++;
			_allavoLabel.text += SplitText("A-Disintegrator");
		}
		// One red entry per case, which raises TextLine by 3.
		if (playerParameter.checkSecretAllavo()) {
			for(int i = 0; i < 3; i++) {
				TextLine++;
				switch(i) {
				case 0:
					_allavoLabel.text += SplitText("[ff0000]ALLAVO.EXE");
					break;
				case 1:
					_allavoLabel.text += SplitText("[ff0000]Nightmare");
					break;
				case 2:
					_allavoLabel.text += SplitText("[ff0000]Kageri");
					break;
				}
			}
		}

		_allavoLabel.text += "\n\n[ffffff][[c29cff] END ACCESS LIST [ffffff]]\n" +
							"Press Enter to exit.";

		yield return new WaitForSeconds(1.0f);
		StartCoroutine(ResetConsole());
		yield return null;
	}

	IEnumerator GurrenSequence() {
		if (SaveData.GetInt("GURREN", 0) == 0) {
			SaveData.SetInt("GURREN", 1);
			SaveData.Save();
		}
		_allavoLabel.text = "\n\n[ffffff][[c29cff]| GURREN Unlocked |[ffffff]]\n\nPress Enter to exit.";
		yield return new WaitForSeconds(1.0f);
		StartCoroutine(ResetConsole());
		yield return null;
	}

	IEnumerator FelixSequence() {
		if (SaveData.GetInt("FELIX", 0) == 0) {
			SaveData.SetInt("FELIX", 1);
			SaveData.Save();
		}
		_allavoLabel.text = "\n\n[ffffff][[c29cff]| FELIX Unlocked |[ffffff]]\n\nPress Enter to exit.";
		yield return new WaitForSeconds(1.0f);
		StartCoroutine(ResetConsole());
		yield return null;
	}

	/// <summary>
	/// Unlike the other prompts, this one accepts J or Escape to abort, and the abort path clears
	/// the lock, resumes the music and hides the console itself.
	/// </summary>
	IEnumerator KonamiSequence() {
		SoundManager.Instance.StopBGM();
		_runningLock = true;
		_allavoLabel.text = "ALLAVO System Rev.9-2-7ED\n\nPress Enter to start the installation, J or ESC to abort.\n\n";
		_allavoConsole.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		while (true)
		{
			if(Input.GetKeyDown(KeyCode.Return))
			{
				break;
			}
			if(Input.GetKeyDown(KeyCode.J) || Input.GetKeyDown(KeyCode.Escape)) {
				_allavoLabel.text += "\n[ff0000]Installation aborted.[ffffff]";
				yield return new WaitForSeconds(3.0f);

				_runningLock = false;
				SoundManager.Instance.PlayBGM(-1);
				_allavoConsole.SetActive(false);
				yield return null;
				yield break;
			}
			yield return null;
		}
		SoundManager.Instance.PlaySE(16);

		// Three rows of 80 dots; yielding only on even k writes two dots per frame, so each row
		// takes 40 frames.
		for (int j = 0; j < 3; j++) {
			for(int k = 0; k <80; k++) {
				_allavoLabel.text += ".";
				if(k%2==0)
					yield return null;
			}
			_allavoLabel.text += "\n";
		}

		SoundManager.Instance.PlaySE(15);

		// 30 lines of random text. Random.Range with int arguments excludes the max, so each line
		// has 6 to 69 characters, and lines of odd length never yield and appear in a single
		// frame.
		for (int j = 0; j < 30; j++) {
			int RespRand = Random.Range(6,70);
			for(int k = 0; k <RespRand; k++) {
				_allavoLabel.text += rndTextGenerator();
				if(RespRand%2==0)
					yield return null;
			}

			_allavoLabel.text += "\n";
			// Each line moves the label up 0.03 in local space, which is undone at the end by
			// resetting y.
			_allavoLabel.transform.Translate (0, 0.03f, 0);

			if (j >= 20) {
				_vShift.amount = 50;
				_vNoise.amount = 50;
				_vShift.contrast = -0.5f;
				if (j == 20) {
					SoundManager.Instance.PlaySE(9);
				}
			} else if (j >= 10) {
				_vShift.amount = 20;
				_vNoise.amount = 20;
				if (j == 10) {
					SoundManager.Instance.PlaySE(9);
					SoundManager.Instance.PlaySE(15);
				}
			} else if (j >= 4) {
				_vShift.enabled = true;
				_vNoise.enabled = true;
				_vShift.amount = 6;
				_vNoise.amount = 6;
				if (j == 4) {
					SoundManager.Instance.PlaySE(9);
				}
			}
		}
		SoundManager.Instance.StopSE();
		SoundManager.Instance.PlaySE(16);

		// The screen is held near black for 5 s, then shows a 0.3 s burst at full distortion
		// before both effects are zeroed and disabled.
		_vShift.amount = 1;
		_vNoise.amount = 1;
		_vShift.contrast = 0;
		_vShift.brightness = -0.9f;

		yield return new WaitForSeconds(5.0f);

		_vShift.amount = 50;
		_vNoise.amount = 50;
		_vShift.brightness = 0f;
		SoundManager.Instance.PlaySE(9);

		yield return new WaitForSeconds(0.3f);

		_vShift.amount = 0f;
		_vNoise.amount = 0f;
		_vShift.enabled = false;
		_vNoise.enabled = false;

		// Removes the accumulated rise (30 lines × 0.03 = 0.9) and keeps x and z.
		_allavoLabel.transform.localPosition =	new Vector3(
		_allavoLabel.transform.localPosition.x,0f,_allavoLabel.transform.localPosition.z);
		_allavoLabel.text = "Installation Complete.";
		yield return new WaitForSeconds(3.0f);
		_allavoLabel.text = "_-W_-E_-L_-C_-O_-M_-E_-";
		yield return new WaitForSeconds(2.0f);
		_runningLock = false;
		SoundManager.Instance.PlayBGM(-1);
		_allavoConsole.SetActive(false);
		yield return null;
	}
}
