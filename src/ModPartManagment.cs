/*
 * Loads the mod's asset bundles, registers the part-code lists, builds extra UI atlases, retunes
 * bundle materials and checks saved machine loadouts for mod parts. LoadAssetBundle is the entry
 * point: it fills the shader table, calls PartCategories, and opens four bundles from
 * StreamingAssets. It then builds the mod UI atlas and fixes materials only when the bundles they
 * need have loaded. All state lives in static fields shared with the rest of the program, so call
 * order matters: PartCategories must run before AtlasGenerator reads the thumbnail name lists, and
 * _shaderLibrary must be filled before FixMaterials. chkModPartsMain and chkModPartsSub replace a
 * loadout with a preset when they find a mod part code.
 */
using UnityEngine;
using System.Linq;
using System;

/// <summary>
/// Static-only holder; nothing here creates an instance, and every member is reached through the
/// class name.
/// </summary>
public class ModPartManagment{

	//Mod part assetbundle
	public static AssetBundle _coreBundle;

	//Mod text arrays
	public static string[] _modTextsEN;
	public static string[] _modTextsJP;
	public static string[] _modTextsGuide;
	public static string[] _modEditedParts;

	//Mod parts name arrays
	public static string[] _modPartNames;
	public static string[] _modNewPartNames;

	//Mod part gameobjects
	public static GameObject[] _modPartObjects;

	//testmode switch
	public static bool _testmode = false;

	//Material libraries
	public static Material[] _materialLibrary = new Material[3];
	/// <summary>
	/// FixMaterials picks shaders from this table by position: 0 is Standard, 1 is the outline
	/// shader, 2 is the legacy transparent diffuse and 3 is Standard specular. Reordering the
	/// Shader.Find calls in LoadAssetBundle changes which materials get which shader.
	/// </summary>
	public static Shader[] _shaderLibrary = new Shader[4];

	//Mod materials
	public static Material[] _modMaterials;
	public static Material _allavoMaterials;

	//Part categories
	public static string[] _newHeads;
	public static string[] _newArmorMachine;
	public static string[] _newBooster;
	public static string[] _newJointMachine;
	public static string[] _newSystemMachine;
	public static string[] _newThrusters;
	public static string[] _newAssists;
	public static string[] _newPresets;
	public static string[] _newArmorWeapon;
	public static string[] _newEmitter;
	public static string[] _newSystemWeapon;
	public static string[] _newAmplifier;
	public static string[] _newJointWeapon;
	public static string[] _newEnergyWeapon;
	public static string[] _newPresetsWeapon;

	//Mod Game UI
	public static UIAtlas _mainAtlas;
	public static Material _textMaterial;

	//Mod Fonts
	public static Font[] _baseFonts = new Font[4];

	//Mod map bundle
	public static AssetBundle _sceneBundle; 
	/// <summary>
	/// Filled from the scene bundle's scene paths only when that bundle loads; otherwise it stays
	/// null.
	/// </summary>
	public static string[] _modSceneNames;
	/// <summary>
	/// Copy of the game's thumbnail atlas, made by AtlasGenerator; AtlasAssign hands it to machine
	/// part sprites, so it is null until AtlasGenerator has run.
	/// </summary>
	private static UIAtlas _MachineAtlas;
	private static UIAtlas _WeaponAtlas;
	/// <summary>
	/// Becomes true only when the HD bundle file loads in LoadAssetBundle; nothing in this class
	/// sets it back to false.
	/// </summary>
	public static bool _hdAssets = false;
	public static AssetBundle _hdAssetsBundle;


	public static string[] _newBlades;
	public static string[] _newTraps;
	public static string[] _newHands;
	public static string[] _newEndpoints;
	public static string[] _newMachineEnergy;
	public static string[] _newPassiveAssists;
	public static string[] _SpecialHeads;
	public static string[] _ArmorStructural;

	//Special Mod Scripts
	public static AssetBundle _partBundle;

	//Thumbnail atlas sprite names
	private static string[] _wAtlasNames;
	/// <summary>
	/// Order matters here: AtlasGenerator gives the first 158 entries, by position, to the base
	/// atlas's existing sprites, and each later entry becomes a new 210 by 150 cell. Inserting a
	/// name before index 158 shifts every later name onto a different sprite.
	/// </summary>
	private static string[] _MAtlasNames;

	//Mod UI atlas
	public static UIAtlas _ModAtlas;
	/// <summary>
	/// Separate copy of the main atlas material, so that swapping its texture in UIAtlasAdder
	/// leaves the game's own atlas material untouched.
	/// </summary>
	public static Material _ModAtlasMat;

	public static string[] _JointSpecial;


	/// <summary>
	/// Shaders and part lists are set up before any bundle opens, because FixMaterials reads
	/// _shaderLibrary and the later atlas code reads the name arrays. Each missing bundle simply
	/// leaves its field null and skips the steps that depend on it.
	/// </summary>
	public static void LoadAssetBundle (){
		// Shader.Find returns null for a shader not in the build, so a missing entry reaches
		// FixMaterials as a null shader.
		_shaderLibrary[0] = Shader.Find("Standard");
		_shaderLibrary[1] = Shader.Find("Selected Effect --- Outline/Normal Expansion/Outline Only");
		_shaderLibrary[2] = Shader.Find("Legacy Shaders/Transparent/Diffuse");
		_shaderLibrary[3] = Shader.Find("Standard (Specular setup)");
		PartCategories();
		// AssetBundle.LoadFromFile returns null when the file is absent or can't be read, and that
		// null is what each check below tests.
		_coreBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/breakartsIIcore");
		_partBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/breakartsIIparts");
		_sceneBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/breakartsIImodscenes");
		_hdAssetsBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/breakartsIIhdassets");
		// The HD bundle is only opened and flagged here; none of its assets are read in this
		// class.
		if(_hdAssetsBundle != null){
			_hdAssets = true;
		}
		if(_sceneBundle != null){
			_modSceneNames = _sceneBundle.GetAllScenePaths();
		}
		// The gamepad info sprite must exist in the current scene when the core bundle loads,
		// because its atlas is the template UIAtlasAdder clones.
		if (_coreBundle != null) {
			_mainAtlas = GameObject.Find ("UI Root/gamepadInfo/Sprite").GetComponent<UISprite>().atlas;
			UIAtlasAdder();
		}
		// Both bundles are needed because FixMaterials loads materials from each and merges them.
		if (_partBundle != null && _coreBundle != null) {
			FixMaterials ();
		}
	}

	public static string LocalizationEditor(int index){
		String message = null;
		return message;
	}

	//Game version tracker
	public static string SetGameVersion (){
		string version;
		if (ModEngine._runningMod) {
			version = ModEngine._modVersion;
		} else {
			version = "v1.4.2";
		}
		return version;
	}

