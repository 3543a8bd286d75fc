using UnityEngine;

/// <summary>
/// The game clock: counts the seconds of a running game, ticks the score rate and shows m:ss.
/// </summary>
public class time : MonoBehaviour {
    public UILabel timerLabel;

    private int seconds;

    public void init (int seconds) {
        this.seconds = seconds;
        timerLabel.text = format(seconds);
    }

    /// <summary>
    /// Ticks each second from now; the label shows only while the show-timer option is on.
    /// </summary>
    public void start () {
        NGUITools.SetActive(timerLabel.gameObject, GetComponent<optionVar>().getShowTimer());
        CancelInvoke("tick");
        InvokeRepeating("tick", 1f, 1f);
    }

    public void stop () {
        CancelInvoke("tick");
    }

    public int getSeconds () {
        return seconds;
    }

    /// <summary>
    /// Seconds as m:ss, e.g. 75 gives "1:15".
    /// </summary>
    public static string format (int seconds) {
        return (seconds / 60).ToString() + ":" + (seconds % 60).ToString("D2");
    }

    void tick () {
        seconds++;
        GetComponent<ScoreCount>().UpdateFromTime();
        timerLabel.text = format(seconds);
    }
}
