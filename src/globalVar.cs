/*
 * Holds static state shared across scripts: scene size, current navigation status, the main sudoku
 * object, the screen-crossing flag and the no-hints flag. Awake resets all of these except scene
 * and records this object as mySudoku.
 */
using UnityEngine;

public class globalVar : MonoBehaviour {
    
    public enum runningScene
    {
        small,
        big
    }

    public static runningScene scene = runningScene.big;

    public const float bigSizeFonts = 70.0f;
    public const float smallSizeFonts = 22.0f;
    public const int notesStringLength = 11;

    public static statusGame stGame;

    public UIFont bigBold;
    public UIFont bigRegular;
    public UIFont bigBoldForPart2;
    public UIFont bigRegularForPart2;
    public UIFont smallBold;
    public UIFont smallRegular;

    public static GameObject mySudoku;
    public static bool isCrossing;

    public static bool hintsCountIsEmpty;

    void Awake() {
        stGame = statusGame.other;
        mySudoku = gameObject;
        isCrossing = false;
        hintsCountIsEmpty = false;
    }
}
