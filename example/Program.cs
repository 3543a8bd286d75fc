/*
 * Reads text commands from standard input and turns each into simulated player input on the scene
 * that Scene.Build creates. Execute splits a line into words and picks a command by its first word
 * and its word count. The command then presses a key, sends NGUI messages, sets Input fields or
 * writes component values. It advances the engine with Engine.Step or Engine.Run, so game scripts
 * react before the result is printed. Show and Board only read the scene. Main must build the
 * scene before any command runs, because Scene.Find returns null while Root is unset.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Console player: builds the scene, then plays the host's part for typed commands.
/// </summary>
public static class Player {
    /// <summary>
    /// Printed for any line that matches no form: an unknown word, a wrong word count, or a number
    /// that does not parse.
    /// </summary>
    const string Usage = "usage: click PATH | back | wait SECONDS | slide PATH VALUE | drag PATH DX | show PATH | board";

    /// <summary>
    /// dotnet run --project example [-- PREFS_FILE]: reads commands from standard input until it ends or
    /// the game quits; the end of input closes the app, which writes PlayerPrefs as Unity does.
    /// </summary>
    public static void Main(string[] args) {
        // Build also runs one second of frames, so the menu has settled before the first listing
        // is printed.
        Scene.Build(args.Length > 0 ? args[0] : "player.prefs");
        // Lists the main menu subtree once at start, which shows the paths the other commands can
        // use.
        Execute("show Anchor/MainMenu");
        string line;
        // quitRequested is tested before each read, so a command that quits ends the loop without
        // waiting for another line. A null from ReadLine at the end of input also ends it.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null) {
            // Any exception from a command, or from game code during the frames it runs, is
            // printed by type and message, and reading goes on with the next line.
            try {
                Execute(line);
            }
            catch (Exception e) {
                Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
            }
        }
        // Runs once after the loop, whether input ended or the game asked to quit.
        PlayerPrefs.Save();
    }

    /// <summary>Runs one command line and prints its result.</summary>
    public static void Execute(string line) {
        // RemoveEmptyEntries makes a run of spaces act as one separator, so "  click   A/B " gives
        // ["click", "A/B"]. Tabs are not separators, and a path cannot contain a space.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) {
            return;
        }
        string command = words[0];
        // Presses Escape, then runs one frame so the game's scripts can react to the key.
        if (command == "back" && words.Length == 1) {
            Input.PressKey(KeyCode.Escape);
            Engine.Step();
            Console.WriteLine("back");
        }
        else if (command == "board" && words.Length == 1) {
            Board();
        }
        else if (command == "wait" && words.Length == 2 && TryNumber(words[1], out float seconds)) {
            Engine.Run(seconds);
            // Echoes the argument as it was typed, not the parsed float.
            Console.WriteLine("waited " + words[1] + " s");
        }
        else if (command == "click" && words.Length == 2) {
            Click(words[1]);
        }
        else if (command == "show" && words.Length == 2) {
            // Prints the subtree rooted at the path, starting at indent depth 0.
            GameObject go = Scene.Find(words[1]);
            if (go == null) {
                Console.WriteLine("not found: " + words[1]);
            }
            else {
                Show(go.transform, 0);
            }
        }
        else if (command == "slide" && words.Length == 3 && TryNumber(words[2], out float value)) {
            // The ?. makes a missing object and an object without a UISlider both give null, and
            // both are reported the same way.
            UISlider slider = Scene.Find(words[1])?.GetComponent<UISlider>();
            if (slider == null) {
                Console.WriteLine("no slider: " + words[1]);
                return;
            }
            // The value is written directly rather than through a drag, and one frame then lets
            // scripts on the slider see it.
            slider.sliderValue = value;
            Engine.Step();
            Console.WriteLine("slid " + words[1] + " to " + words[2]);
        }
        else if (command == "drag" && words.Length == 3 && TryNumber(words[2], out float dx)) {
            GameObject go = Scene.Find(words[1]);
            if (go == null) {
                Console.WriteLine("not found: " + words[1]);
                return;
            }
            // Holds one finger for exactly one frame: set touch and mouse, shift the object along
            // x by dx, step, then clear both. For example, x 600 with dx -600 ends at 0.
            Input.touchCount = 1;
            Input.mouseHeld = true;
            Vector3 position = go.transform.localPosition;
            go.transform.localPosition = new Vector3(position.x + dx, position.y, position.z);
            Engine.Step();
            // Clearing after the step keeps later commands from seeing a pointer that is still
            // held.
            Input.touchCount = 0;
            Input.mouseHeld = false;
            Console.WriteLine("dragged " + words[1] + " by " + words[2]);
        }
        else {
            Console.WriteLine(Usage);
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same under any system locale. NumberStyles.Float
    /// accepts a sign, a decimal point and an exponent, so "1e-1" gives 0.1, but it rejects
    /// thousands separators.
    /// </summary>
    static bool TryNumber(string text, out float value) {
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    /// <summary>Press, release and click as NGUI sends them, then one frame.</summary>
    static void Click(string path) {
        GameObject go = Scene.Find(path);
        // Checks run in order and the first failure is reported. An object inside an inactive
        // parent fails activeInHierarchy, so a button on a hidden popup gives "not active".
        string refused = go == null ? "not found"
            : !go.activeInHierarchy ? "not active"
            : go.GetComponent<BoxCollider>() == null ? "no collider"
            : !go.GetComponent<BoxCollider>().enabled ? "collider disabled"
            : null;
        if (refused != null) {
            Console.WriteLine("cannot click " + path + ": " + refused);
            return;
        }
        // Down, up, then click, all sent to this object's components only. DontRequireReceiver
        // avoids an error when no component handles a message.
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        // A single frame follows all three messages, so whatever they start gets its first update
        // before the result is printed.
        Engine.Step();
        Console.WriteLine("clicked " + path);
    }

    /// <summary>One line per object: name, inactive mark, label text, sprite, slider value, disabled collider.</summary>
    static void Show(Transform t, int depth) {
        GameObject go = t.gameObject;
        // Indents two spaces per level, so depth 2 gives four spaces.
        StringBuilder line = new StringBuilder(new string(' ', depth * 2)).Append(go.name);
        // Uses activeSelf, so only the object that is itself switched off is marked; its children
        // print without the mark.
        if (!go.activeSelf) {
            line.Append(" (inactive)");
        }
        UILabel label = go.GetComponent<UILabel>();
        if (label != null) {
            // Null text prints as an empty quote, and newlines print as a literal \n, so each
            // object stays on one line.
            line.Append(" \"").Append((label.text ?? "").Replace("\n", "\\n")).Append('"');
        }
        UISprite sprite = go.GetComponent<UISprite>();
        if (sprite != null) {
            // A disabled sprite shows as [name hidden].
            line.Append(" [").Append(sprite.spriteName).Append(sprite.enabled ? "]" : " hidden]");
        }
        UISlider slider = go.GetComponent<UISlider>();
        if (slider != null) {
            // "0.##" drops trailing zeros: 0.5 prints 0.5, 1 prints 1, and 0.333 prints 0.33.
            line.Append(" slider ").Append(slider.sliderValue.ToString("0.##", CultureInfo.InvariantCulture));
        }
        BoxCollider collider = go.GetComponent<BoxCollider>();
        // Only a disabled collider is noted; an object with no collider prints nothing extra.
        if (collider != null && !collider.enabled) {
            line.Append(" (collider off)");
        }
        Console.WriteLine(line);
        // Walks depth first, so each child's subtree prints right after its parent's line, in
        // child order.
        for (int i = 0; i < t.childCount; i++) {
            Show(t.GetChild(i), depth + 1);
        }
    }

    /// <summary>The 9x9 board, '.' for empty and a space between boxes, then the selected cell.</summary>
    static void Board() {
        GameObject sudokuObject = Scene.Find("Anchor/Sudoku");
        // Digits come from FieldSudoku, which stores -1 for an empty cell.
        int[][] cells = sudokuObject.GetComponent<FieldSudoku>().currentCells;
        string selected = "none";
        for (int r = 0; r < 9; r++) {
            StringBuilder row = new StringBuilder();
            for (int c = 0; c < 9; c++) {
                // Adds a space before columns 3 and 6, giving rows like "123 456 789".
                if (c > 0 && c % 3 == 0) {
                    row.Append(' ');
                }
                // A null board prints all dots, and any value outside 1..9, -1 included, prints as
                // '.'.
                int digit = cells == null ? -1 : cells[r][c];
                row.Append(digit >= 1 && digit <= 9 ? (char)('0' + digit) : '.');
                // The selected cell is found by sprite name on each cells/r/c object. If several
                // cells match, the last in row order wins; if none match, the result stays "none".
                UISprite sprite = Scene.Find("Anchor/GameScreen/Field/cells/" + r + "/" + c)?.GetComponent<UISprite>();
                if (sprite != null && sprite.spriteName == "SelectedCell(Game)") {
                    selected = "row " + r + ", column " + c;
                }
            }
            Console.WriteLine(row);
        }
        Console.WriteLine("selected: " + selected);
    }
}
