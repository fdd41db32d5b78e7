/*
 * Drives the main-menu console effect and the wake-up screen through simulated frames, checking
 * their label text, save flags, overlay object and active state after each scripted sequence. Menu
 * and Wakeup build each scene from bare GameObjects, assigning every field while the holder is
 * inactive and only then activating it, so that OnEnable starts the component. QuietConsole first
 * waits out the start sequence, so later tests begin from an idle console. Sequences are started
 * with StartCoroutine, either through a method call or by string name, and time is moved on with
 * Frames and RunUntil.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// Unity names an instantiated copy after its source with "(Clone)" added, so this name finds
    /// the overlay made from the object registered in Menu.
    /// </summary>
    const string Overlay = "allavoMainMenu(Clone)";

    static allavoMainMenuEffect Menu()
    {
        // Created first, so a SoundManager is already in the scene when the menu is activated.
        new GameObject("SoundManager").AddComponent<SoundManager>();
        // Registers the object the menu copies as its overlay; its name gives the Overlay name
        // above.
        Host.Register("ivan/allavoMainMenu", new GameObject("allavoMainMenu"));
        GameObject camera = new GameObject("MenuCamera");
        // The menu sits on a child of the camera, so the first test can compare the overlay's
        // parent with the holder's parent.
        GameObject holder = Child(camera, "AllavoMenu");
        // Kept inactive while fields are assigned, because AddComponent on an inactive object
        // defers OnEnable and the component must not start with unset references.
        holder.SetActive(false);
        allavoMainMenuEffect menu = holder.AddComponent<allavoMainMenuEffect>();
        menu._allavoLabel = Child(holder, "Label").AddComponent<UILabel>();
        menu._allavoConsole = Child(holder, "Console");
        // Starts hidden so that a test can see a sequence switch the console on.
        menu._allavoConsole.SetActive(false);
        menu._vShift = camera.AddComponent<VertexShift>();
        menu._vNoise = camera.AddComponent<VertexNoise>();
        menu._rMultiplier = 1f;
        // Activation runs OnEnable, which in the first test creates the overlay and starts the
        // start sequence straight away.
        holder.SetActive(true);
        return menu;
    }

    /// <summary>
    /// The menu once its start sequence has run and been erased, then left and opened again: a
    /// new overlay stands and no sequence runs.
    /// </summary>
    static allavoMainMenuEffect QuietConsole()
    {
        allavoMainMenuEffect menu = Menu();
        // Allows up to 150 seconds for the start sequence to clear the label and remove the
        // overlay.
        Assert.True(RunUntil(() => menu._allavoLabel.text == "" && GameObject.Find(Overlay) == null, 150f));
        // Disabling and then enabling reruns OnEnable with the start sequence's flag already
        // saved.
        menu.gameObject.SetActive(false);
        menu.gameObject.SetActive(true);
        return menu;
    }

    [Fact]
    public void MainMenuOverlay_IsMadeOnEnableRunsTheStartSequenceAndHidesAfter7Seconds()
    {
        allavoMainMenuEffect menu = Menu();
        // Looked up before any frame passes, so the overlay must be made during activation itself.
        GameObject overlay = GameObject.Find(Overlay);
        Assert.Same(menu.transform.parent, overlay.transform.parent);

        Frames(Step);
        Assert.Contains("STARSEEKER PROJECT ACCESS GRANTED", menu._allavoLabel.text);
        // The start sequence saves this flag on its first step.
        Assert.Equal(1, SaveData.GetInt("IVAN", 0));
        Assert.True(menu._vShift.enabled && menu._vNoise.enabled);
        // After the first step plus 6.7 s the overlay is still there; another 0.5 s takes the run
        // past the 7-second mark and it is gone.
        Frames(6.7f);
        Assert.NotNull(GameObject.Find(Overlay));
        Frames(0.5f);
        Assert.Null(GameObject.Find(Overlay));
        Assert.True(RunUntil(() => menu._allavoLabel.text.Contains("INSTALLATION: 100%"), 60f));
        // One more second with the text unchanged shows that the count stops at 100 instead of
        // going on.
        Frames(1f);
        Assert.Contains("INSTALLATION: 100%", menu._allavoLabel.text);
        Assert.True(RunUntil(() => menu._allavoLabel.text.Contains("INSTALLATION COMPLETE"), 60f));
        Assert.True(RunUntil(() => menu._allavoLabel.text == "", 60f));
    }

    [Fact]
    public void ResetConsole_ErasesTheWholeTextFromTheEndThenHidesTheOverlayAndStops()
    {
        allavoMainMenuEffect menu = QuietConsole();
        // 40 characters long, so halfway is 20.
        string text = "0123456789012345678901234567890123456789";
        menu._allavoLabel.text = text;

        // One character goes each frame.
        menu.StartCoroutine("ResetConsole");
        // After 1.9 s the first 20 characters remain, which shows the text is cut from its end.
        Frames(1.9f);
        Assert.Equal(text.Substring(0, 20), menu._allavoLabel.text);
        Frames(2f);
        Assert.Equal("", menu._allavoLabel.text);
        // The overlay outlasts the erasing and is removed about 3 s later.
        Assert.NotNull(GameObject.Find(Overlay));
        Frames(3.2f);
        Assert.Null(GameObject.Find(Overlay));
        // With no overlay left to hide, a pass ends after its wait: a later text stays.
        menu._allavoLabel.text = text;
        menu.StartCoroutine("ResetConsole");
        Assert.True(RunUntil(() => menu._allavoLabel.text == "", 10f));
        // Text set after the pass has ended is still there 10 s later, so the coroutine stopped
        // instead of looping back to erase it.
        Frames(1f);
        menu._allavoLabel.text = text;
        Frames(10f);
        Assert.Equal(text, menu._allavoLabel.text);
    }

    [Fact]
    public void Console_InstallPromptStartsTheSequenceByNameOnEnter()
    {
        allavoMainMenuEffect menu = QuietConsole();

        // StartCoroutine runs a coroutine up to its first yield at once, so the prompt is already
        // on the label before any frame passes.
        menu.StartCoroutine(menu.OnInstallBegin("GURREN MODULE", "GurrenInstall"));
        Assert.StartsWith("GURREN MODULE\n\nPress Enter to start the installation.", menu._allavoLabel.text);
        Assert.True(menu._allavoConsole.activeSelf && menu._runningLock);
        // A second with no key press leaves the flag unset, because the prompt waits for Enter.
        Frames(1f);
        Assert.Equal(0, SaveData.GetInt("GURREN", 0));
        Host.PressKey(KeyCode.Return);
        Frames(Step);
        // The named sequence saves its flag within one step of Enter.
        Assert.Equal(1, SaveData.GetInt("GURREN", 0));
        Assert.Contains("| GURREN Unlocked |", menu._allavoLabel.text);
        Assert.True(RunUntil(() => GameObject.Find(Overlay) == null, 30f));
        // This sequence ends by removing the overlay, without asking for an exit key.
        Assert.DoesNotContain("Press Enter to exit.", menu._allavoLabel.text);

        menu.StartCoroutine(menu.ModulesInstall());
        // The list shows the newly unlocked module next to the one from the start sequence, and
        // TextLine counts those two lines.
        Assert.Contains("\nGURREN\nSTARSEEKER PROJECT\n", menu._allavoLabel.text);
        Assert.Equal(2, menu.TextLine);
    }

    [Fact]
    public void Console_HeadPromptIgnoresAnEnterPressedBeforeItPolls()
    {
        allavoMainMenuEffect menu = QuietConsole();

        menu.StartCoroutine(menu.OnInstallBeginHead("head27", "OLEK", "OlekSequence"));
        Assert.Contains("Frame ID: [00ff00]head27[-]\nCodename: [00ff00]'OLEK'[-]", menu._allavoLabel.text);
        // This Enter arrives before the prompt starts polling, so a second later the flag is still
        // unset.
        Host.PressKey(KeyCode.Return);
        Frames(1f);
        Assert.Equal(0, SaveData.GetInt("OLEK", 0));
        // A second Enter, pressed while the prompt is polling, is taken.
        Host.PressKey(KeyCode.Return);
        Frames(Step);
        Assert.Equal(1, SaveData.GetInt("OLEK", 0));
        Assert.Contains("RESERVED FOR OLEK'S PRIVATE HEAD", menu._allavoLabel.text);
    }

    [Theory]
    [InlineData("ZephSequence", "ZEPH'S PRIVATE HEAD")]
    [InlineData("TavoSequence", "TAVO'S PRIVATE HEAD")]
    [InlineData("MainMenuJokeCodeStageStart", "ZOLA'S PRIVATE HEAD")]
    [InlineData("MainMenuJokeCodeStageMir", "VEKT'S PRIVATE HEAD")]
    [InlineData("GurrenSequence", "GURREN")]
    [InlineData("FelixInstall", "FELIX")]
    [InlineData("ornatusInstall_v3", "ORNATUS PROJECT")]
    [InlineData("NewALKConsoleBegin", "SYS.PROTO_|-ORN")]
    public void Console_SequenceFlagUnlocksItsModuleInTheList(string sequence, string module)
    {
        allavoMainMenuEffect menu = QuietConsole();
        menu.StartCoroutine(menu.ModulesInstall());
        // Before the sequence runs, its module is missing from the list.
        Assert.DoesNotContain("\n" + module + "\n", menu._allavoLabel.text);
        // Waits for the list to erase itself before the sequence starts.
        Assert.True(RunUntil(() => menu._allavoLabel.text == "", 30f));

        // Started by string name, so each row needs only the coroutine's name.
        menu.StartCoroutine(sequence);
        Assert.True(RunUntil(() => menu._allavoLabel.text.Contains("Press Enter to exit."), 30f));
        Frames(1f);
        menu.StartCoroutine(menu.ModulesInstall());
        Assert.Contains("\n" + module + "\n", menu._allavoLabel.text);
    }

    [Fact]
    public void Console_ListsSecretPartsAndAllavoBehindTheirFlags()
    {
        allavoMainMenuEffect menu = QuietConsole();
        // Both flags are set before listing, so the entries behind them appear.
        SaveData.SetInt("SECRETPARTS01", 1);
        SaveData.SetInt("ALLAVO", 1);

        menu.StartCoroutine(menu.ModulesInstall());
        string list = menu._allavoLabel.text;
        // The entries after the secret parts carry NGUI's red colour tag.
        Assert.Contains("\nBlockhead IV\nA-Disintegrator\n[ff0000]ALLAVO.EXE\n[ff0000]Nightmare\n[ff0000]Kageri\n", list);
        Assert.Equal(6, menu.TextLine);
        menu._allavoLabel.text = "";
        // Started by name on a cleared label, ptCheckList writes exactly the same list as
        // ModulesInstall.
        menu.StartCoroutine("ptCheckList");
        Assert.Equal(list, menu._allavoLabel.text);
    }

    [Fact]
    public void Console_KonamiInstallRunsToItsEndOnEnter()
    {
        allavoMainMenuEffect menu = QuietConsole();

        menu.StartCoroutine("KonamiSequence");
        // The header is shown at once and the console is locked and visible before any frame
        // passes.
        Assert.StartsWith("ALLAVO System Rev.9-2-7ED", menu._allavoLabel.text);
        Assert.True(menu._runningLock && menu._allavoConsole.activeSelf);
        Frames(0.3f);
        Host.PressKey(KeyCode.Return);
        // After Enter the install prints three full lines of 80 dots.
        Assert.True(RunUntil(() => menu._allavoLabel.text.Contains(new string('.', 80) + "\n" + new string('.', 80) + "\n" + new string('.', 80) + "\n"), 30f));
        // Once the vertex shift reaches 50, the label has been moved up past 0.5.
        Assert.True(RunUntil(() => menu._vShift.amount == 50f, 120f));
        Assert.True(menu._allavoLabel.transform.localPosition.y > 0.5f);
        Assert.True(RunUntil(() => menu._allavoLabel.text == "Installation Complete.", 120f));
        // At completion the label is back at its origin and both vertex effects are off.
        Assert.Equal(0f, menu._allavoLabel.transform.localPosition.y);
        Assert.False(menu._vShift.enabled || menu._vNoise.enabled);
        // The lock is released within 10 s, leaving the final banner on the label and the console
        // hidden.
        Assert.True(RunUntil(() => !menu._runningLock, 10f));
        Assert.Equal("_-W_-E_-L_-C_-O_-M_-E_-", menu._allavoLabel.text);
        Assert.False(menu._allavoConsole.activeSelf);
    }

    [Fact]
    public void Console_KonamiInstallAbortsOnEscape()
    {
        allavoMainMenuEffect menu = QuietConsole();

        menu.StartCoroutine("KonamiSequence");
        Frames(0.3f);
        // Escape during the 0.3 s wait aborts the install; the abort line ends in NGUI colour tags
        // and the lock stays held.
        Host.PressKey(KeyCode.Escape);
        Frames(Step);
        Assert.EndsWith("\n[ff0000]Installation aborted.[ffffff]", menu._allavoLabel.text);
        Assert.True(menu._runningLock);
        // About 3 s later the lock is released and the console hidden, and no dot lines were ever
        // printed.
        Frames(3f);
        Assert.False(menu._runningLock);
        Assert.False(menu._allavoConsole.activeSelf);
        Assert.DoesNotContain(".....", menu._allavoLabel.text);
    }

    [Theory]
    [InlineData("XInject")]
    [InlineData("XInject2")]
    [InlineData("XInject3")]
    [InlineData("XInject4")]
    [InlineData("XInject5")]
    [InlineData("SecretActivation")]
    [InlineData("exampleCommand")]
    [InlineData("execHardcore")]
    [InlineData("execEvolved")]
    [InlineData("execSuperEvolved")]
    [InlineData("execUltraEvolved")]
    [InlineData("opJKRVIEW")]
    [InlineData("opJKRVIEW2")]
    [InlineData("opJKRVIEW3")]
    [InlineData("opJKRVIEW4")]
    [InlineData("opJKRVIEW5")]
    public void Console_LongInstallSequenceSetsIvanCountsToCompleteThenErasesAndHides(string sequence)
    {
        allavoMainMenuEffect menu = QuietConsole();
        // Cleared so that the next check shows this sequence set the flag, not the start sequence.
        SaveData.SetInt("IVAN", 0);

        menu.StartCoroutine(sequence);
        // Checked before any frame passes: the flag is saved before the coroutine's first yield.
        Assert.Equal(1, SaveData.GetInt("IVAN", 0));
        Assert.True(RunUntil(() => menu._allavoLabel.text.Contains("INSTALLATION: 100%"), 60f));
        // The count stops at 100%.
        Frames(1f);
        Assert.Contains("INSTALLATION: 100%", menu._allavoLabel.text);
        Assert.True(RunUntil(() => menu._allavoLabel.text.Contains("INSTALLATION COMPLETE"), 60f));
        Assert.True(RunUntil(() => GameObject.Find(Overlay) == null, 60f));
        Assert.DoesNotContain("Press Enter to exit.", menu._allavoLabel.text);
    }

    static AllavoWakeup.allavoMainMenuEffect Wakeup()
    {
        new GameObject("SoundManager").AddComponent<SoundManager>();
        new GameObject("LoadingMachine").AddComponent<allavoLoadingMachine>();
        // Scene 1 is made active so the test can watch Enter switch the game to scene 0.
        SceneManager.LoadScene(1);
        GameObject screen = new GameObject("WakeupScreen");
        // Inactive while its fields are assigned, as in Menu.
        screen.SetActive(false);
        AllavoWakeup.allavoMainMenuEffect wakeup = screen.AddComponent<AllavoWakeup.allavoMainMenuEffect>();
        wakeup._allavoLabel = Child(screen, "Label").AddComponent<UILabel>();
        wakeup._vShift = screen.AddComponent<VertexShift>();
        wakeup._vNoise = screen.AddComponent<VertexNoise>();
        wakeup._resetButton = Child(screen, "ResetButton");
        screen.SetActive(true);
        return wakeup;
    }

    [Fact]
    public void WakeupScreen_RunsItsSequenceOnAFirstViewAndGoesBackToTheMainMenuOnEnter()
    {
        AllavoWakeup.allavoMainMenuEffect wakeup = Wakeup();

        // On a first view the reset button is hidden and the seen flag is saved on the first step.
        Frames(Step);
        Assert.False(wakeup._resetButton.activeSelf);
        Assert.Equal(1, SaveData.GetInt("WAKEUP_SEEN", 0));
        Assert.Contains("ACCESS GRANTED", wakeup._allavoLabel.text);
        Assert.True(RunUntil(() => wakeup._allavoLabel.text.Contains("INSTALLATION: 100%") && wakeup._allavoLabel.text.Contains("FOR |WE| ARE ALIVE AND BEYOND"), 60f));
        Assert.True(RunUntil(() => wakeup._allavoLabel.text.Contains("Press Enter to exit."), 60f));
        // Five seconds after the exit prompt the scene is still 1, so leaving waits for Enter.
        Frames(5f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Host.PressKey(KeyCode.Return);
        Frames(Step);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void WakeupScreen_KeepsTheResetButtonForAReturningViewerAndPlaysTheSequenceOnce()
    {
        // The screen is marked as seen before it is built, as it would be for a returning viewer.
        SaveData.SetInt("WAKEUP_SEEN", 1);
        AllavoWakeup.allavoMainMenuEffect wakeup = Wakeup();

        Frames(1f);
        Assert.True(wakeup._resetButton.activeSelf);
        // Re-enabling reruns OnEnable. Three seconds later the label still shows the access line
        // and no timeline text, which the test takes to mean the sequence did not play again.
        wakeup.gameObject.SetActive(false);
        wakeup.gameObject.SetActive(true);
        Frames(3f);
        Assert.DoesNotContain("Timeline", wakeup._allavoLabel.text);
        Assert.Contains("ACCESS GRANTED", wakeup._allavoLabel.text);
    }
}
