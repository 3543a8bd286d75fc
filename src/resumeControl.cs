/*
 * Starts games from the resume pop-up and its callers. pressYes resumes the saved game at
 * resumeDifficult, and pressNo starts a fresh game at difficult. Both start the timer, fade the
 * pop-up out if it was opened, and cross from the main menu to the game screen. In pressNo, again
 * mode skips every screen change, and noCrossingNext swaps the crossing for an instant switch
 * once.
 */
using UnityEngine;

public class resumeControl : MonoBehaviour {

    public Transform mysudoku;
    public GameObject gameScreen;

    private bool inResumePanel;
    private string difficult;
    private string resumeDifficult;
    private bool forAgainGame;
    /// <summary>
    /// Starts true and returns to true after one instant switch, so a crossing is the default.
    /// </summary>
    private bool crossingNext = true;

    void Awake () {
        inResumePanel = false;
        forAgainGame = false;
    }

    public void pressYes () {
        mysudoku.GetComponent<sudoku>().runGame(resumeDifficult, true);
        mysudoku.GetComponent<time>().start();
        if (inResumePanel) {
            inResumePanel = false;
            mysudoku.GetComponent<CrossingsScreens>().crossingOut(gameObject, 2f);
        }
        mysudoku.GetComponent<CrossingsScreens>().crossing(
            mysudoku.GetComponent<sudoku>().mainMenu, 
            gameScreen);
    }

    public void pressNo () {
        mysudoku.GetComponent<sudoku>().runGame(difficult, false);
        mysudoku.GetComponent<time>().start();
        // Again mode is cleared at the end whichever branch runs, so it covers a single call.
        if (!forAgainGame) {
            if (inResumePanel) {
                inResumePanel = false;
                mysudoku.GetComponent<CrossingsScreens>().crossingOut(gameObject, 2f);
            }
            if (crossingNext) {
                mysudoku.GetComponent<CrossingsScreens>().crossing(
                    mysudoku.GetComponent<sudoku>().mainMenu,
                    gameScreen);
            }
            else {
                crossingNext = true;
                NGUITools.SetActive(mysudoku.GetComponent<sudoku>().mainMenu, false);
                NGUITools.SetActive(gameScreen, true);
            }
        }
        forAgainGame = false;
    }

    public void setDifficult (string strDifficult) {
        difficult = strDifficult;
    }

    public void setResumeDifficult (string strDifficult) {
        resumeDifficult = strDifficult;
    }

    public void crossingResumeScreen (bool isCrossing) {
        inResumePanel = isCrossing;
    }

    public void noCrossingNext () {
        crossingNext = false;
    }

    public void turnAgainMode () {
        forAgainGame = true;
    }
}
