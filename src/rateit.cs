/*
 * Handles the rate-it pop-up buttons. No and rate it mark the prompt as shown, and rate it also
 * opens the app's market page.
 */
using UnityEngine;

public class rateit : MonoBehaviour {
    public enum button
    {
        no,
        later,
        rateit
    }
    public button buttonControl;

    void OnClick () {
        if (buttonControl == button.no)
            PlayerPrefs.SetInt("RateItWasShowed", 1);
        else if (buttonControl == button.later) {
            int OverallSolve = PlayerPrefs.GetInt("OverallSolved");
            // GetInt returns 0 when no solves are stored, so later then sets the next prompt at 5.
            PlayerPrefs.SetInt("GameForShowRateIt", OverallSolve + 5);
        }
        else if (buttonControl == button.rateit) {
            PlayerPrefs.SetInt("RateItWasShowed", 1);
            Application.OpenURL("market://details?id=com.daltarix.sudoku");
        }
    }
}
