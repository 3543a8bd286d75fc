/*
 * Drives the game's scoring, saving, statistics, win screen, puzzle generation, level locks,
 * billing and offline achievements, through components fetched from the "Sudoku" object and
 * through scripted UI runs passed to Run. Tick and Place call ScoreCount in a fixed order: Place
 * writes the digit first, then calls numberInputEvent, then CheckField. UnitCell, Fits and
 * Solutions form a small backtracking solver. It checks on its own that every generated puzzle has
 * exactly one solution. Copy snapshots the shared static board, so later changes to Field cannot
 * alter the values a test compares against.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths the jobs rest on, with values from the code's comments and DESIGN.md.</summary>
public class RuleTests : GameTest {
    /// <summary>
    /// The order matters: index 0..4 lines up with the givens and locks arrays used by later tests.
    /// </summary>
    static readonly string[] Levels = { "Elementary", "Easy", "Medium", "Hard", "Expert" };

    /// <summary>
    /// A getter rather than a cached field, so the lookup runs again on every access, including
    /// after Restart.
    /// </summary>
    static ScoreCount Score { get { return Get<ScoreCount>("Sudoku"); } }

    static saveGame Saves { get { return Get<saveGame>("Sudoku"); } }

    static sudoku Board { get { return Get<sudoku>("Sudoku"); } }

    /// <summary>Calls UpdateFromTime the given number of times.</summary>
    static void Tick(int seconds) {
        // One call stands for one second of play; Tick(0) does nothing.
        for (int i = 0; i < seconds; i++) {
            Score.UpdateFromTime();
        }
    }

    [Fact]
    public void RateDropsEachIntervalEachTwoPercentLongerAndStopsAtOne() {
        // With no saved values, the asserts expect the rate to hold for 29 calls and drop on the
        // 30th, so the first interval is 30 s.
        Score.Initialization(new DifficultTypes("Expert"));
        Tick(29);
        Assert.Equal(18, Score.getRate());
        Tick(1);
        Assert.Equal(17, Score.getRate());
        // The next interval is 30 * 1.02 = 30.6 s, so 30 s are not enough and 31 s are.
        Tick(30);
        Assert.Equal(17, Score.getRate());
        Tick(1);
        Assert.Equal(16, Score.getRate());

        // Starting at rate 2, one drop reaches 1. The later 200 ticks must neither lower it nor
        // stretch the interval past the single 30 → 30.6 growth.
        Score.Initialization(new DifficultTypes("Expert"), 0, 0, 2);
        Tick(30);
        Assert.Equal(1, Score.getRate());
        Tick(200);
        Assert.Equal(1, Score.getRate());
        Assert.Equal(30.6, Score.getTimeToDecrease(), 3);
    }

    [Theory]
    [InlineData(7, 2)]
    [InlineData(5, 1)]
    public void ErrorCostsFiveRatePointsDownToOne(int rate, int expected) {
        // The arguments after the level are seconds, score and rate. 7 − 5 = 2; 5 − 5 = 0 is
        // raised to 1; the score of 40 is untouched.
        Score.Initialization(new DifficultTypes("Expert"), 0, 40, rate);
        Score.UpdateFromField("Error");
        Assert.Equal(expected, Score.getRate());
        Assert.Equal(40, Score.getScore());
    }

    [Fact]
    public void EndBonusIsTwelveRatesThenTwoPercentPerHintTruncated() {
        Score.Initialization(new DifficultTypes("Elementary"), 0, 100, 7);
        Score.UpdateFromEndGame(1);
        // (100 + 12 * 7) * 1.02 = 187.68.
        Assert.Equal(187, Score.getScore());
    }

    [Fact]
    public void PointsForACellFullLinesSquaresAndASymbol() {
        // The whole grid becomes 5s, which is not a valid sudoku, so only whether units are full
        // matters here; -1 marks an empty cell.
        int[][] cells = Field.currentCells;
        for (int i = 0; i < 81; i++) {
            cells[i / 9][i % 9] = 5;
        }
        // Each blank sits so that each later placement completes only the units named beside it.
        // For example, after (0,8) is filled, column 8 still waits on (4,8) and box 2 on (2,6).
        int[,] empty = { { 0, 0 }, { 0, 8 }, { 8, 0 }, { 1, 1 }, { 4, 8 }, { 2, 6 }, { 8, 4 }, { 7, 2 }, { 1, 4 }, { 6, 1 }, { 3, 3 } };
        for (int k = 0; k < empty.GetLength(0); k++) {
            cells[empty[k, 0]][empty[k, 1]] = -1;
        }
        // Eight 1s: the ninth, placed last, completes the symbol.
        int[,] ones = { { 8, 8 }, { 7, 7 }, { 6, 6 }, { 5, 5 }, { 4, 4 }, { 2, 2 }, { 0, 4 }, { 2, 8 } };
        for (int k = 0; k < ones.GetLength(0); k++) {
            cells[ones[k, 0]][ones[k, 1]] = 1;
        }
        Score.Initialization(new DifficultTypes("Elementary"));
        // 6 is the rate the test expects for a fresh Elementary start; no Tick runs, so it stays
        // constant across the placements.
        int rate = 6;

        // The order matters: (0,0) must be filled before (0,8), (8,0) and (1,1) can each finish
        // their unit.
        Assert.Equal(rate, Place(0, 0, 5));          // nothing completed
        Assert.Equal(4 * rate, Place(0, 8, 5));      // row 0
        Assert.Equal(4 * rate, Place(8, 0, 5));      // column 0
        Assert.Equal(4 * rate, Place(1, 1, 5));      // box 0
        Assert.Equal(16 * rate, Place(3, 3, 1));     // row 3, column 3, box 4 and the ninth 1
    }

    /// <summary>Writes the digit, scores it as sudoku does and returns the points it gave.</summary>
    static int Place(int row, int column, int digit) {
        int before = Score.getScore();
        // Writing the digit before both calls lets them see the new value.
        Field.currentCells[row][column] = digit;
        Score.numberInputEvent(row, column);
        Score.CheckField(row, column);
        return Score.getScore() - before;
    }

    [Fact]
    public void ReplayOfSavedSecondsRebuildsTheIntervalAndKeepsTheSavedRate() {
        // Interval 30: drops at 30 s and 31 s later, next interval 31.212, 9 s into it.
        Score.Initialization(new DifficultTypes("Expert"), 70, 500, 5);
        Assert.Equal(5, Score.getRate());
        Assert.Equal(500, Score.getScore());
        Assert.Equal(31.212, Score.getTimeToDecrease(), 3);
        Tick(22);
        Assert.Equal(5, Score.getRate());
        Tick(1);
        Assert.Equal(4, Score.getRate());
    }

    [Fact]
    public void SavedGameComesBackWithNotesHintsScoreAndErrors() {
        // Only the Elementary level is open at first, so StartGame and the later Elementary resume
        // refer to the same save.
        StartGame();
        (int r1, int c1) = EmptyCell();
        // Notes mode is switched on for the two digits and off again, so later digits go in as
        // answers.
        Run("click Anchor/GameScreen/Notes", Cell(r1, c1), Digit(1), Digit(3), "click Anchor/GameScreen/Notes");
        // Digits go outside the noted cell's row, column and box, so auto-remove leaves its notes.
        (int r2, int c2) = EmptyApartFrom(r1, c1);
        int right = Field.solutionCells[r2][c2];
        // right % 9 + 1 never equals right for 1..9 (9 gives 1, 4 gives 5), so the first entry is
        // always one error before the right digit.
        Run(Cell(r2, c2), Digit(right % 9 + 1), Digit(right));
        (int r3, int c3) = EmptyApartFrom(r1, c1);
        Run(Cell(r3, c3), "click Anchor/GameScreen/Hint");
        int[][] current = Copy(Field.currentCells);
        int[][] solution = Copy(Field.solutionCells);
        int score = Score.getScore();
        // The back button is what writes the save checked below.
        Run("click Anchor/GameScreen/BackButton", "wait 1");

        Assert.Equal(1, PlayerPrefs.GetInt("HaveSave"));
        int at = r1 * 9 + c1;
        // Dots stand for cells without notes; the noted cell shows its digits in order.
        Assert.Equal(new string('.', at) + "13" + new string('.', 81 - at), PlayerPrefs.GetString("Notes"));
        Restart();
        Assert.True(Active("MainMenu/Elementary/Resume"));
        // Easy has no save, and the test expects solutionCells[0][0] to read -1 afterwards, so
        // loading it does not bring in the Elementary game.
        Saves.load(new DifficultTypes("Easy"), "Easy");
        Assert.Equal(-1, Field.solutionCells[0][0]);

        Run("click Anchor/MainMenu/Elementary", "click Anchor/ResumePopUp/PopUp/Yes", "wait 1");
        Assert.Equal(current, Field.currentCells);
        Assert.Equal(solution, Field.solutionCells);
        // Notes show as a 3x3 block with spaces for missing digits: "1 3" is the row for 1, 2 and
        // 3.
        Assert.Equal("1 3\n   \n   ", Text("GameScreen/Field/cells/" + r1 + "/" + c1));
        Assert.Equal("2", Text("GameScreen/Hint/Label"));
        Assert.Equal(score, Score.getScore());
        // The one deliberate error took the start rate of 6 down by 5 to 1.
        Assert.Equal(1, Score.getRate());
        Solve();
        // Good is the rating the rating test gives for any game with errors.
        Assert.Equal("Good(Win)", Get<UISprite>("WinMenu/Panel/Rating").spriteName);
        Assert.Empty(Engine.errors);
    }

    /// <summary>The first empty cell sharing no row, column or box with the given one.</summary>
    static (int, int) EmptyApartFrom(int row, int column) {
        for (int i = 0; i < 81; i++) {
            int r = i / 9;
            int c = i % 9;
            // The box differs when either the box row or the box column differs.
            if (r != row && c != column && (r / 3 != row / 3 || c / 3 != column / 3) && Field.currentCells[r][c] == -1) {
                return (i / 9, i % 9);
            }
        }
        // No such cell gives (-1, -1).
        return (-1, -1);
    }

    static int[][] Copy(int[][] cells) {
        // Each row is cloned, so the copy does not share arrays with Field.
        int[][] copy = new int[9][];
        for (int i = 0; i < 9; i++) {
            copy[i] = (int[])cells[i].Clone();
        }
        return copy;
    }

    [Fact]
    public void WinsKeepBestsTotalsAndARunningAverageTime() {
        string easy = "StatisticsScreen/Pager/Grid/Easy/Labels/";
        string overall = "StatisticsScreen/Pager/Grid/Overall/Labels/";
        // Before any win, the best time reads "none".
        Assert.Equal("none", Text(easy + "CountBestTime"));
        Saves.gameIsWin("Easy", 500, 100);
        Assert.Equal(500, Saves.getBestScore("Easy"));
        Assert.Equal(100, Saves.getBestTime("Easy"));
        // The first win sets the average to its own time.
        Assert.Equal(100, PlayerPrefs.GetInt("EasyAverageTime"));
        Saves.gameIsWin("Easy", 400, 100);
        Assert.Equal(500, Saves.getBestScore("Easy"));
        Saves.gameIsWin("Easy", 600, 130);
        // (100 * 2 + 130) / 3 = 110.
        Assert.Equal(110, PlayerPrefs.GetInt("EasyAverageTime"));
        Assert.Equal(100, Saves.getBestTime("Easy"));
        // 93 s is the new best time; the best score stays at 600.
        Saves.gameIsWin("Easy", 300, 93);
        // (110 * 3 + 93) / 4 = 105.75.
        Assert.Equal(105, PlayerPrefs.GetInt("EasyAverageTime"));

        Assert.Equal("4", Text(easy + "CountSolved"));
        Assert.Equal("600", Text(easy + "CountBestScore"));
        // 93 s shows as "1min 33sec" and the average of 105 s as "1min 45sec".
        Assert.Equal("1min 33sec", Text(easy + "CountBestTime"));
        Assert.Equal("1min 45sec", Text(easy + "CountAverageTime"));
        Assert.Equal("4", Text(overall + "CountSolved"));
        Assert.Equal("600", Text(overall + "CountBestScore"));
        // Total 500 + 400 + 600 + 300 = 1800. Overall time 100 + 100 + 130 + 93 = 423 s, shown as
        // "7min 3sec".
        Assert.Equal("1800", Text(overall + "CountTotalScore"));
        Assert.Equal("1min 33sec", Text(overall + "CountBestTime"));
        Assert.Equal("7min 3sec", Text(overall + "CountOveralTime"));
        Assert.Contains("score 1800 submitted to OverallTotalScore", Printed);
    }

    [Theory]
    [InlineData(97261, "1day 3hour")]
    [InlineData(3725, "1hour 2min")]
    [InlineData(75, "1min 15sec")]
    [InlineData(59, "59sec")]
    public void StatisticsTimesShowTheTwoLargestUnits(int seconds, string expected) {
        // A single win makes both best and average equal to seconds. 97261 = 86400 + 10800 + 61
        // gives "1day 3hour", and the leftover 61 s is dropped.
        Saves.gameIsWin("Medium", 10, seconds);
        Assert.Equal(expected, Text("StatisticsScreen/Pager/Grid/Medium/Labels/CountBestTime"));
        Assert.Equal(expected, Text("StatisticsScreen/Pager/Grid/Medium/Labels/CountAverageTime"));
    }

    [Fact]
    public void WinMessageCountsDownToTheUnlockAndIsEmptyWithoutALockedNextLevel() {
        UILabel message = Get<UILabel>("WinMenu/Panel/Message");
        UISprite again = Get<UISprite>("WinMenu/Panel/PlayAgain");
        UISprite easyLock = Get<UISprite>("MainMenu/Easy/Lock");
        // Each Elementary win message counts the lock down by one: 3 → 2, then 1, then 0 unlocks.
        PlayerPrefs.SetInt("EasyLock", 3);

        Saves.updateMessage(message, again, "Elementary");
        Assert.Equal("Play 2 more times to\nunlock Easy mode", message.text);
        Assert.Equal("PlayAgain(Win)", again.spriteName);
        Saves.updateMessage(message, again, "Elementary");
        Assert.Equal("Play 1 more time to\nunlock Easy mode", message.text);
        Assert.True(easyLock.enabled);
        Saves.updateMessage(message, again, "Elementary");
        Assert.Equal("Easy\nmode unlocked!", message.text);
        Assert.Equal("TryIt(Win)", again.spriteName);
        // The unlock message switches to the bigBold font.
        Assert.Same(Get<globalVar>("Sudoku").bigBold, message.font);
        Assert.False(easyLock.enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("EasyLock"));

        // Once EasyLock is 0 the message is empty. Expert has no next level, so it is empty as
        // well.
        Saves.updateMessage(message, again, "Elementary");
        Assert.Equal("", message.text);
        Assert.Equal("PlayAgain(Win)", again.spriteName);
        // Non-default values, so the asserts show Expert resets them.
        message.text = "x";
        again.spriteName = "TryIt(Win)";
        Saves.updateMessage(message, again, "Expert");
        Assert.Equal("", message.text);
        Assert.Equal("PlayAgain(Win)", again.spriteName);
    }

    [Theory]
    [InlineData(500, 1, "Good(Win)")]
    [InlineData(499, 0, "Exelent(Win)")]
    [InlineData(500, 0, "Brilliant(Win)")]
    public void RatingFromErrorsAndHalfTheTopScore(int score, int errors, string expected) {
        UISprite rating = Get<UISprite>("WinMenu/Panel/Rating");
        // Half of 1000 is 500. Any error gives Good; with none, 499 gives Exelent and 500 reaches
        // Brilliant, so the bound is inclusive.
        Saves.updateRating(rating, score, 1000, errors);
        Assert.Equal(expected, rating.spriteName);
    }

    [Fact]
    public void GeneratedPuzzlesAreValidUniqueAndHaveTheLevelsGivens() {
        PlayerPrefs.SetInt("TutorialLevel", 0);
        int[] givens = { 46, 38, 32, 28, 26 };
        for (int level = 0; level < 5; level++) {
            Board.runGame(Levels[level], false);
            int[] puzzle = new int[81];
            int count = 0;
            for (int i = 0; i < 81; i++) {
                int digit = Field.currentCells[i / 9][i % 9];
                // Every given must match the solution.
                Assert.True(digit == -1 || digit == Field.solutionCells[i / 9][i % 9]);
                puzzle[i] = digit == -1 ? 0 : digit;
                count += digit == -1 ? 0 : 1;
            }
            Assert.Equal(givens[level], count);
            for (int unit = 0; unit < 27; unit++) {
                int seen = 0;
                for (int k = 0; k < 9; k++) {
                    int i = UnitCell(unit, k);
                    // Digit d sets bit d. 0x3FE is bits 1..9, so nine cells reach it only when
                    // they hold 1 to 9 once each.
                    seen |= 1 << Field.solutionCells[i / 9][i % 9];
                }
                Assert.Equal(0x3FE, seen);
            }
            // Solutions stops counting at 2, so exactly 1 means the puzzle is unique.
            Assert.Equal(1, Solutions(puzzle));
        }
    }

    /// <summary>The k-th cell of a unit: rows 0..8, columns 9..17, boxes 18..26.</summary>
    static int UnitCell(int unit, int k) {
        int n = unit % 9;
        // Example: unit 20 (box 2), k = 4 gives n = 2, then (0 + 1) * 9 + 6 + 1 = 16, which is row
        // 1, column 7, the centre of box 2.
        return unit < 9 ? n * 9 + k
            : unit < 18 ? k * 9 + n
            : (n / 3 * 3 + k / 3) * 9 + n % 3 * 3 + k % 3;
    }

    static bool Fits(int[] grid, int cell, int digit) {
        for (int k = 0; k < 9; k++) {
            // For the box, cell 40 (row 4, column 4) gives 1 * 3 + 1 = 4, that is unit 22.
            if (grid[UnitCell(cell / 9, k)] == digit || grid[UnitCell(9 + cell % 9, k)] == digit
                    || grid[UnitCell(18 + cell / 27 * 3 + cell % 9 / 3, k)] == digit) {
                return false;
            }
        }
        return true;
    }

    /// <summary>Solutions of a puzzle (0 = empty), counted up to 2.</summary>
    static int Solutions(int[] grid) {
        // Chooses the empty cell with the fewest candidates. fewest starts at 10, above the most
        // possible (9), and the scan stops once a cell has one option or none.
        int best = -1;
        int fewest = 10;
        for (int i = 0; i < 81 && fewest > 1; i++) {
            if (grid[i] != 0) {
                continue;
            }
            int options = 0;
            for (int d = 1; d <= 9; d++) {
                options += Fits(grid, i, d) ? 1 : 0;
            }
            if (options < fewest) {
                best = i;
                fewest = options;
            }
        }
        // No empty cell is left, so the grid is one complete solution.
        if (best == -1) {
            return 1;
        }
        int found = 0;
        // Stopping at 2 ends the search as soon as uniqueness fails. A cell with no candidates
        // returns 0, and grid[best] is reset so the caller's grid comes back unchanged.
        for (int d = 1; d <= 9 && found < 2; d++) {
            if (Fits(grid, best, d)) {
                grid[best] = d;
                found += Solutions(grid);
                grid[best] = 0;
            }
        }
        return found;
    }

    [Fact]
    public void FirstRunLocksLeaveOnlyElementaryOpen() {
        // Elementary is 0 (open); every other level is above 0, so its lock sprite is enabled.
        int[] locks = { 0, 1, 2, 3, 3 };
        for (int i = 0; i < 5; i++) {
            Assert.Equal(locks[i], PlayerPrefs.GetInt(Levels[i] + "Lock"));
            Assert.Equal(locks[i] != 0, Get<UISprite>("MainMenu/" + Levels[i] + "/Lock").enabled);
        }
    }

    [Fact]
    public void ASavedGameOfAnotherLevelOpensTheResumePopUp() {
        StartGame();
        int[][] current = Copy(Field.currentCells);
        Run("click Anchor/GameScreen/BackButton", "wait 1");
        // Easy is opened directly so the click reaches the level rather than its lock.
        PlayerPrefs.SetInt("EasyLock", 0);
        Run("click Anchor/MainMenu/Easy");
        Assert.True(Active("ResumePopUp"));
        Assert.Equal(statusGame.inResumePopUp, globalVar.stGame);
        Run("click Anchor/ResumePopUp/PopUp/Yes", "wait 1");
        // Yes resumes the saved Elementary game, not Easy.
        Assert.Equal("Elementary", Board.getCurentDifficult());
        Assert.Equal(current, Field.currentCells);
        Assert.True(Active("GameScreen"));
    }

    [Fact]
    public void StatisticsPagerSnapsBackShortOfTheMidpoint() {
        // Pages are 600 + 35 apart at 1080x1920; the midpoint to the next page is at -317.5.
        Run("click Anchor/MainMenu/Statistics", "wait 1", "drag Anchor/StatisticsScreen/Pager/Grid -300", "wait 2");
        // The precision of 1 allows for the snap animation settling near 0.
        Assert.Equal(0f, Scene.Find("Anchor/StatisticsScreen/Pager/Grid").transform.localPosition.x, 1);
        // ring1 green and ring2 dark mean the first page is still showing.
        Assert.Equal("GreenRound(Statistics)", Get<UISprite>("StatisticsScreen/ring1").spriteName);
        Assert.Equal("DarkRound(Statistics)", Get<UISprite>("StatisticsScreen/ring2").spriteName);
    }

    [Fact]
    public void BillingFlagsAreSetForOwnedProductsOnly() {
        // QueryInventory must set LvlBuy for the owned level product and leave AdBuy unset.
        GoogleIAB.markOwned("com.daltarix.sudoku.unlocklvl");
        InAppBilling.QueryInventory();
        Assert.Equal(1, PlayerPrefs.GetInt("LvlBuy"));
        Assert.False(PlayerPrefs.HasKey("AdBuy"));

        GoogleIAB.markOwned("com.daltarix.sudoku.removeads");
        Run("click Anchor/MainMenu/RemoveAds");
        Assert.Equal(1, PlayerPrefs.GetInt("AdBuy"));
        // The second click must not start a purchase, because AdBuy is already set.
        Assert.DoesNotContain("purchase", Run("click Anchor/MainMenu/RemoveAds"));
    }

    [Fact]
    public void OfflineFifthWinLeavesAnUnlockKeyInsteadOfTheAchievement() {
        // While offline, the fifth Hard win only stores the UnlockHard key, with no achievement
        // printed.
        GPGManager.offline = true;
        Restart();
        for (int i = 0; i < 4; i++) {
            Saves.gameIsWin("Hard", 100, 100);
        }
        Assert.False(PlayerPrefs.HasKey("UnlockHard"));
        Saves.gameIsWin("Hard", 100, 100);
        Assert.Equal("UnlockHard", PlayerPrefs.GetString("UnlockHard"));
        Assert.DoesNotContain("achievement", Printed);

        GPGManager.offline = false;
        // Once back online, the restart reports the pending achievement and removes the key.
        Restart();
        Assert.Contains("achievement Hard unlocked", Printed);
        Assert.False(PlayerPrefs.HasKey("UnlockHard"));
    }
}
