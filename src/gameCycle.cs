/*
 * Turns an Escape key press into a back action chosen by the shared globalVar.stGame status. A
 * press is ignored while globalVar.isCrossing is set or any touch is down. Depending on the
 * status, it leaves the game for the main menu, saves options and crosses back, or crosses back
 * from statistics, the win panel or the tutorial. It can also reverse the tweens of an open
 * pop-up, or open the quit pop-up from the main menu. Most branches set the status to other and
 * play the back sound.
 */
using UnityEngine;

public class gameCycle : MonoBehaviour {

    private statusGame status;
    public GameObject mainMenu;

    public AudioSource audioSrc;
    public AudioClip backVoice;

    //----------------------------------------------------

    void Update () {
        if (Input.GetKeyDown(KeyCode.Escape) && !globalVar.isCrossing) {
            // A back press that arrives while a finger is on the screen is dropped.
            if (Input.touchCount != 0) 
                return;
            // Read once, so the chain below tests a single snapshot even though the branches
            // overwrite globalVar.stGame.
            status = globalVar.stGame;
            if (status == statusGame.inGameMode) {
                // A back press during a sudoku animation is dropped, and the game stays in game
                // mode.
                if (gameObject.GetComponent<sudoku>().getStatusAnimation()) {
                    return;
                }
                // Set before goToMainMenu, so later presses no longer take the game-mode branch.
                globalVar.stGame = statusGame.other;
                gameObject.GetComponent<sudoku>().goToMainMenu();
                audioSrc.PlayOneShot(backVoice);
            }
            else if (status == statusGame.inOption) {
                globalVar.stGame = statusGame.other;
                // Settings are written to PlayerPrefs before the options screen crosses back.
                gameObject.GetComponent<optionVar>().saveOption();
                GameObject f = gameObject.GetComponent<CrossingsScreens>().mainScreen;
                GameObject s = gameObject.GetComponent<CrossingsScreens>().optionScreen;
                // The screen being left is passed first and the main screen second, the same order
                // the other back branches use.
                gameObject.GetComponent<CrossingsScreens>().inverseCrossing(s, f);
                audioSrc.PlayOneShot(backVoice);
            }
            else if (status == statusGame.inStatistics) {
                globalVar.stGame = statusGame.other;
                GameObject f = gameObject.GetComponent<CrossingsScreens>().mainScreen;
                GameObject s = gameObject.GetComponent<CrossingsScreens>().statisticsScreen;
                gameObject.GetComponent<CrossingsScreens>().inverseCrossing(s, f);
                audioSrc.PlayOneShot(backVoice);
            }
            else if (status == statusGame.inWinPanel) {
                globalVar.stGame = statusGame.other;
                GameObject f = gameObject.GetComponent<CrossingsScreens>().mainScreen;
                GameObject s = gameObject.GetComponent<CrossingsScreens>().winScreen;
                GameObject t = gameObject.GetComponent<CrossingsScreens>().gameScreen;
                // From the win panel, the game screen behind it crosses back to the main screen,
                // while the win screen is only played out on its own.
                gameObject.GetComponent<CrossingsScreens>().inverseCrossing(t, f);
                gameObject.GetComponent<CrossingsScreens>().inverseCrossingOut(s);
                audioSrc.PlayOneShot(backVoice);
            }
            else if (status == statusGame.inTutorial) {
                globalVar.stGame = statusGame.other;
                GameObject f = gameObject.GetComponent<CrossingsScreens>().mainScreen;
                GameObject s = gameObject.GetComponent<CrossingsScreens>().tutorialScreen;
                gameObject.GetComponent<CrossingsScreens>().inverseCrossing(s, f);
                audioSrc.PlayOneShot(backVoice);
            }
            else if (status == statusGame.playTutorial) {
                
            }
            else if (status == statusGame.inResumePopUp) {
                globalVar.stGame = statusGame.other;
                // The resume pop-up is closed by telling every active transform under it, the
                // panel itself included, to run its tween backwards.
                Transform resumePanel = gameObject.GetComponent<CrossingsScreens>().resumeScreen.transform;
                Transform[] childsResumePanel = resumePanel.GetComponentsInChildren<Transform>();
                for (int c = 0, imaxc = childsResumePanel.Length; c < imaxc; ++c) {
                    Transform child = childsResumePanel[c];
                    child.gameObject.SendMessage("playInvertedTween", SendMessageOptions.DontRequireReceiver);
                    resetTweenAlpha RTA = child.GetComponent<resetTweenAlpha>();
                    // This skips the tween Reset on the pop-up's next enable; after that, each
                    // helper falls back to its own resetOnEnable setting.
                    if (RTA != null)
                        RTA.resetOnNextEnable(false);
                    resetTweenScale RTS = child.GetComponent<resetTweenScale>();
                    if (RTS != null)
                        RTS.resetOnNextEnable(false);
                }
                audioSrc.PlayOneShot(backVoice);
            }
            else if (status == statusGame.inUnlockedPopUp) {
                globalVar.stGame = statusGame.other;
                Transform UnlockedPanel = gameObject.GetComponent<CrossingsScreens>().unlockedScreen.transform;
                Transform[] childsUnlockedPanel = UnlockedPanel.GetComponentsInChildren<Transform>();
                for (int c = 0, imaxc = childsUnlockedPanel.Length; c < imaxc; ++c) {
                    Transform child = childsUnlockedPanel[c];
                    // Unlike the resume pop-up, these children keep their normal reset behaviour
                    // on the next enable.
                    child.gameObject.SendMessage("playInvertedTween", SendMessageOptions.DontRequireReceiver);
                }
                audioSrc.PlayOneShot(backVoice);            
            }
            else if (status == statusGame.inNoConnectionPopUp) {
                globalVar.stGame = statusGame.other;
                Transform NoConnectionPanel = gameObject.GetComponent<CrossingsScreens>().noConnectionPopUp.transform;
                Transform[] childsNoConnectionPanel = NoConnectionPanel.GetComponentsInChildren<Transform>();
                for (int c = 0, imaxc = childsNoConnectionPanel.Length; c < imaxc; ++c) {
                    Transform child = childsNoConnectionPanel[c];
                    child.gameObject.SendMessage("playInvertedTween", SendMessageOptions.DontRequireReceiver);
                }
                audioSrc.PlayOneShot(backVoice);
            }
            else if (status == statusGame.inQuitPopUp) {
                // The status changes only after the tweens start, and to playTutorial rather than
                // other, so the next back press takes the playTutorial branch.
                Transform quitPanel = gameObject.GetComponent<CrossingsScreens>().quitPopUp.transform;
                Transform[] childsquitPanel = quitPanel.GetComponentsInChildren<Transform>();
                for (int c = 0, imaxc = childsquitPanel.Length; c < imaxc; ++c) {
                    Transform child = childsquitPanel[c];
                    child.gameObject.SendMessage("playInvertedTween", SendMessageOptions.DontRequireReceiver);
                }
                audioSrc.PlayOneShot(backVoice);
                globalVar.stGame = statusGame.playTutorial;
            }
            else if (status == statusGame.other) {
                GameObject obj = gameObject.GetComponent<CrossingsScreens>().quitPopUp;
                // The quit pop-up opens only when it is not already active; it is switched off and
                // then on so its components get a fresh OnEnable.
                if (!NGUITools.GetActive(obj))
                {
                    NGUITools.SetActive(obj, false);
                    NGUITools.SetActive(obj, true);
                    audioSrc.PlayOneShot(backVoice);
                }
            }
            else if (status == statusGame.inRateItPopUp) {
                
            }
        }
    }
}
