using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game board: starts a new or saved game on the cells, takes digits, notes and hints, and ends
/// with the win panel or a save on the way back to the main menu.
/// </summary>
public class sudoku : MonoBehaviour {
    public GameObject mainMenu;
    public Transform cells;
    public UILabel hintsLabel;
    public UISprite notesButton;
    public GameObject tutorial;
    public GameObject rateItPopUp;

    public UISprite rating;
    public UILabel message;
    public UISprite playAgain;
    public UILabel winScore;
    public UILabel winTime;
    public UILabel winBestScore;
    public UILabel winBestTime;

    private const int hintsPerGame = 3;
    /// <summary>
    /// Seconds a completed row, column or box spins (mySpin turns once in about 0.7 s).
    /// </summary>
    private const float spinDuration = 0.8f;

    private FieldSudoku field;
    private ScoreCount scoreCount;
    private List<int>[][] notes;
    private string difficult;
    private int countHints;
    private int countError;
    private int supScore;
    private int selectedRow = -1;
    private int selectedColumn = -1;
    /// <summary>
    /// The highlighted digit, 0 for none.
    /// </summary>
    private int highlighted;
    private bool notesMode;
    private bool isWin;
    private bool animationIsPlay;
    private bool optionAutoRemoveNotes;
    private bool optionAutoSelect;
    private bool optionHighlightNotes;

    void Awake () {
        field = GetComponent<FieldSudoku>();
        scoreCount = GetComponent<ScoreCount>();
        notes = new List<int>[9][];
        for (int i = 0; i < 9; i++) {
            notes[i] = new List<int>[9];
            for (int j = 0; j < 9; j++) {
                notes[i][j] = new List<int>();
            }
        }
    }

    /// <summary>
    /// The game's start: billing, then the rate-it popup when one is due.
    /// </summary>
    void Start () {
        InAppBilling.InitializeIAB();
        InAppBilling.QueryInventory();
        int solved = PlayerPrefs.GetInt("OverallSolved");
        if (PlayerPrefs.GetInt("RateItWasShowed") != 1 && solved >= 1 && solved >= PlayerPrefs.GetInt("GameForShowRateIt")) {
            NGUITools.SetActive(rateItPopUp, true);
            globalVar.stGame = statusGame.inRateItPopUp;
        }
    }

    /// <summary>
    /// Starts the saved game of this difficulty (resume) or a new one; the first new game ever opens
    /// the tutorial.
    /// </summary>
    public void runGame (string difficult, bool resume) {
        this.difficult = difficult;
        DifficultTypes diff = new DifficultTypes(difficult);
        CancelInvoke("stopAnimation");
        animationIsPlay = false;
        isWin = false;
        notesMode = false;
        notesButton.spriteName = "Notes(Game)";
        for (int i = 0; i < 9; i++) {
            for (int j = 0; j < 9; j++) {
                notes[i][j].Clear();
            }
        }

        // The tutorial's steps enter 2 in the empty cell 4/1 and then use the empty cell 5/6.
        bool tutorialGame = !resume && !PlayerPrefs.HasKey("TutorialLevel");
        if (resume) {
            GetComponent<saveGame>().load(diff, difficult);
        }
        else {
            do {
                field.generate(diff.GetCountGivens());
            } while (tutorialGame && (field.currentCells[4][1] != -1 || field.currentCells[5][6] != -1
                || field.solutionCells[4][1] != 2));
            scoreCount.Initialization(diff);
            GetComponent<time>().init(0);
            countHints = hintsPerGame;
            countError = 0;
            supScore = (81 - diff.GetCountGivens() + 3 * 27 + 6 * 9 + 12) * diff.GetScoreRate();
            GetComponent<saveGame>().gameStarted(difficult);
        }

        optionVar options = GetComponent<optionVar>();
        optionAutoRemoveNotes = options.getAutoRemoveNotes();
        optionAutoSelect = options.getAutoSelect();
        optionHighlightNotes = options.getHighlightNotes();

        selectedRow = -1;
        selectedColumn = -1;
        highlighted = 0;
        showHints();
        showBoard();

        globalVar.stGame = statusGame.inGameMode;
        // The tutorial's changeStatusScreen then sets playTutorial when it becomes active.
        if (tutorialGame) {
            NGUITools.SetActive(tutorial, true);
        }
    }

