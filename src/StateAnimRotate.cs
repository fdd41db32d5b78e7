/*
 * Moves this object's local rotation, position and scale toward keyframe poses chosen by elapsed
 * time in an on state or an off state. Each frame, UpdateActBool reads a flag from the
 * ModStatesBrain. While that flag is true activeTime grows and inactiveTime resets, and the
 * reverse happens while it is false. The elapsed fraction of the max time picks a keyframe, and
 * the transform eases toward it at that keyframe's lerpSpeed. Nothing moves while no brain is
 * assigned.
 */
using UnityEngine;

public class StateAnimRotate : MonoBehaviour
{
    /// <summary>
    /// The search takes the first entry whose threshold is at or above the elapsed fraction, so an
    /// entry with a lower threshold placed after a higher one is never reached.
    /// </summary>
    [System.Serializable]
    public struct OffAnimationSettings
    {
        public Vector3 eulerAngles;
        public Vector3 position;
        public Vector3 scale;
        public float lerpSpeed;
        [Range(0f, 1f)]
        public float threshold;
    }

    [System.Serializable]
    public struct OnAnimationSettings
    {
        public Vector3 eulerAngles;
        public Vector3 position;
        public Vector3 scale;
        public float lerpSpeed;
        [Range(0f, 1f)]
        public float threshold;
    }

    private Transform _transform;
    public bool isBoost;
    public bool isShoot;
    public bool isReload;
    public bool isBrake;
    public bool isEnGarde;
    public bool isOverride;
    public bool isJoker;
    public bool isLeft;
    public bool isRight;
    public OffAnimationSettings[] offState;
    public OnAnimationSettings[] onState;
    public float inactiveTime;
    public float activeTime;
    public bool actBool;
    public float inactiveMaxTime = 15f;
    public float activeMaxTime = 45f;
    public bool offLoop;
    public bool onLoop;
    public ModStatesBrain _brain;
    public bool act2nd;
    public bool act3rd;

    void Start()
    {
        _transform = transform;
    }

    void Update()
    {
        // The fractions use last frame's times, before deltaTime is added. Example: with
        // activeMaxTime 45 and activeTime 9 the fraction is 0.2, and with on thresholds 0.1, 0.5,
        // 1 the second keyframe applies.
        float _duration = activeTime / activeMaxTime;
        float _durationOff = inactiveTime / inactiveMaxTime;
        // These defaults apply when no keyframe matches. Their lerp speed is 0, so the Slerps
        // below leave the transform unchanged.
        Quaternion _activeRotation = Quaternion.identity;
        Vector3 _activePosition = Vector3.zero;
        Vector3 _activeScale = Vector3.one;
        float _lerpSpeedA = 0f;
        if (_brain != null)
        {
            UpdateActBool();
            if (actBool)
            {
                activeTime += Time.deltaTime;
                inactiveTime = 0f;
                // Without onLoop, activeTime keeps growing past the max and the fraction exceeds
                // every threshold, so the object stays in its last pose.
                if (activeTime >= activeMaxTime && onLoop)
                {
                    activeTime = 0f;
                }
                for (int i = 0; i < onState.Length; i++)
                {
                    if (_duration <= onState[i].threshold)
                    {
                        float localT = Mathf.InverseLerp(i == 0 ? 0f : onState[i - 1].threshold, onState[i].threshold, _duration);

                        _activeRotation = Quaternion.Euler(onState[i].eulerAngles);
                        _activePosition = onState[i].position;
                        _activeScale = onState[i].scale;
                        _lerpSpeedA = onState[i].lerpSpeed;

                        break;
                    }
                }
            }
            else
            {
                activeTime = 0f;
                inactiveTime += Time.deltaTime;
                if (inactiveTime >= inactiveMaxTime && offLoop)
                {
                    inactiveTime = 0f;
                }
                for (int i = 0; i < offState.Length; i++)
                {
                    if (_durationOff <= offState[i].threshold)
                    {
                        float localT = Mathf.InverseLerp(i == 0 ? 0f : offState[i - 1].threshold, offState[i].threshold, _durationOff);

                        _activeRotation = Quaternion.Euler(offState[i].eulerAngles);
                        _activePosition = offState[i].position;
                        _activeScale = offState[i].scale;
                        _lerpSpeedA = offState[i].lerpSpeed;

                        break;
                    }
                }
            }
            
            // Each frame covers deltaTime times lerpSpeed of the remaining gap, so the motion
            // eases out; at speed 5 and 60 fps that is about 8% per frame.
            _transform.localRotation = Quaternion.Slerp(_transform.localRotation, _activeRotation, Time.deltaTime * _lerpSpeedA);
            _transform.localPosition = Vector3.Slerp(_transform.localPosition, _activePosition, Time.deltaTime * _lerpSpeedA);
            _transform.localScale = Vector3.Slerp(_transform.localScale, _activeScale, Time.deltaTime * _lerpSpeedA);
        }
    }

    /// <summary>
    /// act2nd takes precedence over act3rd, and with neither set the brain's isAct is used.
    /// </summary>
    void UpdateActBool()
    {
        if (act2nd)
        {
            actBool = _brain.isAct2;
            return;
        }
        else if (act3rd)
        {
            actBool = _brain.isAct3;
            return;
        }
        actBool = _brain.isAct;
    }
}
