/*
 * Five coroutines each play a timed fake install sequence on _allavoLabel, driving the _vShift and
 * _vNoise amounts and SoundManager sound IDs in step with their waits. All five run the same
 * order: set the IVAN save flag, show a header, append a random Timeline line and a random Future
 * Event line, run a percentage loop that ramps both amounts, then show a closing message and start
 * ResetConsole three seconds later. They differ in the pause before the loop, the loop's length
 * and delay curve, the ramp range and the final sound. All of them write the same label and effect
 * fields, so each assignment replaces whatever another sequence last set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class allavoMainMenuEffect : MonoBehaviour {
    
    /// <summary>
    /// Differs from the exec variants by a 2-second pause before the loop, a fixed 0.2-second step,
    /// a ramp from 2 to 25, and sound 6 at the end instead of 99.
    /// </summary>
    private IEnumerator exampleCommand() {
        // The flag is written and saved only while it still reads 0, which is also the default
        // when the key is missing, so later runs skip the Save call; none of these coroutines
        // reads the value for anything else.
        if(SaveData.GetInt("IVAN", 0) == 0) {
            SaveData.SetInt("IVAN", 1);
            SaveData.Save();
        }
            
            // Both effects are enabled before any amount is set; 0.10 noise with zero shift is the
            // starting level under the header.
            _vShift.enabled = true;
            _vNoise.enabled = true;
            _vShift.amount = 0.00f;
            _vNoise.amount = 0.10f;
            // Bracketed six-digit hex codes in the text switch color and [b]...[/b] marks bold.
            string str = "[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] " +
                         $"STARSEEKER PROJECT ACCESS GRANTED |[ffffff]]";
            _allavoLabel.text = str;
            SoundManager.Instance.PlaySE(99);
            yield return new WaitForSeconds(2f);

            // Integer Random.Range leaves out its upper bound, so the numbers run 10 to 99 and 1
            // to 9, for example "Timeline: 47-3-" followed by the first character of _steamID,
            // which must be non-empty or Substring throws. The line is appended to the header
            // after a newline.
            string randomizedTimeline = $"Timeline: {Random.Range(10, 100)}-{Random.Range(1, 10)}-{playerParameter._steamID.Substring(0, 1)}";
            _allavoLabel.text = $"{_allavoLabel.text}\n{randomizedTimeline}";
            // A 0.1-second spike of shift alone, after which both amounts drop to 0 rather than
            // back to the 0.10 noise set above.
            _vShift.amount = 10f; _vNoise.amount = 0;
            SoundManager.Instance.PlaySE(6);
            yield return new WaitForSeconds(0.1f);
            _vShift.amount = 0; _vNoise.amount = 0;
            yield return new WaitForSeconds(1.5f);

            // Index 0 through Length - 1 gives each of the seven entries an equal chance, so
            // entries can be added or removed without other changes.
            string[] log = new string[] { "UNKNOWN", "ALKAINE SCHISM", "ORNATUS MANIFESTATION", "ALKAINE EMPIRE", "ALKAINE DISSOLUTION", "ERADICATION", "ASCENSION" };
            string logChoice = log[Random.Range(0, log.Length)];
            string randomizedLogChoice = $"Future Event: {logChoice}";
            _allavoLabel.text = $"{_allavoLabel.text}\n{randomizedLogChoice}";
            // Same spike pattern as the Timeline step, but on noise instead of shift.
            _vShift.amount = 0; _vNoise.amount = 10f;
            SoundManager.Instance.PlaySE(7);
            yield return new WaitForSeconds(0.1f);
            _vShift.amount = 0; _vNoise.amount = 0;
            yield return new WaitForSeconds(2f);

            string msg = "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
            _allavoLabel.text = $"{_allavoLabel.text}\n{msg}";
            _vShift.amount = 2f; _vNoise.amount = 2f;
            SoundManager.Instance.PlaySE(8);
            yield return new WaitForSeconds(2f);

            // Twenty steps of 5% reach exactly 100 at i = 19. The ramp factor i / 20 stops at
            // 0.95, so the last step sets both amounts to 2 + 23 * 0.95 = 23.85, not 25. Each pass
            // replaces the whole label, dropping the appended lines, and waits 0.2 s, 4 s in
            // total.
            for (int i = 0; i < 20; i++)
            {
                _allavoLabel.text = $"[ffffff]SYS.PROTO_|-ORN INSTALLATION: {(i + 1) * 5}% [ffff00]LOADING...[ffffff]";
                _vShift.amount = Mathf.Lerp(2, 25, (i / 20f));
                _vNoise.amount = Mathf.Lerp(2, 25, (i / 20f));
                SoundManager.Instance.PlaySE(9);
                yield return new WaitForSeconds(0.2f);
            }
        // The amounts keep their last ramp value through this 6-second hold and only then settle
        // to 0.1 shift and no noise.
        yield return new WaitForSeconds(6F);
        _vShift.amount = 0.1f; _vNoise.amount = 0.00f;
            string msg2 = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n";
            // The closing text replaces the label instead of appending to it.
            _allavoLabel.text = $"{msg2}[ffffff]SHALL THE [c29cff]INDIGO SKY[ffffff] AND [00FF00]VERDANT EYES[ffffff]" +
                          $" GUIDE YOU UNDER THE [b]RINGED SUN[/b] AND [b]PALE VOID[/b] |[ffffff]]\n\n" +
                          $"Press Enter to exit.";
        SoundManager.Instance.PlaySE(6);
        yield return new WaitForSeconds(3f);
        // ResetConsole is started as its own coroutine, not yielded, so this coroutine ends right
        // after the 3-second pause while ResetConsole runs on separately.
        StartCoroutine(ResetConsole());
    }

    /// <summary>
    /// Same steps as exampleCommand, but waits 4 s before the loop, ramps from 0.25 to 100,
    /// shortens each step as the count rises, and ends on sound 99.
    /// </summary>
    private IEnumerator execHardcore() {
        if (SaveData.GetInt("IVAN", 0) == 0) {
            SaveData.SetInt("IVAN", 1);
            SaveData.Save();
        }

        _vShift.enabled = true;
        _vNoise.enabled = true;
        _vShift.amount = 0.00f;
        _vNoise.amount = 0.10f;
        string str = "[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] " +
                     $"STARSEEKER PROJECT ACCESS GRANTED |[ffffff]]";
        _allavoLabel.text = str;
        SoundManager.Instance.PlaySE(99);
        yield return new WaitForSeconds(2f);

        string randomizedTimeline = $"Timeline: {Random.Range(10, 100)}-{Random.Range(1, 10)}-{playerParameter._steamID.Substring(0, 1)}";
        _allavoLabel.text = $"{_allavoLabel.text}\n{randomizedTimeline}";
        _vShift.amount = 10f; _vNoise.amount = 0;
        SoundManager.Instance.PlaySE(6);
        yield return new WaitForSeconds(0.1f);
        _vShift.amount = 0; _vNoise.amount = 0;
        yield return new WaitForSeconds(1.5f);

        string[] log = new string[] { "UNKNOWN", "ALKAINE SCHISM", "ORNATUS MANIFESTATION", "ALKAINE EMPIRE", "ALKAINE DISSOLUTION", "ERADICATION", "ASCENSION" };
        string logChoice = log[Random.Range(0, log.Length)];
        string randomizedLogChoice = $"Future Event: {logChoice}";
        _allavoLabel.text = $"{_allavoLabel.text}\n{randomizedLogChoice}";
        _vShift.amount = 0; _vNoise.amount = 10f;
        SoundManager.Instance.PlaySE(7);
        yield return new WaitForSeconds(0.1f);
        _vShift.amount = 0; _vNoise.amount = 0;
        yield return new WaitForSeconds(2f);

        string msg = "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
        _allavoLabel.text = $"{_allavoLabel.text}\n{msg}";
        _vShift.amount = 2f; _vNoise.amount = 2f;
        SoundManager.Instance.PlaySE(8);
        yield return new WaitForSeconds(4f);

        // The ramp peaks at 0.25 + 99.75 * 0.95 = 94.71 on the last pass, since i / 20 never
        // reaches 1 here.
        for (int i = 0; i < 20; i++)
        {
            _allavoLabel.text = $"[ffffff]SYS.PROTO_|-ORN INSTALLATION: {(i + 1) * 5}% [ffff00]LOADING...[ffffff]";
            _vShift.amount = Mathf.Lerp(0.25f, 100, (i / 20f));
            _vNoise.amount = Mathf.Lerp(0.25f, 100, (i / 20f));
            SoundManager.Instance.PlaySE(9);
            // Mathf.Max keeps the divisor at least 1, so i = 0 and i = 1 both wait 4 s, i = 2
            // waits 2 s and i = 19 about 0.21 s. The loop takes 4 + 4 * (1 + 1/2 + ... + 1/19),
            // about 18.2 s.
            yield return new WaitForSeconds(4f/Mathf.Max(1, i));
        }
        yield return new WaitForSeconds(6F);
        _vShift.amount = 0.1f; _vNoise.amount = 0.00f;
        string msg2 = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n";
        _allavoLabel.text = $"{msg2}[ffffff]SHALL THE [c29cff]INDIGO SKY[ffffff] AND [00FF00]VERDANT EYES[ffffff]" +
                      $" GUIDE YOU UNDER THE [b]RINGED SUN[/b] AND [b]PALE VOID[/b] |[ffffff]]\n\n" +
                      $"Press Enter to exit.";
        SoundManager.Instance.PlaySE(99);
        yield return new WaitForSeconds(3f);
        StartCoroutine(ResetConsole());
    }

    /// <summary>
    /// Step for step the same as execHardcore; writing 100f instead of 100 gives the same float
    /// argument to Lerp.
    /// </summary>
    private IEnumerator execEvolved()
    {
        if (SaveData.GetInt("IVAN", 0) == 0)
        {
            SaveData.SetInt("IVAN", 1);
            SaveData.Save();
        }

        _vShift.enabled = true;
        _vNoise.enabled = true;
        _vShift.amount = 0.00f;
        _vNoise.amount = 0.10f;
        string str = "[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] " +
                     $"STARSEEKER PROJECT ACCESS GRANTED |[ffffff]]";
        _allavoLabel.text = str;
        SoundManager.Instance.PlaySE(99);
        yield return new WaitForSeconds(2f);

        string randomizedTimeline = $"Timeline: {Random.Range(10, 100)}-{Random.Range(1, 10)}-{playerParameter._steamID.Substring(0, 1)}";
        _allavoLabel.text = $"{_allavoLabel.text}\n{randomizedTimeline}";
        _vShift.amount = 10f; _vNoise.amount = 0;
        SoundManager.Instance.PlaySE(6);
        yield return new WaitForSeconds(0.1f);
        _vShift.amount = 0; _vNoise.amount = 0;
        yield return new WaitForSeconds(1.5f);

        string[] log = new string[] { "UNKNOWN", "ALKAINE SCHISM", "ORNATUS MANIFESTATION", "ALKAINE EMPIRE", "ALKAINE DISSOLUTION", "ERADICATION", "ASCENSION" };
        string logChoice = log[Random.Range(0, log.Length)];
        string randomizedLogChoice = $"Future Event: {logChoice}";
        _allavoLabel.text = $"{_allavoLabel.text}\n{randomizedLogChoice}";
        _vShift.amount = 0; _vNoise.amount = 10f;
        SoundManager.Instance.PlaySE(7);
        yield return new WaitForSeconds(0.1f);
        _vShift.amount = 0; _vNoise.amount = 0;
        yield return new WaitForSeconds(2f);

        string msg = "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
        _allavoLabel.text = $"{_allavoLabel.text}\n{msg}";
        _vShift.amount = 2f; _vNoise.amount = 2f;
        SoundManager.Instance.PlaySE(8);
        yield return new WaitForSeconds(4f);

        for (int i = 0; i < 20; i++)
        {
            _allavoLabel.text = $"[ffffff]SYS.PROTO_|-ORN INSTALLATION: {(i + 1) * 5}% [ffff00]LOADING...[ffffff]";
            _vShift.amount = Mathf.Lerp(0.25f, 100f, (i / 20f));
            _vNoise.amount = Mathf.Lerp(0.25f, 100f, (i / 20f));
            SoundManager.Instance.PlaySE(9);
            yield return new WaitForSeconds(4f / Mathf.Max(1, i));
        }
        yield return new WaitForSeconds(6F);
        _vShift.amount = 0.1f; _vNoise.amount = 0.00f;
        string msg2 = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n";
        _allavoLabel.text = $"{msg2}[ffffff]SHALL THE [c29cff]INDIGO SKY[ffffff] AND [00FF00]VERDANT EYES[ffffff]" +
                      $" GUIDE YOU UNDER THE [b]RINGED SUN[/b] AND [b]PALE VOID[/b] |[ffffff]]\n\n" +
                      $"Press Enter to exit.";
        SoundManager.Instance.PlaySE(99);
        yield return new WaitForSeconds(3f);
        StartCoroutine(ResetConsole());
    }

    /// <summary>
    /// Same steps as execEvolved except for the percentage loop, which runs 99 passes.
    /// </summary>
    private IEnumerator execSuperEvolved()
    {
        if (SaveData.GetInt("IVAN", 0) == 0)
        {
            SaveData.SetInt("IVAN", 1);
            SaveData.Save();
        }

        _vShift.enabled = true;
        _vNoise.enabled = true;
        _vShift.amount = 0.00f;
        _vNoise.amount = 0.10f;
        string str = "[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] " +
                     $"STARSEEKER PROJECT ACCESS GRANTED |[ffffff]]";
        _allavoLabel.text = str;
        SoundManager.Instance.PlaySE(99);
        yield return new WaitForSeconds(2f);

        string randomizedTimeline = $"Timeline: {Random.Range(10, 100)}-{Random.Range(1, 10)}-{playerParameter._steamID.Substring(0, 1)}";
        _allavoLabel.text = $"{_allavoLabel.text}\n{randomizedTimeline}";
        _vShift.amount = 10f; _vNoise.amount = 0;
        SoundManager.Instance.PlaySE(6);
        yield return new WaitForSeconds(0.1f);
        _vShift.amount = 0; _vNoise.amount = 0;
        yield return new WaitForSeconds(1.5f);

        string[] log = new string[] { "UNKNOWN", "ALKAINE SCHISM", "ORNATUS MANIFESTATION", "ALKAINE EMPIRE", "ALKAINE DISSOLUTION", "ERADICATION", "ASCENSION" };
        string logChoice = log[Random.Range(0, log.Length)];
        string randomizedLogChoice = $"Future Event: {logChoice}";
        _allavoLabel.text = $"{_allavoLabel.text}\n{randomizedLogChoice}";
        _vShift.amount = 0; _vNoise.amount = 10f;
        SoundManager.Instance.PlaySE(7);
        yield return new WaitForSeconds(0.1f);
        _vShift.amount = 0; _vNoise.amount = 0;
        yield return new WaitForSeconds(2f);

        string msg = "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
        _allavoLabel.text = $"{_allavoLabel.text}\n{msg}";
        _vShift.amount = 2f; _vNoise.amount = 2f;
        SoundManager.Instance.PlaySE(8);
        yield return new WaitForSeconds(4f);

        // The loop runs 99 times, not 20, yet the shake ramp still divides by 20. Mathf.Lerp
        // clamps its factor to 0..1, so from i = 20 onward both amounts stay at 100 while the
        // count climbs to 100% at i = 98.
        for (int i = 0; i < 99; i++)
        {
            // Integer division rounds the percentage down: i = 0 shows 1%, i = 49 shows 5000 / 99
            // = 50%, and i = 98 shows exactly 100%.
            _allavoLabel.text = $"[ffffff]SYS.PROTO_|-ORN INSTALLATION: {(i + 1) * 100 / 99}% [ffff00]LOADING...[ffffff]";
            _vShift.amount = Mathf.Lerp(0.25f, 100f, (i / 20f));
            _vNoise.amount = Mathf.Lerp(0.25f, 100f, (i / 20f));
            SoundManager.Instance.PlaySE(9);
            // Over 99 passes the delays add up to 4 + 4 * (1 + 1/2 + ... + 1/98), about 24.7 s,
            // and the last steps last about 0.04 s each.
            yield return new WaitForSeconds(4f / Mathf.Max(1, i));
        }
        yield return new WaitForSeconds(6F);
        _vShift.amount = 0.1f; _vNoise.amount = 0.00f;
        string msg2 = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n";
        _allavoLabel.text = $"{msg2}[ffffff]SHALL THE [c29cff]INDIGO SKY[ffffff] AND [00FF00]VERDANT EYES[ffffff]" +
                      $" GUIDE YOU UNDER THE [b]RINGED SUN[/b] AND [b]PALE VOID[/b] |[ffffff]]\n\n" +
                      $"Press Enter to exit.";
        SoundManager.Instance.PlaySE(99);
        yield return new WaitForSeconds(3f);
        StartCoroutine(ResetConsole());
    }

    /// <summary>
    /// Same as execSuperEvolved, with one extra sound played partway through the loop.
    /// </summary>
    private IEnumerator execUltraEvolved()
    {
        if (SaveData.GetInt("IVAN", 0) == 0)
        {
            SaveData.SetInt("IVAN", 1);
            SaveData.Save();
        }

        _vShift.enabled = true;
        _vNoise.enabled = true;
        _vShift.amount = 0.00f;
        _vNoise.amount = 0.10f;
        string str = "[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] " +
                     $"STARSEEKER PROJECT ACCESS GRANTED |[ffffff]]";
        _allavoLabel.text = str;
        SoundManager.Instance.PlaySE(99);
        yield return new WaitForSeconds(2f);

        string randomizedTimeline = $"Timeline: {Random.Range(10, 100)}-{Random.Range(1, 10)}-{playerParameter._steamID.Substring(0, 1)}";
        _allavoLabel.text = $"{_allavoLabel.text}\n{randomizedTimeline}";
        _vShift.amount = 10f; _vNoise.amount = 0;
        SoundManager.Instance.PlaySE(6);
        yield return new WaitForSeconds(0.1f);
        _vShift.amount = 0; _vNoise.amount = 0;
        yield return new WaitForSeconds(1.5f);

        string[] log = new string[] { "UNKNOWN", "ALKAINE SCHISM", "ORNATUS MANIFESTATION", "ALKAINE EMPIRE", "ALKAINE DISSOLUTION", "ERADICATION", "ASCENSION" };
        string logChoice = log[Random.Range(0, log.Length)];
        string randomizedLogChoice = $"Future Event: {logChoice}";
        _allavoLabel.text = $"{_allavoLabel.text}\n{randomizedLogChoice}";
        _vShift.amount = 0; _vNoise.amount = 10f;
        SoundManager.Instance.PlaySE(7);
        yield return new WaitForSeconds(0.1f);
        _vShift.amount = 0; _vNoise.amount = 0;
        yield return new WaitForSeconds(2f);

        string msg = "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
        _allavoLabel.text = $"{_allavoLabel.text}\n{msg}";
        _vShift.amount = 2f; _vNoise.amount = 2f;
        SoundManager.Instance.PlaySE(8);
        yield return new WaitForSeconds(4f);

        // Percentages, ramp and delays are the same as in execSuperEvolved's loop.
        for (int i = 0; i < 99; i++)
        {
            _allavoLabel.text = $"[ffffff]SYS.PROTO_|-ORN INSTALLATION: {(i + 1) * 100 / 99}% [ffff00]LOADING...[ffffff]";
            _vShift.amount = Mathf.Lerp(0.25f, 100, (i / 20f));
            _vNoise.amount = Mathf.Lerp(0.25f, 100, (i / 20f));
            SoundManager.Instance.PlaySE(9);
            yield return new WaitForSeconds(4f / Mathf.Max(1, i));
            // This check comes after the yield, so sound 16 plays once, at the end of pass 15,
            // just before pass 16 shows 17%.
            if(i == 15)
            SoundManager.Instance.PlaySE(16);
        }
        yield return new WaitForSeconds(6F);
        _vShift.amount = 0.1f; _vNoise.amount = 0.00f;
        string msg2 = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n";
        _allavoLabel.text = $"{msg2}[ffffff]SHALL THE [c29cff]INDIGO SKY[ffffff] AND [00FF00]VERDANT EYES[ffffff]" +
                      $" GUIDE YOU UNDER THE [b]RINGED SUN[/b] AND [b]PALE VOID[/b] |[ffffff]]\n\n" +
                      $"Press Enter to exit.";
        // The end sound is 99, the same ID played under the header, as in the other exec variants.
        SoundManager.Instance.PlaySE(99);
        yield return new WaitForSeconds(3f);
        StartCoroutine(ResetConsole());
    }
}
