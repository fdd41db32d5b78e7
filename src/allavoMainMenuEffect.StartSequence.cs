/*
 * Plays a timed console-style intro on the main menu as a coroutine. It sets a saved flag once,
 * then appends status lines to a label while short bursts of shift and noise amounts and sound
 * effects play between waits. A fake installation counter then rewrites the label with shorter and
 * shorter pauses, and a closing message hands off to ResetConsole.
 */
using System.Collections;
using UnityEngine;

public partial class allavoMainMenuEffect : MonoBehaviour
{
    private IEnumerator Start()
    {
        //Misc
        if (SaveData.GetInt("IVAN", 0) == 0)
        {
            // The flag is only written and saved while it is still zero, so the save happens once.
            SaveData.SetInt("IVAN", 1);
            SaveData.Save();
        }

        _vShift.enabled = true;
        _vNoise.enabled = true;

        _vShift.amount = 0f;
        _vNoise.amount = 0.1f;

        const string loginLabel = "[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] STARSEEKER PROJECT ACCESS GRANTED |[ffffff]]";
        _allavoLabel.text = loginLabel;
        SoundManager.Instance.PlaySE(99);
        yield return new WaitForSeconds(seconds: 2f);

        // Integer Random.Range excludes its maximum, giving 10 to 99 and 1 to 9; Substring needs a
        // non-empty _steamID.
        string timelineLabel = "Timeline: " + Random.Range(10, 100) + "-" + Random.Range(1, 10) + "-" + playerParameter._steamID.Substring(0, 1);
        _allavoLabel.text += "\n" + timelineLabel;

        _vShift.amount = 10f;
        _vNoise.amount = 0f;
        SoundManager.Instance.PlaySE(6);
        yield return new WaitForSeconds(seconds: 0.1f);

        _vShift.amount = 0f;
        _vNoise.amount = 0f;
        yield return new WaitForSeconds(seconds: 1.5f);

        string[] futureEventLabelArr = { "UNKNOWN", "ALKAINE SCHISM", "ORNATUS MANIFESTATION", "ALKAINE EMPIRE", "ALKAINE DISSOLUTION", "ERADICATION", "ASCENSION" };
        // The exclusive upper bound lets every index from 0 to Length minus one be chosen.
        string labelToPick = futureEventLabelArr[Random.Range(0, futureEventLabelArr.Length)];

        string futureEventLabel = "Future Event: " + labelToPick;
        _allavoLabel.text += "\n" + futureEventLabel;

        _vShift.amount = 0f;
        _vNoise.amount = 10f;
        SoundManager.Instance.PlaySE(7);
        yield return new WaitForSeconds(seconds: 0.1f);

        _vShift.amount = 0f;
        _vNoise.amount = 0f;
        yield return new WaitForSeconds(seconds: 2f);

        string warningLabel = "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
        _allavoLabel.text += "\n" + warningLabel;

        _vShift.amount = 2f;
        _vNoise.amount = 2f;
        SoundManager.Instance.PlaySE(8);
        yield return new WaitForSeconds(seconds: 4f);

        for (int i = 0; i < 99; i++)
        {
            // Integer division gives 1% at i = 0 (100 / 99) and exactly 100% at i = 98 (9900 /
            // 99).
            _allavoLabel.text = "[ffffff]SYS.PROTO_|-ORN INSTALLATION: " + ((i + 1) * 100 / 99) + "% [ffff00]LOADING...[ffffff]";

            // Lerp clamps t, so both amounts reach 100 at i = 20 and stay there.
            _vShift.amount = Mathf.Lerp(0.25f, 100f, i / 20f);
            _vNoise.amount = Mathf.Lerp(0.25f, 100f, i / 20f);
            SoundManager.Instance.PlaySE(9);
            // Max keeps the divisor at least 1, so the wait is 4 s for i = 0 and 1, 2 s at i = 2,
            // and about 0.04 s at i = 98.
            yield return new WaitForSeconds(seconds: 4f / Mathf.Max(1f, i));

            if (i == 15)
            {
                SoundManager.Instance.PlaySE(16);
            }

            if (i == 25)
            {
                SoundManager.Instance.PlaySE(15);
            }
        }
        yield return new WaitForSeconds(seconds: 6f);

        _vShift.amount = 0.1f;
        _vNoise.amount = 0f;
        const string loadingCompleteLabel = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n";
        _allavoLabel.text = loadingCompleteLabel + "[ffffff]SHALL THE [c29cff]INDIGO SKY[ffffff] AND [00FF00]VERDANT EYES[ffffff] GUIDE YOU UNDER THE [b]RINGED SUN[/b] AND [b]PALE VOID[/b] |[ffffff]]" + "\n\nPress Enter to exit.";
        SoundManager.Instance.PlaySE(99);

        yield return new WaitForSeconds(seconds: 3f);
        // ResetConsole runs as its own coroutine, and this one ends after one more frame.
        StartCoroutine(ResetConsole());
        yield return null;
    }
}
