/*
 * Plays a timed, console-style wake-up animation on a text label. On the first Update it starts
 * WakeupSequence, which marks the WAKEUP_SEEN save key, writes status lines into _allavoLabel
 * while driving the VertexShift and VertexNoise amounts and playing sound effects, and then hands
 * off to ResetConsole. ResetConsole waits for the Return key and asks the loading machine to go
 * back to the main menu. Start and OnEnable read WAKEUP_SEEN before the first Update writes it, so
 * on a first-ever run they see 0. All timing lives in coroutines on this component, so disabling
 * it stops whichever step is running. The three other sequence variants share the same timeline
 * and differ only in how the milestone lines are shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace AllavoWakeup;

/// <summary>
/// The shown methods use _allavoLabel, _vShift, _vNoise and _resetButton without null checks, so
/// they must be assigned in the scene. playerParameter._steamID must hold at least one character
/// for the Timeline line.
/// </summary>
public class allavoMainMenuEffect : MonoBehaviour
{
	/// <summary>
	/// Only StartWakeupSequence sets this, to true, and this class never clears it, so
	/// WakeupSequence starts at most once per component instance.
	/// </summary>
	private bool _wakeupSequenceCheck; //WAKE UP SEQUENCE

	private bool _titleNameIndented;

	//CANVAS SETTINGS
	private string _myScreenName;					//MY SCREEN NAME
	public string _myCanvasLocationName;			//SCREEN THAT I SEE THE TITLE
	
	public string _nextScreenName;					//SCREEN THAT THIS MAIN SCREEN OUTPUTS

	//GAME SETTINGS
	private int _myScreenTime;						//MY SCREEN TIME
	public int _myCanvasLocationTime;				//SCREEN THAT I SEE THE TITLE

	public int _invokePressedTime;					//CALLING TO OUTPUT THIS SCREEN
	
	public int _nextScreenTime;						//THE OUTPUT SCREEN THAT I CALL

    
	#region INDIVIDUAL CLASSIFICATION

	public allavoGameData _gameData;
	/// <summary>
	/// Read once per frame by LoadSequence and LoadSequenceThatIsReturning; setting it true ends
	/// whichever of the two OnEnable started.
	/// </summary>
	public bool _requestToReload;
	public float _delayClickTap = 0.05f;

	#region SCREEN OPTIONS

	#region SCREEN SETTINGS
	public float _maxLegibility;
	public float _minLegibility;
	public Vector2 _legibilitySettings = new Vector2(0f, 0f);
	#endregion

	#region BUTTON INTEGRATION SETTINGS
	public string _buttonOverlayName;
	public string _buttonIconName;
	
	public Dictionary<int, string> _buttonOverlayNames = new Dictionary<int, string>();
	public Dictionary<int, string> _buttonIconNames = new Dictionary<int, string>();
	public Dictionary<int, string> _buttonUrlNames = new Dictionary<int, string>();
	public Dictionary<int, string> _buttonOverlayColors = new Dictionary<int, string>();
	public Dictionary<int, string> _buttonIndividualDialogues = new Dictionary<int, string>();
	
	public bool _cycleIconButtons;
	public bool _overwriteButtonOverlayName;
	#endregion

	#endregion

	#endregion

	#region [?] HELP ME

	#region AT MENU SCREEN

	public bool _lookingAtLanding;
    private float _loginSCreenTimer;
	
	#endregion

	#region AT DAILY MENU

	public bool _lookingAtMainMenu;

	#endregion

	#region AT NEW UPDATES
	
	public bool _lookingAtUpdatesPage;

	#endregion

	#region AT THE LIBRARY

	public bool _lookingAtLibrary;

	#endregion

	#region AT THE CORRESPONDENCE

	public bool _lookingAtSeals;

	#endregion

	#region AT THE CONSOLE

	public bool _lookingAtSettings;
	public string _settingsPageMessage = "";
	public bool _settingsPageMessageOverwrite;

	#endregion

	#region AT THE PUZZLE

	public bool _lookingAtPuzzle;

	public bool _masterPlayerIsValid;
	public int _masterPlayerRating;
	public int _masterPlayerWins;
	public int _masterPlayerIndexId;

	[HideInInspector]
	public bool _isOnFrame;
	#endregion

	#region AT THE ALIGNMENT

	public bool _lookingAtAlignment;
	public bool _lookingAtNews;
	public bool _lookingAtActivities;
	public bool _lookingAtCommunity;

	#endregion

	#region AT THE SECRET

	public bool _isFake;
	public bool _lookingAtObjective;
	public bool _lookingAtOracle;
	public bool _lookingAtOrnamental;
	public bool _lookingAtCollective;

	public bool _loadedSecretScene;
	#endregion

	public static bool _bralenix17;
	
	#endregion



	#region REALTIME PHYSICS VARIABLES

	private RectTransform _upperCo;
	public float _upperCoz;

	private RectTransform _downCo;
	public float _downCoz;

	private RectTransform _leftCo;
	public float _leftCoz;

	private RectTransform _leanBackCo;
	public float _leanBackCoz;

	public int _dynamicScreenOrientation;	//1 :: PORTRAIT, 2 :: LANDSCAPE

	public bool _isPanning;
	public float _gyroScale = 60f;			//UI LEAN BACK SCALE
	public float _smoothDampTimer;			//VALUE FOR INTERPOLATION SMOOTHING

	#endregion

    /// <summary>
    /// Receives all console text. The sequences switch between replacing its whole text and
    /// appending lines after a \n.
    /// </summary>
    public UILabel _allavoLabel;

    /// <summary>
    /// The sequences enable both effects before setting any amount, then set new amounts at each
    /// beat of the animation.
    /// </summary>
    public VertexShift _vShift;
    public VertexNoise _vNoise;

    /// <summary>
    /// Start hides this on a first-ever run; nothing shown here turns it back on.
    /// </summary>
    public GameObject _resetButton;

    /// <summary>
    /// Unity calls OnEnable, then Start, then the first Update. So on a first-ever run this still
    /// reads WAKEUP_SEEN as 0 and hides the reset button before WakeupSequence sets the key to 1.
    /// </summary>
    void Start()
	{	
        if(SaveData.GetInt("WAKEUP_SEEN", 0) == 0)
        {
            _resetButton.SetActive(false);
        }
        SoundManager.Instance.PlaySE(7);
	}

	/// <summary>
	/// Chooses between the two waiting coroutines by the same key. Each enable starts a new one,
	/// and OnDisable stops it along with the rest.
	/// </summary>
	void OnEnable () 
	{
        if(SaveData.GetInt("WAKEUP_SEEN", 0) == 0)
        {
            StartCoroutine(LoadSequence());
        }
        else
        {
            StartCoroutine(LoadSequenceThatIsReturning());
        }
	}

	void OnDisable () 
	{
		// Stops the wake-up sequence, ResetConsole and the load loop together. Because
		// _wakeupSequenceCheck stays true, a later enable does not restart the wake-up sequence.
		StopAllCoroutines();
	}
	
	/// <summary>
	/// Runs every frame, but the guard in StartWakeupSequence lets only the first call start
	/// anything.
	/// </summary>
	void Update () 
	{
		StartWakeupSequence();
	}
    
    void StartWakeupSequence()
    {
        if(_wakeupSequenceCheck)
        {
            return;
        }
        
        else
        {
            _wakeupSequenceCheck = true;
            StartCoroutine(WakeupSequence());
        }
    }

    /// <summary>
    /// Takes about 30 seconds before ResetConsole starts. That is 9.9 s of fixed waits (2 + 0.2 +
    /// 1.5 + 0.1 + 0.1 + 2 + 4), about 14 s for the 200-step counter, then 3 s on the last
    /// milestone line and 3 s on the completion text.
    /// </summary>
    IEnumerator WakeupSequence()
    {
        // The key is written and saved at once. Even if disabling the component cuts the sequence
        // short, later Start and OnEnable calls take the returning path.
        if(SaveData.GetInt("WAKEUP_SEEN", 0) == 0)
        {
            SaveData.SetInt("WAKEUP_SEEN", 1);
            SaveData.Save();
        }

        _vShift.enabled = true;
        _vNoise.enabled = true;

        _vShift.amount = 0;
        _vNoise.amount = 0.1f;

        string preText = "[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] STARSEEKER PROJECT ACCESS GRANTED |[ffffff]]";

        _allavoLabel.text = preText;
        SoundManager.Instance.PlaySE(99);

        yield return new WaitForSeconds(2f);

        // Produces text such as "Timeline: 42-7-" plus the id's first character. Integer
        // Random.Range excludes its upper bound, so the two numbers fall in 10..99 and 1..9.
        string text = "Timeline: ";
        text += UnityEngine.Random.Range(10,100);
        text += "-";
        text += UnityEngine.Random.Range(1, 10);
        text += "-";
        text += playerParameter._steamID.Substring(0, 1);

        _allavoLabel.text += "\n" + text;
        // A short jolt: these values hold for 0.2 s and are then reset to zero.
        _vShift.amount = 10f;
        _vNoise.amount = -0.5f;
        SoundManager.Instance.PlaySE(99);
        yield return new WaitForSeconds(0.2f);

        _vShift.amount = 0f;
        _vNoise.amount = 0f;
        
        yield return new WaitForSeconds(1.5f);

        string[] dramaticLines = new string[] {"UNKNOWN", "ALKAINE SCHISM", "ORNATUS MANIFESTATION", "ALKAINE EMPIRE", "ALKAINE DISSOLUTION", "ERADICATION", "ASCENSION"};

        // Integer Range(0, 7) returns 0..6, so every entry can be picked and the index always
        // stays in bounds.
        string futureOption = dramaticLines[UnityEngine.Random.Range(0, dramaticLines.Length)];

        string futureText = "Future Event: " + futureOption;

        _allavoLabel.text += "\n" + futureText;
        _vShift.amount = 0f;
        // Noise swings from +10 to -10 over two 0.1 s waits, then rests at 0 for 2 s.
        _vNoise.amount = 10f;
        SoundManager.Instance.PlaySE(7);
        yield return new WaitForSeconds(0.1f);

        
        _vShift.amount = 0f;
        _vNoise.amount = -10f;
        yield return new WaitForSeconds(0.1f);

        
        _vShift.amount = 0f;
        _vNoise.amount = 0f;

        yield return new WaitForSeconds(2f);

        string introText = "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
        _allavoLabel.text += "\n" + introText;

        _vShift.amount = 0.2f;
        _vNoise.amount = 0.2f;
        SoundManager.Instance.PlaySE(8);
        yield return new WaitForSeconds(4);

        // Each step waits 2 / max(1, i) seconds: 2 s at i = 0 and 1, 1 s at i = 2, about 0.01 s at
        // i = 199. The counter therefore speeds up, and all 200 steps take about 14 s.
        for (int i = 0; i < 200; i ++)
        {
            // The label is replaced, not appended, so the earlier lines disappear once the counter
            // starts. Example: i = 0 shows 0%, and i = 199 shows 100%.
            _allavoLabel.text = "[ffffff]SYS.PROTO_|-ORN INSTALLATION: " + ((i + 1) * 100 / 200) + "% [ffff00]INJECTING...[ffffff]";

            // Lerp clamps t = i / 20 to 0..1, so shift rises from 0.25 to 100 and noise falls to
            // -100 over the first 20 steps, then both stay there. At i = 10 they are 50.125 and
            // -49.875.
            _vShift.amount = Mathf.Lerp(0.25f, 100f, i / 20f);
            _vNoise.amount = Mathf.Lerp(0.25f, -100f, i / 20f);
            SoundManager.Instance.PlaySE(9);
            yield return new WaitForSeconds(2f / Mathf.Max(1f, i));
            
            // This runs after the wait, so each extra line is appended to the label already
            // showing this step. The next pass, if any, overwrites it.
            switch(i)
            {
                // Step 15 only plays a sound and adds no text.
                case 15: SoundManager.Instance.PlaySE(16); break;
                case 20: SoundManager.Instance.PlaySE(15); string awakeText = "[b]AWAKE AMIDST THIS VOID[/b]"; _allavoLabel.text += "\n" + awakeText; break;
                case 25: SoundManager.Instance.PlaySE(14); string puzzleText = "[b]MANIFEST AND DECIDE[/b]"; _allavoLabel.text += "\n" + puzzleText; break;
                case 80: string alignText = "[b]SENSE AND FLOURISH[/b]"; _allavoLabel.text += "\n" + alignText; SoundManager.Instance.PlaySE(16); break;
                // The loop ends after this step, so this line stays under the 100% counter for the
                // 3 s wait until the completion text replaces the label.
                case 199: SoundManager.Instance.PlaySE(15); string readyText = "[b]FOR |WE| ARE ALIVE AND BEYOND[/b]"; _allavoLabel.text += "\n" + readyText; break;
            }
        }

        yield return new WaitForSeconds(3f);
        // Replaces everything, including the last milestone line. ResetConsole listens for
        // KeyCode.Return, the key this prompt calls Enter.
        _allavoLabel.text = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n[ffffff]SHALL THE [00FF00]VERDANT[ffffff] GUIDE YOU UNDER THE [b][c29cff]INDIGO SKY[ffffff][/b] AND [b]RINGED SUN[/b] |[ffffff]]\n\nPress Enter to exit.";
        _vShift.amount = 0.25f;
        _vNoise.amount = 0f;
        SoundManager.Instance.PlaySE(6);
        
        yield return new WaitForSeconds(3f);
        // Runs as a separate coroutine on this component, so OnDisable's StopAllCoroutines cancels
        // it too. This coroutine itself finishes one frame later.
        StartCoroutine(ResetConsole());
        yield return null;
    }

    /// <summary>
    /// Follows the same timeline as WakeupSequence, but appends the milestone lines without [b]
    /// tags and plays no sound at step 80. It also sets the final effect amounts before replacing
    /// the label text, not after.
    /// </summary>
    IEnumerator WakeupSequenceWithoutTags()
    {
        if(SaveData.GetInt("WAKEUP_SEEN", 0) == 0)
        {
            SaveData.SetInt("WAKEUP_SEEN", 1);
            SaveData.Save();
        }

        _vShift.enabled = true;
        _vNoise.enabled = true;

        _vShift.amount = 0;
        _vNoise.amount = 0.1f;

        string preText = "[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] STARSEEKER PROJECT ACCESS GRANTED |[ffffff]]";

        _allavoLabel.text = preText;
        SoundManager.Instance.PlaySE(99);

        yield return new WaitForSeconds(2f);

        string text = "Timeline: ";
        text += UnityEngine.Random.Range(10,100);
        text += "-";
        text += UnityEngine.Random.Range(1, 10);
        text += "-";
        text += playerParameter._steamID.Substring(0, 1);

        _allavoLabel.text += "\n" + text;
        _vShift.amount = 10f;
        _vNoise.amount = -0.5f;
        SoundManager.Instance.PlaySE(99);
        yield return new WaitForSeconds(0.2f);

        _vShift.amount = 0f;
        _vNoise.amount = 0f;

        yield return new WaitForSeconds(1.5f);

        string[] dramaticLines = new string[] {"UNKNOWN", "ALKAINE SCHISM", "ORNATUS MANIFESTATION", "ALKAINE EMPIRE", "ALKAINE DISSOLUTION", "ERADICATION", "ASCENSION"};

        string futureOption = dramaticLines[UnityEngine.Random.Range(0, dramaticLines.Length)];

        string futureText = "Future Event: " + futureOption;

        _allavoLabel.text += "\n" + futureText;
        _vShift.amount = 0f;
        _vNoise.amount = 10f;
        SoundManager.Instance.PlaySE(7);
        yield return new WaitForSeconds(0.1f);

        _vShift.amount = 0f;
        _vNoise.amount = -10f;
        yield return new WaitForSeconds(0.1f);

        _vShift.amount = 0f;
        _vNoise.amount = 0f;

        yield return new WaitForSeconds(2f);

        string introText = "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
        _allavoLabel.text += "\n" + introText;

        _vShift.amount = 0.2f;
        _vNoise.amount = 0.2f;
        SoundManager.Instance.PlaySE(8);
        yield return new WaitForSeconds(4);

        // As in WakeupSequence, each milestone line shows only until the next step rebuilds the
        // label.
        for (int i = 0; i < 200; i ++)
        {
            _allavoLabel.text = "[ffffff]SYS.PROTO_|-ORN INSTALLATION: " + ((i + 1) * 100 / 200) + "% [ffff00]INJECTING...[ffffff]";

            _vShift.amount = Mathf.Lerp(0.25f, 100f, i / 20f);
            _vNoise.amount = Mathf.Lerp(0.25f, -100f, i / 20f);
            SoundManager.Instance.PlaySE(9);
            yield return new WaitForSeconds(2f / Mathf.Max(1f, i));

            switch(i)
            {
                case 15: SoundManager.Instance.PlaySE(16); break;
                case 20: SoundManager.Instance.PlaySE(15); _allavoLabel.text += "\nAWAKE AMIDST THIS VOID"; break;
                case 25: SoundManager.Instance.PlaySE(14); _allavoLabel.text += "\nMANIFEST AND DECIDE"; break;
                case 80: _allavoLabel.text += "\nSENSE AND FLOURISH"; break;
                case 199: SoundManager.Instance.PlaySE(15); _allavoLabel.text += "\nFOR |WE| ARE ALIVE AND BEYOND"; break;
            }
        }

        yield return new WaitForSeconds(3f);
        _vShift.amount = 0.25f;
        _vNoise.amount = 0f;
        _allavoLabel.text = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n[ffffff]SHALL THE [00FF00]VERDANT[ffffff] GUIDE YOU UNDER THE [b][c29cff]INDIGO SKY[ffffff][/b] AND [b]RINGED SUN[/b] |[ffffff]]\n\nPress Enter to exit.";
        SoundManager.Instance.PlaySE(6);

        yield return new WaitForSeconds(3f);
        StartCoroutine(ResetConsole());
        yield return null;
    }

    /// <summary>
    /// Follows the same timeline, but keeps milestone text in installLog. The log is added to the
    /// percentage line at every later step, so the text is not lost on the next overwrite.
    /// </summary>
    IEnumerator WakeupSequenceStacking()
    {
        if(SaveData.GetInt("WAKEUP_SEEN", 0) == 0)
        {
            SaveData.SetInt("WAKEUP_SEEN", 1);
            SaveData.Save();
        }

        _vShift.enabled = true;
        _vNoise.enabled = true;

        _vShift.amount = 0;
        _vNoise.amount = 0.1f;

        string preText = "[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] STARSEEKER PROJECT ACCESS GRANTED |[ffffff]]";

        _allavoLabel.text = preText;
        SoundManager.Instance.PlaySE(99);

        yield return new WaitForSeconds(2f);

        string text = "Timeline: ";
        text += UnityEngine.Random.Range(10,100);
        text += "-";
        text += UnityEngine.Random.Range(1, 10);
        text += "-";
        text += playerParameter._steamID.Substring(0, 1);

        _allavoLabel.text += "\n" + text;
        _vShift.amount = 10f;
        _vNoise.amount = -0.5f;
        SoundManager.Instance.PlaySE(99);
        yield return new WaitForSeconds(0.2f);

        _vShift.amount = 0f;
        _vNoise.amount = 0f;

        yield return new WaitForSeconds(1.5f);

        string[] dramaticLines = new string[] {"UNKNOWN", "ALKAINE SCHISM", "ORNATUS MANIFESTATION", "ALKAINE EMPIRE", "ALKAINE DISSOLUTION", "ERADICATION", "ASCENSION"};

        string futureOption = dramaticLines[UnityEngine.Random.Range(0, dramaticLines.Length)];

        string futureText = "Future Event: " + futureOption;

        _allavoLabel.text += "\n" + futureText;
        _vShift.amount = 0f;
        _vNoise.amount = 10f;
        SoundManager.Instance.PlaySE(7);
        yield return new WaitForSeconds(0.1f);

        _vShift.amount = 0f;
        _vNoise.amount = -10f;
        yield return new WaitForSeconds(0.1f);

        _vShift.amount = 0f;
        _vNoise.amount = 0f;

        yield return new WaitForSeconds(2f);

        string introText = "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
        _allavoLabel.text += "\n" + introText;

        _vShift.amount = 0.2f;
        _vNoise.amount = 0.2f;
        SoundManager.Instance.PlaySE(8);
        yield return new WaitForSeconds(4);
        // Grows with += and is never reset. Each milestone's block is added after all earlier
        // blocks and stays on screen for every later step.
        string installLog = "";

        for (int i = 0; i < 200; i ++)
        {
            _allavoLabel.text = "[ffffff]SYS.PROTO_|-ORN INSTALLATION: " + ((i + 1) * 100 / 200) + "% [ffff00]INJECTING...[ffffff]" + installLog;

            _vShift.amount = Mathf.Lerp(0.25f, 100f, i / 20f);
            _vNoise.amount = Mathf.Lerp(0.25f, -100f, i / 20f);
            SoundManager.Instance.PlaySE(9);
            yield return new WaitForSeconds(2f / Mathf.Max(1f, i));

            // The switch runs after the wait, so a block added at step i first appears when step i
            // + 1 rebuilds the label.
            switch(i)
            {
                case 15: SoundManager.Instance.PlaySE(16); installLog += "\nAWAKE AMIDST THIS VOID"; break;
                case 20: SoundManager.Instance.PlaySE(15); installLog += "\nAWAKE AMIDST THIS VOID\nMANIFEST AND DECIDE"; break;
                case 25: SoundManager.Instance.PlaySE(14); installLog += "\nAWAKE AMIDST THIS VOID\nMANIFEST AND DECIDE\nSENSE AND FLOURISH"; break;
                case 80: installLog += "\nAWAKE AMIDST THIS VOID\nMANIFEST AND DECIDE\nSENSE AND FLOURISH"; break;
                case 199: SoundManager.Instance.PlaySE(15); installLog += "\nAWAKE AMIDST THIS VOID\nMANIFEST AND DECIDE\nSENSE AND FLOURISH\nFOR |WE| ARE ALIVE AND BEYOND"; break;
            }
        }

        yield return new WaitForSeconds(3f);
        _vShift.amount = 0.25f;
        _vNoise.amount = 0f;
        _allavoLabel.text = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n[ffffff]SHALL THE [00FF00]VERDANT[ffffff] GUIDE YOU UNDER THE [b][c29cff]INDIGO SKY[ffffff][/b] AND [b]RINGED SUN[/b] |[ffffff]]\n\nPress Enter to exit.";
        SoundManager.Instance.PlaySE(6);

        yield return new WaitForSeconds(3f);
        StartCoroutine(ResetConsole());
        yield return null;
    }

    /// <summary>
    /// Works like the stacking variant, except that installSummary is replaced at each milestone.
    /// The label then shows only the latest block under the percentage.
    /// </summary>
    IEnumerator WakeupSequenceSummary()
    {
        if(SaveData.GetInt("WAKEUP_SEEN", 0) == 0)
        {
            SaveData.SetInt("WAKEUP_SEEN", 1);
            SaveData.Save();
        }

        _vShift.enabled = true;
        _vNoise.enabled = true;

        _vShift.amount = 0;
        _vNoise.amount = 0.1f;

        string preText = "[ffffff][| [b][00FF00]ALKAIN SLEEVES[/b][ffffff] STARSEEKER PROJECT ACCESS GRANTED |[ffffff]]";

        _allavoLabel.text = preText;
        SoundManager.Instance.PlaySE(99);

        yield return new WaitForSeconds(2f);

        string text = "Timeline: ";
        text += UnityEngine.Random.Range(10,100);
        text += "-";
        text += UnityEngine.Random.Range(1, 10);
        text += "-";
        text += playerParameter._steamID.Substring(0, 1);

        _allavoLabel.text += "\n" + text;
        _vShift.amount = 10f;
        _vNoise.amount = -0.5f;
        SoundManager.Instance.PlaySE(99);
        yield return new WaitForSeconds(0.2f);

        _vShift.amount = 0f;
        _vNoise.amount = 0f;

        yield return new WaitForSeconds(1.5f);

        string[] dramaticLines = new string[] {"UNKNOWN", "ALKAINE SCHISM", "ORNATUS MANIFESTATION", "ALKAINE EMPIRE", "ALKAINE DISSOLUTION", "ERADICATION", "ASCENSION"};

        string futureOption = dramaticLines[UnityEngine.Random.Range(0, dramaticLines.Length)];

        string futureText = "Future Event: " + futureOption;

        _allavoLabel.text += "\n" + futureText;
        _vShift.amount = 0f;
        _vNoise.amount = 10f;
        SoundManager.Instance.PlaySE(7);
        yield return new WaitForSeconds(0.1f);

        _vShift.amount = 0f;
        _vNoise.amount = -10f;
        yield return new WaitForSeconds(0.1f);

        _vShift.amount = 0f;
        _vNoise.amount = 0f;

        yield return new WaitForSeconds(2f);

        string introText = "[ffffff]Please wait while SYS.PROTO_|-ORN is being installed into the systems...";
        _allavoLabel.text += "\n" + introText;

        _vShift.amount = 0.2f;
        _vNoise.amount = 0.2f;
        SoundManager.Instance.PlaySE(8);
        yield return new WaitForSeconds(4);
        // Starts empty, so steps 0 to 15 show the percentage line alone.
        string installSummary = "";

        for (int i = 0; i < 200; i ++)
        {
            _allavoLabel.text = "[ffffff]SYS.PROTO_|-ORN INSTALLATION: " + ((i + 1) * 100 / 200) + "% [ffff00]INJECTING...[ffffff]" + installSummary;

            _vShift.amount = Mathf.Lerp(0.25f, 100f, i / 20f);
            _vNoise.amount = Mathf.Lerp(0.25f, -100f, i / 20f);
            SoundManager.Instance.PlaySE(9);
            yield return new WaitForSeconds(2f / Mathf.Max(1f, i));

            switch(i)
            {
                case 15: SoundManager.Instance.PlaySE(16); installSummary = "\nAWAKE AMIDST THIS VOID"; break;
                case 20: SoundManager.Instance.PlaySE(15); installSummary = "\nAWAKE AMIDST THIS VOID\nMANIFEST AND DECIDE"; break;
                case 25: SoundManager.Instance.PlaySE(14); installSummary = "\nAWAKE AMIDST THIS VOID\nMANIFEST AND DECIDE\nSENSE AND FLOURISH"; break;
                // Step 80 writes the same three lines as step 25, so the label text does not
                // change there; only the sound marks the step.
                case 80: SoundManager.Instance.PlaySE(15); installSummary = "\nAWAKE AMIDST THIS VOID\nMANIFEST AND DECIDE\nSENSE AND FLOURISH"; break;
                case 199: SoundManager.Instance.PlaySE(15); installSummary = "\nAWAKE AMIDST THIS VOID\nMANIFEST AND DECIDE\nSENSE AND FLOURISH\nFOR |WE| ARE ALIVE AND BEYOND"; break;
            }
        }

        yield return new WaitForSeconds(3f);
        _vShift.amount = 0.25f;
        _vNoise.amount = 0f;
        _allavoLabel.text = "[ffffff]SYS.PROTO_|-ORN INSTALLATION COMPLETE\n\n[ffffff]SHALL THE [00FF00]VERDANT[ffffff] GUIDE YOU UNDER THE [b][c29cff]INDIGO SKY[ffffff][/b] AND [b]RINGED SUN[/b] |[ffffff]]\n\nPress Enter to exit.";
        SoundManager.Instance.PlaySE(6);

        yield return new WaitForSeconds(3f);
        StartCoroutine(ResetConsole());
        yield return null;
    }

    /// <summary>
    /// Waits 1 s, then checks once per frame. GetKeyDown is true only on the frame Return goes
    /// down, so a key already held down does not count until it is pressed again.
    /// </summary>
    IEnumerator ResetConsole()
    {
        yield return new WaitForSeconds(1);
        while(!Input.GetKeyDown(KeyCode.Return))
        {
            yield return null;
        }
        // Asks the shared allavoLoadingMachine instance for the BACKTOMAINMENU load, then yields
        // two more frames before ending.
        allavoLoadingMachine._instance.LoadALLAVO(loadingMachineAction.BACKTOMAINMENU);
        yield return null;
        yield return null;
    }


    /// <summary>
    /// Only polls _requestToReload once per frame and ends when it is true. While the flag stays
    /// false, it runs until OnDisable stops it.
    /// </summary>
    IEnumerator LoadSequence()
    { 

		while(1 == 1)
		{
			if(_requestToReload)
			{
				break;
			}
			yield return null;
		}
	}

	/// <summary>
	/// Same body as LoadSequence. OnEnable picks this one when WAKEUP_SEEN is not 0.
	/// </summary>
	IEnumerator LoadSequenceThatIsReturning()
	{ 

		while(1 == 1)
		{
			if(_requestToReload)
			{
				break;
			}
			yield return null;
		}
	}
}