	/// <summary>
	/// type 1 selects the weapon model folder and any other value selects the main folder. Lookup
	/// order is Resources first, then the part bundle under the name returned by
	/// ModLockedModules.partAccessCheck, then a fixed fallback model. The result always passes
	/// through ModVanillaPartEditor.PartEditor before it is returned.
	/// </summary>
	public static GameObject ResourceInstantiator(string name, int type){
		string dir = "models/parts/main/";
		if (type == 1)
			dir = "models/parts/weapon/";
		GameObject model = Resources.Load(dir + name) as GameObject;
		if (model == null) {
			// Reached only when Resources has no model of that name, and at that point _partBundle
			// must already be loaded.
			model = _partBundle.LoadAsset<GameObject>(ModLockedModules.partAccessCheck(name));
		}
		if (model == null) {
			// Names containing "head" fall back to the head model in the main folder, even when
			// type is 1. Other weapon names fall back to J07_02 and other main names to J14_01,
			// each taken from the folder chosen above.
			if (name.Contains ("head"))
				model = Resources.Load ("models/parts/main/head01") as GameObject;
			else if (type == 1) {
				model = Resources.Load (dir + "J07_02") as GameObject;
			} else {
				model = Resources.Load (dir + "J14_01") as GameObject;
			}
		}
		return ModVanillaPartEditor.PartEditor(model);
	}

