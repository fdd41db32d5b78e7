/*
 * Every frame, shows or hides each listed object based on the child count of its watched object.
 */
using System;
using UnityEngine;

public class ModToggleOBJChld : MonoBehaviour
{
    [Serializable]
    public class Submesh
    {
        public bool State;

        public GameObject gameObject;
        public GameObject chld;
    }
    public Submesh[] submesh;

    void Update()
    {
        foreach(Submesh s in submesh)
        {
            // With two or more children the object takes State; with one or none it takes the
            // opposite.
            if(s.chld.transform.childCount > 1)
            {
                s.gameObject.SetActive(s.State);
            }
            else
            {
                s.gameObject.SetActive(!s.State);
            }
        }
    }
}
