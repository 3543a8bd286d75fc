using UnityEngine;

/// <summary>
/// The Leaderboards button, and the Google Play games sign-in state for other scripts. A sign-in
/// the button asked for that fails opens the no-connection popup.
/// </summary>
public class GPGSAuthenticate : MonoBehaviour {

    private bool signInAsked;

    void OnEnable () {
        GPGManager.authenticationFailedEvent += authenticationFailedEvent;
    }

    void OnDisable () {
        GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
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
