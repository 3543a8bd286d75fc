using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game built from the player's scene on a fresh PlayerPrefs file; commands go through the player
/// and what the game prints is kept.
/// </summary>
public abstract class GameTest : IDisposable {
    private readonly string prefs = Path.GetTempFileName();
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter output = new StringWriter();

    protected GameTest() {
        File.Delete(prefs);
        Console.SetOut(output);
        GPGManager.offline = false;
        Scene.Build(prefs);
    }

    public void Dispose() {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    /// <summary>Everything printed since the game was built.</summary>
    protected string Printed { get { return output.ToString(); } }

    /// <summary>Runs player commands and returns what they printed.</summary>
    protected string Run(params string[] commands) {
        int start = output.GetStringBuilder().Length;
        foreach (string command in commands) {
            Player.Execute(command);
        }
        return output.ToString().Substring(start);
    }

    /// <summary>Saves PlayerPrefs and builds the scene again on them, as a new start of the game.</summary>
    protected void Restart() {
        PlayerPrefs.Save();
        Scene.Build(prefs);
    }

    protected static T Get<T>(string path) where T : class {
        return Scene.Find("Anchor/" + path).GetComponent<T>();
    }

    protected static bool Active(string path) {
        return Scene.Find("Anchor/" + path).activeInHierarchy;
    }

    protected static string Text(string path) {
        return Get<UILabel>(path).text;
    }

    protected static FieldSudoku Field { get { return Get<FieldSudoku>("Sudoku"); } }

    /// <summary>The first empty cell as (row, column), or (-1, -1).</summary>
    protected static (int, int) EmptyCell() {
        for (int i = 0; i < 81; i++) {
            if (Field.currentCells[i / 9][i % 9] == -1) {
                return (i / 9, i % 9);
            }
        }
        return (-1, -1);
    }

    protected static string Cell(int row, int column) {
        return "click Anchor/GameScreen/Field/cells/" + row + "/" + column;
    }

    protected static string Digit(int digit) {
        return "click Anchor/GameScreen/numButtons/numButton" + digit;
    }

    /// <summary>Starts an Elementary game past the tutorial (its end key set) and the slide in.</summary>
    protected void StartGame(string level = "Elementary") {
        PlayerPrefs.SetInt("TutorialLevel", 0);
        Run("click Anchor/MainMenu/" + level, "wait 1");
    }

    /// <summary>Fills every empty cell with its solution digit through the cells and number buttons.</summary>
    protected void Solve() {
        for ((int r, int c) = EmptyCell(); r != -1; (r, c) = EmptyCell()) {
            Run(Cell(r, c), Digit(Field.solutionCells[r][c]));
        }
    }
}
