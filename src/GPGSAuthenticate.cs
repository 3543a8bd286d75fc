using UnityEngine;

/// <summary>
/// The Leaderboards button, and the Google Play games sign-in state for other scripts. It signs in
/// at the start; a sign-in the button asked for that fails opens the no-connection popup, and one
/// that succeeds unlocks the achievements that wins left pending while offline.
/// </summary>
public class GPGSAuthenticate : MonoBehaviour {

    private static readonly string[] levels = { "Elementary", "Easy", "Medium", "Hard", "Expert" };

    private bool signInAsked;

    void OnEnable () {
        GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
        GPGManager.authenticationFailedEvent += authenticationFailedEvent;
    }

    void OnDisable () {
        GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
        GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
    }

    void Start () {
        if (!isOnline()) {
            GPGManager.authenticate();
        }
    }

    void OnClick () {
        if (isOnline()) {
            ShowAllLeaderboards();
            return;
        }
        // The listener shows the leaderboards once the sign-in succeeds.
        signInAsked = true;
        GPGSEventListener.runLeaderboards();
        GPGManager.authenticate();
    }

    /// <summary>Unlocks each achievement that saveGame left as an "Unlock" key while offline.</summary>
    void authenticationSucceededEvent (string player) {
        foreach (string level in levels) {
            if (PlayerPrefs.HasKey("Unlock" + level)) {
                Achievement.UnlockAchievement(level);
                PlayerPrefs.DeleteKey("Unlock" + level);
            }
        }
    }

    void authenticationFailedEvent (string error) {
        if (!signInAsked) {
            return;
        }
        signInAsked = false;
        NGUITools.SetActive(globalVar.mySudoku.GetComponent<CrossingsScreens>().noConnectionPopUp, true);
        globalVar.stGame = statusGame.inNoConnectionPopUp;
    }

    public static void ShowAllLeaderboards () {
        GPGManager.showLeaderboards();
    }

    public static bool isOnline () {
        return GPGManager.isSignedIn();
    }
}
