/*
 * Hides chosen parts of a parent model while this component exists and shows them again when it is
 * destroyed. A coroutine started in Start polls each frame for a statusManagement on this object
 * or a parent, and until one is found Update and OnDestroy do nothing. Update hides each selected
 * part whose hidden flag in that status is still false. OnDestroy restores only the parts whose
 * flag is true. The flags live on the status object, not here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HideParentOnDestroy : MonoBehaviour
{
    [Tooltip("Disables the legs.")]
    public bool HideLegs;
    [Tooltip("Disables renderers by name. Can be left blank.")]
    public string SearchRenderer;
    [Tooltip("Disables the torso.")]
    public bool HideTorso;

    /// <summary>
    /// Assigned only by FindStatus; its flags record which parts are currently hidden.
    /// </summary>
    statusManagement _status;

    void OnDestroy()
    {
        if (_status != null)
        {
            if (HideTorso && _status._TorsoHidden)
            {
                DisableTorso(false);
            }
            if (HideLegs && _status._LegsHidden)
            {
                DisableLegs(false);
            }
            // A name with no dictionary entry counts as not hidden, so it is not restored.
            if (SearchRenderer != null && _status._GenericHidden.GetValueOrDefault(SearchRenderer))
            {
                DisableGeneric(false);
            }
        }
    }

    void Start()
    {
        StartCoroutine(FindStatus());
    }

    /// <summary>
    /// true hides and false shows, since renderer and colliders get the opposite of toggle and the
    /// flag gets toggle. GameObject.Find matches any active object with that name in the scene, not
    /// only one under this parent. If nothing is found, the flag is left unchanged.
    /// </summary>
    void DisableTorso(bool toggle)
    {
        GameObject g = GameObject.Find("mainFrame01_bone:upper");
        if (g != null)
        {
            Renderer rend = g.GetComponent<Renderer>();
            if (rend != null)
            {
                rend.enabled = !toggle;
            }
            // Fixed child indices; GetChild throws if the hierarchy lacks that index, which
            // happens before the flag is set.
            BoxCollider[] _colGrp = new BoxCollider[]
            {
                g.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(7).GetComponent<BoxCollider>()
            };
            foreach (BoxCollider _col in _colGrp)
            {
                if (_col != null)
                {
                    _col.enabled = !toggle;
                }
            }
            _status._TorsoHidden = toggle;
        }
    }

    void DisableLegs(bool toggle)
    {
        GameObject g = GameObject.Find("mainFrame_default_bone");
        if (g != null)
        {
            Renderer rend = g.GetComponent<Renderer>();
            if (rend != null)
            {
                rend.enabled = !toggle;
            }
            BoxCollider[] _colGrp = new BoxCollider[]
            {
                g.transform.GetChild(12).GetComponent<BoxCollider>(),
                g.transform.GetChild(1).GetChild(0).GetChild(4).GetComponent<BoxCollider>(),
                g.transform.GetChild(1).GetChild(0).GetChild(2).GetChild(0).GetChild(8).GetComponent<BoxCollider>(),
                g.transform.GetChild(4).GetChild(0).GetChild(4).GetComponent<BoxCollider>(),
                g.transform.GetChild(4).GetChild(0).GetChild(3).GetChild(1).GetChild(8).GetComponent<BoxCollider>()
            };
            foreach (BoxCollider _col in _colGrp)
            {
                if (_col != null)
                {
                    _col.enabled = !toggle;
                }
            }
            // Leg meshes at fixed child paths are toggled the same way as the colliders, and
            // missing components are skipped.
            MeshRenderer[] _meshGrp = new MeshRenderer[]
            {
                g.transform.GetChild(1).GetChild(0).GetChild(2).GetChild(1).GetComponent<MeshRenderer>(),
                g.transform.GetChild(1).GetChild(0).GetChild(3).GetComponent<MeshRenderer>(),
                g.transform.GetChild(4).GetChild(0).GetChild(3).GetChild(0).GetComponent<MeshRenderer>(),
                g.transform.GetChild(4).GetChild(0).GetChild(2).GetComponent<MeshRenderer>()
            };
            foreach (MeshRenderer _mesh in _meshGrp)
            {
                if (_mesh != null)
                {
                    _mesh.enabled = !toggle;
                }
            }
            _status._LegsHidden = toggle;
        }
    }

    /// <summary>
    /// Same pattern for any object named by SearchRenderer. The flag is stored per name, and
    /// assigning through the indexer adds the entry if it is missing.
    /// </summary>
    void DisableGeneric(bool toggle)
    {
        GameObject g = GameObject.Find(SearchRenderer);
        if (g != null)
        {
            Renderer rend = g.GetComponent<Renderer>();
            if (rend != null)
            {
                rend.enabled = !toggle;
            }
            _status._GenericHidden[SearchRenderer] = toggle;
        }
    }

    /// <summary>
    /// Runs every frame, but a successful Disable call sets its flag, so the hide is not repeated.
    /// If the object is not found, the flag stays false and the lookup is retried next frame.
    /// </summary>
    void Update()
    {
        if (_status != null)
        {
            if (HideTorso && !_status._TorsoHidden)
            {
                DisableTorso(true);
            }
            if (HideLegs && !_status._LegsHidden)
            {
                DisableLegs(true);
            }
            if (SearchRenderer != null && !_status._GenericHidden.GetValueOrDefault(SearchRenderer))
            {
                DisableGeneric(true);
            }
        }
    }

    /// <summary>
    /// Checks one frame at a time with no limit, so it keeps running until a statusManagement
    /// appears.
    /// </summary>
    IEnumerator FindStatus()
    {
        while (_status == null)
        {
            _status = gameObject.GetComponentInParent<statusManagement>();
            yield return null;
        }
    }
}