    /// <summary>
    /// Stops the clock, saves the game unless it is won, shows its Resume marker and slides back to
    /// the main menu.
    /// </summary>
    public void goToMainMenu () {
        time clock = GetComponent<time>();
        clock.stop();
        if (!isWin) {
            GetComponent<saveGame>().save(field.currentCells, field.solutionCells, notes, difficult, countHints,
                scoreCount.getScore(), clock.getSeconds(), scoreCount.getRate(), supScore, countError);
        }
        GetComponent<saveGame>().showBookmark();
        globalVar.stGame = statusGame.other;
        CrossingsScreens screens = GetComponent<CrossingsScreens>();
        screens.inverseCrossing(screens.gameScreen, screens.mainScreen);
    }

    public void selectCell (int row, int column) {
        selectedRow = row;
        selectedColumn = column;
        highlighted = field.currentCells[row][column] == -1 ? 0 : field.currentCells[row][column];
        showBoard();
    }

    public bool cellIsSelectAndEmpty () {
        return selectedRow != -1 && field.currentCells[selectedRow][selectedColumn] == -1;
    }

    /// <summary>
    /// In notes mode toggles the note in the selected cell; otherwise places the digit when it is
    /// the solution, or counts an error.
    /// </summary>
    public void inputNumber (int number) {
        hintsLabel.GetComponent<flashing>().updateTimer();
        if (!cellIsSelectAndEmpty()) {
            return;
        }
        List<int> cellNotes = notes[selectedRow][selectedColumn];
        if (notesMode) {
            if (!cellNotes.Remove(number)) {
                cellNotes.Add(number);
                cellNotes.Sort();
            }
        }
        else if (field.solutionCells[selectedRow][selectedColumn] == number) {
            placeDigit(selectedRow, selectedColumn);
        }
        else {
            countError++;
            scoreCount.UpdateFromField("Error");
        }
        showBoard();
    }

    /// <summary>
    /// Marks every cell holding the digit, and with the highlight-notes option every note of it.
    /// </summary>
    public void highlightAllNumbers (int number) {
        highlighted = number;
        showBoard();
    }

    public void pressNotes () {
        notesMode = !notesMode;
        notesButton.spriteName = notesMode ? "NotesOn(Game)" : "Notes(Game)";
    }

    /// <summary>
    /// While hints remain, fills the selected empty cell with its solution.
    /// </summary>
    public void pressHint () {
        hintsLabel.GetComponent<flashing>().updateTimer();
        if (countHints == 0 || !cellIsSelectAndEmpty()) {
            return;
        }
        countHints--;
        showHints();
        placeDigit(selectedRow, selectedColumn);
        showBoard();
    }

    public string getCurentDifficult () {
        return difficult;
    }

    /// <summary>
    /// Reads the notes as saveGame.save writes them: each cell's digits and a '.', 81 cells.
    /// </summary>
    public void writesNotes (string strNotes) {
        int k = 0;
        for (int i = 0; i < 9; i++) {
            for (int j = 0; j < 9; j++) {
                notes[i][j].Clear();
                for (; k < strNotes.Length && strNotes[k] != '.'; k++) {
                    notes[i][j].Add(strNotes[k] - '0');
                }
                k++;
            }
        }
    }

    public void setCountHints (int count) {
        countHints = count;
    }

    public void setCountError (int count) {
        countError = count;
    }

    public void setSupScore (int score) {
        supScore = score;
    }

    public bool getStatusAnimation () {
        return animationIsPlay;
    }

    public bool get_animationIsPlay () {
        return animationIsPlay;
    }

    public void set_OptionAutoSelect (bool autoSelect) {
        optionAutoSelect = autoSelect;
    }

    //--------------------------------------------------------------------

    /// <summary>
    /// Puts the solution digit in the cell and scores it, then spins what it completed, and wins or
    /// moves on.
    /// </summary>
    private void placeDigit (int row, int column) {
        int number = field.solutionCells[row][column];
        field.currentCells[row][column] = number;
        notes[row][column].Clear();
        scoreCount.numberInputEvent(row, column);
        scoreCount.CheckField(row, column);
        if (optionAutoRemoveNotes) {
            for (int i = 0; i < 9; i++) {
                notes[row][i].Remove(number);
                notes[i][column].Remove(number);
                notes[row - row % 3 + i / 3][column - column % 3 + i % 3].Remove(number);
            }
        }
        spinCompleted(row, column);
        highlighted = number;

        int next = nextEmptyCell(row * 9 + column);
        if (next == -1) {
            win();
        }
        else if (optionAutoSelect) {
            selectedRow = next / 9;
            selectedColumn = next % 9;
            highlighted = 0;
        }
    }

