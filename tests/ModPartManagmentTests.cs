/*
 * Checks the mod's static start-up code in ModPartManagment. LoadAssetBundle reads the
 * streaming-assets bundles and fills the static part lists, atlases and materials that the other
 * calls read back. MenuScene builds the NGUI menu objects that the atlas and font code looks up by
 * path, and most tests call it and then LoadAssetBundle before the step under test. The part-code
 * checks work instead on playerParameter's saved build strings and compare them with
 * presets.presetN. The version calls read flags from ModEngine and config.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The mod's start-up steps, against the placeholder bundle lists of example/StreamingAssets, which
/// the stand-in's default streaming-assets folder holds.
/// </summary>
public class ModPartManagmentTests : SceneTest
{
    /// <summary>
    /// Build and weapon codes with no mod part; the last row of the theory below expects them to be
    /// left unchanged.
    /// </summary>
    const string VanillaBody = "A0000201B0000201J0000101S0000201T0000102I00001010100";
    const string VanillaWeapon = "J0000701A0000101E0000101EDAL";

    /// <summary>
    /// Builds menu objects at the paths MainMenuEditor reads and returns their shared atlas. That
    /// atlas holds one sprite and a material with no texture, so tests can see that it stays
    /// untouched.
    /// </summary>
    static UIAtlas MenuScene()
    {
        UIAtlas atlas = new GameObject("MenuAtlas").AddComponent<UIAtlas>();
        atlas.spriteMaterial = new Material(Shader.Find("Unlit/Transparent Colored"));
        atlas.spriteList.Add(new UISpriteData { name = "menu_logo" });
        GameObject root = new GameObject("UI Root");
        Child(Child(root, "gamepadInfo"), "Sprite").AddComponent<UISprite>().atlas = atlas;
        GameObject status = Child(root, "status");
        Child(status, "Sprite").AddComponent<UISprite>().atlas = atlas;
        GameObject singlePlay = Child(root, "singlePlay");
        // The order of this array is the order the test expects _baseFonts to follow.
        GameObject[] labels = { Child(status, "status"), Child(Child(singlePlay, "machineStatus"), "name"), Child(singlePlay, "title"), Child(singlePlay, "info") };
        foreach (GameObject label in labels)
        {
            // Each label gets its own font named after the label, so the font list can be checked
            // by name.
            Font font = new Font();
            font.name = label.name + "Font";
            label.AddComponent<UILabel>().trueTypeFont = font;
        }
        return atlas;
    }

    static Material ModMaterial(string name)
    {
        // Single throws unless exactly one material has the name, so each lookup also checks for
        // duplicates.
        return ModPartManagment._modMaterials.Single(m => m.name == name);
    }

    [Fact]
    public void LoadAssetBundle_FillsCategoriesLoadsBundlesBuildsTheModAtlasAndTunesMaterials()
    {
        UIAtlas menuAtlas = MenuScene();

        ModPartManagment.LoadAssetBundle();
        Assert.Contains("H00head12", ModPartManagment._SpecialHeads);
        Assert.NotNull(ModPartManagment._partBundle);
        Assert.False(ModPartManagment._hdAssets);
        Assert.Equal(new[] { "Assets/ModScenes/dock.unity" }, ModPartManagment._modSceneNames);
        // The menu atlas is the only UIAtlas in the scene and is picked up as the main atlas.
        Assert.Same(menuAtlas, ModPartManagment._mainAtlas);
        UIAtlas modAtlas = ModPartManagment._ModAtlas;
        // The mod atlas is a separate object with its own 8 sprites and texture; the menu atlas
        // keeps its single sprite and its empty texture.
        Assert.NotSame(menuAtlas, modAtlas);
        Assert.Equal(8, modAtlas.spriteList.Count);
        Assert.Equal("menu_logo", menuAtlas.spriteList.Single().name);
        Assert.Equal("RegenesysUI", modAtlas.spriteMaterial.mainTexture.name);
        Assert.Null(menuAtlas.spriteMaterial.mainTexture);
        UISpriteData small = modAtlas.spriteList.Single(s => s.name == "Regenesys_Small");
        // The sprite's rectangle and then its padding, as read from the mod's sprite data.
        Assert.Equal(new[] { 0, 1940, 192, 102 }, new[] { small.x, small.y, small.width, small.height });
        Assert.Equal(new[] { 4, 4, 22, 23 }, new[] { small.paddingLeft, small.paddingRight, small.paddingTop, small.paddingBottom });
        Assert.Equal(9, ModPartManagment._modMaterials.Length);
        Assert.Equal("Legacy Shaders/Transparent/Diffuse", ModMaterial("wireframe").shader.name);
        // 3000 is Unity's Transparent render queue.
        Assert.Equal(3000, ModMaterial("Mod-TRSP").renderQueue);
    }

    [Fact]
    public void LoadAssetBundle_WithNoBundleFileFillsTheCategoriesAndLoadsNothing()
    {
        // A new, empty folder for each run, so no bundle file is found.
        string empty = Path.Combine(Path.GetTempPath(), "no-bundles-" + Guid.NewGuid());
        Directory.CreateDirectory(empty);
        Host.SetStreamingAssetsPath(empty);
        // The statics are cleared first, so the null checks afterwards show that this call set
        // nothing, rather than reading values left over from earlier tests.
        ModPartManagment._newHeads = null;
        ModPartManagment._ModAtlas = null;
        ModPartManagment._modMaterials = null;

        ModPartManagment.LoadAssetBundle();
        // All 61 head names are filled even though no bundle loads.
        Assert.Equal(61, ModPartManagment._newHeads.Length);
        Assert.Null(ModPartManagment._coreBundle);
        Assert.Null(ModPartManagment._partBundle);
        Assert.Null(ModPartManagment._sceneBundle);
        Assert.Null(ModPartManagment._ModAtlas);
        Assert.Null(ModPartManagment._modMaterials);
    }

    [Fact]
    public void FixMaterials_TunesColorAndMetalMaterialsByName()
    {
        MenuScene();

        ModPartManagment.LoadAssetBundle();
        Material color1 = ModMaterial("color1");
        Assert.Equal("Standard", color1.shader.name);
        Assert.Equal(0.55f, color1.GetFloat("_Metallic"));
        Assert.Equal(1f, color1.GetFloat("_Glossiness"));
        Assert.Equal(0.85f, ModMaterial("color3").GetFloat("_Glossiness"));
        Material colorR = ModMaterial("colorR");
        Assert.Equal(0.1f, colorR.GetFloat("_Glossiness"));
        // Only colorR has emission turned on; color1 is checked to stay off.
        Assert.True(colorR.IsKeywordEnabled("_EMISSION"));
        Assert.False(color1.IsKeywordEnabled("_EMISSION"));
        Material metal = ModMaterial("Mod-METAL");
        Assert.Equal("Standard (Specular setup)", metal.shader.name);
        Assert.Equal(0.8f, metal.GetFloat("_Glossiness"));
        Assert.Equal(0.5f, metal.GetColor("_SpecColor").b);
    }

    /// <summary>
    /// Each row gives the expected guide green, guide blue and outline green for one highlighting
    /// setting.
    /// </summary>
    [Theory]
    [InlineData(false, 1f, 0.4206896f, 0f)]
    [InlineData(true, 0.39f, 1f, 0.39f)]
    public void FixMaterials_ColoursGuidesAndOutlinesByHighlighting(bool highlight, float guideGreen, float guideBlue, float outlineGreen)
    {
        MenuScene();
        // Set before loading, since the materials are tuned during LoadAssetBundle.
        ModEngine._highlightModParts = highlight;

        ModPartManagment.LoadAssetBundle();
        Material guide = ModMaterial("guideObj");
        Assert.Equal(3000, guide.renderQueue);
        // 5 and 10 are Unity's BlendMode.SrcAlpha and OneMinusSrcAlpha, which together with the
        // keyword give alpha blending.
        Assert.Equal(5, guide.GetInt("_SrcBlend"));
        Assert.Equal(10, guide.GetInt("_DstBlend"));
        Assert.True(guide.IsKeywordEnabled("_ALPHABLEND_ON"));
        Assert.Equal(guideGreen, guide.GetColor("_Color").g);
        Assert.Equal(guideBlue, guide.GetColor("_Color").b);
        Assert.Equal(outlineGreen, ModMaterial("outline").GetColor("_OutlineColor").g);
    }

    [Fact]
    public void MainMenuEditor_RebuildsTheModAtlasFromTheMenusAndSetsTheLogoAndFonts()
    {
        MenuScene();
        ModPartManagment.LoadAssetBundle();
        // Kept to show that MainMenuEditor makes a new mod atlas instead of reusing this one.
        UIAtlas firstModAtlas = ModPartManagment._ModAtlas;

        ModPartManagment.MainMenuEditor();
        UISprite logo = GameObject.Find("UI Root/status/Sprite").GetComponent<UISprite>();
        Assert.NotSame(firstModAtlas, ModPartManagment._ModAtlas);
        Assert.Same(ModPartManagment._ModAtlas, logo.atlas);
        Assert.Equal("Regenesys_Logo_White", logo.spriteName);
        // The logo takes the new atlas and is resized to 640 by 156.
        Assert.Equal(640, logo.width);
        Assert.Equal(156, logo.height);
        // Fonts are gathered from the four labels in MenuScene's order.
        Assert.Equal(new[] { "statusFont", "nameFont", "titleFont", "infoFont" }, ModPartManagment._baseFonts.Select(f => f.name));
    }

    [Fact]
    public void MainMenuEditor_OutsideTheModShowsTheSmallBlackLogo()
    {
        MenuScene();
        ModPartManagment.LoadAssetBundle();
        // Cleared after loading, so only MainMenuEditor runs with the mod marked as not running.
        ModEngine._runningMod = false;

        ModPartManagment.MainMenuEditor();
        UISprite logo = GameObject.Find("UI Root/status/Sprite").GetComponent<UISprite>();
        Assert.Equal("Regenesys_Small", logo.spriteName);
        // Only the red channel of the dark tint is checked.
        Assert.Equal(0f, logo.color.r);
    }

    [Fact]
    public void AtlasGenerator_BuildsTheThumbnailAtlasesThatAtlasAssignHandsOut()
    {
        MenuScene();
        // The base thumbnail atlas has 160 sprites and no texture, and the registered object's
        // sprite points at it.
        UIAtlas baseAtlas = new GameObject("SumbnailAtlas").AddComponent<UIAtlas>();
        baseAtlas.spriteMaterial = new Material(Shader.Find("Unlit/Transparent Colored"));
        baseAtlas.spriteList.AddRange(Enumerable.Range(0, 160).Select(i => new UISpriteData { name = "thumb" + i }));
        GameObject prefab = new GameObject("sumbnail");
        prefab.AddComponent<UISprite>().atlas = baseAtlas;
        Host.Register("ui/sumbnail", prefab);
        ModPartManagment.LoadAssetBundle();

        ModPartManagment.AtlasGenerator();
        GameObject thumbnail = new GameObject("thumbnail");
        thumbnail.AddComponent<UISprite>();
        UIAtlas machine = ModPartManagment.AtlasAssign(thumbnail, false).GetComponent<UISprite>().atlas;
        // The machine atlas keeps the 160 base entries and adds 209 - 158 = 51, for 211 in all.
        Assert.Equal(160 + 209 - 158, machine.spriteList.Count);
        // Its first entry differs from the base atlas's first entry, so the generated atlas has
        // its own sprite list and texture while the base atlas is left as it was.
        Assert.Equal("head12", machine.spriteList[0].name);
        Assert.Equal("thumb0", baseAtlas.spriteList[0].name);
        Assert.Equal("designSumbnailsMod", machine.spriteMaterial.mainTexture.name);
        Assert.Null(baseAtlas.spriteMaterial.mainTexture);
        // Appended thumbnails run down a column of 11 cells from (2343, 1592), then move 213 right.
        UISpriteData[] added = machine.spriteList.Skip(160).ToArray();
        Assert.Equal(new[] { 2343, 1592 }, new[] { added[0].x, added[0].y });
        Assert.Equal(new[] { 2343, 1439 }, new[] { added[1].x, added[1].y });
        Assert.Equal(new[] { 2556, 1592 }, new[] { added[11].x, added[11].y });
        Assert.Equal(210, added[0].width);
        // The weapon atlas adds 119 - 117 = 2 entries, and the first of them sits at (1917, 1898).
        UIAtlas weapon = ModPartManagment.AtlasAssign(thumbnail, true).GetComponent<UISprite>().atlas;
        Assert.Equal(160 + 119 - 117, weapon.spriteList.Count);
        Assert.Equal("F31_03", weapon.spriteList[0].name);
        Assert.Equal(new[] { 1917, 1898 }, new[] { weapon.spriteList[160].x, weapon.spriteList[160].y });
    }

    [Fact]
    public void ResourceInstantiator_LoadsFromResourcesThenThePartBundleThenFallsBack()
    {
        MenuScene();
        GameObject arm = new GameObject("A02_01");
        Host.Register("models/parts/main/A02_01", arm);
        GameObject head01 = new GameObject("head01");
        Host.Register("models/parts/main/head01", head01);
        GameObject joint = new GameObject("J14_01");
        Host.Register("models/parts/main/J14_01", joint);
        GameObject hand = new GameObject("J07_02");
        Host.Register("models/parts/weapon/J07_02", hand);
        ModPartManagment.LoadAssetBundle();
        SaveData.SetInt("DORAN", 1);

        // Assert.Same shows that a part found at its resource path is returned as that same
        // object.
        Assert.Same(arm, ModPartManagment.ResourceInstantiator("A02_01", 0));
        // J50_05 has no registered resource, so it comes from the part bundle and keeps its name.
        Assert.Equal("J50_05", ModPartManagment.ResourceInstantiator("J50_05", 0).name);
        // Unknown names fall back by type: head99 with type 0 gives head01, J99_01 with type 1
        // gives J07_02, and B99_01 with type 2 gives J14_01.
        Assert.Same(head01, ModPartManagment.ResourceInstantiator("head99", 0));
        Assert.Same(hand, ModPartManagment.ResourceInstantiator("J99_01", 1));
        Assert.Same(joint, ModPartManagment.ResourceInstantiator("B99_01", 2));
    }

    [Theory]
    [InlineData("head12", 0, "ZEPH", "head01")]
    [InlineData("J40_14", 1, "ALK", "J07_02")]
    public void ResourceInstantiator_KeepsALockedPartOutUntilItIsUnlocked(string part, int type, string flag, string fallback)
    {
        MenuScene();
        // These fallbacks are what a locked part resolves to.
        Host.Register("models/parts/main/head01", new GameObject("head01"));
        Host.Register("models/parts/weapon/J07_02", new GameObject("J07_02"));
        ModPartManagment.LoadAssetBundle();

        // Without its save flag the locked part gives the fallback; once the flag is set, the same
        // call returns the part itself.
        Assert.Equal(fallback, ModPartManagment.ResourceInstantiator(part, type).name);
        SaveData.SetInt(flag, 1);
        Assert.Equal(part, ModPartManagment.ResourceInstantiator(part, type).name);
    }

    [Fact]
    public void ChkModPartsMain_PutsABuildWithAModPartBackToTheDefaultPreset()
    {
        // Only the right weapon carries a mod code, yet the whole build still goes back to preset
        // row 0.
        playerParameter._partsCodeMain = VanillaBody;
        playerParameter._wepLCodeMain = VanillaWeapon;
        playerParameter._wepRCodeMain = "F4013101" + VanillaWeapon;

        ModPartManagment.chkModPartsMain();
        // The body takes presetN[0, 4] and both weapons take presetN[0, 3].
        Assert.Equal(presets.presetN[0, 4], playerParameter._partsCodeMain);
        Assert.Equal(presets.presetN[0, 3], playerParameter._wepLCodeMain);
        Assert.Equal(presets.presetN[0, 3], playerParameter._wepRCodeMain);
    }

    [Theory]
    [InlineData("A0000201B0000201J0000101S0000201T0000102I00001011200", VanillaWeapon, VanillaWeapon, true)]
    [InlineData("A0000201B4062001J0000101S0000201T0000102I00001010100", VanillaWeapon, VanillaWeapon, true)]
    [InlineData("A0000201B0000201J0000101S0000201T0000102I50050010100", VanillaWeapon, VanillaWeapon, true)]
    [InlineData("A0005001B0000201J0000101S0000201T0000102I00001010100", VanillaWeapon, VanillaWeapon, false)]
    [InlineData(VanillaBody, "J4023003" + VanillaWeapon, "not walked", true)]
    [InlineData(VanillaBody, "F4033203" + VanillaWeapon, VanillaWeapon, true)]
    [InlineData(VanillaBody, "J4003101A4083001" + VanillaWeapon, VanillaWeapon, false)]
    [InlineData(VanillaBody, VanillaWeapon, "F4003004" + VanillaWeapon, true)]
    [InlineData(VanillaBody, VanillaWeapon, VanillaWeapon, false)]
    public void ChkModPartsMain_TellsModPartsByHeadBodySeriesAndWeaponSeries(string body, string left, string right, bool reset)
    {
        playerParameter._partsCodeMain = body;
        playerParameter._wepLCodeMain = left;
        playerParameter._wepRCodeMain = right;

        ModPartManagment.chkModPartsMain();
        // Only the body and the right weapon are compared. On a reset both follow the preset;
        // otherwise both keep their input.
        Assert.Equal(reset ? presets.presetN[0, 4] : body, playerParameter._partsCodeMain);
        Assert.Equal(reset ? presets.presetN[0, 3] : right, playerParameter._wepRCodeMain);
    }

    [Fact]
    public void ChkModPartsSub_ChecksTheSubMachineAlone()
    {
        // Main and sub hold the same mod code, but only the sub build is expected to be reset.
        playerParameter._partsCodeMain = "A4002011" + VanillaBody;
        playerParameter._partsCodeSub = "A4002011" + VanillaBody;
        playerParameter._wepLCodeSub = VanillaWeapon;
        playerParameter._wepRCodeSub = VanillaWeapon;

        ModPartManagment.chkModPartsSub();
        Assert.Equal(presets.presetN[0, 4], playerParameter._partsCodeSub);
        Assert.Equal("A4002011" + VanillaBody, playerParameter._partsCodeMain);
    }

    [Fact]
    public void SetGameVersion_GivesTheModsVersionOrTheGames()
    {
        // With the mod running, the plain version is the mod's version.
        Assert.Equal(ModEngine._modVersion, ModPartManagment.SetGameVersion());
        // The debug flag adds its suffix to the menu string.
        config._usingDebug = true;
        Assert.Equal(ModEngine._modVersion + " Debug", ModPartManagment.SetGameVersionMenu());
        // With the mod off, both calls give the game's version, and the debug flag set above adds
        // nothing.
        ModEngine._runningMod = false;
        Assert.Equal("v1.4.2", ModPartManagment.SetGameVersion());
        Assert.Equal("v1.4.2", ModPartManagment.SetGameVersionMenu());
    }
}
