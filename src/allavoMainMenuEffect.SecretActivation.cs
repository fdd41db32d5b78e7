/*
 * Runs a timed on-screen sequence as a coroutine. It first records a save flag, then adds lines of
 * text to _allavoLabel between waits while changing the _vShift and _vNoise amounts and playing
 * sound effects. During the install loop the label is rewritten on each step from a percentage
 * line plus a growing log. Afterwards a closing message replaces all of it, and ResetConsole is
 * started.
 */
using UnityEngine;
using System.Collections;

public partial class allavoMainMenuEffect : MonoBehaviour
{

    private IEnumerator SecretActivation()
    {
        // The flag is written and saved only when GetInt returns 0 (the default passed here), so
        // later runs skip the save.
        if (SaveData.GetInt("IVAN", 0) == 0)
        {
            SaveData.SetInt("IVAN", 1);
            SaveData.Save();

        }


        _vShift.enabled = true;
        _vNoise.enabled = true;
        _vShift.amount = 0f;
        _vNoise.amount = 0.1f;
        string _text = "[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff]" +
            " STARSEEKER PROJECT ACCESS GRANTED |[ffffff]]";
        _allavoLabel.text = _text;
        SoundManager.Instance.PlaySE(99);
        yield return new WaitForSeconds(2f);
        // Integer Random.Range excludes its maximum, so the numbers fall in 10–99 and 1–9. The
        // suffix is the first character of _steamID.
        string _timeline = "Timeline: " + Random.Range(10, 100).ToString() +
            "-" + Random.Range(1, 10).ToString() + "-" + playerParameter._steamID.Substring(0, 1);

        _allavoLabel.text = _allavoLabel.text + "\n" + _timeline;
        _vShift.amount = 10f;
        _vNoise.amount = -0.5f;
        SoundManager.Instance.PlaySE(99);
        yield return new WaitForSeconds(0.2f);
        _vShift.amount = 0f;
        _vNoise.amount = 0f;
        yield return new WaitForSeconds(1.5f);
        string[] _events = {"UNKNOWN",
        "ALKAINE SCHISM", "ORNATUS MANIFESTATION", "ALKAINE EMPIRE",
        "ALKAINE DISSOLUTION", "ERADICATION", "ASCENSION"};
        // Because the upper bound is excluded, any index from 0 to 6 can be picked.
        string _event = _events[Random.Range(0, _events.Length)];
        string _summonedEvent = "Future Event: " + _event;
        _allavoLabel.text = _allavoLabel.text + "\n" + _summonedEvent;
        _vShift.amount = 0f;
        _vNoise.amount = 10f;

        SoundManager.Instance.PlaySE(7);
        yield return new WaitForSeconds(0.1f);
        _vShift.amount = 0f;
        _vNoise.amount = -10f;
        yield return new WaitForSeconds(0.1f);
        _vShift.amount = 0f;
        _vNoise.amount = 0f;
        yield return new WaitForSeconds(2f);

        string _processing = "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
        _allavoLabel.text = _allavoLabel.text + "\n" + _processing;
        _vShift.amount = 0.2f;
        _vNoise.amount = 0.2f;
        SoundManager.Instance.PlaySE(8);
        yield return new WaitForSeconds(4f);
        string _log = "";
        for (int d = 0; d < 199; d++)
        {
            // The count reaches 100% at the last step, d = 198.
            string _label = "[ffffff]SYS.PROTO_|-ORN INSTALLATION: " + ((d + 1) * 100 / 199) + "% [ffff00]INJECTING...[ffffff]";
            _allavoLabel.text = _label + _log;
            // Mathf.Lerp clamps t to 0..1. For example, d = 10 gives a shift of 50.125 and a noise
            // of -49.875, and from d = 20 on the values stay at 100 and -100.
            _vShift.amount = Mathf.Lerp(0.25f, 100f, d / 20f);
            _vNoise.amount = Mathf.Lerp(0.25f, -100f, d / 20f);
            SoundManager.Instance.PlaySE(9);
            // The delay shrinks as d grows: 2 s for d = 0 and 1, 0.2 s for d = 10, about 0.01 s
            // for d = 198.
            yield return new WaitForSeconds(2f / Mathf.Max(1f, d));
            // The log is set after the wait, so each new line first appears on the next step's
            // label.
            if (d == 15)
            {
                SoundManager.Instance.PlaySE(16);
                _log = "\nAWAKE AMIDST THIS VOID";
            }
            if (d == 20)
            {
                SoundManager.Instance.PlaySE(15);
                _log = "\nAWAKE AMIDST THIS VOID\nMANIFEST AND DECIDE";
            }
            if (d == 25)
            {
                SoundManager.Instance.PlaySE(14);
                _log = "\nAWAKE AMIDST THIS VOID\nMANIFEST AND DECIDE" +
                    "\nSENSE AND FLOURISH";
            }
            // Step 80 assigns the same text as step 25 and only plays a sound.
            if (d == 80)
            {
                SoundManager.Instance.PlaySE(15);
                _log = "\nAWAKE AMIDST THIS VOID\nMANIFEST AND DECIDE" +
                    "\nSENSE AND FLOURISH";
            }
            // This branch runs on each of the last eight steps, d = 191 to 198, and plays the
            // sound every time.
            if (d > 190)
            {
                SoundManager.Instance.PlaySE(15);
                _log = "\nAWAKE AMIDST THIS VOID\nMANIFEST AND DECIDE" +
                    "\nSENSE AND FLOURISH\nFOR |WE| ARE ALIVE AND BEYOND";
            }
        }
        yield return new WaitForSeconds(3f);
        _vShift.amount = 0.25f;
        _vNoise.amount = 0f;
        string _final = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n";
        // This is an assignment rather than an append, so the loop's percentage line and log are
        // dropped.
        _allavoLabel.text = _final + "[ffffff]SHALL THE [00FF00]VERDANT[ffffff] GUIDE YOU UNDER THE [b][c29cff]INDIGO SKY[ffffff][/b] AND [b]RINGED SUN[/b] |[ffffff]]" +
            "\n\nPress Enter to exit.";
        SoundManager.Instance.PlaySE(6);
        yield return new WaitForSeconds(3f);
        // ResetConsole runs as a separate coroutine, and this coroutine finishes after one more
        // frame.
        StartCoroutine(ResetConsole());
        yield return null;
    }
}
