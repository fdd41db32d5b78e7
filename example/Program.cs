// The host's part, played on the Unity stand-in: it builds what the game's scenes would hold, from
// blank placeholder assets, runs the mod's start-up steps and steps frames, and prints what the
// scripts make of it.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Main is one straight run: each section reads state that earlier sections left behind. That state
/// lives in the static game classes, in SaveData and in the host's scene.
/// </summary>
static class Program
{
    /// <summary>
    /// Seconds per frame for every frame Main steps, so a Run given 30 seconds steps at most about
    /// 300 frames, and fewer once its condition comes true.
    /// </summary>
    const float Step = 0.1f;
    /// <summary>
    /// Last label text Run saw. It is static and never cleared, so each Run, even one on another
    /// label, compares its first frame with the text the previous Run ended on.
    /// </summary>
    static string s_Shown = "";

    static void Main()
    {
        playerParameter._steamID = "76561190000000001";
        // Register turns each object into a prefab that leaves the scene. Find does not see it and
        // frames do not update it; the mod reaches it only through Resources.Load with this path.
        Host.Register("models/parts/weapon/J07_02", new GameObject("J07_02"));
        Host.Register("ui/sumbnail", ThumbnailPrefab());
        Host.Register("ivan/allavoMainMenu", new GameObject("allavoMainMenu"));
        // The main-menu step further down looks up objects under UI Root, so the scene has to
        // exist before that step runs.
        BuildMenuScene();

        Console.WriteLine("== Versions");
        Console.WriteLine("game: " + ModPartManagment.SetGameVersion() + ", menu: " + ModPartManagment.SetGameVersionMenu());

        Console.WriteLine("== Mod bundles");
        ModPartManagment.LoadAssetBundle();
        Console.WriteLine("heads: " + ModPartManagment._newHeads.Length + ", machine arms: " + ModPartManagment._newArmorMachine.Length + ", weapon joints: " + ModPartManagment._newJointWeapon.Length);
        Console.WriteLine("mod scenes: " + string.Join(", ", ModPartManagment._modSceneNames) + "; HD assets: " + ModPartManagment._hdAssets);
        Console.WriteLine("mod UI atlas: " + ModPartManagment._ModAtlas.spriteList.Count + " sprites (" + string.Join(", ", ModPartManagment._ModAtlas.spriteList.Select(s => s.name)) + ")");
        foreach (Material m in ModPartManagment._modMaterials)
        {
            Console.WriteLine("material " + m.name + ": " + m.shader.name + ", metallic " + m.GetFloat("_Metallic") + ", glossiness " + m.GetFloat("_Glossiness") + ", queue " + m.renderQueue);
        }

        Console.WriteLine("== Main menu");
        ModPartManagment.MainMenuEditor();
        // Path lookup of the sprite that BuildMenuScene placed under UI Root/status. Find returns
        // only active objects, so a sprite the menu step had destroyed or hidden would give null
        // here and GetComponent would throw.
        UISprite logo = GameObject.Find("UI Root/status/Sprite").GetComponent<UISprite>();
        Console.WriteLine("status logo: " + logo.spriteName + " " + logo.width + "x" + logo.height + " from the mod atlas: " + (logo.atlas == ModPartManagment._ModAtlas));
        Console.WriteLine("fonts: " + string.Join(", ", ModPartManagment._baseFonts.Select(f => f.name)));
        ModPartManagment.AtlasGenerator();
        UISprite thumbnail = new GameObject("thumbnail").AddComponent<UISprite>();
        // Both lines hand the same thumbnail object to AtlasAssign, first with false and then with
        // true. Each prints the size of the atlas its sprite ends up with.
        Console.WriteLine("machine thumbnails: " + ModPartManagment.AtlasAssign(thumbnail.gameObject, false).GetComponent<UISprite>().atlas.spriteList.Count + " sprites");
        Console.WriteLine("weapon thumbnails: " + ModPartManagment.AtlasAssign(thumbnail.gameObject, true).GetComponent<UISprite>().atlas.spriteList.Count + " sprites");

        Console.WriteLine("== Menu overlay and console");
        allavoMainMenuEffect menu = BuildMenu();
        UILabel label = menu._allavoLabel;
        // The condition is checked before every frame, so if the label is already empty and no
        // overlay clone exists, this Run steps no frame at all.
        Run(120f, label, () => label.text == "" && GameObject.Find("allavoMainMenu(Clone)") == null);
        // Asked once before and once after the ALK flag is set, so the two printed names show what
        // the lock on J40_14, the ALK row of ModLockedModules._lockedParts, changes.
        Console.WriteLine("part J40_14: " + ModPartManagment.ResourceInstantiator("J40_14", 1).name);
        // StartCoroutine runs the sequence at once up to its first yield. The one-second Run after
        // it, whose condition is never true, just lets ten frames pass before Enter is pressed.
        menu.StartCoroutine(menu.OnInstallBeginHead("head12", "ZEPH", "ZephSequence"));
        Run(1f, label, () => false);
        // The key counts as down only during the next frame, which is the first frame of the
        // following Run.
        Host.PressKey(KeyCode.Return);
        Run(30f, label, () => label.text == "");
        menu.StartCoroutine(menu.ModulesInstall());
        Run(30f, label, () => label.text == "");
        menu.StartCoroutine(menu.OnInstallBegin("ALKAIN SLEEVES PROJECT ACCESS", "NewALKConsoleBegin"));
        Run(1f, label, () => false);
        Host.PressKey(KeyCode.Return);
        // Ends once ALK is saved as 1 and the console text is cleared, or after 60 seconds.
        Run(60f, label, () => SaveData.GetInt("ALK", 0) == 1 && label.text == "");
        Console.WriteLine("flags: " + string.Join(", ", new[] { "IVAN", "ZEPH", "ALK", "DORAN" }.Select(k => k + "=" + SaveData.GetInt(k, 0))));
        Console.WriteLine("part J40_14: " + ModPartManagment.ResourceInstantiator("J40_14", 1).name);

        Console.WriteLine("== Build check");
        // These codes are set just before the check, which may rewrite the body code. The two
        // weapon codes equal the default build's weapon code in presets.presetN row 0.
        playerParameter._partsCodeMain = "A4002011B0000201J0000101S0000201T0000102I00001010100";
        playerParameter._wepLCodeMain = "J0000701A0000101E0000101EDAL";
        playerParameter._wepRCodeMain = "J0000701A0000101E0000101EDAL";
        Console.WriteLine("body with 400A20_11: " + playerParameter._partsCodeMain);
        ModPartManagment.chkModPartsMain();
        Console.WriteLine("body after the check: " + playerParameter._partsCodeMain);

        Console.WriteLine("== Machine");
        BuildMachine();

        Console.WriteLine("== Wake-up screen");
        // The scene manager only records index 1 here. Any later scene request is read back
        // through GetActiveScene.
        SceneManager.LoadScene(1);
        // The object is active, so AddComponent runs Awake at once and
        // allavoLoadingMachine._instance is set before the wake-up screen starts.
        new GameObject("LoadingMachine").AddComponent<allavoLoadingMachine>();
        AllavoWakeup.allavoMainMenuEffect wakeup = BuildWakeup();
        // Waits, up to 60 seconds, for the prompt to contain "Press Enter".
        Run(60f, wakeup._allavoLabel, () => wakeup._allavoLabel.text.Contains("Press Enter"));
        Console.WriteLine("reset button shown: " + wakeup._resetButton.activeSelf + "; scene: " + SceneManager.GetActiveScene().buildIndex);
        Run(5f, wakeup._allavoLabel, () => false);
        Host.PressKey(KeyCode.Return);
        Run(1f, wakeup._allavoLabel, () => false);
        // 0 means the main menu was asked for, which is what allavoLoadingMachine.LoadALLAVO does
        // for BACKTOMAINMENU. 1 means the last scene asked for is still the wake-up scene.
        Console.WriteLine("scene after Enter: " + SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Steps frames until done() or the time runs out, printing the console text as it changes:
    /// a new text whole, an added line alone; counting steps and the erasing are passed over.
    /// </summary>
    static void Run(float seconds, UILabel label, Func<bool> done)
    {
        // Time is counted by adding Step rather than read from Time.time, so the seconds argument
        // means frames times 0.1. done() is checked before each frame.
        for (float t = 0f; t < seconds && !done(); t += Step)
        {
            Host.Frame(Step);
            string text = label.text;
            // Time.time is the host's total since start, so the stamps keep counting across every
            // Run and across the frames BuildMachine steps.
            string stamp = Time.time.ToString("F1").PadLeft(6) + "s  ";
            // An emptied label prints once, at the frame where it goes from some text to none.
            if (text == "" && s_Shown != "")
            {
                Console.WriteLine(stamp + "(erased)");
            }
            else if (s_Shown != "" && text.StartsWith(s_Shown) && Regex.IsMatch(text.Substring(s_Shown.Length), "[A-Za-z]"))
            {
                // Reached when the new text begins with the old text and the added part contains a
                // letter. Only the added part is printed, so a line typed onto the console shows
                // alone, while added digits or symbols alone, such as " 42%", print nothing.
                Console.WriteLine(stamp + "+ " + text.Substring(s_Shown.Length).Replace("\n", " / "));
            }
            else if (!s_Shown.StartsWith(text) && Regex.Replace(text, "[0-9/|\\\\-]", "") != Regex.Replace(s_Shown, "[0-9/|\\\\-]", ""))
            {
                // Otherwise the whole text prints, with two exceptions: when it is a start of the
                // old text, as while it is being erased, or when it matches the old text once
                // digits and / | \ - are removed. For example, "SYNC 10" followed by "SYNC 20"
                // both reduce to "SYNC " and print nothing.
                Console.WriteLine(stamp + text.Replace("\n", " / "));
            }
            // Saved every frame, printed or not, so each comparison is with the previous frame,
            // and counting text that was passed over becomes part of the base.
            s_Shown = text;
        }
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        // Every object built here starts at the origin with no rotation and unit scale, so
        // SetParent keeping world values leaves the child's local values at their defaults.
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>
    /// Builds the main menu the mod edits: an atlas with one sprite, logo_small, two sprites on
    /// that atlas under UI Root, and four labels, each with a font of its own.
    /// </summary>
    static void BuildMenuScene()
    {
        GameObject atlasObject = new GameObject("MenuAtlas");
        UIAtlas atlas = atlasObject.AddComponent<UIAtlas>();
        // Shader.Find in this host makes a shader for any name, so the atlas material always has
        // one.
        atlas.spriteMaterial = new Material(Shader.Find("Unlit/Transparent Colored"));
        atlas.spriteList.Add(new UISpriteData { name = "logo_small" });
        GameObject root = new GameObject("UI Root");
        Child(Child(root, "gamepadInfo"), "Sprite").AddComponent<UISprite>().atlas = atlas;
        GameObject status = Child(root, "status");
        Child(status, "Sprite").AddComponent<UISprite>().atlas = atlas;
        GameObject singlePlay = Child(root, "singlePlay");
        // labels and fonts are parallel arrays: label i gets the font named fonts[i], in the order
        // status, machine name, title, info.
        GameObject[] labels = { Child(status, "status"), Child(Child(singlePlay, "machineStatus"), "name"), Child(singlePlay, "title"), Child(singlePlay, "info") };
        string[] fonts = { "StatusFont", "NameFont", "TitleFont", "InfoFont" };
        for (int i = 0; i < labels.Length; i++)
        {
            Font font = new Font();
            font.name = fonts[i];
            labels[i].AddComponent<UILabel>().trueTypeFont = font;
        }
    }

    /// <summary>
    /// The thumbnail prefab: a sprite on an atlas of 160 blank thumbnails.
    /// </summary>
    static GameObject ThumbnailPrefab()
    {
        GameObject prefab = new GameObject("sumbnail");
        UIAtlas atlas = new GameObject("SumbnailAtlas").AddComponent<UIAtlas>();
        atlas.spriteMaterial = new Material(Shader.Find("Unlit/Transparent Colored"));
        // 160 entries named sumbnail0 to sumbnail159, each 210 by 150.
        for (int i = 0; i < 160; i++)
        {
            atlas.spriteList.Add(new UISpriteData { name = "sumbnail" + i, width = 210, height = 150 });
        }
        prefab.AddComponent<UISprite>().atlas = atlas;
        // The atlas goes under the prefab, so Register takes it out of the scene along with the
        // prefab. Instantiate then copies it too and points the copied UISprite at the copied
        // atlas.
        atlas.transform.SetParent(prefab.transform);
        return prefab;
    }

    static allavoMainMenuEffect BuildMenu()
    {
        // The object is active, so SoundManager's Awake runs on AddComponent and sets
        // SoundManager.Instance before the menu wakes.
        GameObject sound = new GameObject("SoundManager");
        sound.AddComponent<SoundManager>();
        GameObject camera = new GameObject("MenuCamera");
        GameObject menuObject = Child(camera, "AllavoMenu");
        // Kept inactive while its fields are wired, so the menu's Awake and OnEnable run only at
        // SetActive(true), with every field already set.
        menuObject.SetActive(false);
        allavoMainMenuEffect menu = menuObject.AddComponent<allavoMainMenuEffect>();
        menu._allavoLabel = Child(menuObject, "Label").AddComponent<UILabel>();
        menu._allavoConsole = Child(menuObject, "Console");
        menu._allavoConsole.SetActive(false);
        menu._vShift = camera.AddComponent<VertexShift>();
        menu._vNoise = camera.AddComponent<VertexNoise>();
        menu._rMultiplier = 1f;
        menuObject.SetActive(true);
        // Shows whether waking the menu has already put a clone of the overlay prefab into the
        // scene.
        Console.WriteLine("overlay made: " + (GameObject.Find("allavoMainMenu(Clone)") != null));
        return menu;
    }

    static void BuildMachine()
    {
        // Place 3 is above 2, so a stage rather than the VR main storage, going by the note in
        // commonVariables.
        commonVariables._currentPlace = 3;
        playerParameter._maxHealth = 60000f;
        playerParameter._currentWeight = 12000f;
        playerParameter._wWeightL = 3000f;
        playerParameter._wWeightR = 3000f;
        playerParameter._thrust = 10000f;
        playerParameter._corneringForce = 20000f;
        playerParameter._lockonRange = 700f;
        playerParameter._processingSpeed = 140f;
        GameObject machine = new GameObject("Machine");
        machineStatus status = machine.AddComponent<machineStatus>();
        status._buildCompMachine = status._buildCompLWep = status._buildCompRWep = true;
        status._animBst = true;
        commonVariables._machineStatus = status;
        GameObject brainObject = Child(machine, "ModBrain");
        ModStatesBrain brain = brainObject.AddComponent<ModStatesBrain>();
        brain.snatchStats = true;
        brain._actBst = true;
        GameObject partsObject = Child(brainObject, "VIVID");
        // As with the menu, the selector wakes only after every field below is set.
        partsObject.SetActive(false);
        ModPartSelectorVIVID selector = partsObject.AddComponent<ModPartSelectorVIVID>();
        selector.ModStatesBrain = brainObject;
        // Every public field of the selector whose name has two letters gets a new child of that
        // name. The active state of these children is printed at the end.
        foreach (System.Reflection.FieldInfo field in typeof(ModPartSelectorVIVID).GetFields().Where(f => f.Name.Length == 2))
        {
            field.SetValue(selector, Child(partsObject, field.Name));
        }
        partsObject.SetActive(true);
        // Ten frames, one second of host time, for Start, Update and any coroutines to work on the
        // brain's figures.
        for (int i = 0; i < 10; i++)
        {
            Host.Frame(Step);
        }
        Console.WriteLine("armor " + brain.Armor + ", dataload " + brain.Dataload + ", speed " + brain.Speed + ", cornering " + brain.Cornering + ", lock range " + brain.LockRange + ", lock speed " + brain.LockSpeed + ", ALLAVO " + brain.ALLAVO);
        Console.WriteLine("acting: " + brain.isAct + ", " + brain.isAct2 + ", " + brain.isAct3);
        // Names of the parts object's children that are still active after those frames.
        Console.WriteLine("parts shown: " + string.Join(" ", Enumerable.Range(0, partsObject.transform.childCount).Select(i => partsObject.transform.GetChild(i).gameObject).Where(g => g.activeSelf).Select(g => g.name)));
    }

    static AllavoWakeup.allavoMainMenuEffect BuildWakeup()
    {
        GameObject screen = new GameObject("WakeupScreen");
        // Inactive for the same reason as the menu: Awake runs with the label, both effects and
        // the reset button already set.
        screen.SetActive(false);
        AllavoWakeup.allavoMainMenuEffect wakeup = screen.AddComponent<AllavoWakeup.allavoMainMenuEffect>();
        wakeup._allavoLabel = Child(screen, "Label").AddComponent<UILabel>();
        wakeup._vShift = screen.AddComponent<VertexShift>();
        wakeup._vNoise = screen.AddComponent<VertexNoise>();
        wakeup._resetButton = Child(screen, "ResetButton");
        screen.SetActive(true);
        return wakeup;
    }
}
