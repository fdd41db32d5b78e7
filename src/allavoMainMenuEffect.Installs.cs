/*
 * Shows messages in an in-game console label for secret codes and install sequences, and records
 * one-time unlock flags in SaveData. Most unlock coroutines follow the same steps: set a save key
 * to 1 if it is still 0, write a colored message to _allavoLabel, wait one second, then start
 * ResetConsole. OnInstallBegin and OnInstallBeginHead open the console, wait for Enter and then
 * start a follow-up coroutine by its method name. ModulesInstall builds a list from the unlock
 * status arrays in ModLockedModules. NewALKConsoleBegin plays a timed sequence of messages while
 * raising and then clearing the _vShift and _vNoise amounts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class allavoMainMenuEffect : MonoBehaviour 
{
	public IEnumerator MainMenuJokeCodeStageStart()
	{
		// The key defaults to 0 when absent, and it is written and saved only while still 0, so
		// entering the code again does not save again.
		if (SaveData.GetInt("ZOLA", 0) == 0) {
			SaveData.SetInt("ZOLA", 1);
			SaveData.Save();
		}
		// Bracketed hex tags switch the text color partway through the string, for example from
		// [ffffff] to [c29cff] and back.
		_allavoLabel.text = "\n\n[ffffff][[c29cff]| RESERVED FOR ZOLA'S PRIVATE HEAD |[ffffff]]\n\nPress Enter to exit.";
		// The message stays for at least one second before ResetConsole is started; StartCoroutine
		// returns at once, so this coroutine ends one frame later.
		yield return new WaitForSeconds(1);
		StartCoroutine(ResetConsole());
		yield return null;
	}

	public IEnumerator MainMenuJokeCodeStageIvan()
	{
		if (SaveData.GetInt("DORAN", 0) == 0) {
			SaveData.SetInt("DORAN", 1);
			SaveData.Save();
		}
		_allavoLabel.text = "\n\n[ffffff][[c29cff]| RESERVED FOR DORAN'S PRIVATE HEAD |[ffffff]]\n\nPress Enter to exit.";
		yield return new WaitForSeconds(1);
		StartCoroutine(ResetConsole());
		yield return null;
	}

	public IEnumerator MainMenuJokeCodeStageMir()
	{
		if (SaveData.GetInt("VEKT", 0) == 0) {
			SaveData.SetInt("VEKT", 1);
			SaveData.Save();
		}
		_allavoLabel.text = "\n\n[ffffff][[c29cff]| RESERVED FOR VEKT'S PRIVATE HEAD |[ffffff]]\n\nPress Enter to exit.";
		yield return new WaitForSeconds(1);
		StartCoroutine(ResetConsole());
		yield return null;
	}

	/// <summary>
	/// The pass argument is the save key and name goes into the message, so unlockCheck("K",
	/// "Sword") shows "| Sword UNLOCKED |".
	/// </summary>
	public IEnumerator unlockCheck(string pass,string name)
	{
		if (SaveData.GetInt(pass, 0) == 0) {
		SaveData.SetInt(pass, 1);
		SaveData.Save();
		}
		_allavoLabel.text = "\n\n[ffffff][[c29cff]| "+name+" UNLOCKED |[ffffff]]\n\nPress Enter to exit.";
		yield return new WaitForSeconds(1);
		StartCoroutine(ResetConsole());
		yield return null;
	}

	public IEnumerator OnInstallBeginHead(string frameID,string codename,string coroutine)
	{
		SoundManager.Instance.StopBGM();
		// The lock is set before the console is shown, and none of these methods clears it.
		_runningLock = true;
		// With frameID "A1" and codename "Nova", the header reads "Frame ID: A1" and "Codename:
		// 'Nova'", both in green, with the codename in single quotes.
		string temp = "BIOMOCS v2.29-R3\n\n[c29cff]Biometric Module Control System[-]\nFrame ID: [00ff00]"+frameID+"[-]\nCodename: [00ff00]'"+codename+"'[-]";
		_allavoLabel.text = temp+"\n\nPress Enter to start the installation.\n\n";
		_allavoConsole.SetActive(true);
		// Polling starts only after 0.2 seconds, so an Enter press during that time is not seen.
		yield return new WaitForSeconds(0.2f);
		while(true)
		{
			// GetKeyDown is true only on the frame the key goes down, and the loop yields once per
			// frame until that happens.
			if(Input.GetKeyDown(KeyCode.Return))
			{
				SoundManager.Instance.PlaySE(3);
				// The string overload of StartCoroutine looks up a method on this component by
				// name, so coroutine must exactly match an IEnumerator method name such as
				// "ModulesInstall". The break means each call starts only one coroutine.
				StartCoroutine(coroutine);
				break;
			}
			yield return null;
		}
	}

	public IEnumerator OnInstallBegin(string text,string coroutine)
	{
		SoundManager.Instance.StopBGM();
		_runningLock = true;
		// Same flow as OnInstallBeginHead, except that the caller supplies the whole header text.
		_allavoLabel.text = text+"\n\nPress Enter to start the installation.\n\n";
		_allavoConsole.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		while(true)
		{
			if(Input.GetKeyDown(KeyCode.Return))
			{
				SoundManager.Instance.PlaySE(3);
				StartCoroutine(coroutine);
				break;
			}
			yield return null;
		}
	}

	public IEnumerator ModulesInstall()
	{
		string text = "[ffffff][[c29cff] UNLOCKED SYSTEMS [ffffff]]\n\n";
		// TextLine is reset here and raised once per appended entry, so it ends equal to the entry
		// count. With two unlocked heads, one part and no secrets, it ends at 3.
		TextLine = 0;
		// The status array length bounds the loop, and column 3 of the matching row supplies the
		// entry text, so _lockedHeads needs at least that many rows.
		for (int i = 0; i < ModLockedModules._headUnlockStatus.Length; i++)
		{
			if (ModLockedModules._headUnlockStatus[i])
			{
				TextLine++;                
				text += SplitText(ModLockedModules._lockedHeads[i, 3]);
			}
		}
		for (int i = 0; i < ModLockedModules._partUnlockStatus.Length; i++)
		{
			if (ModLockedModules._partUnlockStatus[i])
			{
				TextLine++;
				text += SplitText(ModLockedModules._lockedParts[i, 3]);
			}
		}
		// Entries are appended in a fixed order: heads by index, then parts by index, then the
		// secret entries.
		if(playerParameter.checkSecretParts01()){
			TextLine++;
			text += SplitText("Blockhead IV");
		}
		if(playerParameter.checkSecretParts01()){
			TextLine++;
			text += SplitText("A-Disintegrator");
		}
		if(playerParameter.checkSecretAllavo())
		{
			// The three ALLAVO entries are added as a fixed group in this order, adding 3 to
			// TextLine.
			for(int i = 0; i < 3; i++)
			{
				TextLine++;
				switch(i){
					case 0:
						text += SplitText("[ff0000]ALLAVO.EXE");
						break;
					case 1:
						text += SplitText("[ff0000]Nightmare");
						break;
					case 2:
						text += SplitText("[ff0000]Kageri");
						break;
				}
			}
		}
		// The footer is added after all entries, and the label is written only once, with the
		// finished list.
		_allavoLabel.text = text+"\n\n[ffffff][[c29cff] END ACCESS LIST [ffffff]]\nPress Enter to exit.";
		yield return new WaitForSeconds(1);
		StartCoroutine(ResetConsole());
		yield return null;
	}

	public IEnumerator GurrenInstall()
	{
		if (SaveData.GetInt("GURREN", 0) == 0) {
		SaveData.SetInt("GURREN", 1);
		SaveData.Save();
		}
		_allavoLabel.text = "\n\n[ffffff][[c29cff]| GURREN Unlocked |[ffffff]]\n\nPress Enter to exit.";
		yield return new WaitForSeconds(1);
		StartCoroutine(ResetConsole());
		yield return null;
	}

	public IEnumerator FelixInstall()
	{
		if (SaveData.GetInt("FELIX", 0) == 0) {
		SaveData.SetInt("FELIX", 1);
		SaveData.Save();
		}
		_allavoLabel.text = "\n\n[ffffff][[c29cff]| FELIX Unlocked |[ffffff]]\n\nPress Enter to exit.";
		yield return new WaitForSeconds(1);
		StartCoroutine(ResetConsole());
		yield return null;
	}

	public IEnumerator ResonatorInstall()
	{
		if (SaveData.GetInt("DORAN", 0) == 0) {
		SaveData.SetInt("DORAN", 1);
		SaveData.Save();
		}
		_allavoLabel.text = "\n\n[ffffff][[c29cff]| ALKAIN SLEEVES RESONATOR PROJECT ACCESS GRANTED, SHALL THE INDIGO SKY AND VERDANT EYES GUIDE YOU THROUGH THE ECLIPSE AND PALE VOID |[ffffff]]\n\nPress Enter to exit.";
		yield return new WaitForSeconds(1);
		StartCoroutine(ResetConsole());
		yield return null;
	}

	public IEnumerator ornatusInstall()
	{
		if (SaveData.GetInt("DORAN", 0) == 0) {
		SaveData.SetInt("DORAN", 1);
		SaveData.Save();
		}
		_allavoLabel.text = "\n\n[ffffff][[c29cff]| ALKAIN SLEEVES ORNATUS PROJECT ACCESS GRANTED, SHALL THE INDIGO SKY AND VERDANT EYES GUIDE YOU THROUGH THE ECLIPSE AND PALE VOID |[ffffff]]\n\nPress Enter to exit.";
		yield return new WaitForSeconds(1);
		StartCoroutine(ResetConsole());
		yield return null;
	}

	public IEnumerator ornatusInstall_v95()
	{
		if (SaveData.GetInt("DORAN", 0) == 0) {
		SaveData.SetInt("DORAN", 1);
		SaveData.Save();
		}
		// The flag logic matches ornatusInstall; only the markup and wording of the message
		// differ.
		_allavoLabel.text = "\n\n[ffffff][[c29cff]| ALKAIN SLEEVES ORNATUS PROJECT ACCESS GRANTED, SHALL THE [c29cff]INDIGO SKY[ffffff] AND [00FF00]VERDANT EYES[ffffff] GUIDE YOU UNDER THE [b]RINGED SUN[/b] AND [b]PALE VOID[/b] |[ffffff]]\n\nPress Enter to exit.";
		yield return new WaitForSeconds(1);
		StartCoroutine(ResetConsole());
		yield return null;
	}

	public IEnumerator ornatusInstall_v3()
	{
		if (SaveData.GetInt("DORAN", 0) == 0) {
		SaveData.SetInt("DORAN", 1);
		SaveData.Save();
		}
		_allavoLabel.text = "\n\n[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] ORNATUS PROJECT ACCESS GRANTED, SHALL THE [c29cff]INDIGO SKY[ffffff] AND [00FF00]VERDANT EYES[ffffff] GUIDE YOU UNDER THE [b]RINGED SUN[/b] AND [b]PALE VOID[/b] |[ffffff]]\n\nPress Enter to exit.";
		yield return new WaitForSeconds(1);
		StartCoroutine(ResetConsole());
		yield return null;
	}

	public IEnumerator NewALKConsoleBegin()
	{
		_vShift.enabled = true;
		_vNoise.enabled = true;
		_vShift.amount = 0.1f;
		_vNoise.amount = 0.1f;
		_allavoLabel.text = "Registering bio-signature...";
		yield return new WaitForSeconds(1);
		// Integer Random.Range excludes its maximum, so a and b fall in 1000 to 9998 and c is an
		// uppercase letter 'A' to 'Z'. For example, a = 1234, c = 'K' and b = 5678 give
		// "1234K5678".
		int a = Random.Range(1000, 9999);
		int b = Random.Range(1000, 9999);
		char c = (char)Random.Range(65, 91);
		_vNoise.amount = 0.2f;
		_allavoLabel.text = "Timeline Check: "+a.ToString()+c.ToString()+b.ToString();
		yield return new WaitForSeconds(1);
		string[] ts = new string[]{"UNKNOWN", "ALKAINE SCHISM", "ORNATUS MANIFESTATION","ALKAINE EMPIRE","ALKAINE DISSOLUTION","ERADICATION","ASCENSION"};
		// The upper bound ts.Length is excluded, so the index runs from 0 to 6 and any of the
		// seven entries can be picked.
		string f = ts[Random.Range(0, ts.Length)];
		_vShift.amount = 0.3f;
		_vNoise.amount = 0.3f;
		_allavoLabel.text = "Checking future events...: [FF0000]"+f+"[ffffff]";
		yield return new WaitForSeconds(1.5f);
		_allavoLabel.text = "Future Event: "+f+"\nPlease wait while SYS.PROTO_|-ORN is installed into your mainframe system.";
		yield return new WaitForSeconds(1);
		_vShift.amount = 0.5f;
		_vNoise.amount = 0.5f;
		// Ten frames of 0.1 seconds each cycle the spinner through i % 4, so i = 9 shows "-". The
		// loop takes about one second.
		for(int i = 0; i < 10; i++)
		{
			_allavoLabel.text = "Installing SYS.PROTO_|-ORN - "+new string[]{"/","-","\\","|"}[i % 4];
			yield return new WaitForSeconds(0.1f);
		}
		// The amounts return to zero, but both components stay enabled.
		_vShift.amount = 0;
		_vNoise.amount = 0;
		_allavoLabel.text = "SYS.PROTO_|-ORN installation complete.";
		yield return new WaitForSeconds(0.5f);
		_allavoLabel.text = "SHALL THE [c29cff]INDIGO SKY[ffffff] AND [00FF00]VERDANT EYES[ffffff] GUIDE YOU UNDER THE [b]RINGED SUN[/b] AND [b]PALE VOID[/b] |[ffffff]]\n\nPress Enter to exit.";
		yield return new WaitForSeconds(1);

		// The ALK flag is saved only after every wait above has finished, so stopping this
		// coroutine earlier leaves the flag unset.
		if (SaveData.GetInt("ALK", 0) == 0) {
			SaveData.SetInt("ALK", 1);
			SaveData.Save();
		}
		StartCoroutine(ResetConsole());
		yield return null;
	}
}
