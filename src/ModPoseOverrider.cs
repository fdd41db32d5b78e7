/*
 * While the linked ModStatesBrain reports isAct, eases the torso, neck and one arm toward a fixed
 * left or right pose. Start rebinds the joint fields by name and records their local rotations.
 * LateUpdate then sets that side's target angles and moves each joint it found one step closer,
 * starting from the rotation it last wrote.
 */
using System.Collections;
using UnityEngine;

public class ModPoseOverrider : MonoBehaviour
{
    /// <summary>
    /// Supplies isLeft, isRight and isAct, and must be assigned before Start runs.
    /// </summary>
    public ModStatesBrain _brain;

    public GameObject torso;
    public GameObject neck; 
    public GameObject shoulder; 
    public GameObject upperArm; 
    public GameObject arm; 
    public GameObject elbow; 
    
    void Start()
    {
        // StartCoroutine runs each finder up to its first yield straight away, so the lookups
        // finish before the rotations below are read; if both flags are set, the right-side
        // lookups win.
        if(_brain.isLeft)
        {
            StartCoroutine(LeftFind());
        }
        if(_brain.isRight)
        {
            StartCoroutine(RightFind());
        }

        // Store the initial local rotations of the GameObjects
        torsoPrevRot = torso.transform.localRotation;
        neckPrevRot = neck.transform.localRotation;
        shoulderPrevRot = shoulder.transform.localRotation;
        upperArmPrevRot = upperArm.transform.localRotation;
        armPrevRot = arm.transform.localRotation;
        elbowPrevRot = elbow.transform.localRotation;
    }

    IEnumerator LeftFind()
    {
        // Only active objects whose name matches exactly are found; otherwise Find returns null.
        torso = GameObject.Find("belly02");
        neck = GameObject.Find("Neck"); 
        shoulder = GameObject.Find("L_shoulder01");
        upperArm = GameObject.Find("L_shoulder02"); 
        arm = GameObject.Find("L_upperarm"); 
        elbow = GameObject.Find("mainFrame01_bone:L_wep");
        yield return null;
    }

    IEnumerator RightFind()
    {
        torso = GameObject.Find("belly02");
        neck = GameObject.Find("Neck"); 
        shoulder = GameObject.Find("R_shoulder01");
        upperArm = GameObject.Find("R_shoulder02"); 
        arm = GameObject.Find("R_upperarm"); 

        elbow = GameObject.Find("mainFrame01_bone:R_wep");
        yield return null;
    }

    void LateUpdate()
    {
        // When isAct is false nothing is written, so a later activation resumes from the last
        // stored rotations.
        if (_brain.isLeft && _brain.isAct)
        {
            targetTorsoRot = new Vector3(10, 7.5f, -105);
            targetNeckRot = new Vector3(20, 7.5f, -45);
            targetShoulderRot = new Vector3(180f, 90f, 50f);
            targetUpperArmRot = new Vector3(180, 130, 90);
            targetArmRot = new Vector3(0, 0, -165);
            targetElbowRot = new Vector3(180, 0, -360);
            
            UpdateAndLerpTransforms();
        }
        else if (_brain.isRight && _brain.isAct)
        {
            targetTorsoRot = new Vector3(10, -7.5f, -75); 
            targetNeckRot = new Vector3(20, -7.5f, -135); 
            targetShoulderRot = new Vector3(180f, -90f, -50f);
            targetUpperArmRot = new Vector3(-180, -130, 90);
            // Quaternion.Euler makes -375 on Z the same rotation as -15.
            targetArmRot = new Vector3(0, 0, -375);
            targetElbowRot = new Vector3(180, 0, 0);
            
            
            UpdateAndLerpTransforms();
        }
    }

    /// <summary>
    /// With a value of 1 at 60 frames per second, each frame covers about 1.7% of the remaining
    /// angle.
    /// </summary>
    public float lerpSpeed = 1f;
    private string logFilePath = @"X:\ba2log\timelog.txt";

    // Variables to store the initial local rotations of the GameObjects
    private Quaternion torsoPrevRot;
    private Quaternion neckPrevRot;
    private Quaternion shoulderPrevRot;
    private Quaternion upperArmPrevRot;
    private Quaternion armPrevRot;
    private Quaternion elbowPrevRot;

    private Vector3 targetTorsoRot;
    private Vector3 targetNeckRot;
    private Vector3 targetShoulderRot;
    private Vector3 targetUpperArmRot;
    private Vector3 targetArmRot;
    private Vector3 targetElbowRot;
    
    private void UpdateAndLerpTransforms() 
    { 
        // A null joint is skipped, and the other joints still move.
        if (torso != null)
        {
            LerpTransform(torso, ref torsoPrevRot, targetTorsoRot);
        }
        if (neck != null)
        {
            LerpTransform(neck, ref neckPrevRot, targetNeckRot);
        }
        if (shoulder != null)
        {
            LerpTransform(shoulder, ref shoulderPrevRot, targetShoulderRot);
        }
        if (upperArm != null)
        {
            LerpTransform(upperArm, ref upperArmPrevRot, targetUpperArmRot);
        }
        if (arm != null)
        {
            LerpTransform(arm, ref armPrevRot, targetArmRot);
        }
        if (elbow != null)
        {
            LerpTransform(elbow, ref elbowPrevRot, targetElbowRot);
        }
    } 
    
    private void LerpTransform(GameObject obj, ref Quaternion prevRotation, Vector3 targetRotation) 
    { 
        // The blend starts from the stored rotation, not from the transform, so it replaces this
        // frame's animated pose. Quaternion.Lerp clamps the fraction to the range 0 to 1, and the
        // gap shrinks by the same share every frame.
        Quaternion targetQuaternion = Quaternion.Euler(targetRotation); 
        
        // Lerp the local rotation between the previous value and the target value

        obj.transform.localRotation = Quaternion.Lerp(prevRotation, targetQuaternion, Time.deltaTime * lerpSpeed);

        // Store the current local rotation as the previous value for the next frame 
        prevRotation = obj.transform.localRotation; 
    }
}
