/*
 * Defines the navigation states kept in globalVar.stGame, plus a click handler that moves to the
 * state picked in the field to. Options, statistics and tutorial set the status and call their
 * matching event method. The other target sets the status only. The leaderboard calls its event
 * method but leaves the status as it was, and any other target is ignored.
 */
using UnityEngine;

public enum statusGame
{
    inOption,
    inLogin,
    inLeaderboard,
    inStatistics,
    inGameMode,
    inWinPanel,
    inMistakesPanel,
    inTutorial,
    playTutorial,
    inResumePopUp,
    inUnlockedPopUp,
    inNoConnectionPopUp,
    inQuitPopUp,
    inRateItPopUp,
    other
}

public class menuNavigateContoll : MonoBehaviour {

    public statusGame to = statusGame.other;

    private void OnClick ()
    {
        if (to == statusGame.inOption) {
            goInOption();
        }
        else if (to == statusGame.inStatistics) {
            goInStatistics();
        } 
        else if (to == statusGame.inLeaderboard) {
            goInLeaderboard();
        }
        else if (to == statusGame.inTutorial) {
            goInTutorial();
        }
        else if (to == statusGame.other) {
            goInMainMenu();
        }
    }
        
    private void goInOption() {
        globalVar.stGame = statusGame.inOption;
        Flurry.EventOpenOption();
    }

    private void goInStatistics() {
        globalVar.stGame = statusGame.inStatistics;
        Flurry.EventOpenStatistic();
    }

    /// <summary>
    /// Because the status does not change here, back presses keep acting on the previous state.
    /// </summary>
    private void goInLeaderboard() {
        Flurry.EventOpenLeaderboard();
    }

    private void goInTutorial() {
        globalVar.stGame = statusGame.inTutorial;
        Flurry.EventOpenTutorial();
    }

    private void goInMainMenu() {
        globalVar.stGame = statusGame.other;
    }
}
