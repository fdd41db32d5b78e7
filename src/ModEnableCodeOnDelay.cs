/*
 * Flips another script's enabled flag once, a set number of seconds after this component is
 * enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ModEnableCodeOnDelay : MonoBehaviour
{
    public float delayInSeconds = 2f;
    public MonoBehaviour scriptToToggle;

    private void OnEnable()
    {
        StartCoroutine(ToggleScriptAfterDelay());
    }

    private IEnumerator ToggleScriptAfterDelay()
    {
        yield return new WaitForSeconds(delayInSeconds);

        // This flips the flag rather than setting it, and each OnEnable starts a new wait, so
        // every re-enable toggles again.
        scriptToToggle.enabled = !scriptToToggle.enabled;

    }
}
