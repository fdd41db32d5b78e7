/*
 * DisableCondition and Direction share codes: -1 for reverse, 0 for neutral and 1 for forward.
 */
using UnityEngine;


namespace AnimationOrTween {
    public enum DisableCondition {
        DisableAfterReverse = -1, DoNotDisable = 0, DisableAfterForward = 1,
    };

    public enum Direction {
        Reverse = -1, Toggle = 0, Forward = 1,
    };
    public enum EnableCondition {
        DoNothing = 0, EnableThenPlay = 1, IgnoreDisabledState = 2,
    }
}
