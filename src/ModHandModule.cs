/*
 * Makes this object copy the world position and rotation of one anchor every frame. The anchor is
 * a neck bone, the left or right upper arm, or the left or right weapon point held by the parent
 * statusManagement. FindStatus first waits for the status and then for the named bones that the
 * chosen mode needs. Update does nothing until the status is found.
 */
using UnityEngine;
using System.Collections;

public class ModHandModule : MonoBehaviour
{
    private statusManagement _status;
    public bool _isLeft;
    public bool _isNeck;
    GameObject _neck;
    public bool _isShoulder;
    GameObject _lshld;
    GameObject _rshld;

    void Start()
    {
        StartCoroutine(FindStatus());
    }

    void Update()
    {
        if (_status != null)
        {
            // Neck mode returns even before the neck is found, so it never falls back to a weapon
            // point.
            if (_isNeck)
            {
                if (_neck != null)
                {
                    gameObject.transform.position = _neck.transform.position;
                    gameObject.transform.rotation = _neck.transform.rotation;
                }
                return;    
            }
            else if (_isShoulder && _lshld != null && _rshld != null)
            {
                if (_isLeft)
                {
                    gameObject.transform.position = _lshld.transform.position;
                    gameObject.transform.rotation = _lshld.transform.rotation;
                }
                else
                {
                    gameObject.transform.position = _rshld.transform.position;
                    gameObject.transform.rotation = _rshld.transform.rotation;
                }
                return;
            }
            // _isLeft picks the left anchor here and in shoulder mode; otherwise the right one is
            // used.
            if (_isLeft)
            {
                gameObject.transform.position = _status._wepL.transform.position;
                gameObject.transform.rotation = _status._wepL.transform.rotation;
                return;
            }
            gameObject.transform.position = _status._wepR.transform.position;
            gameObject.transform.rotation = _status._wepR.transform.rotation;
        }
    }

    IEnumerator FindStatus()
    {
        while (_status == null)
        {
            _status = gameObject.GetComponentInParent<statusManagement>();
            yield return null;
        }

        if (_isNeck)
        {
            // GameObject.Find matches any active object with this name in the scene, and the
            // search repeats every frame until one exists.
            while (_neck == null)
            {
                GameObject _obj = GameObject.Find("neck");
                Transform _trans = _obj != null ? _obj.transform : null;
                if (_trans != null)
                {
                    _neck = _trans.gameObject;
                }
                yield return null;
            }
        }

        if (_isShoulder)
        {
            while (_lshld == null)
            {
                GameObject _obj = GameObject.Find("L_upperarm");
                Transform _trans = _obj != null ? _obj.transform : null;
                if (_trans != null)
                {
                    _lshld = _trans.gameObject;
                }
                yield return null;
            }
            // The right-arm search starts only after the left arm is found.
            while (_rshld == null)
            {
                GameObject _obj = GameObject.Find("R_upperarm");
                Transform _trans = _obj != null ? _obj.transform : null;
                if (_trans != null)
                {
                    _rshld = _trans.gameObject;
                }
                yield return null;
            }
        }
    }
}
