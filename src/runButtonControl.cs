/*
 * Controls a difficulty button whose object name is the difficulty. Awake reads the lock from
 * PlayerPrefs under the name plus Lock, stores a default on first run, and shows the Lock sprite
 * when locked. pressOnStart reads the lock again. A locked button opens the unlocked pop-up; an
 * open one sets the difficulty and then either offers the saved game through the resume pop-up or
 * starts a new game straight away.
 */
using UnityEngine;

public class runButtonControl : MonoBehaviour {
    public GameObject resumeScreen;
    public GameObject unlockedPopUp;

    private bool isLock;
    
    void Awake () {
        isLock = true;
        if (PlayerPrefs.HasKey(gameObject.name + "Lock")) {
            // Any nonzero stored value counts as locked.
            isLock = !(PlayerPrefs.GetInt(gameObject.name + "Lock") == 0);
        }
        else {
            // First run stores 0 for Elementary, and 1, 2 or 3 for Easy, Medium and the two
            // hardest levels.
            int indexLock = 0; 
            if (gameObject.name == "Elementary") {
                isLock = false;
            }
            else if (gameObject.name == "Easy") {
                indexLock = 1;
            }
            else if (gameObject.name == "Medium") {
                indexLock = 2;
            }
            else if (gameObject.name == "Hard" || 
                    gameObject.name == "Expert") {
                indexLock = 3;
            }
            PlayerPrefs.SetInt(gameObject.name + "Lock", indexLock);
        }
        transform.FindChild("Lock").GetComponent<UISprite>().enabled = isLock;
    }

    public void pressOnStart () {
        // Read again on each press, so a change to the stored value since Awake takes effect.
        isLock = !(PlayerPrefs.GetInt(gameObject.name + "Lock") == 0);
        if (isLock) {
            if (unlockedPopUp) {
                globalVar.stGame = statusGame.inUnlockedPopUp;
                NGUITools.SetActive(unlockedPopUp, true);           
            }
            return;
        }
        
        resumeScreen.GetComponent<resumeControl>().setDifficult(gameObject.name);
        int isSaved = PlayerPrefs.GetInt("HaveSave");
        // HaveSave holds the saved game's level as 1 to 5, Elementary to Expert; 0, a missing key
        // or any other value means there is no save.
        if (isSaved >= 1 && isSaved <= 5) {
            if (resumeScreen) {
                string strDifficult;
                if (isSaved == 1) {
                    strDifficult = "Elementary";
                }
                else if (isSaved == 2) {
                    strDifficult = "Easy";
                }
                else if (isSaved == 3) {
                    strDifficult = "Medium";
                }
                else if (isSaved == 4) {
                    strDifficult = "Hard";
                }
                else {
                    strDifficult = "Expert";
                }
                resumeScreen.GetComponent<resumeControl>().setResumeDifficult(strDifficult);
                NGUITools.SetActive(resumeScreen, true);
                globalVar.stGame = statusGame.inResumePopUp;
                resumeScreen.GetComponent<resumeControl>().crossingResumeScreen(true);
            }
            else {
                Debug.LogError("not choose resumeScreen");
                resumeScreen.GetComponent<resumeControl>().pressNo();
            }
        }
        else {
            resumeScreen.GetComponent<resumeControl>().pressNo();
        }

        
    }
}
