using UnityEngine;

/// <summary>
/// Sends scores to the Google Play games leaderboards.
/// </summary>
public class GooglePlay : MonoBehaviour {

    public void SubmitScore (string leaderboard, int score) {
        GPGManager.submitScore(leaderboard, score);
    }
}