	/// <summary>
	/// Rebuilds every category array from scratch on each call, so calling it again resets the
	/// lists rather than adding to them. LoadAssetBundle calls it before anything that reads the
	/// arrays.
	/// </summary>
	public static void PartCategories(){
		//Mobile suit Heads
		_newHeads = new string[] {"000head01", "000head03", "001head04", "401head14", "002head02", "402head21", "403head17", "004head10",
			"005head05", "006head07", "407head20", "408head15", "409head13", "410head16", "411head19", "412head49", "413head25", "414head26",
			"415head28", "420head29", "422head30", "425head31", "427head33", "430head34", "432head36", "435head39", "437head41", "439head44",
			"441head45", "445head46", "447head43", "449head48", "450head47", "452head50", "455head32", "457head35", "459head51", "461head52",
			"463head53", "465head57", "467head58", "469head59", "470head60", "472head61", "474head63", "476head64", "479head65", "482head69",
			"485head71", "490head72", "X00head73", "X00head74", "X00head75", "X00head76", "X00head78", "X00head80", "X00head81", "X00head82",
			"X00head83", "X00head85", "X00head84"
		};
		// Heads kept apart from _newHeads in their own array.
		_SpecialHeads = new string[] {"100head09", "300head11", "H00head12", "H00head27", "H00head70", "H00head42", "H00head37", "H00head22", "H00head66",
			"H00head67", "H00head68", "H00head23", "H00head24", "H00head38", "H00head40", "H00head54", "H00head55", "H00head56", "Z00head77", "Z00head79"
		};
		//Machine arms
		_newArmorMachine = new string[] {"000A02_01", "000A02_02", "000A02_03", "000A02_04", "000A02_05", "000A02_06", "400A20_11", "400A20_12",
			"002A01_02", "002A01_03", "002A01_04", "002A01_05", "002A01_06", "002A02_09", "002A08_01", "004A02_10", "004A07_01", "004A07_02",
			"405A20_01", "005A09_01", "006A08_02", "006A08_03", "406A20_07", "406A20_08", "407A20_09", "407A20_10", "408A20_19", "409A20_14",
			"411A20_20", "412A20_28", "414A20_22", "414A20_24", "416A20_25", "416A20_26", "418A20_23", "420A20_29", "423A20_30", "425A20_31",
			"429A20_32", "429A20_33", "430A20_34", "430A20_35", "435A20_27", "800A99_01", "800A99_02", "X00A20_36", "X00A20_37", "X00A20_38",
			"X00A20_39", "X00A20_40", "X00A20_41", "X00A20_42", "X00A20_43", "X00A20_44", "X00A20_45", "X00A20_46", "X00A20_47", "X00A20_48",
			"X00A20_49", "X00A20_50", "X00A20_51", "X00A20_52", "X00A20_53"
		};
		// Arm codes kept apart from _newArmorMachine in their own array.
		_ArmorStructural = new string[]{"403A20_05", "403A20_06", "406A20_16", "406A20_17", "407A40_18", "409A40_19", "412A40_20", "412A40_21", "413A40_22",
			"413A40_23", "415A40_25", "415A40_26", "417A40_27", "X00A40_28", "X00A40_29", "X00A40_30", "X00A40_31", "X00A40_32"
		};
		//Machine boosters
		_newBooster = new string[] {"000B02_01", "000B02_04", "000B02_05", "000B02_03", "000B03_01", "001B02_06", "002B04_01", "002B03_03", "003B02_08",
			"003B05_02", "004B03_02", "004B02_07", "004B05_01", "005B06_01", "406B20_02", "406B20_01", "408B20_03", "409B20_04", "411B20_05",
			"413B20_06", "415B20_07", "417B20_08", "420B20_09", "422B20_10", "423B20_11", "425B20_12", "427B20_13", "428B20_14", "430B20_15",
			"434B20_16", "436B20_17", "439B20_18", "441B20_19", "445B20_20", "447B20_21", "X00B20_22", "X00B20_23", "X00B20_24", "X00B20_25",
			"X00B20_26", "X00B20_27", "X00B20_28", "X00B20_29"
		};
		//Joint Machine
		_newJointMachine = new string[] {"000J01_01", "000J01_02", "000J03_01", "000J03_02", "000J08_01", "000J14_01", "400J20_06", "001J03_03", "001J15_01",
			"001J14_02", "002J03_04", "002J15_02", "002J12_01", "003J05_01", "403J20_04", "003J03_05", "003J06_01", "004J13_01", "404J20_03",
			"004J14_03", "005J03_06", "405J20_02", "006J13_02", "407J20_01", "409J20_07", "411J20_08", "412J20_09", "414J20_10", "414J20_11",
			"417J20_14", "419J20_15", "422J20_05", "424J20_16", "427J20_20", "429J50_01", "429J50_02", "434J50_03", "434J50_04", "439J50_06",
			"439J50_07", "444J20_17", "X00J20_21", "X00J20_22", "X00J20_25", "X00J20_26", "X00J20_28", "X00J20_29", "X00J20_30", "X00J20_31",
		};
		// Mixes M-series and J-series codes in one array, separate from _newJointMachine.
		_JointSpecial = new string[] {"000M02_01", "000M04_01", "001M10_03", "001M10_01", "004M11_01", "005M10_02", "005M04_03", "006M04_02", "006M16_01",
			"411J20_12", "411J20_13", "416J20_18", "416J20_19", "X00J20_23", "X00J20_24", "X00J20_27", "L00J50_05"};
		//Machine mobility
		_newSystemMachine = new string[] {"000S02_01", "000S02_02", "000S03_01", "002S03_02", "003S01_02", "004S02_03", "004S02_04", "007S01_01", "408S20_01",
			"408S20_02", "409S20_05", "410S20_06", "412S20_07", "414S20_08", "416S20_09", "418S20_10", "421S20_11", "X00S20_12", "X00S20_13"
		};
		//Machine generator/reactor
		_newMachineEnergy = new string[] {"000S04_01", "000A06_01", "000A06_02", "401S20_04", "401A20_04", "401A20_03", "401A20_02",
			"002S05_01", "002A06_03", "002A02_07", "002A02_08", "003S05_02", "004A09_02", "004S06_01", "405A20_18", "406A20_21", "407A20_13",
			"408A30_22", "409A30_23", "411A30_24", "412A30_26", "414A30_27", "415A30_28", "419A30_29", "422A30_30", "424A30_31", "425A30_32",
			"426A30_33", "431A30_34", "434S20_03", "X00A30_35", "X00A30_36", "X00A30_37", "X00A30_38"
		};
		//Machine thrusters
		_newThrusters = new string[] {"400T20_01", "000T01_02", "400T20_02", "000T01_03", "000T01_01", "000T02_01", "000T02_02", "000T02_04", "000T03_01",
			"000T04_01", "000T04_02", "000T04_03", "000T06_01", "000T06_02", "003T02_05", "003T03_02", "003T06_03", "003T07_01", "004T02_06",
			"004T04_04", "004T05_01", "004T05_02", "004T07_02", "004T07_03", "005T04_05", "005T08_01", "005T08_02", "007T07_04", "408T20_05",
			"409T20_06", "411T20_07", "411T20_08", "412T20_09", "413T20_10", "414T20_11", "415T20_12", "416T20_03", "417T20_04", "418T20_13",
			"420T20_14", "421T20_15", "424T20_16", "425T20_17", "427T20_18", "429T20_19", "431T20_20", "433T20_21", "434T20_22", "437T20_23",
			"X00T20_24", "X00T20_26", "X00T20_28", "X00T20_29", "X00T20_30", "X00T20_31", "X00T20_32", "X00T20_33", "X00T20_34", "X00T20_35",
			"X00T20_36", "X00T20_37", "X00T20_38", "X00T20_39", "X00T20_40", "X00T20_41", "X00T20_42", "X00T20_43", "X00T20_44", "X00T20_45",
		};
		//Machine models
		_newAssists = new string[] {"002I02_01", "002I10_01", "003I10_02", "003I08_01", "003I03_02", "405I20_03", "006I03_01", "007I12_01",
			"408I20_05", "200I13_01"
		};
		//Machine passive models
		_newPassiveAssists = new string[] {"000I01_01", "403I20_01", "004I04_01", "004I04_02", "404I20_04", "005I05_01", "005I06_01", "005I07_01",
			"006I09_01", "500I50_01"
		};
		//Presets
		_newPresets = new string[] {"000preset001", "000preset002", "000preset003", "001preset202", "001preset301", "002preset201", "002preset102",
			"003preset330", "003preset203", "004preset101", "004preset303", "005preset103", "005preset004", "005preset041", "006preset204",
			"006preset104", "007preset304", "007preset205", "008preset005", "008preset007", "009preset006", "009preset305"
		};
		//Weapon arms
		_newArmorWeapon = new string[] {"000A01_01", "000A01_02", "000A01_03", "000A01_04", "000A01_05", "000A02_01", "000A02_03", "001A02_02", "002A01_06",
			"002A01_07", "002A02_04", "003A02_05", "003A02_06", "004A02_07", "005A08_01", "005A08_02", "408A30_01", "408A30_02", "409A30_03",
			"411A30_04", "413F32_02", "414F35_01", "416F35_02", "416F35_03", "418F35_04", "418F35_05", "419F35_06", "422F35_07", "426F35_08",
			"X00F35_09", "X00F35_10", "X00F35_11", "X00F35_12", "X00F35_13", "X00F35_14", "X00F35_15", "X00F35_16", "X00F35_17",
		};
		//Weapon weapons
		_newEmitter = new string[] {"000E01_01", "400E30_01", "003E02_01", "004E05_01", "405E30_04", "406E30_02", "407E30_03", "408E30_05",
			"009E03_01", "010E04_01", "411E30_06", "412E30_07", "413E30_08", "414E30_09", "419E30_10", "900E08_01", "X00E30_11", "X00E30_12",
			"X00E30_13"
		};
		//Weapon projectile
		_newSystemWeapon = new string[] {"000S06_01", "000S01_01", "001S02_01", "005S03_01", "407S30_01", "408S30_02", "411S30_03",
			"413S30_04", "415S30_05", "419S30_06", "X00S30_07", "X00S30_08"
		};
		// Blade codes, held apart from the weapon arm and amplifier arrays.
		_newBlades = new string[] {"400F30_04", "000F10_01", "404F30_05", "405F30_06", "407F30_07", "408F30_08", "009F10_02", "410F30_03", "411F30_02",
			"413F30_01", "414F30_09", "416F30_10", "418F30_11", "419F30_12", "422F30_13", "424F30_14", "X00F30_15", "X00F30_16",
			"X00F30_17", "T00F30_18", "X00F30_19", "X00F30_20", "T00F30_21", "X00F30_22", "X00F30_23", "X00F30_24",
			"X00F30_25", "X00F30_26", "X00F30_27", "900F10_03"
		};
		// Shortest category, with six codes.
		_newTraps = new string[] {"001F07_01", "007F07_02", "409F31_11", "411F34_01", "415F34_02", "419F34_03"
		};
		//Refractor variants
		_newAmplifier = new string[] {"000F01_01", "000F02_01", "401F31_05", "401F31_10", "002F12_01", "002F03_01", "002F13_01", "403F32_03", "003F14_01",
			"003F16_02", "004F13_02", "005F03_02", "005F16_01", "405F31_07", "405F31_08", "007F03_04", "409F31_02", "411F32_01", "413F32_04",
			"414F31_14", "415F32_05", "418F32_06", "419F32_07", "X00F32_08", "X00F32_09", "X00F32_10", "X00F32_11", "X00F32_12", "X00F32_13",
			"X00F32_14", "X00F32_15", "X00F32_16", "X00F32_17", "X00F32_18", "X00F32_19", "X00F32_20"
		};
		//Generator variants
		_newEndpoints = new string[] {"003F04_01", "403F31_01", "005F03_03", "006F06_01", "406F31_03", "407F31_06", "408F31_09", "409F31_12", "410F31_13",
			"413F31_04", "424F33_04", "417F33_02", "419F33_03", "424F33_01", "X00F33_05", "X00F33_06", "T00F33_07", "X00F33_08", "X00F33_09",
			"500F33_10", "X00F33_11"
		};
		// J-series weapon codes kept apart from _newJointWeapon.
		_newHands = new string[] {"005J07_04", "005J07_06", "407J30_04", "407J30_05", "408J30_06", "408J30_07", "409J30_08", "409J30_09", "410J30_10",
			"410J30_11", "412J40_01", "412J40_02", "414J40_03", "414J40_04", "416J40_05", "416J40_06", "419J40_07", "419J40_08", "423J40_09",
			"423J40_10", "424J40_11", "424J40_12", "L00J40_13", "L00J40_14", "X00J40_15", "X00J40_16", "X00J40_17", "X00J40_18"
		};
		//Weapon special
		_newJointWeapon = new string[] {"000J05_01", "000J05_02", "000J07_01", "000J07_02", "000M03_01", "001J06_01", "001J06_02", "001J06_03", "001M01_01",
			"002J05_03", "402J30_03", "002J07_05", "003J04_01", "003J07_03", "003J06_04", "004J05_04", "404J30_01", "004M10_01", "004M02_01",
			"005J07_07", "005J07_08", "006M01_02", "006J04_02", "006M03_02", "406J30_02", "407J30_12", "407J30_13", "409J30_14", "411J30_15",
			"414J30_16", "416J30_17", "417J30_18", "419J30_19", "422J30_20", "424J30_21", "X00J30_22", "X00J30_23", "X00J30_24", "X00J30_25",
			"X00J30_26", "T00J30_27", "X00J30_28", "X00J30_29", "X00J30_30", "X00J30_31", "X00J30_32"
		};
		// Each G-series code appears once in this array.
		_newEnergyWeapon = new string[] {"000G01_01", "000G05_01", "001G01_02", "002G05_02", "003G04_01", "003G01_04", "004G05_03", "004G04_02", "005G01_03",
			"005G05_04", "005G08_01", "006G08_02", "407G30_01", "409G30_02", "411G30_03", "413G30_04", "413G30_05", "417G30_06", "419G30_07",
			"421G30_08", "424G30_09", "425G30_10", "427G30_11", "429G30_12", "X00G30_13", "X00G30_14", "X00G30_15", "X00G30_16", "X00G30_17",
			"X00G30_18", "X00G30_19", "X00G30_20", "X00G30_21", "X00G30_22", "X00G30_23", "X00G30_24"
		};
		//Special presets
		_newPresetsWeapon = new string[] {"000preset01", "000preset02", "000preset03", "001preset04", "001preset09", "001preset10", "002preset05", "002preset08",
			"002preset11", "003preset12", "003preset13", "003preset14", "004preset06", "004preset07", "004preset15", "004preset16", "004preset30",
			"005preset17", "005preset18", "005preset19", "005preset20", "005preset31", "005preset33", "005preset34", "006preset21", "006preset22",
			"006preset23", "006preset32", "007preset24", "007preset25", "007preset26", "008preset27", "008preset28", "008preset29", "409preset35"};
		//Machine thumbnail atlas names
		_MAtlasNames = new string[] {"head12", "head13", "head14", "head15", "head16", "head17", "head72", "head20", "head21", "A20_01",
			"A20_02", "A20_03", "A20_04", "A20_05", "A20_06", "A20_07", "A20_08", "A20_09", "A20_10", "head22",
			"B20_01", "B20_02", "T20_01", "T20_02", "S20_01", "S20_02", "A99_01", "J20_01", "J20_02", "J20_03",
			"J20_04", "I20_01", "I20_03", "I50_01", "T20_11", "A20_13", "A20_16", "A20_17", "A20_14", "A20_18",
			"A20_19", "A20_21", "I20_04", "A20_11", "A20_12", "B20_03", "B20_05", "B20_06", "B20_07", "head23",
			"head24", "head37", "head42", "head38", "I20_05", "B20_04", "B20_08", "T20_12", "J20_06", "J20_07",
			"J20_08", "J20_09", "J20_11", "J20_10", "head46", "head28", "head29", "head30", "head39", "head44",
			"head31", "head36", "head41", "head25", "head26", "head27", "head33", "head34", "J20_05", "S20_03",
			"S20_04", "S20_05", "S20_06", "S20_07", "T20_03", "T20_04", "T20_05", "T20_06", "T20_07", "T20_08",
			"T20_09", "head19", "A20_20", "head45", "head48", "head49", "head40", "head43", "T20_10", "T20_13",
			"A20_24", "A20_22", "A20_23", "A20_25", "A20_26", "A20_27", "I20_07", "I20_08", "I20_06", "I20_09",
			"B20_09", "B20_10", "B20_11", "B20_12", "A30_22", "A30_24", "A30_26", "A30_27", "A30_28", "B20_13",
			"B20_14", "A30_23", "head32", "head35", "head50", "head51", "head53", "head57", "head58", "head59",
			"sumbnail_base", "head60", "head61", "head52", "J20_12", "J20_13", "T02_03", "J20_14", "J20_15", "J20_16",
			"S20_08", "T20_14", "T20_15", "T20_16", "T20_17", "T20_18", "T20_19", "head56", "head55", "head54",
			"head47", "A20_32", "A20_33", "A20_34", "A20_35", "A40_27", "A40_18", "A40_19", "A40_22", "A40_23",
			"A40_25", "A40_26", "A30_33", "T20_20", "T20_21", "S20_10", "S20_09", "A40_20", "A40_21", "I20_10",
			"A20_29", "A20_28", "A20_30", "A20_31", "B20_15", "B20_16", "B20_18", "B20_19", "B20_20", "A30_29",
			"A30_30", "A30_31", "A30_32", "J20_17", "J20_18", "J20_19", "head63", "head65", "head64", "B20_17",
			"head66", "head67", "head68", "head69", "head70", "J20_20", "S20_11", "T20_22", "head71", "J50_01",
			"J50_02", "J50_03", "J50_04", "J50_05", "A30_34", "B20_21", "T20_23", "J50_06", "J50_07"
		};
		//Weapon thumbnail atlas names
		_wAtlasNames = new string[] {"F31_03", "F31_04", "F32_01", "F32_02", "F32_03", "J30_01", "J30_02", "J30_03", "J30_04", "J30_05",
			"J30_06", "J30_07", "G30_01", "A30_01", "G30_02", "G30_03", "F31_05", "F31_06", "F31_07", "F31_08",
			"F31_09", "J30_08", "J30_09", "J30_10", "J30_11", "F30_02", "F35_06", "A30_02", "J30_12", "F31_13",
			"F31_14", "F34_03", "F32_05", "F32_06", "F30_10", "F30_09", "F30_11", "F30_12", "F30_13", "F30_03",
			"A30_03", "J30_13", "F30_08", "F33_01", "J30_15", "F32_04", "F35_04", "F35_05", "F35_07", "F35_08",
			"E30_05", "E30_06", "F30_04", "A30_04", "J30_14", "F30_06", "F33_02", "E30_07", "G30_06", "G30_07",
			"G30_08", "G30_09", "G30_10", "G30_11", "G30_12", "F30_01", "E30_01", "S30_01", "F30_07", "F33_03",
			"E30_08", "J40_01", "J40_05", "J30_16", "J40_07", "J40_08", "J40_09", "J40_10", "F30_05", "E30_02",
			"F31_10", "F35_02", "F33_04", "E30_09", "J40_02", "J40_06", "J30_17", "S30_02", "S30_03", "S30_04",
			"F32_07", "F31_01", "E30_03", "F31_11", "F35_03", "F34_01", "G30_04", "J40_03", "J40_11", "J30_18",
			"S30_06", "J30_21", "J40_13", "J40_14", "F31_02", "E30_04", "F31_12", "F35_01", "F34_02", "G30_05",
			"J40_04", "J40_12", "J30_19", "J30_20", "E30_10", "A99_01", "F30_14", "S30_05", "preset35"
		};
	}

