/*
 * Pushes locally stored best scores to Google Play leaderboards after each successful sign-in, and
 * also opens the leaderboard screen if runLeaderboards was called and no pause has happened since.
 */
using UnityEngine;

public class GPGSEventListener : MonoBehaviour
{
    public GameObject playServies;

    /// <summary>
    /// Static so the static runLeaderboards can set it for whichever instance handles the sign-in.
    /// </summary>
    private static bool isButtonRun = false;
    void OnEnable()
    {
        // authentication event
        GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
    }

    void OnDisable()
    {
        GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
    }


    private void UpdateScore()
    {
        int score;
        string[] lable = { "Elementary", "Easy", "Medium", "Hard", "Expert", "OverallTotalScore" };

        // Only the first five labels take the "BestScore" suffix; the sixth is read by its bare
        // name below.
        for (int i = 0; i < 5;i++ )
        {
            score = PlayerPrefs.GetInt(lable[i] + "BestScore");
            if (score != -1)
            {

                playServies.GetComponent<GooglePlay>().SubmitScore(lable[i], score);
            }

        }

        score = PlayerPrefs.GetInt(lable[5]);
        if (score != -1) 
        {
                playServies.GetComponent<GooglePlay>().SubmitScore(lable[5], score);
        }
    }

    void authenticationSucceededEvent(string param)
    {
        if (isButtonRun)
        {
            GPGSAuthenticate.ShowAllLeaderboards();
        }
        UpdateScore();
    }

    public static void runLeaderboards()
    {
        isButtonRun = true;
    }
    /// <summary>
    /// Both pausing and resuming call this and clear the request.
    /// </summary>
    void OnApplicationPause()
    {
        isButtonRun = false;
    }


}
