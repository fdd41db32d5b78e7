using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class allavoMainMenuEffect : MonoBehaviour {

	/// <summary>
	/// Staged console coroutine: saved flag, lore text, random timeline and future event, progress
	/// count to 100%, completion text, then ResetConsole. About 2 + 1.5 + 2 + 2 + 20×0.2 + 6 + 3 =
	/// 20.5 seconds of scaled game time before the reset starts.
	/// </summary>
	IEnumerator opJKRVIEW()
    {
        // Set the IVAN flag to 1 if it is not set yet
        if (SaveData.GetInt("IVAN", 0) == 0)
        {
            // Only the first run writes; later runs find IVAN already 1 and skip the save.
            SaveData.SetInt("IVAN", 1);
            // Save right after SetInt so the flag persists even if the sequence is cut off before
            // it ends.
            SaveData.Save();
        }

        // Enable visual effects and initialize console text
        _vShift.enabled = true;
        _vNoise.enabled = true;
        _vShift.amount = 1;
        _vNoise.amount = 1;
        string initialText = @"[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] ORNATUS PROJECT ACCESS GRANTED, SHALL THE [c29cff]INDIGO SKY[ffffff] AND [00FF00]VERDANT EYES[ffffff] GUIDE YOU UNDER THE [b]RINGED SUN[/b] AND [b]PALE VOID[/b] |[ffffff]]";
        _allavoLabel.text = initialText;
        SoundManager.Instance.PlaySE(5);

        yield return new WaitForSeconds(2f);

        // Step 1: Generate and flash purely cosmetic timeline info
        string timelineInfo = $"Timeline: {Random.Range(10, 100)}-{Random.Range(1, 10)}-{playerParameter._steamID.Substring(0, 1)}";
        _allavoLabel.text = timelineInfo;
        _vShift.amount = 0.5f;
        _vNoise.amount = 0.5f;
        SoundManager.Instance.PlaySE(6);

        yield return new WaitForSeconds(1.5f);

        // Step 2: Generate and flash cosmetic future event
        string[] eventOptions = { "UNKNOWN", "ALKAINE SCHISM", "ORNATUS MANIFESTATION", "ALKAINE EMPIRE", "ALKAINE DISSOLUTION", "ERADICATION", "ASCENSION" };
        // Int Random.Range(0, Length) yields 0..Length-1, so every entry can be picked and the
        // index stays in bounds. Adding entries needs no other change.
        string futureEvent = eventOptions[Random.Range(0, eventOptions.Length)];
        string eventInfo = $"Future Event: {futureEvent}";
        _allavoLabel.text = eventInfo;
        _vShift.amount = 1;
        _vNoise.amount = 1;
        SoundManager.Instance.PlaySE(7);

        yield return new WaitForSeconds(2f);

        // Step 3: Display message indicating the installation process
        string installationMessage = "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
        _allavoLabel.text = installationMessage;
        _vShift.amount = 2;
        _vNoise.amount = 2;
        SoundManager.Instance.PlaySE(8);

        yield return new WaitForSeconds(2f);

        // Step 4: Simulate installation progress from 5% to 100% in increments of 5%
        for (int i = 0; i < 20; i++)  // 20 iterations for 5% to 100% by 5%
        {
            _allavoLabel.text = $"[ffffff]SYS.PROTO_|-ORN INSTALLATION: {((i + 1) * 5)}% [ffff00]LOADING...[ffffff]";
            // Lerp uses i / 20, not (i + 1) / 20, so the glitch rises from 2 toward 4.85 (i = 19
            // gives 2 + 3 × 0.95) and never reaches 5 inside the loop.
            _vShift.amount = Mathf.Lerp(2, 5, (float)i / 20);
            _vNoise.amount = Mathf.Lerp(2, 5, (float)i / 20);
            SoundManager.Instance.PlaySE(9);

            yield return new WaitForSeconds(0.2f);  // Short delay for each percentage increment
        }

        // Final message when installation is complete
        yield return new WaitForSeconds(6f);
        // Zeroing the amounts calms the screen for the completion text; the effects stay enabled.
        _vShift.amount = 0;
        _vNoise.amount = 0;
        string completeMessage = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n";
        _allavoLabel.text = completeMessage + "[ffffff]SHALL THE [c29cff]INDIGO SKY[ffffff] AND [00FF00]VERDANT EYES[ffffff] GUIDE YOU UNDER THE [b]RINGED SUN[/b] AND [b]PALE VOID[/b] |[ffffff]]\n\nPress Enter to exit.";

        SoundManager.Instance.PlaySE(10);

        yield return new WaitForSeconds(3f);

        // Runs as a separate coroutine on this object, so the reset outlives this one finishing;
        // the yield below only ends this sequence.
        StartCoroutine(ResetConsole());
        yield return null;
    }



    /// <summary>
    /// Same timing and flow as opJKRVIEW, with a shorter opening line and sound 6 for the opening
    /// and completion cues instead of 5 and 10.
    /// </summary>
    IEnumerator opJKRVIEW2()
    {
        // Set the IVAN flag to 1 if it is not set yet
        if (SaveData.GetInt("IVAN", 0) == 0)
        {
            SaveData.SetInt("IVAN", 1);
            SaveData.Save();
        }

        // Enable visual effects and initialize console text
        _vShift.enabled = true;
        _vNoise.enabled = true;
        _vShift.amount = 1;
        _vNoise.amount = 1;
        string initialText = @"[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] ORNATUS PROJECT ACCESS GRANTED |[ffffff]]";
        _allavoLabel.text = initialText;
        SoundManager.Instance.PlaySE(6);

        yield return new WaitForSeconds(2f);

        // Step 1: Generate and flash purely cosmetic timeline info
        string timelineInfo = $"Timeline: {Random.Range(10, 100)}-{Random.Range(1, 10)}-{playerParameter._steamID.Substring(0, 1)}";
        _allavoLabel.text = timelineInfo;
        _vShift.amount = 0.5f;
        _vNoise.amount = 0.5f;
        SoundManager.Instance.PlaySE(6);

        yield return new WaitForSeconds(1.5f);

        // Step 2: Generate and flash cosmetic future event
        string[] eventOptions = { "UNKNOWN", "ALKAINE SCHISM", "ORNATUS MANIFESTATION", "ALKAINE EMPIRE", "ALKAINE DISSOLUTION", "ERADICATION", "ASCENSION" };
        string futureEvent = eventOptions[Random.Range(0, eventOptions.Length)];
        string eventInfo = $"Future Event: {futureEvent}";
        _allavoLabel.text = eventInfo;
        _vShift.amount = 1;
        _vNoise.amount = 1;
        SoundManager.Instance.PlaySE(7);

        yield return new WaitForSeconds(2f);

        // Step 3: Display message indicating the installation process
        string installationMessage = "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
        _allavoLabel.text = installationMessage;
        _vShift.amount = 2;
        _vNoise.amount = 2;
        SoundManager.Instance.PlaySE(8);

        yield return new WaitForSeconds(2f);

        // Step 4: Simulate installation progress from 5% to 100% in increments of 5%
        for (int i = 0; i < 20; i++)  // 20 iterations for 5% to 100% by 5%
        {
            _allavoLabel.text = $"[ffffff]SYS.PROTO_|-ORN INSTALLATION: {((i + 1) * 5)}% [ffff00]LOADING...[ffffff]";
            _vShift.amount = Mathf.Lerp(2, 5, (float)i / 20);
            _vNoise.amount = Mathf.Lerp(2, 5, (float)i / 20);
            SoundManager.Instance.PlaySE(9);

            yield return new WaitForSeconds(0.2f);  // Short delay for each percentage increment
        }

        // Final message when installation is complete
        yield return new WaitForSeconds(6f);
        _vShift.amount = 0;
        _vNoise.amount = 0;
        string completeMessage = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n";
        _allavoLabel.text = completeMessage + "[ffffff]SHALL THE [c29cff]INDIGO SKY[ffffff] AND [00FF00]VERDANT EYES[ffffff] GUIDE YOU UNDER THE [b]RINGED SUN[/b] AND [b]PALE VOID[/b] |[ffffff]]\n\nPress Enter to exit.";

        SoundManager.Instance.PlaySE(6);

        yield return new WaitForSeconds(3f);

        StartCoroutine(ResetConsole());
        yield return null;
    }

    /// <summary>
    /// Same as opJKRVIEW2 except the opening line names a different project.
    /// </summary>
    IEnumerator opJKRVIEW3()
    {
        // Set the IVAN flag to 1 if it is not set yet
        if (SaveData.GetInt("IVAN", 0) == 0)
        {
            SaveData.SetInt("IVAN", 1);
            SaveData.Save();
        }

        // Enable visual effects and initialize console text
        _vShift.enabled = true;
        _vNoise.enabled = true;
        _vShift.amount = 1;
        _vNoise.amount = 1;
        // Verbatim string, so the bracket tags reach the label unchanged for NGUI to read as color
        // and bold markup.
        string initialText = @"[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] STARSEEKER PROJECT ACCESS GRANTED |[ffffff]]";
        _allavoLabel.text = initialText;
        SoundManager.Instance.PlaySE(6);

        yield return new WaitForSeconds(2f);

        // Step 1: Generate and flash purely cosmetic timeline info
        string timelineInfo = $"Timeline: {Random.Range(10, 100)}-{Random.Range(1, 10)}-{playerParameter._steamID.Substring(0, 1)}";
        _allavoLabel.text = timelineInfo;
        _vShift.amount = 0.5f;
        _vNoise.amount = 0.5f;
        SoundManager.Instance.PlaySE(6);

        yield return new WaitForSeconds(1.5f);

        // Step 2: Generate and flash cosmetic future event
        string[] eventOptions = { "UNKNOWN", "ALKAINE SCHISM", "ORNATUS MANIFESTATION", "ALKAINE EMPIRE", "ALKAINE DISSOLUTION", "ERADICATION", "ASCENSION" };
        string futureEvent = eventOptions[Random.Range(0, eventOptions.Length)];
        string eventInfo = $"Future Event: {futureEvent}";
        _allavoLabel.text = eventInfo;
        _vShift.amount = 1;
        _vNoise.amount = 1;
        SoundManager.Instance.PlaySE(7);

        yield return new WaitForSeconds(2f);

        // Step 3: Display message indicating the installation process
        string installationMessage = "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
        _allavoLabel.text = installationMessage;
        _vShift.amount = 2;
        _vNoise.amount = 2;
        SoundManager.Instance.PlaySE(8);

        yield return new WaitForSeconds(2f);

        // Step 4: Simulate installation progress from 5% to 100% in increments of 5%
        for (int i = 0; i < 20; i++)  // 20 iterations for 5% to 100% by 5%
        {
            _allavoLabel.text = $"[ffffff]SYS.PROTO_|-ORN INSTALLATION: {((i + 1) * 5)}% [ffff00]LOADING...[ffffff]";
            _vShift.amount = Mathf.Lerp(2, 5, (float)i / 20);
            _vNoise.amount = Mathf.Lerp(2, 5, (float)i / 20);
            SoundManager.Instance.PlaySE(9);

            yield return new WaitForSeconds(0.2f);  // Short delay for each percentage increment
        }

        // Final message when installation is complete
        yield return new WaitForSeconds(6f);
        _vShift.amount = 0;
        _vNoise.amount = 0;
        string completeMessage = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n";
        _allavoLabel.text = completeMessage + "[ffffff]SHALL THE [c29cff]INDIGO SKY[ffffff] AND [00FF00]VERDANT EYES[ffffff] GUIDE YOU UNDER THE [b]RINGED SUN[/b] AND [b]PALE VOID[/b] |[ffffff]]\n\nPress Enter to exit.";

        SoundManager.Instance.PlaySE(6);

        yield return new WaitForSeconds(3f);

        StartCoroutine(ResetConsole());
        yield return null;
    }

    /// <summary>
    /// Unlike opJKRVIEW–3, steps 1–3 append lines with "\n" instead of replacing the label, so the
    /// opening line, timeline, event and notice build up as one block.
    /// </summary>
    IEnumerator opJKRVIEW5()
    {
        // Set the IVAN flag to 1 if it is not set yet
        if (SaveData.GetInt("IVAN", 0) == 0)
        {
            SaveData.SetInt("IVAN", 1);
            SaveData.Save();
        }

        // Enable visual effects and initialize console text
        _vShift.enabled = true;
        _vNoise.enabled = true;
        _vShift.amount = 1;
        _vNoise.amount = 1;
        _allavoLabel.text = @"[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] STARSEEKER PROJECT ACCESS GRANTED |[ffffff]]";
        SoundManager.Instance.PlaySE(6);

        yield return new WaitForSeconds(2f);

        // Step 1: Append purely cosmetic timeline info on a new line
        string timeline = $"Timeline: {Random.Range(10, 100)}-{Random.Range(1, 10)}-{playerParameter._steamID.Substring(0, 1)}";
        // += keeps the opening line; the label grows by one line each step until the progress loop
        // replaces it.
        _allavoLabel.text += "\n" + timeline;
        _vShift.amount = 0.5f;
        _vNoise.amount = 0.5f;
        SoundManager.Instance.PlaySE(6);

        yield return new WaitForSeconds(1.5f);

        // Step 2: Append a randomly picked cosmetic future event
        string[] events = { "UNKNOWN", "ALKAINE SCHISM", "ORNATUS MANIFESTATION", "ALKAINE EMPIRE", "ALKAINE DISSOLUTION", "ERADICATION", "ASCENSION" };
        _allavoLabel.text += "\n" + $"Future Event: {events[Random.Range(0, events.Length)]}";
        _vShift.amount = 1;
        _vNoise.amount = 1;
        SoundManager.Instance.PlaySE(7);

        yield return new WaitForSeconds(2f);

        // Step 3: Append the installation notice
        _allavoLabel.text += "\n" + "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
        _vShift.amount = 2;
        _vNoise.amount = 2;
        SoundManager.Instance.PlaySE(8);

        yield return new WaitForSeconds(2f);

        // Step 4: Count the installation up to 100% in steps of 5%
        for (int step = 0; step < 20; step++)
        {
            // t = step / 20 runs 0 to 0.95, giving glitch amounts 2 to 4.85, the same curve as the
            // other variants.
            float t = (float)step / 20;
            // Plain assignment, not +=, so the first progress frame wipes the stacked lines from
            // steps 1–3.
            _allavoLabel.text = $"[ffffff]SYS.PROTO_|-ORN INSTALLATION: {((step + 1) * 5)}% [ffff00]LOADING...[ffffff]";
            _vShift.amount = Mathf.Lerp(2, 5, t);
            _vNoise.amount = Mathf.Lerp(2, 5, t);
            SoundManager.Instance.PlaySE(9);

            yield return new WaitForSeconds(0.2f);
        }

        // Completion message after a pause
        yield return new WaitForSeconds(6f);
        _vShift.amount = 0;
        _vNoise.amount = 0;
        // Replaces the whole label, so only the completion text remains for the final 3 seconds.
        _allavoLabel.text = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n" + "[ffffff]SHALL THE [c29cff]INDIGO SKY[ffffff] AND [00FF00]VERDANT EYES[ffffff] GUIDE YOU UNDER THE [b]RINGED SUN[/b] AND [b]PALE VOID[/b] |[ffffff]]\n\nPress Enter to exit.";

        SoundManager.Instance.PlaySE(6);

        yield return new WaitForSeconds(3f);

        StartCoroutine(ResetConsole());
        yield return null;
    }

    /// <summary>
    /// Same stacking behaviour as opJKRVIEW5; differs only in sound 99 for the opening cue.
    /// </summary>
    IEnumerator opJKRVIEW4()
    {
        // Set the IVAN flag to 1 if it is not set yet
        if (SaveData.GetInt("IVAN", 0) == 0)
        {
            SaveData.SetInt("IVAN", 1);
            SaveData.Save();
        }

        // Enable visual effects and initialize console text
        _vShift.enabled = true;
        _vNoise.enabled = true;
        _vShift.amount = 1;
        _vNoise.amount = 1;
        string initialText = @"[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] STARSEEKER PROJECT ACCESS GRANTED |[ffffff]]";
        _allavoLabel.text = initialText;
        SoundManager.Instance.PlaySE(99);

        yield return new WaitForSeconds(2f);

        // Step 1: Generate and flash purely cosmetic timeline info
        string timelineInfo = $"Timeline: {Random.Range(10, 100)}-{Random.Range(1, 10)}-{playerParameter._steamID.Substring(0, 1)}";
        // Appends instead of replacing, so the opening line stays visible above the timeline.
        _allavoLabel.text += "\n" + timelineInfo;
        _vShift.amount = 0.5f;
        _vNoise.amount = 0.5f;
        SoundManager.Instance.PlaySE(6);

        yield return new WaitForSeconds(1.5f);

        // Step 2: Generate and flash cosmetic future event
        string[] eventOptions = { "UNKNOWN", "ALKAINE SCHISM", "ORNATUS MANIFESTATION", "ALKAINE EMPIRE", "ALKAINE DISSOLUTION", "ERADICATION", "ASCENSION" };
        string futureEvent = eventOptions[Random.Range(0, eventOptions.Length)];
        string eventInfo = $"Future Event: {futureEvent}";
        _allavoLabel.text += "\n" + eventInfo;
        _vShift.amount = 1;
        _vNoise.amount = 1;
        SoundManager.Instance.PlaySE(7);

        yield return new WaitForSeconds(2f);

        // Step 3: Display message indicating the installation process
        string installationMessage = "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
        _allavoLabel.text += "\n" + installationMessage;
        _vShift.amount = 2;
        _vNoise.amount = 2;
        SoundManager.Instance.PlaySE(8);

        yield return new WaitForSeconds(2f);

        // Step 4: Simulate installation progress from 5% to 100% in increments of 5%
        for (int i = 0; i < 20; i++)  // 20 iterations for 5% to 100% by 5%
        {
            // This assignment drops the stacked text from steps 1–3; only the progress line shows
            // during the count.
            _allavoLabel.text = $"[ffffff]SYS.PROTO_|-ORN INSTALLATION: {((i + 1) * 5)}% [ffff00]LOADING...[ffffff]";
            _vShift.amount = Mathf.Lerp(2, 5, (float)i / 20);
            _vNoise.amount = Mathf.Lerp(2, 5, (float)i / 20);
            SoundManager.Instance.PlaySE(9);

            yield return new WaitForSeconds(0.2f);  // Short delay for each percentage increment
        }

        // Final message when installation is complete
        yield return new WaitForSeconds(6f);
        _vShift.amount = 0;
        _vNoise.amount = 0;
        string completeMessage = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n";
        _allavoLabel.text = completeMessage + "[ffffff]SHALL THE [c29cff]INDIGO SKY[ffffff] AND [00FF00]VERDANT EYES[ffffff] GUIDE YOU UNDER THE [b]RINGED SUN[/b] AND [b]PALE VOID[/b] |[ffffff]]\n\nPress Enter to exit.";

        SoundManager.Instance.PlaySE(6);

        yield return new WaitForSeconds(3f);

        StartCoroutine(ResetConsole());
        yield return null;
    }
}