	//Fix Materials
	public static void FixMaterials (){
		// Materials from both bundles go into one array, part bundle first, and the loop below
		// tunes each one in place by name. The result is kept in _modMaterials.
		Material[] _modMaterials1 = _partBundle.LoadAllAssets<Material>();
		Material[] _modMaterials2 = _coreBundle.LoadAllAssets<Material>();
		_modMaterials = _modMaterials1.Concat(_modMaterials2).ToArray();
		// Exact names are matched one branch at a time, and any name that matches no branch keeps
		// its shader and properties as loaded.
		for (int _modMaterialsIndex = 0; _modMaterialsIndex < _modMaterials.Length; _modMaterialsIndex++) {
			string _modMatName = _modMaterials [_modMaterialsIndex].name;
			// Any name containing "color" takes the Standard shader, and its last character picks
			// the surface preset. R and 5 get the same dull metallic settings with emission
			// switched on; 1 and 2 share a glossy preset; 3 and 4 get their own metallic and gloss
			// values.
			if (_modMatName.Contains("color")) {
				_modMaterials[_modMaterialsIndex].shader = _shaderLibrary[0];
				// Only the final character is read, so for a name ending in "color3" the code
				// reads "3" and applies the second metallic preset.
				string _modMatColor = _modMatName.Substring(_modMatName.Length - 1, 1);
				if (_modMatColor == "R") {
					_modMaterials[_modMaterialsIndex].SetFloat ("_Metallic", 0.7f);
					_modMaterials[_modMaterialsIndex].SetFloat ("_Glossiness", 0.1f);
					_modMaterials[_modMaterialsIndex].SetFloat ("_SpecularHighlights", 0f);
					_modMaterials[_modMaterialsIndex].SetFloat ("_GlossyReflections", 0f);
					_modMaterials[_modMaterialsIndex].EnableKeyword("_EMISSION");
				} else {
					// Any final character other than R must be a digit for Int32.Parse to succeed.
					// A digit outside 1 to 5, such as 0, gets the Standard shader but keeps its
					// other properties.
					int _modMatIndex = Int32.Parse (_modMatColor);
					if (_modMatIndex == 1 || _modMatIndex == 2) {
						_modMaterials[_modMaterialsIndex].SetFloat ("_Metallic", 0.55f);
						_modMaterials[_modMaterialsIndex].SetFloat ("_Glossiness", 1f);
						_modMaterials[_modMaterialsIndex].SetFloat ("_SpecularHighlights", 1f);
						_modMaterials[_modMaterialsIndex].SetFloat ("_GlossyReflections", 1f);
					} else if (_modMatIndex == 3) {
						_modMaterials[_modMaterialsIndex].SetFloat ("_Metallic", 0.7f);
						_modMaterials[_modMaterialsIndex].SetFloat ("_Glossiness", 0.85f);
						_modMaterials[_modMaterialsIndex].SetFloat ("_SpecularHighlights", 1f);
						_modMaterials[_modMaterialsIndex].SetFloat ("_GlossyReflections", 1f);
					} else if (_modMatIndex == 4) {
						_modMaterials[_modMaterialsIndex].SetFloat ("_Metallic", 0.8f);
						_modMaterials[_modMaterialsIndex].SetFloat ("_Glossiness", 0.43f);
						_modMaterials[_modMaterialsIndex].SetFloat ("_SpecularHighlights", 1f);
						_modMaterials[_modMaterialsIndex].SetFloat ("_GlossyReflections", 1f);
					} else if (_modMatIndex == 5) {
						_modMaterials[_modMaterialsIndex].SetFloat ("_Metallic", 0.7f);
						_modMaterials[_modMaterialsIndex].SetFloat ("_Glossiness", 0.1f);
						_modMaterials[_modMaterialsIndex].SetFloat ("_SpecularHighlights", 0f);
						_modMaterials[_modMaterialsIndex].SetFloat ("_GlossyReflections", 0f);
						_modMaterials[_modMaterialsIndex].EnableKeyword("_EMISSION");
					}
				}
			} else if (_modMatName == "guideObj"){
				_modMaterials[_modMaterialsIndex].shader = _shaderLibrary[0];
				_modMaterials[_modMaterialsIndex].SetInt ("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
				_modMaterials[_modMaterialsIndex].SetInt ("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
				_modMaterials[_modMaterialsIndex].SetInt ("_ZWrite", 0);
				_modMaterials[_modMaterialsIndex].DisableKeyword ("_ALPHATEST_ON");
				_modMaterials[_modMaterialsIndex].EnableKeyword ("_ALPHABLEND_ON");
				_modMaterials[_modMaterialsIndex].DisableKeyword ("_ALPHAPREMULTIPLY_ON");
				// 3000 is Unity's Transparent render queue, so this material draws after opaque
				// geometry.
				_modMaterials[_modMaterialsIndex].renderQueue = 3000;
				_modMaterials[_modMaterialsIndex].SetFloat ("_Metallic", 0f);
				_modMaterials[_modMaterialsIndex].SetFloat ("_Glossiness", 0.5f);
				_modMaterials[_modMaterialsIndex].EnableKeyword ("_EMISSION");
				// ModEngine._highlightModParts is read only once, here, so changing it later won't
				// recolor this material until FixMaterials runs again. With the flag set the glow
				// is blue; without it the glow is green.
				if(ModEngine._highlightModParts){
					_modMaterials[_modMaterialsIndex].SetColor ("_EmissionColor", new Color (0f, 0.45f, 1f));
					_modMaterials[_modMaterialsIndex].SetColor ("_Color", new Color (0f, 0.39f, 1f, 0.4980392f));
				}else {
					_modMaterials[_modMaterialsIndex].SetColor ("_EmissionColor", new Color (0f, 1f, 0.1724138f));
					_modMaterials[_modMaterialsIndex].SetColor ("_Color", new Color (0f, 1f, 0.4206896f, 0.4980392f));
				}
				_modMaterials[_modMaterialsIndex].SetFloat ("_SpecularHighlights", 0f);
				_modMaterials[_modMaterialsIndex].SetFloat ("_GlossyReflections", 1f);
			}  else if (_modMatName == "wireframe"){
				// The legacy transparent diffuse shader with a colour whose alpha is 0 renders the
				// wireframe material fully transparent.
				_modMaterials[_modMaterialsIndex].shader = _shaderLibrary[2];
				_modMaterials[_modMaterialsIndex].SetColor ("_Color", new Color (0f, 0f, 0f, 0f));
			}  else if (_modMatName == "outline"){
				// The outline uses the outline shader with a fixed 0.004 width, in blue when
				// highlighting is on and red when it is off.
				_modMaterials[_modMaterialsIndex].shader = _shaderLibrary[1];
				if(ModEngine._highlightModParts){
					_modMaterials[_modMaterialsIndex].SetColor ("_OutlineColor", new Color (0f, 0.39f, 1f));
				}else {
					_modMaterials[_modMaterialsIndex].SetColor ("_OutlineColor", new Color (1f, 0f, 0f));
				}
				_modMaterials[_modMaterialsIndex].SetFloat ("_OutlineWidth", 0.004f);
			} else if (_modMatName == "Mod-TRSP"){
				_modMaterials[_modMaterialsIndex].shader = _shaderLibrary[0];
				// _Mode 3 is the Standard shader's Transparent mode, so this branch also turns on
				// premultiplied alpha. The guideObj and Mod-TGLOW branches set the blend state
				// without changing _Mode.
				_modMaterials[_modMaterialsIndex].SetFloat ("_Mode", 3f);
				_modMaterials[_modMaterialsIndex].SetInt ("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
				_modMaterials[_modMaterialsIndex].SetInt ("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
				_modMaterials[_modMaterialsIndex].SetInt ("_ZWrite", 0);
				_modMaterials[_modMaterialsIndex].DisableKeyword ("_ALPHATEST_ON");
				_modMaterials[_modMaterialsIndex].EnableKeyword ("_ALPHABLEND_ON");
				_modMaterials[_modMaterialsIndex].EnableKeyword ("_ALPHAPREMULTIPLY_ON");
				_modMaterials[_modMaterialsIndex].renderQueue = 3000;
				_modMaterials[_modMaterialsIndex].SetFloat ("_Metallic", 0f);
				_modMaterials[_modMaterialsIndex].SetFloat ("_Glossiness", 0.5f);
				_modMaterials[_modMaterialsIndex].SetFloat ("_SpecularHighlights", 1f);
				_modMaterials[_modMaterialsIndex].SetFloat ("_GlossyReflections", 1f);
				_modMaterials[_modMaterialsIndex].SetColor ("_Color", new Color (1f, 1f, 1f, 0.7f));
			}  else if (_modMatName == "Mod-TGLOW"){
				_modMaterials[_modMaterialsIndex].shader = _shaderLibrary[0];
				_modMaterials[_modMaterialsIndex].SetInt ("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
				_modMaterials[_modMaterialsIndex].SetInt ("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
				_modMaterials[_modMaterialsIndex].SetInt ("_ZWrite", 0);
				_modMaterials[_modMaterialsIndex].DisableKeyword ("_ALPHATEST_ON");
				_modMaterials[_modMaterialsIndex].EnableKeyword ("_ALPHABLEND_ON");
				_modMaterials[_modMaterialsIndex].DisableKeyword ("_ALPHAPREMULTIPLY_ON");
				_modMaterials[_modMaterialsIndex].renderQueue = 3000;
				_modMaterials[_modMaterialsIndex].SetFloat ("_Metallic", 0f);
				_modMaterials[_modMaterialsIndex].SetFloat ("_Glossiness", 0.5f);
				_modMaterials[_modMaterialsIndex].EnableKeyword ("_EMISSION");
				_modMaterials[_modMaterialsIndex].SetColor ("_EmissionColor", new Color (0.45f, 0.45f, 0.45f));
				_modMaterials[_modMaterialsIndex].SetColor ("_Color", new Color (0.45f, 0.45f, 0.45f, 1f));
			}  else if (_modMatName == "Mod-LCD"){
				_modMaterials[_modMaterialsIndex].shader = _shaderLibrary[0];
				_modMaterials[_modMaterialsIndex].SetColor ("_Color", new Color (1f, 1f, 1f, 1f));
				_modMaterials[_modMaterialsIndex].SetFloat ("_Metallic", 0f);
				_modMaterials[_modMaterialsIndex].SetFloat ("_Glossiness", 1f);
				_modMaterials[_modMaterialsIndex].SetFloat ("_SpecularHighlights", 1f);
				_modMaterials[_modMaterialsIndex].SetFloat ("_GlossyReflections", 0f);
			}  else if (_modMatName == "Mod-FLRX"){
				_modMaterials[_modMaterialsIndex].shader = _shaderLibrary[0];
				_modMaterials[_modMaterialsIndex].SetColor ("_Color", new Color (1f, 1f, 1f, 1f));
				_modMaterials[_modMaterialsIndex].SetFloat ("_Glossiness", 1f);
				_modMaterials[_modMaterialsIndex].SetFloat ("_Metallic", 1f);
				_modMaterials[_modMaterialsIndex].SetFloat ("_SpecularHighlights", 1f);
				_modMaterials[_modMaterialsIndex].SetFloat ("_GlossyReflections", 1f);
			} else if (_modMatName == "Mod-FLEX") {
				_modMaterials[_modMaterialsIndex].shader = _shaderLibrary[0];
				_modMaterials[_modMaterialsIndex].SetColor ("_Color", new Color (0f, 0f, 0f, 1f));
				_modMaterials[_modMaterialsIndex].SetFloat ("_Metallic", 0.7f);
				_modMaterials[_modMaterialsIndex].SetFloat ("_Glossiness", 0.1f);
				_modMaterials[_modMaterialsIndex].SetFloat ("_SpecularHighlights", 0f);
				_modMaterials[_modMaterialsIndex].SetFloat ("_GlossyReflections", 0f);
				_modMaterials[_modMaterialsIndex].EnableKeyword("_EMISSION");
			} else if (_modMatName == "Mod-CLTH") {
				_modMaterials[_modMaterialsIndex].shader = _shaderLibrary[0];
				_modMaterials[_modMaterialsIndex].SetColor ("_Color", new Color (1f, 1f, 1f, 1f));
			}else if (_modMatName == "Mod-METAL") {
				// The only branch using the specular-setup shader, so it tints its specular colour
				// with _SpecColor rather than using _Metallic.
				_modMaterials[_modMaterialsIndex].shader = _shaderLibrary[3];
				_modMaterials[_modMaterialsIndex].SetFloat ("_Glossiness", 0.8f);
				_modMaterials[_modMaterialsIndex].SetColor ("_Color", new Color (0.9f, 0.85f, 0.6f, 1f));
				_modMaterials[_modMaterialsIndex].SetFloat ("_SpecularHighlights", 1f);
				_modMaterials[_modMaterialsIndex].SetFloat ("_GlossyReflections", 1f);
				_modMaterials[_modMaterialsIndex].SetColor ("_SpecColor", new Color (0.9f, 0.8f, 0.5f, 1f));
			}
		}
	}

	//Main Menu Edits
	public static void MainMenuEditor () {
		// The menu atlas is read before UIAtlasSwitcher points this same sprite at _ModAtlas, so
		// the order of these three calls matters. Each call makes a new clone and replaces
		// _ModAtlas.
		_mainAtlas = GameObject.Find ("UI Root/status/Sprite").GetComponent<UISprite>().atlas;
		UIAtlasAdder();
		UIAtlasSwitcher();
		// The four fonts are stored by fixed index, and every one of these label paths must exist
		// in the menu scene or the Find call returns null.
		_baseFonts[0] = GameObject.Find("UI Root/status/status").GetComponent<UILabel> ().trueTypeFont;
		_baseFonts[1] = GameObject.Find("UI Root/singlePlay/machineStatus/name").GetComponent<UILabel> ().trueTypeFont;
		_baseFonts[2] = GameObject.Find("UI Root/singlePlay/title").GetComponent<UILabel> ().trueTypeFont;
		_baseFonts[3] = GameObject.Find("UI Root/singlePlay/info").GetComponent<UILabel> ().trueTypeFont;
	}

	/// <summary>
	/// Returns the object it was given, so the call can be chained. AtlasGenerator must have run
	/// first, or the sprite gets a null atlas.
	/// </summary>
	public static GameObject AtlasAssign(GameObject gameObject, bool isweapon){
		if (!isweapon) {
			gameObject.GetComponent<UISprite>().atlas = _MachineAtlas;
		}else {
			gameObject.GetComponent<UISprite>().atlas = _WeaponAtlas;
		}
		return gameObject;
	}

	//Mod part check for the main machine
	public static void chkModPartsMain(){
		bool modBody = false;
		bool modWeaponL = false;
		bool modWeaponR = false;
		string code = playerParameter._partsCodeMain;
		// The last four characters hold the head code, and its first two must parse as an integer.
		// For example, an ending of "1203" gives 12, which is above 11 and flags the body at once.
		string headCode = playerParameter._partsCodeMain.Substring(playerParameter._partsCodeMain.Length - 4);
		if (int.Parse(headCode.Substring(0, 2)) > 11) {
			modBody = true;
		}
		if (!modBody) {
			// Each step compares the leading letter of the remaining code with the two characters
			// four places on, which start the next 4-character chunk. The final chunk is the
			// numeric head code, so its first character matches none of the letters, and the
			// two-character lookup, which needs six characters, is never reached there.
			while (code != string.Empty) {
				string kind = code.Substring(0, 1);
				if ((kind == "I" && code.Substring(4, 2) == "50") ||
					((kind == "A" || kind == "B" || kind == "I" || kind == "J" || kind == "S" || kind == "T") && code.Substring(4, 2) == "20")) {
					modBody = true;
				}
				code = code.Substring(4);
			}
		}
		if (!modBody) {
			code = playerParameter._wepLCodeMain;
			// Only F and J codes are checked. Series 30 counts for both letters, and 31 or 32
			// count only for F.
			while (code != "EDAL") {
				string kind = code.Substring(0, 1);
				if (kind == "F" || kind == "J") {
					string series = code.Substring(4, 2);
					if (series == "30" || (kind == "F" && (series == "31" || series == "32"))) {
						modWeaponL = true;
					}
				}
				code = code.Substring(4);
			}
		}
		// The right weapon is scanned only when nothing has been found yet, since any hit leads to
		// the same reset below.
		if (!modBody && !modWeaponL) {
			code = playerParameter._wepRCodeMain;
			while (code != "EDAL") {
				string kind = code.Substring(0, 1);
				if (kind == "F" || kind == "J") {
					string series = code.Substring(4, 2);
					if (series == "30" || (kind == "F" && (series == "31" || series == "32"))) {
						modWeaponR = true;
					}
				}
				code = code.Substring(4);
			}
		}
		// Body and both weapons are reset together, even if only one of them held a mod part. Both
		// weapons take the same preset entry.
		if (modBody || modWeaponL || modWeaponR) {
			playerParameter._partsCodeMain = presets.presetN[0, 4];
			playerParameter._wepLCodeMain = presets.presetN[0, 3];
			playerParameter._wepRCodeMain = presets.presetN[0, 3];
		}
		// Only the body flag is logged, so a reset caused by a weapon alone still prints false.
		Debug.Log("ModPartMain: " + modBody.ToString());
	}

	//Mod part check for the sub machine
	public static void chkModPartsSub(){
		bool modBody = false;
		bool modWeaponL = false;
		bool modWeaponR = false;
		string code = playerParameter._partsCodeSub;
		string headCode = playerParameter._partsCodeSub.Substring(playerParameter._partsCodeSub.Length - 4);
		// Same head test as the main machine: an ending of "1203" parses to 12, which is above 11
		// and flags the body.
		if (int.Parse(headCode.Substring(0, 2)) > 11) {
			modBody = true;
		}
		if (!modBody) {
			while (code != string.Empty) {
				string kind = code.Substring(0, 1);
				if ((kind == "I" && code.Substring(4, 2) == "50") ||
					((kind == "A" || kind == "B" || kind == "I" || kind == "J" || kind == "S" || kind == "T") && code.Substring(4, 2) == "20")) {
					modBody = true;
				}
				code = code.Substring(4);
			}
		}
		if (!modBody) {
			code = playerParameter._wepLCodeSub;
			// The weapon scan ends at the "EDAL" remainder, as in the main machine check.
			while (code != "EDAL") {
				string kind = code.Substring(0, 1);
				if (kind == "F" || kind == "J") {
					string series = code.Substring(4, 2);
					if (series == "30" || (kind == "F" && (series == "31" || series == "32"))) {
						modWeaponL = true;
					}
				}
				code = code.Substring(4);
			}
		}
		if (!modBody && !modWeaponL) {
			code = playerParameter._wepRCodeSub;
			while (code != "EDAL") {
				string kind = code.Substring(0, 1);
				if (kind == "F" || kind == "J") {
					string series = code.Substring(4, 2);
					if (series == "30" || (kind == "F" && (series == "31" || series == "32"))) {
						modWeaponR = true;
					}
				}
				code = code.Substring(4);
			}
		}
		// All three sub codes are replaced at once, using the same preset entries as the main
		// machine.
		if (modBody || modWeaponL || modWeaponR) {
			playerParameter._partsCodeSub = presets.presetN[0, 4];
			playerParameter._wepLCodeSub = presets.presetN[0, 3];
			playerParameter._wepRCodeSub = presets.presetN[0, 3];
		}
		Debug.Log("ModPartSub: " + modBody.ToString());
	}

	public static string remove(string text){
		return text;
	}

	//UI Atlas Builder
	public static void AtlasGenerator(){
		// Instantiate clones the atlas component, so renaming sprites and swapping the material
		// below leave the game's own thumbnail atlas untouched.
		_MachineAtlas = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("ui/sumbnail").GetComponent<UISprite>().atlas);
		Material AtlasMat = UnityEngine.Object.Instantiate(_MachineAtlas.spriteMaterial);
		AtlasMat.mainTexture = _coreBundle.LoadAsset<Texture2D>("designSumbnailsMod");
		_MachineAtlas.spriteMaterial = AtlasMat;
		for (int i = 0; i < 158; i++) {
			_MachineAtlas.spriteList[i].name = _MAtlasNames [i];
		}
		int _xPos = 2343;
		int _yPos = 1592;
		int _colNum = 0;
		// New cells fill columns of 11 from top to bottom, 153 pixels apart, and each new column
		// starts 213 pixels to the right. Index 158 lands at (2343, 1592), index 168 at (2343,
		// 62), and index 169 starts the next column at (2556, 1592).
		for (int j = 158; j < _MAtlasNames.Length; j++) {
			if(_colNum >= 11){
				_colNum = 0;
				_xPos += 213;
				_yPos = 1592;
			}
			SPDataThumb(_MAtlasNames[j], _xPos, _yPos);
			_yPos -= 153;
			_colNum++;
		}

		_WeaponAtlas = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("ui/sumbnail").GetComponent<UISprite>().atlas);
		Material _WeaponAtlasMat = UnityEngine.Object.Instantiate(_WeaponAtlas.spriteMaterial);
		_WeaponAtlasMat.mainTexture = _coreBundle.LoadAsset<Texture2D>("designSumbnailsModWep");
		_WeaponAtlas.spriteMaterial = _WeaponAtlasMat;
		for (int i = 0; i < 117; i++) {
			_WeaponAtlas.spriteList[i].name = _wAtlasNames [i];
		}
		int _xPosW = 1917;
		int _yPosW = 1898;
		int _colNumW = 0;
		// The weapon grid uses columns of 13 instead. Index 117 lands at (1917, 1898), index 129
		// at (1917, 62), and index 130 moves to (2130, 1898).
		for (int j = 117; j < _wAtlasNames.Length; j++) {
			if(_colNumW >= 13){
				_colNumW = 0;
				_xPosW += 213;
				_yPosW = 1898;
			}
			SPDataThumbWep(_wAtlasNames[j], _xPosW, _yPosW);
			_yPosW -= 153;
			_colNumW++;
		}
	}

	//UI Edits
	public static void UIAtlasAdder () {
		_ModAtlas = UnityEngine.Object.Instantiate(_mainAtlas.gameObject).GetComponent<UIAtlas> ();
		_ModAtlasMat = UnityEngine.Object.Instantiate(_mainAtlas.spriteMaterial);
		_ModAtlas.spriteMaterial = _ModAtlasMat;
		_ModAtlas.spriteMaterial.mainTexture = _coreBundle.LoadAsset<Texture>("RegenesysUI");
		_ModAtlas.spriteList.Clear ();
		SPData ("Regenesys_Logo", 0, 0, 1252, 307, 14, 14, 3, 2);
		SPData ("Regenesys_Logo_White", 0, 307, 1252, 307, 14, 14, 3, 2);
		SPData ("CCI_Logo", 1310, 10, 700, 575, 0, 0, 0, 0);
		SPData ("Company_Logos", 0, 596, 1850, 995, 0, 0, 0, 0);
		SPData ("Regenesys_Small", 0, 1940, 192, 102, 4, 4, 22, 23);
		SPData ("c07", 673, 1640, 400, 400, 0, 0, 0, 0);
		SPData ("c07_visual", 204, 1591, 450, 450, 0, 0, 0, 0);
		SPData ("Manufacturer_Logos", 2100, 20, 1850, 995, 0, 0, 0, 0);
		_ModAtlas.MarkAsChanged();
	}

	/// <summary>
	/// Points the status logo at _ModAtlas, so UIAtlasAdder must have filled it first. While a mod
	/// is running it shows the large white logo; otherwise it shows the small logo in black at a
	/// slightly different offset.
	/// </summary>
	public static void UIAtlasSwitcher () {
		UISprite _statusLogo = GameObject.Find("UI Root/status/Sprite").GetComponent<UISprite>();
		_statusLogo.atlas = _ModAtlas;
		if (ModEngine._runningMod) {
			_statusLogo.spriteName = "Regenesys_Logo_White";
			_statusLogo.width = 640;
			_statusLogo.height = 156;
			_statusLogo.color = new Color32 (220, 220, 220, 255);
			_statusLogo.transform.localPosition = new Vector3 (2f, -27f);
		} else {
			_statusLogo.spriteName = "Regenesys_Small";
			_statusLogo.width = 200;
			_statusLogo.height = 148;
			_statusLogo.color = Color.black;
			_statusLogo.transform.localPosition = new Vector3 (12f, -27f);
		}

	}

	/// <summary>
	/// Adds a sprite rectangle to _ModAtlas with no padding, whereas the overload below also sets
	/// padding.
	/// </summary>
	public static void SPData(string name, int x, int y, int width, int height) {
		UISpriteData spriteData = new UISpriteData();
		spriteData.name = name;
		spriteData.x = x;
		spriteData.y = y;
		spriteData.width = width;
		spriteData.height = height;
		_ModAtlas.spriteList.Add(spriteData);
	}

	public static void SPData(string name, int x, int y, int width, int height, int padLeft, int padRight, int padTop, int padBot) {
		UISpriteData spriteData = new UISpriteData();
		spriteData.name = name;
		spriteData.x = x;
		spriteData.y = y;
		spriteData.width = width;
		spriteData.height = height;
		// Parameters arrive as left, right, top, bottom and are passed on in left, bottom, right,
		// top order.
		spriteData.SetPadding(padLeft, padBot, padRight, padTop);
		_ModAtlas.spriteList.Add(spriteData);
	}

	/// <summary>
	/// Every machine thumbnail cell has the same 210 by 150 size. The position comes from the
	/// caller's grid, and the new sprite goes to _MachineAtlas, not _ModAtlas.
	/// </summary>
	public static void SPDataThumb(string name, int x, int y) {
		UISpriteData spriteData = new UISpriteData();
		spriteData.name = name;
		spriteData.x = x;
		spriteData.y = y;
		spriteData.width = 210;
		spriteData.height = 150;
		_MachineAtlas.spriteList.Add (spriteData);
	}
	///UI Edits

	//Version Number
	public static string SetGameVersionMenu (){
		string version;
		if (ModEngine._runningMod) {
			if(config._usingDebug){
				version = ModEngine._modVersion + " Debug";
			}else {
				version = ModEngine._modVersion;
			}
		} else {
			version = "v1.4.2";
		}
		return version;
	}

	/// <summary>
	/// Weapon version of SPDataThumb: same 210 by 150 cell, but added to _WeaponAtlas.
	/// </summary>
	public static void SPDataThumbWep(string name, int x, int y) {
		UISpriteData spriteData = new UISpriteData();
		spriteData.name = name;
		spriteData.x = x;
		spriteData.y = y;
		spriteData.width = 210;
		spriteData.height = 150;
		_WeaponAtlas.spriteList.Add (spriteData);
	}



}
