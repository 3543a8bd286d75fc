/*
 * Starts a new game from the win menu. pressAgain finds the index of the current difficulty and
 * puts the resume controller into again mode. It picks the difficulty from the PlayAgain sprite:
 * the same level for PlayAgain(Win), one level up for TryIt(Win). It then starts the game through
 * pressNo and plays each win-menu child's alpha and scale tweens in reverse.
 */
using UnityEngine;

public class playAgainControl : MonoBehaviour {
    public GameObject mySudoku;
    public GameObject resumeScreen;

    private string[] arrayDifficult = {
        "Elementary",
        "Easy",
        "Medium",
        "Hard",
        "Expert"
    };

    public void pressAgain()
    {
        string currentDifficulty = mySudoku.GetComponent<sudoku>().getCurentDifficult();
        int i;
        for (i = 0; i < 5; ++i) {
            if (arrayDifficult[i] == currentDifficulty) {
                break;
            }
        }

        // Again mode makes pressNo start the game without any screen change, and pressNo clears
        // the mode afterwards.
        resumeScreen.GetComponent<resumeControl>().turnAgainMode();
        if (transform.parent.FindChild("PlayAgain").GetComponent<UISprite>().spriteName == "PlayAgain(Win)") {
            resumeScreen.GetComponent<resumeControl>().setDifficult(arrayDifficult[i]);
        }
        else if (transform.parent.FindChild("PlayAgain").GetComponent<UISprite>().spriteName == "TryIt(Win)") {
            resumeScreen.GetComponent<resumeControl>().setDifficult(arrayDifficult[i+1]);
        }
        else {
            Debug.LogError("play again button not available");
        }
        resumeScreen.GetComponent<resumeControl>().pressNo();

        Transform bufTrans = transform;
        // Climbs from this button through its parents until it reaches the object named WinMenu.
        while (bufTrans != null && bufTrans.name != "WinMenu")
        {
            bufTrans = bufTrans.parent;
        }
        if (bufTrans == null)
        {
            Debug.LogError("PopUp WinMenu not found");
        }
        for (i = 0; i < bufTrans.childCount; ++i)
        {
            Transform Trans = bufTrans.GetChild(i);
            resetTweenAlpha RTA = Trans.GetComponent<resetTweenAlpha>();
            if (RTA != null)
                RTA.playInvertedTween();
            resetTweenScale RTS = Trans.GetComponent<resetTweenScale>();
            if (RTS != null)
                RTS.playInvertedTween();
        }
    }
}
