using System;
using UnityEngine;
using Xunit;

// The host and the game's settings are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene at time 0 and plays the host's part from there.
/// </summary>
public abstract class SceneTest
{
    protected const float Step = 0.1f;

    protected SceneTest()
    {
        Host.Reset();
        commonVariables._currentPlace = 0;
        commonVariables._machineStatus = null;
        ModPlayerParameter._JKRmodCount = 0;
        ModEngine._runningMod = true;
        ModEngine._highlightModParts = false;
        config._usingDebug = false;
        playerParameter._steamID = "76561190000000001";
    }

    protected static void Frames(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Step); i++)
        {
            Host.Frame(Step);
        }
    }

    /// <summary>
    /// Steps frames until done() holds, for at most limit seconds; answers done().
    /// </summary>
    protected static bool RunUntil(Func<bool> done, float limit)
    {
        for (int i = 0; i < Math.Round(limit / Step) && !done(); i++)
        {
            Host.Frame(Step);
        }
        return done();
    }

    protected static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    protected static float Angle(Quaternion a, Quaternion b)
    {
        float dot = Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w);
        return (float)(2.0 * Math.Acos(Math.Min(1f, dot)) * 180.0 / Math.PI);
    }

    protected static float Distance(Vector3 a, Vector3 b)
    {
        return (a - b).magnitude;
    }

    /// <summary>
    /// A built machine: its machineStatus on the root and a ModStatesBrain below it that acts on
    /// boost, with the player's figures set. Place 3 hands the machine over through
    /// commonVariables.
    /// </summary>
    protected static ModStatesBrain Machine(int place)
    {
        commonVariables._currentPlace = place;
        playerParameter._maxHealth = 60000f;
        playerParameter._addMaxHealth = 0f;
        playerParameter._currentWeight = 12000f;
        playerParameter._addCurrentWeight = 0f;
        playerParameter._wWeightL = 3000f;
        playerParameter._wWeightR = 3000f;
        playerParameter._thrust = 10000f;
        playerParameter._addThrust = 0f;
        playerParameter._corneringForce = 20000f;
        playerParameter._addCorneringForce = 0f;
        playerParameter._lockonRange = 700f;
        playerParameter._addLockonRange = 0f;
        playerParameter._processingSpeed = 140f;
        playerParameter._addProcessingSpeed = 0f;
        GameObject root = new GameObject("Machine");
        machineStatus status = root.AddComponent<machineStatus>();
        status._buildCompMachine = status._buildCompLWep = status._buildCompRWep = true;
        status._animBst = true;
        commonVariables._machineStatus = status;
        ModStatesBrain brain = Child(Child(root, "body"), "ModBrain").AddComponent<ModStatesBrain>();
        brain.snatchStats = true;
        brain._actBst = true;
        return brain;
    }
}
