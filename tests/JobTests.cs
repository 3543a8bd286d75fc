/*
 * Fourteen xUnit facts, each driving one job of the game through player commands (clicks, waits,
 * the back key, slides, drags) and then checking scene state, PlayerPrefs and printed output.
 * xUnit builds a new GameTest for each fact, so each starts from a fresh scene on an empty prefs
 * file. Facts that need earlier progress preset PlayerPrefs keys and call Restart, which saves
 * them and rebuilds the scene on them. The waits after clicks let slides, animations and timers
 * run before the assertions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, driven through the player as a user would.</summary>
public class JobTests : GameTest {

    static string Sprite(string path) {
        return Get<UISprite>(path).spriteName;
    }

    /// <summary>
    /// Counts cells holding -1, the field's value for an empty cell; a new Elementary game gives 81
    /// - 46 = 35.
    /// </summary>
    static int EmptyCount() {
        return Field.currentCells.Sum(row => row.Count(digit => digit == -1));
    }

    /// <summary>
    /// Counts non-overlapping occurrences by splitting: "a x b x" split on "x" gives three pieces,
    /// so 2; text without part gives 0.
    /// </summary>
    static int Count(string text, string part) {
        return text.Split(part).Length - 1;
    }

    static string CellPath(int row, int column) {
        return "GameScreen/Field/cells/" + row + "/" + column;
    }

    /// <summary>Job 1: menu, locks, Resume marker, options and statistics from PlayerPrefs.</summary>
    [Fact]
    public void StartShowsMainMenuWithLocksAndNoResume() {
        // On a fresh prefs file Elementary is open and Easy locked, no level shows Resume, the
        // overall best score reads none and the timer switch is off.
        Assert.True(Active("MainMenu"));
        Assert.False(Get<UISprite>("MainMenu/Elementary/Lock").enabled);
        Assert.True(Get<UISprite>("MainMenu/Easy/Lock").enabled);
        Assert.False(Active("MainMenu/Elementary/Resume"));
        Assert.Equal("none", Text("StatisticsScreen/Pager/Grid/Overall/Labels/CountBestScore"));
        Assert.Equal("OffGrayBar(Options)", Sprite("OptionsScreen/Switches/Slider_ShowTimer/Foreground"));

        // These keys are read when the scene is built, so after Restart Easy is unlocked, HaveSave
        // 2 puts Resume on Easy only, the timer switch is on and 4 games show as started.
        PlayerPrefs.SetInt("EasyLock", 0);
        PlayerPrefs.SetInt("HaveSave", 2);
        PlayerPrefs.SetInt("ShowTimer", 1);
        PlayerPrefs.SetInt("OverallStarted", 4);
        Restart();
        Assert.False(Get<UISprite>("MainMenu/Easy/Lock").enabled);
        Assert.True(Active("MainMenu/Easy/Resume"));
        Assert.False(Active("MainMenu/Elementary/Resume"));
        Assert.Equal("OnGreenBar(Options)", Sprite("OptionsScreen/Switches/Slider_ShowTimer/Foreground"));
        Assert.Equal("4", Text("StatisticsScreen/Pager/Grid/Overall/Labels/CountStarted"));
    }

    /// <summary>Job 2: Options, Statistics and Tutorial slide in and back out with their Back buttons.</summary>
    [Fact]
    public void MenuScreensSlideInAndOut() {
        // Each tuple gives the menu button, the screen it opens, the state the game must enter and
        // the analytics event printed on opening.
        var screens = new[] {
            ("Options", "OptionsScreen", statusGame.inOption, "OpenOption"),
            ("Statistics", "StatisticsScreen", statusGame.inStatistics, "OpenStatistic"),
            ("Tutorial", "TutorialScreen", statusGame.inTutorial, "OpenTutorial"),
        };
        foreach ((string button, string screen, statusGame state, string analytics) in screens) {
            Assert.Contains("analytics: " + analytics, Run("click Anchor/MainMenu/" + button, "wait 1"));
            Assert.True(Active(screen));
            Assert.False(Active("MainMenu"));
            Assert.Equal(state, globalVar.stGame);
            Run("click Anchor/" + screen + "/Back", "wait 1");
            Assert.False(Active(screen));
            Assert.True(Active("MainMenu"));
            Assert.Equal(statusGame.other, globalVar.stGame);
        }
    }

    /// <summary>Job 3: the back key leaves each menu screen, opens and closes the quit popup, and Yes quits.</summary>
    [Fact]
    public void BackKeyLeavesScreensAndQuitPopUpQuits() {
        foreach (string screen in new[] { "Options", "Statistics", "Tutorial" }) {
            Run("click Anchor/MainMenu/" + screen, "wait 1", "back", "wait 1");
            Assert.False(Active(screen + "Screen"));
            Assert.True(Active("MainMenu"));
        }
        // From the bare menu the back key opens the quit popup, a second press closes it, and a
        // third reopens it so Yes can be clicked; Yes prints the quit line and sets quitRequested,
        // which stops Engine.Run.
        Run("back", "wait 1");
        Assert.True(Active("QuitPopUp"));
        Assert.Equal(statusGame.inQuitPopUp, globalVar.stGame);
        Run("back", "wait 1");
        Assert.False(Active("QuitPopUp"));
        Assert.Equal(statusGame.other, globalVar.stGame);
        Run("back", "wait 1");
        Assert.Contains("application quit", Run("click Anchor/QuitPopUp/PopUp/Yes", "wait 1"));
        Assert.True(Application.quitRequested);
    }

    /// <summary>Job 4: switches, the locked switch, live volumes, click sounds, saving and loading, the melody loop.</summary>
    [Fact]
    public void OptionsSwitchVolumeAndPersist() {
        string switches = "Anchor/OptionsScreen/Switches/";
        // The effects slider at 0.5 sets the click volume, seen in the printed sound line as 0.50.
        Run("click Anchor/MainMenu/Options", "wait 1", "slide Anchor/OptionsScreen/Volume/Slider_Effects 0.5");
        Assert.Contains("sound click (volume 0.50)", Run("click " + switches + "Slider_HNotes"));
        Assert.Equal("OffGrayBar(Options)", Sprite("OptionsScreen/Switches/Slider_HNotes/Foreground"));
        // After one ARNotes click the Difficult switch refuses clicks; after a second ARNotes
        // click Difficult can be turned on.
        Run("click " + switches + "Slider_ARNotes");
        Assert.Contains("cannot click", Run("click " + switches + "Slider_Difficult"));
        Run("click " + switches + "Slider_ARNotes", "click " + switches + "Slider_Difficult");
        Assert.Equal("OnGreenBar(Options)", Sprite("OptionsScreen/Switches/Slider_Difficult/Foreground"));
        Run("slide Anchor/OptionsScreen/Volume/Slider_Melody 0.3");
        Assert.Equal(0.3f, Get<AudioSource>("Audio/_Melody_Volume").volume, 3);
        // Leaving the screen stores the switches: the highlight switch clicked off above is saved
        // as 0.
        Run("click Anchor/OptionsScreen/Back", "wait 1");
        Assert.Equal(0, PlayerPrefs.GetInt("HighlightNotes"));

        // After a restart the switch and slider come back from PlayerPrefs, and within 62 s the
        // melody plays twice at the saved 0.30.
        Restart();
        Assert.Equal("OffGrayBar(Options)", Sprite("OptionsScreen/Switches/Slider_HNotes/Foreground"));
        Assert.Equal(0.5f, Get<UISlider>("OptionsScreen/Volume/Slider_Effects").sliderValue, 3);
        Assert.Equal(2, Count(Run("wait 62"), "sound melody (volume 0.30)"));
    }

    /// <summary>Job 5: a locked level opens the unlocked popup; an unlocked one starts a new game.</summary>
    [Fact]
    public void NewGameAtUnlockedLevelAndLockedLevelPopUp() {
        // Easy is locked on a fresh start, so its button opens the unlock popup instead of a game.
        Run("click Anchor/MainMenu/Easy", "wait 1");
        Assert.True(Active("UnlockedPopUp"));
        Assert.Equal(statusGame.inUnlockedPopUp, globalVar.stGame);
        Assert.False(Active("GameScreen"));
        Run("back", "wait 1");
        Assert.False(Active("UnlockedPopUp"));
        Assert.Equal(statusGame.other, globalVar.stGame);

        // Elementary starts with 46 givens (35 empty cells), a rate of x6 and one start counted in
        // its statistics.
        StartGame();
        Assert.True(Active("GameScreen"));
        Assert.False(Active("MainMenu"));
        Assert.Equal(statusGame.inGameMode, globalVar.stGame);
        Assert.Equal(81 - 46, EmptyCount());
        Assert.Equal("x6", Text("GameScreen/Rate"));
        Assert.Equal("1", Text("StatisticsScreen/Pager/Grid/Elementary/Labels/CountStarted"));
    }

    /// <summary>Job 6: select, digits right and wrong, highlight, notes, hint, score and rate, spin, flashing.</summary>
    [Fact]
    public void PlayDigitsNotesHintsSpinAndFlashing() {
        StartGame();
        (int r, int c) = EmptyCell();
        int digit = Field.solutionCells[r][c];
        Run(Cell(r, c));
        Assert.Equal("SelectedCell(Game)", Sprite(CellPath(r, c)));
        Run(Digit(digit), "wait 2");
        Assert.Equal(digit.ToString(), Text(CellPath(r, c)));
        Assert.True(int.Parse(Text("GameScreen/Score")) > 0);
        Run(Cell(r, c));
        for (int i = 0; i < 81; i++) {
            if (Field.currentCells[i / 9][i % 9] == digit && i != r * 9 + c) {
                Assert.Equal("HighlightCell(Game)", Sprite(CellPath(i / 9, i % 9)));
            }
        }

        (r, c) = EmptyCell();
        // solution % 9 + 1 always differs from the solution (4 gives 5, 9 gives 1); the wrong
        // digit leaves the cell at -1 and the rate label reads x1.
        Run(Cell(r, c), Digit(Field.solutionCells[r][c] % 9 + 1), "wait 3");
        Assert.Equal(-1, Field.currentCells[r][c]);
        Assert.Equal("x1", Text("GameScreen/Rate"));

        // Notes 1, 3, 6 and 9 show as three rows with a space for each missing digit: 1 and 3
        // around the missing 2, then two spaces for 4 and 5 before 6, then two for 7 and 8 before
        // 9.
        Run("click Anchor/GameScreen/Notes", Digit(1), Digit(3), Digit(6), Digit(9));
        Assert.Equal("NotesOn(Game)", Sprite("GameScreen/Notes"));
        Assert.Equal("1 3\n  6\n  9", Text(CellPath(r, c)));
        // Notes off, then Hint fills the selected cell with its solution digit and the hint label
        // reads 2.
        Run("click Anchor/GameScreen/Notes", "click Anchor/GameScreen/Hint");
        Assert.Equal(Field.solutionCells[r][c], Field.currentCells[r][c]);
        Assert.Equal("2", Text("GameScreen/Hint/Label"));

        // Picks the row with the fewest empty cells among rows that have any, and fills all of
        // them so the row completes.
        int row = Enumerable.Range(0, 9).Where(i => Field.currentCells[i].Contains(-1))
            .OrderBy(i => Field.currentCells[i].Count(d => d == -1)).First();
        for (int column = 0; column < 9; column++) {
            if (Field.currentCells[row][column] == -1) {
                Run(Cell(row, column), Digit(Field.solutionCells[row][column]));
            }
        }
        // 0.2 s later the spin is running, so the row's cell in column 4 has a rotation with a
        // nonzero z.
        Run("wait 0.2");
        Assert.True(Get<sudoku>("Sudoku").getStatusAnimation());
        Assert.NotEqual(0f, Scene.Find("Anchor/" + CellPath(row, 4)).transform.rotation.z);
        // The back key during the spin keeps game mode; a second later the spin is over and that
        // cell's local rotation is back to w = 1.
        Run("back");
        Assert.Equal(statusGame.inGameMode, globalVar.stGame);
        Run("wait 1");
        Assert.False(Get<sudoku>("Sudoku").getStatusAnimation());
        Assert.Equal(1f, Scene.Find("Anchor/" + CellPath(row, 4)).transform.localRotation.w);
        // The hint label starts with red at 1; 29.5 s later its red is below 1, which is how the
        // test sees it flashing.
        Assert.Equal(1f, Get<UILabel>("GameScreen/Hint/Label").color.r);
        Run("wait 29.5");
        Assert.True(Get<UILabel>("GameScreen/Hint/Label").color.r < 1f);
    }

    /// <summary>Job 7: save and leave by BackButton or back key, resume after a restart (back closes the popup), or decline.</summary>
    [Fact]
    public void SaveLeaveResumeOrDecline() {
        StartGame();
        (int r, int c) = EmptyCell();
        // One right digit and 3 s of play make the saved score and timer differ from the start;
        // the board is copied row by row for the later comparison.
        Run(Cell(r, c), Digit(Field.solutionCells[r][c]), "wait 3");
        string score = Text("GameScreen/Score");
        string timer = Text("GameScreen/Timer");
        int[][] board = Field.currentCells.Select(row => row.ToArray()).ToArray();
        Run("click Anchor/GameScreen/BackButton", "wait 1");
        Assert.True(Active("MainMenu"));
        Assert.False(Active("GameScreen"));
        Assert.True(Active("MainMenu/Elementary/Resume"));

        // After a restart Resume still shows; clicking Elementary opens the resume popup, and the
        // back key closes it.
        Restart();
        Assert.True(Active("MainMenu/Elementary/Resume"));
        Run("click Anchor/MainMenu/Elementary");
        Assert.True(Active("ResumePopUp"));
        Assert.Equal(statusGame.inResumePopUp, globalVar.stGame);
        Run("back", "wait 1");
        Assert.False(Active("ResumePopUp"));
        // Yes restores the saved timer at once; after the 2.5 s slide the board and score equal
        // the saved ones.
        Run("click Anchor/MainMenu/Elementary", "click Anchor/ResumePopUp/PopUp/Yes");
        Assert.NotEqual("0:00", timer);
        Assert.Equal(timer, Text("GameScreen/Timer"));
        Run("wait 2.5");
        Assert.True(Active("GameScreen"));
        Assert.False(Active("ResumePopUp"));
        Assert.Equal(board, Field.currentCells);
        Assert.Equal(int.Parse(score), int.Parse(Text("GameScreen/Score")));

        // The back key in game also saves and leaves; No starts a fresh game at 0:00 with 35 empty
        // cells.
        Run("back", "wait 1");
        Assert.True(Active("MainMenu/Elementary/Resume"));
        Run("click Anchor/MainMenu/Elementary", "click Anchor/ResumePopUp/PopUp/No");
        Assert.Equal("0:00", Text("GameScreen/Timer"));
        Run("wait 2.5");
        Assert.True(Active("GameScreen"));
        Assert.Equal(81 - 46, EmptyCount());
    }

    /// <summary>Job 8: win panel, statistics, best score and time, rating, countdown, unlock, scores, achievement.</summary>
    [Fact]
    public void WinningAGameOpensTheWinPanelAndCountsIt() {
        // From 4 solved and an EasyLock of 2, one win counts 5 and leaves one more game before
        // Easy unlocks.
        PlayerPrefs.SetInt("ElementarySolved", 4);
        PlayerPrefs.SetInt("EasyLock", 2);
        Restart();
        StartGame();
        Solve();
        Run("wait 1");
        Assert.True(Active("WinMenu"));
        Assert.Equal(statusGame.inWinPanel, globalVar.stGame);
        Assert.Equal(5, PlayerPrefs.GetInt("ElementarySolved"));
        Assert.Equal("5", Text("StatisticsScreen/Pager/Grid/Elementary/Labels/CountSolved"));
        // The first win's score and time are also the bests, and its score goes to the Elementary
        // leaderboard with the achievement, with no script error logged.
        Assert.Equal(Text("WinMenu/Panel/Score"), Text("WinMenu/Panel/BestScore"));
        Assert.Equal(Text("WinMenu/Panel/Time"), Text("WinMenu/Panel/BestTime"));
        Assert.Equal("Brilliant(Win)", Sprite("WinMenu/Panel/Rating"));
        Assert.Equal("Play 1 more time to\nunlock Easy mode", Text("WinMenu/Panel/Message"));
        Assert.Contains("score " + Text("WinMenu/Panel/Score") + " submitted to Elementary", Printed);
        Assert.Contains("achievement Elementary unlocked", Printed);
        Assert.Empty(Engine.errors);

        // A second win unlocks Easy, and the achievement is printed only once over both wins.
        Run("back", "wait 1", "click Anchor/MainMenu/Elementary", "wait 1");
        Solve();
        Run("wait 1");
        Assert.Equal("Easy\nmode unlocked!", Text("WinMenu/Panel/Message"));
        Assert.False(Get<UISprite>("MainMenu/Easy/Lock").enabled);
        Assert.Equal(1, Count(Printed, "achievement"));
    }

    /// <summary>Job 9: Try it starts the next level, Play again the same one.</summary>
    [Fact]
    public void PlayAgainAndTryItFromTheWinPanel() {
        StartGame();
        Solve();
        Run("wait 1");
        // After an Elementary win the button shows TryIt and, without passing through the menu,
        // starts a game with 38 givens (43 empty cells) and a rate of x9.
        Assert.Equal("TryIt(Win)", Sprite("WinMenu/Panel/PlayAgain"));
        Run("click Anchor/WinMenu/Panel/PlayAgain");
        Assert.False(Active("MainMenu"));
        Run("wait 1");
        Assert.False(Active("WinMenu"));
        Assert.True(Active("GameScreen"));
        Assert.Equal(statusGame.inGameMode, globalVar.stGame);
        Assert.Equal(81 - 38, EmptyCount());
        Assert.Equal("x9", Text("GameScreen/Rate"));

        // Winning that game turns the button into PlayAgain, which restarts the same level, so
        // Easy counts 2 starts.
        Solve();
        Run("wait 1");
        Assert.Equal("PlayAgain(Win)", Sprite("WinMenu/Panel/PlayAgain"));
        Run("click Anchor/WinMenu/Panel/PlayAgain", "wait 1");
        Assert.Equal(81 - 38, EmptyCount());
        Assert.Equal("2", Text("StatisticsScreen/Pager/Grid/Easy/Labels/CountStarted"));
    }

    /// <summary>Job 10: statistics labels, and the pager snapping to a page with its ring lit, also when released past either end.</summary>
    [Fact]
    public void StatisticsLabelsPagerAndRings() {
        // 3725 s is 62 min 5 s, shown as 1hour 2min with the seconds dropped.
        PlayerPrefs.SetInt("HardStarted", 7);
        PlayerPrefs.SetInt("HardBestTime", 3725);
        Restart();
        Run("click Anchor/MainMenu/Statistics", "wait 1");
        Assert.Equal("7", Text("StatisticsScreen/Pager/Grid/Hard/Labels/CountStarted"));
        Assert.Equal("1hour 2min", Text("StatisticsScreen/Pager/Grid/Hard/Labels/CountBestTime"));
        Assert.Equal("GreenRound(Statistics)", Sprite("StatisticsScreen/ring1"));
        // A drag of -700 from page 1 snaps to page 2 at x = -635, so pages lie 635 apart.
        Run("drag Anchor/StatisticsScreen/Pager/Grid -700", "wait 2");
        Assert.Equal("DarkRound(Statistics)", Sprite("StatisticsScreen/ring1"));
        Assert.Equal("GreenRound(Statistics)", Sprite("StatisticsScreen/ring2"));
        Assert.Equal(-635f, Scene.Find("Anchor/StatisticsScreen/Pager/Grid").transform.localPosition.x, 0);

        // Released past either end page, the pager snaps to that end page.
        Run("drag Anchor/StatisticsScreen/Pager/Grid -4000", "wait 2");
        // The end pages lie at 0 and -3175 (5 × 635), so six pages.
        Assert.Equal("GreenRound(Statistics)", Sprite("StatisticsScreen/ring6"));
        Assert.Equal(-3175f, Scene.Find("Anchor/StatisticsScreen/Pager/Grid").transform.localPosition.x, 0);
        Run("drag Anchor/StatisticsScreen/Pager/Grid 3500", "wait 2");
        Assert.Equal("GreenRound(Statistics)", Sprite("StatisticsScreen/ring1"));
        Assert.Equal(0f, Scene.Find("Anchor/StatisticsScreen/Pager/Grid").transform.localPosition.x, 0);
    }

    /// <summary>Job 11: the first game runs the tutorial through its steps to its end.</summary>
    [Fact]
    public void TutorialOnTheFirstGame() {
        string tutorial = "click Anchor/GameScreen/TutorialPlay/";
        // Without the TutorialLevel key the first game runs the tutorial at step 1 with BackButton
        // disabled, and the back key does not leave step 1.
        Run("click Anchor/MainMenu/Elementary", "wait 2");
        Assert.True(Active("GameScreen/TutorialPlay/step1"));
        Assert.Equal(statusGame.playTutorial, globalVar.stGame);
        Assert.False(Get<UIButtonMessage>("GameScreen/BackButton").enabled);
        Run("back", "wait 1");
        Assert.True(Active("GameScreen/TutorialPlay/step1"));
        // Steps advance on their Ok buttons and on the prompted moves (cell (4, 1) with 2, cell
        // (5, 6), notes, hint), each given 3 s to change step.
        Run(tutorial + "step1/pop-up/Ok", "wait 3", Cell(4, 1), "wait 3", Digit(2), "wait 3");
        Assert.Equal(2, Field.currentCells[4][1]);
        Run(Cell(5, 6), "wait 3", "click Anchor/GameScreen/Notes", "wait 3", "click Anchor/GameScreen/Hint", "wait 3");
        Assert.True(Active("GameScreen/TutorialPlay/step7"));
        // Closing steps 7 and 8 prints the end event, hides the tutorial, stores its key and
        // enables BackButton.
        string end = Run(tutorial + "step7/pop-up/Ok", "wait 3", tutorial + "step8/pop-up/Ok", "wait 3");
        Assert.Contains("analytics: EndTutorial", end);
        Assert.False(Active("GameScreen/TutorialPlay"));
        Assert.True(PlayerPrefs.HasKey("TutorialLevel"));
        Assert.True(Get<UIButtonMessage>("GameScreen/BackButton").enabled);
        Assert.Equal(statusGame.inGameMode, globalVar.stGame);
    }

    /// <summary>Job 12: the start signs in and submits the bests, and the button shows them; offline the button opens the no-connection popup.</summary>
    [Fact]
    public void LeaderboardsSignInOrNoConnection() {
        // With an Easy best of 500 stored, building the scene signs in and submits it, and the
        // Leaderboards button prints it.
        PlayerPrefs.SetInt("EasyBestScore", 500);
        Restart();
        Assert.Contains("signed in", Printed);
        Assert.Contains("score 500 submitted to Easy", Printed);
        Assert.Contains("  Easy: 500", Run("click Anchor/MainMenu/Leaderboards"));

        // Offline, no popup shows at start; only the Leaderboards click opens the no-connection
        // popup.
        GPGManager.offline = true;
        Restart();
        Assert.False(Active("NoConnectionPopUp"));
        Run("click Anchor/MainMenu/Leaderboards", "wait 1");
        Assert.True(Active("NoConnectionPopUp"));
        Assert.Equal(statusGame.inNoConnectionPopUp, globalVar.stGame);
        Run("back", "wait 1");
        Assert.False(Active("NoConnectionPopUp"));
    }

    /// <summary>Job 13: the unpaid purchases fail and record nothing.</summary>
    [Fact]
    public void PurchasesFailUnpaid() {
        // The scene build prints an empty billing inventory; both purchases fail as not paid and
        // store no AdBuy or LvlBuy key.
        Assert.Contains("billing: inventory []", Printed);
        Assert.Contains("removeads failed, not paid", Run("click Anchor/MainMenu/RemoveAds"));
        Run("click Anchor/MainMenu/Easy", "wait 1");
        Assert.Contains("unlocklvl failed, not paid", Run("click Anchor/UnlockedPopUp/PopUp/UnlockLevel"));
        Assert.False(PlayerPrefs.HasKey("AdBuy"));
        Assert.False(PlayerPrefs.HasKey("LvlBuy"));
    }

    /// <summary>Job 14: the rate-it popup when due, and its Later, No and RateIt buttons.</summary>
    [Fact]
    public void RateItPopUpWhenDue() {
        // No popup on a fresh start; with OverallSolved and GameForShowRateIt both at 3 it shows
        // at build.
        Assert.False(Active("RateItPopUp"));
        PlayerPrefs.SetInt("OverallSolved", 3);
        PlayerPrefs.SetInt("GameForShowRateIt", 3);
        Restart();
        Assert.True(Active("RateItPopUp"));
        Assert.Equal(statusGame.inRateItPopUp, globalVar.stGame);
        // Later moves GameForShowRateIt to 8, so with 3 solved the next start shows nothing.
        Run("click Anchor/RateItPopUp/PopUp/Later", "wait 1");
        Assert.False(Active("RateItPopUp"));
        Assert.Equal(statusGame.other, globalVar.stGame);
        Assert.Equal(8, PlayerPrefs.GetInt("GameForShowRateIt"));
        Restart();
        Assert.False(Active("RateItPopUp"));

        // At 8 solved it is due again; after No it stays away across a restart.
        PlayerPrefs.SetInt("OverallSolved", 8);
        Restart();
        Run("click Anchor/RateItPopUp/PopUp/No", "wait 1");
        Restart();
        Assert.False(Active("RateItPopUp"));

        PlayerPrefs.SetInt("RateItWasShowed", 0);
        Restart();
        Assert.Contains("open url market://", Run("click Anchor/RateItPopUp/PopUp/RateIt"));
        Assert.Equal(1, PlayerPrefs.GetInt("RateItWasShowed"));
    }
}
