/*
 * Drives a set of game part scripts inside a simulated scene and checks what they do to
 * transforms, enabled flags and shared game state. Each test builds its GameObjects by hand, sets
 * the component's public fields, and then advances the host clock in 0.1 s steps through Frames
 * from SceneTest. Because SceneTest's constructor resets the host and the static settings, every
 * test starts from time 0 with no machine and no mod count. The helpers Path, Selector, Shown and
 * Bones build the object trees the scripts expect, while Machine supplies a built machine with a
 * ModStatesBrain for the stats and state tests.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PartScriptTests : SceneTest
{
    /// <summary>
    /// Only the X amplitude is nonzero, so the expected rotations differ from the start rotation of
    /// Y 90 in X alone, and Angle allows 0.1 degrees of error.
    /// </summary>
    [Fact]
    public void FlutterRotate_SwaysAroundStartRotation()
    {
        FlutterRotate flutter = new GameObject("flag").AddComponent<FlutterRotate>();
        flutter.startRotation = new Vector3(0f, 90f, 0f);
        flutter.maxRotationAngleX = 10f;
        flutter.maxRotationAngleY = 0f;
        flutter.maxRotationAngleZ = 0f;

        // At 45 degrees of phase a second, 2 s is the top of the swing and 6 s the bottom.
        Frames(2f);
        Assert.True(Angle(Quaternion.Euler(10f, 90f, 0f), flutter.transform.localRotation) < 0.1f);
        // Four more seconds bring the clock from 2 s to 6 s, the bottom of the swing.
        Frames(4f);
        Assert.True(Angle(Quaternion.Euler(-10f, 90f, 0f), flutter.transform.localRotation) < 0.1f);
    }

    [Fact]
    public void ModEnableCodeOnDelay_FlipsItsTargetAfterTheDelay()
    {
        GameObject holder = new GameObject("holder");
        VertexNoise target = holder.AddComponent<VertexNoise>();
        // The holder is inactive while the delay component is added, so scriptToToggle is assigned
        // before the component first runs on activation.
        holder.SetActive(false);
        ModEnableCodeOnDelay delay = holder.AddComponent<ModEnableCodeOnDelay>();
        delay.scriptToToggle = target;
        holder.SetActive(true);

        // The target is still on at 1.5 s and off by 2.5 s, so the test pins the flip to somewhere
        // inside that second.
        Frames(1.5f);
        Assert.True(target.enabled);
        Frames(1f);
        Assert.False(target.enabled);
    }

    /// <summary>
    /// The template's name matches the tail of the path it is registered under, and its lens sits
    /// at child3/mount/lens, which is where the built scope is later read from.
    /// </summary>
    [Fact]
    public void ModScopeLoader_BuildsTheScopeFromTheTemplateAndHandsItToPartsData()
    {
        GameObject template = new GameObject("S03_01");
        for (int i = 0; i < 4; i++)
        {
            Child(template, "child" + i);
        }
        SpriteRenderer lens = Child(Child(template.transform.GetChild(3).gameObject, "mount"), "lens").AddComponent<SpriteRenderer>();
        lens.sharedMaterial = new Material(Shader.Find("Particles/Additive"));
        Host.Register("models/parts/weapon/S03_01", template);
        GameObject weapon = new GameObject("weapon");
        GameObject scopePos = Child(weapon, "scopePos");
        scopePos.transform.localPosition = new Vector3(0f, 0.2f, 0.5f);
        // The weapon stays inactive until the loader's texture, position anchor and colour are
        // set, so its startup sees all three.
        weapon.SetActive(false);
        partsData parts = weapon.AddComponent<partsData>();
        ModScopeLoader loader = weapon.AddComponent<ModScopeLoader>();
        loader._snipeScope = new Texture2D(512, 256);
        loader._snipeScopePos = scopePos.transform;
        loader._matColor = new Color32(255, 0, 0, 255);
        weapon.SetActive(true);
        Frames(Step);

        GameObject scope = parts._snipeCam;
        // The scope is the template's fourth child moved under the weapon, and no clone of the
        // whole template is left in the scene.
        Assert.Equal("child3", scope.name);
        Assert.Same(weapon.transform, scope.transform.parent);
        Assert.Null(GameObject.Find("S03_01(Clone)"));
        Assert.True(Distance(new Vector3(0f, 0.2f, 0.5f), scope.transform.localPosition) < 1e-5f);
        SpriteRenderer built = scope.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>();
        // The built sprite takes the size of _snipeScope, 512 by 256.
        Assert.Equal(512f, built.sprite.rect.width);
        Assert.Equal(256f, built.sprite.rect.height);
        // The colour red 255 becomes 1.0 on the built renderer's own material, while the template
        // lens's shared material keeps red 0.
        Assert.Equal(1f, built.material.GetColor("_TintColor").r);
        Assert.Equal(0f, lens.sharedMaterial.GetColor("_TintColor").r);
    }

    /// <summary>
    /// A submesh whose chld has two children is shown and one whose chld has a single child is
    /// hidden; adding a second child to "one" shows meshB on the next frame, so the count is
    /// checked again on later frames.
    /// </summary>
    [Fact]
    public void ModToggleOBJChld_ShowsEachSubmeshByItsChildsChildCount()
    {
        GameObject many = new GameObject("many");
        Child(many, "a");
        Child(many, "b");
        GameObject one = new GameObject("one");
        Child(one, "a");
        GameObject meshA = new GameObject("meshA");
        GameObject meshB = new GameObject("meshB");
        ModToggleOBJChld toggle = new GameObject("toggle").AddComponent<ModToggleOBJChld>();
        toggle.submesh = new[]
        {
            new ModToggleOBJChld.Submesh { State = true, gameObject = meshA, chld = many },
            new ModToggleOBJChld.Submesh { State = true, gameObject = meshB, chld = one }
        };

        Frames(Step);
        Assert.True(meshA.activeSelf);
        Assert.False(meshB.activeSelf);
        Child(one, "b");
        Frames(Step);
        Assert.True(meshB.activeSelf);
    }

    /// <summary>
    /// The torso and leg bones with the children at the indices that HideParentOnDestroy walks.
    /// </summary>
    static Transform Path(GameObject bone, params int[] indices)
    {
        // Missing children are created as "bone" until the index exists, so paths that share a
        // prefix reuse the same nodes; for example, Path(legs, 12) first gives legs 13 children
        // and returns the last one.
        Transform t = bone.transform;
        foreach (int index in indices)
        {
            while (t.childCount <= index)
            {
                Child(t.gameObject, "bone");
            }
            t = t.GetChild(index);
        }
        return t;
    }

    /// <summary>
    /// Two HideParentOnDestroy parts share one statusManagement, and only the first is destroyed,
    /// so its torso, legs and visor come back while the antenna that part2 hides stays off.
    /// </summary>
    [Fact]
    public void HideParentOnDestroy_HidesTorsoLegsAndRendererAndRestoresThem()
    {
        GameObject machine = new GameObject("Machine");
        statusManagement status = machine.AddComponent<statusManagement>();
        GameObject upper = Child(machine, "mainFrame01_bone:upper");
        MeshRenderer torso = upper.AddComponent<MeshRenderer>();
        BoxCollider torsoCollider = Path(upper, 0, 0, 0, 7).gameObject.AddComponent<BoxCollider>();
        GameObject legs = Child(machine, "mainFrame_default_bone");
        MeshRenderer legRenderer = legs.AddComponent<MeshRenderer>();
        BoxCollider[] legColliders = new[] { Path(legs, 12), Path(legs, 1, 0, 4), Path(legs, 1, 0, 2, 0, 8), Path(legs, 4, 0, 4), Path(legs, 4, 0, 3, 1, 8) }
            .Select(t => t.gameObject.AddComponent<BoxCollider>()).ToArray();
        MeshRenderer[] legMeshes = new[] { Path(legs, 1, 0, 2, 1), Path(legs, 1, 0, 3), Path(legs, 4, 0, 3, 0), Path(legs, 4, 0, 2) }
            .Select(t => t.gameObject.AddComponent<MeshRenderer>()).ToArray();
        MeshRenderer visor = Child(machine, "visor").AddComponent<MeshRenderer>();
        HideParentOnDestroy part = Child(machine, "part").AddComponent<HideParentOnDestroy>();
        part.HideTorso = true;
        part.HideLegs = true;
        part.SearchRenderer = "visor";
        MeshRenderer antenna = Child(machine, "antenna").AddComponent<MeshRenderer>();
        // part2 sets only SearchRenderer, leaving the torso and legs to the first part.
        Child(machine, "part2").AddComponent<HideParentOnDestroy>().SearchRenderer = "antenna";

        Frames(0.3f);
        // The hidden renderer is recorded under its search name in _GenericHidden, next to the
        // torso and leg flags.
        Assert.True(status._TorsoHidden && status._LegsHidden && status._GenericHidden["visor"]);
        Assert.False(torso.enabled || torsoCollider.enabled || legRenderer.enabled || visor.enabled || antenna.enabled);
        Assert.All(legColliders, c => Assert.False(c.enabled));
        Assert.All(legMeshes, m => Assert.False(m.enabled));

        // The destroy takes effect during the next frame, which is why one Step is run before the
        // checks.
        Object.Destroy(part.gameObject);
        Frames(Step);
        Assert.False(status._TorsoHidden || status._LegsHidden || status._GenericHidden["visor"]);
        Assert.True(torso.enabled && torsoCollider.enabled && legRenderer.enabled && visor.enabled);
        Assert.False(antenna.enabled);
        Assert.All(legColliders, c => Assert.True(c.enabled));
        Assert.All(legMeshes, m => Assert.True(m.enabled));
    }

    /// <summary>
    /// The machine is turned 90 degrees about Y at x 10, so _wepL's local (-1, 1, 0) lies at world
    /// (10, 1, 1), which the left hand must reach.
    /// </summary>
    [Fact]
    public void ModHandModule_FollowsTheNeckAShoulderOrAWeaponAnchor()
    {
        GameObject machine = new GameObject("Machine");
        machine.transform.position = new Vector3(10f, 0f, 0f);
        machine.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
        statusManagement status = machine.AddComponent<statusManagement>();
        status._wepL = Child(machine, "wepL");
        status._wepL.transform.localPosition = new Vector3(-1f, 1f, 0f);
        status._wepR = Child(machine, "wepR");
        GameObject neck = Child(machine, "neck");
        neck.transform.localPosition = new Vector3(0f, 2f, 0f);
        neck.transform.localRotation = Quaternion.Euler(30f, 0f, 0f);
        Child(machine, "L_upperarm");
        GameObject rightArm = Child(machine, "R_upperarm");
        rightArm.transform.localPosition = new Vector3(1f, 1.5f, 0f);
        ModHandModule left = Child(machine, "handL").AddComponent<ModHandModule>();
        left._isLeft = true;
        ModHandModule neckPart = Child(machine, "antenna").AddComponent<ModHandModule>();
        neckPart._isNeck = true;
        // The shoulder part does not set _isLeft and is expected at R_upperarm, even though an
        // L_upperarm also exists.
        ModHandModule shoulder = Child(machine, "pauldron").AddComponent<ModHandModule>();
        shoulder._isShoulder = true;

        Frames(0.5f);
        Assert.True(Distance(status._wepL.transform.position, left.transform.position) < 1e-4f);
        Assert.True(Distance(new Vector3(10f, 1f, 1f), left.transform.position) < 1e-4f);
        Assert.True(Distance(neck.transform.position, neckPart.transform.position) < 1e-4f);
        Assert.True(Angle(neck.transform.rotation, neckPart.transform.rotation) < 0.1f);
        Assert.True(Distance(rightArm.transform.position, shoulder.transform.position) < 1e-4f);
    }

    /// <summary>
    /// Armor 65000 is _maxHealth 60000 plus _addMaxHealth 5000, and Dataload 18000 is
    /// _currentWeight 12000 plus both weapon weights of 3000.
    /// </summary>
    [Fact]
    public void ModStatesBrain_ComputesTheStatsAndTheActFlagsInPlace3()
    {
        ModStatesBrain brain = Machine(3);
        playerParameter._addMaxHealth = 5000f;
        brain._actFire2 = true;
        brain._actReload3 = true;
        commonVariables._machineStatus._animFireL = true;
        commonVariables._machineStatus._animReloadR = true;
        ModPlayerParameter._JKRmodCount = 1;

        Frames(0.5f);
        Assert.Equal(65000f, brain.Armor);
        Assert.Equal(18000f, brain.Dataload);
        // 250 * log10(10000 * 0.3 / 36000 * 1200) = 500, halved past 180 and again past 250.
        Assert.Equal(295f, brain.Speed);
        Assert.Equal(3.92f, brain.Cornering, 3);
        Assert.Equal(700f, brain.LockRange);
        Assert.Equal(140f, brain.LockSpeed);
        // ALLAVO holds here with _JKRmodCount at 1.
        Assert.True(brain.ALLAVO);
        // Place 3 makes the brain a left one: fire and reload count on the left side only.
        Assert.True(brain.isAct);
        Assert.True(brain.isAct2);
        Assert.False(brain.isAct3);
    }

    /// <summary>
    /// Outside place 3, Armor, LockRange and LockSpeed come from the machineStatus. The added
    /// thrust and lock range are ignored, so Speed stays at the place 3 value of 295 and LockRange
    /// at 300.
    /// </summary>
    [Fact]
    public void ModStatesBrain_OutsidePlace3ReadsTheMachineAndLeavesTheAddedThrustOut()
    {
        ModStatesBrain brain = Machine(0);
        machineStatus status = commonVariables._machineStatus;
        status._maxHealth = 42000f;
        status._lockonRange = 300f;
        status._processingSpeed = 90f;
        playerParameter._addThrust = 90000f;
        playerParameter._addLockonRange = 500f;

        Frames(0.5f);
        Assert.Equal(42000f, brain.Armor);
        Assert.Equal(295f, brain.Speed);
        Assert.Equal(300f, brain.LockRange);
        Assert.Equal(90f, brain.LockSpeed);
        // _JKRmodCount is back to 0 from the SceneTest constructor, so ALLAVO is false.
        Assert.False(brain.ALLAVO);
        Assert.True(brain.isAct);
    }

    /// <summary>
    /// While _buildCompRWep is false, the stats stay 0 and isAct stays false. Once it is true, one
    /// frame computes them, and the speed from a thrust of 1 is raised to 10.
    /// </summary>
    [Fact]
    public void ModStatesBrain_RaisesASpeedBelow10AndWaitsForTheBuild()
    {
        ModStatesBrain brain = Machine(3);
        playerParameter._thrust = 1f;
        commonVariables._machineStatus._buildCompRWep = false;

        Frames(0.5f);
        Assert.Equal(0f, brain.Armor);
        Assert.False(brain.isAct);
        commonVariables._machineStatus._buildCompRWep = true;
        Frames(Step);
        Assert.Equal(10f, brain.Speed);
        Assert.True(brain.isAct);
    }

    /// <summary>
    /// The holder is inactive while every two-letter public field gets a child named after that
    /// field, so the selector starts with all of them set. The children come back in creation order
    /// for Shown.
    /// </summary>
    static GameObject[] Selector(ModStatesBrain brain)
    {
        GameObject holder = Child(brain.gameObject, "VIVID");
        holder.SetActive(false);
        ModPartSelectorVIVID selector = holder.AddComponent<ModPartSelectorVIVID>();
        selector.ModStatesBrain = brain.gameObject;
        foreach (System.Reflection.FieldInfo field in typeof(ModPartSelectorVIVID).GetFields().Where(f => f.Name.Length == 2))
        {
            field.SetValue(selector, Child(holder, field.Name));
        }
        holder.SetActive(true);
        return Enumerable.Range(0, holder.transform.childCount).Select(i => holder.transform.GetChild(i).gameObject).ToArray();
    }

    /// <summary>
    /// Joins the names of the active parts, in order, with single spaces.
    /// </summary>
    static string Shown(GameObject[] parts)
    {
        return string.Join(" ", parts.Where(p => p.activeSelf).Select(p => p.name));
    }

    [Fact]
    public void ModPartSelectorVIVID_SwitchesThePartVariantsFromTheBrainsStats()
    {
        GameObject[] parts = Selector(Machine(3));

        Frames(1f);
        Assert.Equal("C1 V1 S3 J2 B4 A5 E2 E3", Shown(parts));
    }

    /// <summary>
    /// Raising _maxHealth after Machine overrides its 60000, and _JKRmodCount 2 together with that
    /// health changes the chosen variants from those in the default case.
    /// </summary>
    [Fact]
    public void ModPartSelectorVIVID_TakesTheAllavoVariantsWithAllavo()
    {
        ModStatesBrain brain = Machine(3);
        playerParameter._maxHealth = 90000f;
        ModPlayerParameter._JKRmodCount = 2;
        GameObject[] parts = Selector(brain);

        Frames(1f);
        Assert.Equal("C4 V4 S3 J7 B5 A5 E2 E3", Shown(parts));
    }

    /// <summary>
    /// The bones hang under a separate "rig" root rather than under the machine.
    /// </summary>
    static GameObject[] Bones(params string[] names)
    {
        GameObject machine = new GameObject("rig");
        return names.Select(n => Child(machine, n)).ToArray();
    }

    [Fact]
    public void ModPoseOverrider_EasesOneSidesBonesTowardItsPoseWhileActive()
    {
        ModStatesBrain brain = Machine(3);
        GameObject[] bones = Bones("belly02", "Neck", "L_shoulder01", "L_shoulder02", "L_upperarm", "mainFrame01_bone:L_wep");
        ModPoseOverrider pose = Child(brain.gameObject, "pose").AddComponent<ModPoseOverrider>();
        pose._brain = brain;
        Frames(Step);
        // Within one step the overrider has found belly02 as its torso by name, even though the
        // rig is not part of the brain's hierarchy.
        Assert.Same(bones[0], pose.torso);

        Frames(6f);
        Assert.True(Angle(Quaternion.Euler(10f, 7.5f, -105f), bones[0].transform.localRotation) < 1f);
        Assert.True(Angle(Quaternion.Euler(0f, 0f, -165f), bones[4].transform.localRotation) < 1f);
        // Once boost is off, a torso reset to identity stays there for a second, so the inactive
        // overrider no longer writes that bone.
        commonVariables._machineStatus._animBst = false;
        bones[0].transform.localRotation = Quaternion.identity;
        Frames(1f);
        Assert.Equal(Quaternion.identity, bones[0].transform.localRotation);
    }

    [Fact]
    public void ModStateSpinner_SpinsUpWhileActiveAndDownWhenNot()
    {
        ModStatesBrain brain = Machine(3);
        ModStateSpinner spinner = Child(brain.gameObject, "rotor").AddComponent<ModStateSpinner>();
        spinner._brain = brain;
        spinner.rotationspeed = 100f;
        // Measures the degrees the rotor turns in one Step.
        float Turn()
        {
            Quaternion before = spinner.transform.localRotation;
            Host.Frame(Step);
            return Angle(before, spinner.transform.localRotation);
        }

        Frames(0.5f);
        float early = Turn();
        Frames(3f);
        float late = Turn();
        Assert.True(late > early);
        // At rotationspeed 100, one 0.1 s frame turns at most 10 degrees, and after 3.5 s the spin
        // is above 9 degrees a frame.
        Assert.True(late > 9f && late <= 10.01f);
        commonVariables._machineStatus._animBst = false;
        Frames(0.5f);
        float slowing = Turn();
        Frames(5f);
        Assert.True(slowing < late);
        // Five seconds after boost goes off, the rotor turns less than half a degree a frame.
        Assert.True(Turn() < 0.5f);
    }

    [Fact]
    public void StateAnimRotate_PosesItsTransformFromTheOnAndOffTables()
    {
        ModStatesBrain brain = Machine(3);
        GameObject holder = Child(brain.gameObject, "hatch");
        holder.SetActive(false);
        StateAnimRotate anim = holder.AddComponent<StateAnimRotate>();
        anim.onState = new[]
        {
            new StateAnimRotate.OnAnimationSettings { eulerAngles = new Vector3(0f, 90f, 0f), position = new Vector3(0f, 1f, 0f), scale = Vector3.one, lerpSpeed = 3f, threshold = 1f }
        };
        anim.offState = new[]
        {
            new StateAnimRotate.OffAnimationSettings { eulerAngles = Vector3.zero, position = new Vector3(0f, 0.2f, 0f), scale = Vector3.one, lerpSpeed = 3f, threshold = 1f }
        };
        // The first frame runs with no _brain assigned, and Console.Error is captured so the test
        // can check that nothing was written. The stream is restored before the assertion.
        anim.onLoop = true;
        // With no brain yet, a frame passes without an error.
        StringWriter errors = new StringWriter();
        TextWriter stderr = System.Console.Error;
        System.Console.SetError(errors);
        holder.SetActive(true);
        Frames(Step);
        System.Console.SetError(stderr);
        Assert.Equal("", errors.ToString());
        anim._brain = brain;

        // Four seconds with boost on bring the holder to the on pose, and four seconds with boost
        // off bring it to the off pose, each to within 1 degree and 0.01 units.
        Frames(4f);
        Assert.True(Angle(Quaternion.Euler(0f, 90f, 0f), holder.transform.localRotation) < 1f);
        Assert.True(Distance(new Vector3(0f, 1f, 0f), holder.transform.localPosition) < 0.01f);
        commonVariables._machineStatus._animBst = false;
        Frames(4f);
        Assert.True(Angle(Quaternion.identity, holder.transform.localRotation) < 1f);
        Assert.True(Distance(new Vector3(0f, 0.2f, 0f), holder.transform.localPosition) < 0.01f);
    }
}
