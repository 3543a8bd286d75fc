using UnityEngine;

/// <summary>
/// A level made from its name: Elementary, Easy, Medium, Hard or Expert (an unknown name is
/// Elementary).
/// </summary>
public class DifficultTypes {
    private int countGivens;
    private int scoreRate;
    private int decreaseScoreRateTime;

    public DifficultTypes (string difficult) {
        switch (difficult) {
            case "Easy":
                set(38, 9, 50);
                break;
            case "Medium":
                set(32, 12, 40);
                break;
            case "Hard":
                set(28, 15, 35);
                break;
            case "Expert":
                set(26, 18, 30);
                break;
            default:
                set(46, 6, 60);
                break;
        }
    }

    /// <summary>
    /// Filled cells at the start of a new puzzle.
    /// </summary>
    public int GetCountGivens () {
        return countGivens;
    }

    /// <summary>
    /// The score multiplier a game starts with.
    /// </summary>
    public int GetScoreRate () {
        return scoreRate;
    }

    /// <summary>
    /// Seconds before the multiplier first drops by one.
    /// </summary>
    public int GetDecreaseScoreRateTime () {
        return decreaseScoreRateTime;
    }

    private void set (int givens, int rate, int decreaseTime) {
        countGivens = givens;
        scoreRate = rate;
        decreaseScoreRateTime = decreaseTime;
    }
}