    /// <summary>
    /// The first empty cell after the given one (row * 9 + column), wrapping round; -1 when full.
    /// </summary>
    private int nextEmptyCell (int from) {
        for (int k = 1; k <= 81; k++) {
            int index = (from + k) % 81;
            if (field.currentCells[index / 9][index % 9] == -1) {
                return index;
            }
        }
        return -1;
    }

    private void spinCompleted (int row, int column) {
        bool rowDone = true;
        bool columnDone = true;
        bool boxDone = true;
        for (int i = 0; i < 9; i++) {
            rowDone &= field.currentCells[row][i] != -1;
            columnDone &= field.currentCells[i][column] != -1;
            boxDone &= field.currentCells[row - row % 3 + i / 3][column - column % 3 + i % 3] != -1;
        }
        if (!rowDone && !columnDone && !boxDone) {
            return;
        }
        for (int i = 0; i < 9; i++) {
            if (rowDone) {
                cell(row, i).GetComponent<mySpin>().activeRotate();
            }
            if (columnDone) {
                cell(i, column).GetComponent<mySpin>().activeRotate();
            }
            if (boxDone) {
                cell(row - row % 3 + i / 3, column - column % 3 + i % 3).GetComponent<mySpin>().activeRotate();
            }
        }
        animationIsPlay = true;
        CancelInvoke("stopAnimation");
        Invoke("stopAnimation", spinDuration);
    }

    void stopAnimation () {
        animationIsPlay = false;
    }

    private void win () {
        isWin = true;
        time clock = GetComponent<time>();
        clock.stop();
        scoreCount.UpdateFromEndGame(countHints);
        int score = scoreCount.getScore();

        saveGame saves = GetComponent<saveGame>();
        saves.gameIsWin(difficult, score, clock.getSeconds());
        PlayerPrefs.SetInt("HaveSave", 0);
        saves.showBookmark();

        NGUITools.SetActive(GetComponent<CrossingsScreens>().winScreen, true);
        globalVar.stGame = statusGame.inWinPanel;
        saves.updateRating(rating, score, supScore, countError);
        saves.updateMessage(message, playAgain, difficult);
        winScore.text = score.ToString();
        winTime.text = time.format(clock.getSeconds());
        int best = saves.getBestScore(difficult);
        winBestScore.text = best == -1 ? "none" : best.ToString();
        best = saves.getBestTime(difficult);
        winBestTime.text = best == -1 ? "none" : time.format(best);
        PlayerPrefs.Save();
    }

    private void showHints () {
        hintsLabel.text = countHints.ToString();
        globalVar.hintsCountIsEmpty = countHints == 0;
    }

    /// <summary>
    /// Each cell shows its digit, its notes or nothing, and its sprite: selected, highlighted or
    /// normal.
    /// </summary>
    private void showBoard () {
        for (int i = 0; i < 9; i++) {
            for (int j = 0; j < 9; j++) {
                int digit = field.currentCells[i][j];
                Transform target = cell(i, j);
                target.GetComponent<UILabel>().text = digit != -1 ? digit.ToString() : notesString(notes[i][j]);

                string sprite = "Cell(Game)";
                if (i == selectedRow && j == selectedColumn) {
                    sprite = "SelectedCell(Game)";
                }
                else if (highlighted != 0 && (digit == highlighted
                        || optionHighlightNotes && digit == -1 && notes[i][j].Contains(highlighted))) {
                    sprite = "HighlightCell(Game)";
                }
                target.GetComponent<UISprite>().spriteName = sprite;
            }
        }
    }

    /// <summary>
    /// Notes as three lines of three places, e.g. {1,3,6,9} gives "1 3\n  6\n  9"; no notes give "".
    /// </summary>
    private string notesString (List<int> cellNotes) {
        if (cellNotes.Count == 0) {
            return string.Empty;
        }
        char[] text = new char[globalVar.notesStringLength];
        for (int i = 0; i < text.Length; i++) {
            text[i] = (i == 3 || i == 7) ? '\n' : ' ';
        }
        foreach (int digit in cellNotes) {
            text[(digit - 1) + (digit - 1) / 3] = (char)('0' + digit);
        }
        return new string(text);
    }

    private Transform cell (int row, int column) {
        return cells.FindChild(row.ToString()).FindChild(column.ToString());
    }
}
