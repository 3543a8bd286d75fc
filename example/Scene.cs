/*
 * Builds the whole UI tree in code under an inactive root, then wires the components to each other
 * by assigning fields directly. Only after that does it activate the root and run one second of
 * frames. Helpers such as Add, Button, Message, PopUp, Close and Tutorial make the shapes that
 * repeat. The static fields sudokuObject, blocker, effects and click are set early in Build,
 * because AddSounds, Crossing and Tutorial read them. Find walks child names from Root, so every
 * path the player types must match a name given here.
 */
using UnityEngine;

/// <summary>
/// Builds the game's scene (the stand-in for the engine scene): objects, components and wiring.
/// </summary>
public static class Scene {
    /// <summary>
    /// Level names in difficulty order, used for the level buttons, the statistics pages and their
    /// titles. Page index 5 is "Overall", which has no entry here.
    /// </summary>
    static readonly string[] levels = { "Elementary", "Easy", "Medium", "Hard", "Expert" };

    /// <summary>
    /// These are shared with the helpers and set during Build before any helper reads them. A
    /// second Build replaces them.
    /// </summary>
    static GameObject sudokuObject;
    static GameObject blocker;
    static AudioSource effects;
    static AudioClip click;

    /// <summary>The scene root, "UI Root".</summary>
    public static GameObject Root { get; private set; }

    /// <summary>Resets the engine, opens the prefs file, builds and activates the scene and runs 1 s of frames.</summary>
    public static GameObject Build(string prefsPath) {
        // Resets the engine first, so a repeated Build starts from empty engine state. The prefs
        // file is opened before any object is created.
        Engine.Reset();
        PlayerPrefs.Open(prefsPath);

        GameObject root = new GameObject("UI Root");
        // The root is inactive, so children made active by Add stay inactive in hierarchy until
        // the root is switched on at the end.
        root.SetActive(false);
        Root = root;
        GameObject anchor = Add(root, "Anchor");

        sudokuObject = Add(anchor, "Sudoku");
        // The blocker starts inactive. The same object is handed to every Crossing, to Quit and to
        // CrossingsScreens as their blockedTouch.
        blocker = Add(anchor, "Blocker", false);
        blocker.AddComponent<BoxCollider>();

        GameObject audio = Add(anchor, "Audio");
        GameObject melody = Add(audio, "_Melody_Volume");
        AudioSource music = melody.AddComponent<AudioSource>();
        Sounds melodySounds = melody.AddComponent<Sounds>();
        // The melody gets its own source and a 60 s clip with trigger None, unlike AddSounds,
        // which shares the effects source and the click clip.
        melodySounds.audiosource = music;
        melodySounds.audioClip = new AudioClip("melody", 60f);
        melodySounds.trigger = Sounds.Trigger.None;
        // effects and click must exist before the first Button call below, because Button calls
        // AddSounds.
        effects = Add(audio, "Effects").AddComponent<AudioSource>();
        click = new AudioClip("click", 0.1f);

        GameObject fonts = Add(root, "Fonts");
        // Four font objects. bold and regular also fill the two Part2 font slots of globalVar.
        UIFont bold = Add(fonts, "Bold").AddComponent<UIFont>();
        UIFont regular = Add(fonts, "Regular").AddComponent<UIFont>();
        UIFont smallBold = Add(fonts, "SmallBold").AddComponent<UIFont>();
        UIFont smallRegular = Add(fonts, "SmallRegular").AddComponent<UIFont>();

        // Only MainMenu starts active. Every other screen and popup starts hidden, and only the
        // quit popup uses the faded-panel form.
        GameObject mainMenu = Add(anchor, "MainMenu");
        GameObject options = Add(anchor, "OptionsScreen", false);
        GameObject stats = Add(anchor, "StatisticsScreen", false);
        GameObject tutorialScreen = Add(anchor, "TutorialScreen", false);
        GameObject game = Add(anchor, "GameScreen", false);
        GameObject win = Add(anchor, "WinMenu", false);
        GameObject resume = PopUp(anchor, "ResumePopUp", "Resume the saved game?", false);
        GameObject unlocked = PopUp(anchor, "UnlockedPopUp", "This level is locked", false);
        GameObject noConnection = PopUp(anchor, "NoConnectionPopUp", "No connection to Google Play", false);
        GameObject quit = PopUp(anchor, "QuitPopUp", "Quit the game?", true);
        GameObject rateIt = PopUp(anchor, "RateItPopUp", "Do you like the game? Rate it!", false);

        // Main menu.
        GameObject[] locks = new GameObject[5];
        // Added before the level buttons so its popup exists for them; its fields are set once the
        // game screen is built.
        resumeControl resumer = resume.AddComponent<resumeControl>();
        // Each level button points runButtonControl at the resume and locked popups and sends
        // pressOnStart with a null target. It gets a hidden Resume sprite and a visible Lock, and
        // the lock goes into locks for saveGame.
        for (int i = 0; i < 5; i++) {
            GameObject button = Button(mainMenu, levels[i]);
            runButtonControl run = button.AddComponent<runButtonControl>();
            run.resumeScreen = resume;
            run.unlockedPopUp = unlocked;
            Message(button, null, "pressOnStart");
            Sprite(Add(button, "Resume", false), "Resume(MainMenu)");
            locks[i] = Add(button, "Lock");
            Sprite(locks[i], "Lock(MainMenu)");
        }
        // These three slide the main menu out and their screen in with the simple method, and each
        // sets its own statusGame value.
        MenuButton(mainMenu, "Options", mainMenu, options, crossingMenu.Method.simple, statusGame.inOption);
        MenuButton(mainMenu, "Statistics", mainMenu, stats, crossingMenu.Method.simple, statusGame.inStatistics);
        MenuButton(mainMenu, "Tutorial", mainMenu, tutorialScreen, crossingMenu.Method.simple, statusGame.inTutorial);
        // Leaderboards and RemoveAds have no crossing; their components handle the press.
        GameObject leaderboards = Button(mainMenu, "Leaderboards");
        leaderboards.AddComponent<GPGSAuthenticate>();
        leaderboards.AddComponent<menuNavigateContoll>().to = statusGame.inLeaderboard;
        Button(mainMenu, "RemoveAds").AddComponent<InAppBilling>().Buy = InAppBilling.Purchase.Ad;

        // Options.
        GameObject switches = Add(options, "Switches");
        // Five switch sliders, each with a collider, a click sound and Foreground and Thumb
        // sprites. Unlike the volume sliders, they get no UISlider here.
        foreach (string name in new[] { "Slider_ARNotes", "Slider_UASelect", "Slider_HNotes", "Slider_ShowTimer", "Slider_Difficult" }) {
            GameObject slider = Add(switches, name);
            slider.AddComponent<SliderControl>();
            slider.AddComponent<BoxCollider>();
            AddSounds(slider);
            Sprite(Add(slider, "Foreground"), "OffGrayBar(Options)");
            Sprite(Add(slider, "Thumb"), "Thumb(Options)");
        }
        // Looked up by name, so both names must match entries in the array above.
        switches.transform.FindChild("Slider_ARNotes").gameObject.AddComponent<blockedSlider>().slider =
            switches.transform.FindChild("Slider_Difficult").gameObject;
        GameObject volume = Add(options, "Volume");
        // Paired by index: Slider_Melody drives the music source and Slider_Effects drives the
        // effects source.
        AudioSource[] volumeSources = { music, effects };
        string[] volumeNames = { "Slider_Melody", "Slider_Effects" };
        for (int i = 0; i < 2; i++) {
            GameObject slider = Add(volume, volumeNames[i]);
            Volume control = slider.AddComponent<Volume>();
            control.slider = slider.AddComponent<UISlider>();
            control.audiosource = volumeSources[i];
            slider.AddComponent<BoxCollider>();
        }
        // Only the Options back button also sends saveOption to the game object.
        Message(BackButton(options, mainMenu), sudokuObject, "saveOption");

        // Statistics.
        for (int i = 1; i <= 6; i++) {
            Sprite(Add(stats, "ring" + i), "DarkRound(Statistics)");
        }
        GameObject grid = Add(Add(stats, "Pager"), "Grid");
        // The 600 cell width matches the spacing of the pages below.
        grid.AddComponent<UIGrid>().cellWidth = 600f;
        grid.AddComponent<statistics>().sizePages = 6;
        GameObject[] pages = new GameObject[6];
        for (int i = 0; i < 6; i++) {
            pages[i] = Add(grid, i < 5 ? levels[i] : "Overall");
            // Pages run right to left: page i sits at x = 600·(5−i), so Elementary is at 3000 and
            // Overall at 0.
            pages[i].transform.localPosition = new Vector3(600f * (5 - i), 0f, 0f);
            Label(Add(pages[i], "Title"), i < 5 ? levels[i] : "Overall");
            GameObject labels = Add(pages[i], "Labels");
            // Level pages get five count labels and Overall gets six, with different names; every
            // label starts empty.
            string[] counts = i < 5
                ? new[] { "CountStarted", "CountSolved", "CountBestScore", "CountBestTime", "CountAverageTime" }
                : new[] { "CountStarted", "CountSolved", "CountBestScore", "CountTotalScore", "CountBestTime", "CountOveralTime" };
            foreach (string count in counts) {
                Label(Add(labels, count), "");
            }
        }
        BackButton(stats, mainMenu);

        BackButton(tutorialScreen, mainMenu);

        // Game screen.
        GameObject field = Add(game, "Field");
        // Rows and cells are named by index because CellsControl parses the parent's name as the
        // row and its own name as the column, and Board finds cells by the same path.
        GameObject cells = Add(field, "cells");
        for (int r = 0; r < 9; r++) {
            GameObject row = Add(cells, r.ToString());
            for (int c = 0; c < 9; c++) {
                GameObject cell = Add(row, c.ToString());
                // Cells sit 100 apart with rows going down, so row 2, column 3 is at (300, −200).
                cell.transform.localPosition = new Vector3(c * 100f, -r * 100f, 0f);
                Sprite(cell, "Cell(Game)");
                Label(cell, "");
                cell.AddComponent<BoxCollider>();
                cell.AddComponent<CellsControl>();
                cell.AddComponent<mySpin>();
            }
        }
        GameObject numButtons = Add(game, "numButtons");
        // Buttons numButton1 to numButton9 carry their digit in indexNumButton and send
        // pressNumButton with a null target.
        for (int n = 1; n <= 9; n++) {
            GameObject button = Button(numButtons, "numButton" + n);
            numButtonControl control = button.AddComponent<numButtonControl>();
            control.mysudoku = sudokuObject.transform;
            control.indexNumButton = n;
            Message(button, null, "pressNumButton");
            Sprite(Add(button, "Background"), "NumButton(Game)");
            Label(Add(button, "Label"), n.ToString());
        }
        // Notes and Hint send to the game object. The Notes sprite is fetched back later as
        // sudoku.notesButton.
        GameObject notes = Button(game, "Notes");
        Sprite(notes, "Notes(Game)");
        Message(notes, sudokuObject, "pressNotes");
        GameObject hint = Button(game, "Hint");
        Sprite(hint, "Hint(Game)");
        Message(hint, sudokuObject, "pressHint");
        GameObject hintLabel = Add(hint, "Label");
        // The hint count label starts at "3" and flashes through its flashing component.
        UILabel hintsLabel = Label(hintLabel, "3");
        hintLabel.AddComponent<flashing>();
        // The game screen's back button sends save with a null target and has no crossing of its
        // own.
        GameObject backButton = Button(game, "BackButton");
        Message(backButton, null, "save");
        backButton.AddComponent<saveButtonControl>().mySudoku = sudokuObject;
        UILabel scoreLabel = Label(Add(game, "Score"), "00000");
        UILabel rateLabel = Label(Add(game, "Rate"), "x1");
        // Starts hidden; ScoreCount receives it as the rate tween label.
        UILabel rateTween = Label(Add(game, "RateTween", false), "x1");
        UILabel timerLabel = Label(Add(game, "Timer"), "0:00");
        // Built here because it needs cells and sudokuObject, both of which exist by now.
        GameObject tutorial = Tutorial(game, cells);

        // Win panel.
        GameObject winShadow = Add(win, "Shadow");
        Sprite(winShadow, "Shadow");
        // The win screen uses the same shadow fade and panel zoom as a popup, and both are tied to
        // the win screen for hiding.
        FadeWith(winShadow, 0f, 0.6f, win);
        GameObject panel = Add(win, "Panel");
        ScaleWith(panel, win);
        UISprite rating = Sprite(Add(panel, "Rating"), "Good(Win)");
        UILabel message = Label(Add(panel, "Message"), "");
        UILabel winScore = Label(Add(panel, "Score"), "");
        UILabel winTime = Label(Add(panel, "Time"), "");
        UILabel winBestScore = Label(Add(panel, "BestScore"), "");
        UILabel winBestTime = Label(Add(panel, "BestTime"), "");
        // Built by hand instead of with Button, but given the same collider and click sound, plus
        // pressAgain and playAgainControl.
        GameObject again = Add(panel, "PlayAgain");
        UISprite playAgain = Sprite(again, "PlayAgain(Win)");
        again.AddComponent<BoxCollider>();
        AddSounds(again);
        Message(again, null, "pressAgain");
        playAgainControl againControl = again.AddComponent<playAgainControl>();
        againControl.mySudoku = sudokuObject;
        againControl.resumeScreen = resume;

        // Popups.
        resumer.mysudoku = sudokuObject.transform;
        resumer.gameScreen = game;
        // Yes and No send pressYes and pressNo to the resume popup itself.
        foreach (string answer in new[] { "Yes", "No" }) {
            GameObject button = Button(Inner(resume), answer);
            Message(button, resume, "press" + answer);
            button.AddComponent<reseterAnimationResumePanel>();
        }
        Close(unlocked, "Ok");
        // UnlockLevel has no close messages, so the popup stays open after it.
        Button(Inner(unlocked), "UnlockLevel").AddComponent<InAppBilling>().Buy = InAppBilling.Purchase.Level;
        Close(noConnection, "Ok");
        // The quit popup's root takes its own collider and sets the inQuitPopUp state.
        quit.AddComponent<BoxCollider>();
        quit.AddComponent<changeStatusScreen>().panel = statusGame.inQuitPopUp;
        // Yes quits through Quit using the blocker, and No only closes the popup.
        Button(Inner(quit), "Yes").AddComponent<Quit>().blocedTouch = blocker;
        Close(quit, "No");
        string[] rateNames = { "No", "Later", "RateIt" };
        rateit.button[] rateButtons = { rateit.button.no, rateit.button.later, rateit.button.rateit };
        // Names and rateit values are paired by index, and every one of the three also closes the
        // popup.
        for (int i = 0; i < 3; i++) {
            Close(rateIt, rateNames[i]).AddComponent<rateit>().buttonControl = rateButtons[i];
        }

        // The game object.
        globalVar global = sudokuObject.AddComponent<globalVar>();
        // Fonts go onto the game object; big and Part2 slots share the same two fonts.
        global.bigBold = bold;
        global.bigRegular = regular;
        global.bigBoldForPart2 = bold;
        global.bigRegularForPart2 = regular;
        global.smallBold = smallBold;
        global.smallRegular = smallRegular;

        // saveGame gets the statistics pages, the lock objects and the main menu.
        saveGame save = sudokuObject.AddComponent<saveGame>();
        save.Statisctics = pages;
        save.Locks = locks;
        save.mainMenuScreen = mainMenu;

        // optionVar reaches the switches and volume sliders through their parent transforms.
        optionVar option = sudokuObject.AddComponent<optionVar>();
        option.switches = switches.transform;
        option.volume = volume.transform;
        option.audioMusic = music;
        option.audioEffect = effects;

        ScoreCount score = sudokuObject.AddComponent<ScoreCount>();
        score.ScoreLabel = scoreLabel;
        score.RateLabel = rateLabel;
        score.RateLabelTween = rateTween;

        // Holds the boards that Board prints, with −1 for an empty cell.
        sudokuObject.AddComponent<FieldSudoku>();

        // sudoku receives the cells, the tutorial, the rate popup and every win-panel widget it
        // fills.
        sudoku board = sudokuObject.AddComponent<sudoku>();
        board.mainMenu = mainMenu;
        board.cells = cells.transform;
        board.hintsLabel = hintsLabel;
        board.notesButton = notes.GetComponent<UISprite>();
        board.tutorial = tutorial;
        board.rateItPopUp = rateIt;
        board.rating = rating;
        board.message = message;
        board.playAgain = playAgain;
        board.winScore = winScore;
        board.winTime = winTime;
        board.winBestScore = winBestScore;
        board.winBestTime = winBestTime;

        sudokuObject.AddComponent<time>().timerLabel = timerLabel;

        // Receives every screen and popup, plus the blocker, for screen changes made in code.
        CrossingsScreens screens = sudokuObject.AddComponent<CrossingsScreens>();
        screens.mainScreen = mainMenu;
        screens.optionScreen = options;
        screens.statisticsScreen = stats;
        screens.winScreen = win;
        screens.gameScreen = game;
        screens.tutorialScreen = tutorialScreen;
        screens.resumeScreen = resume;
        screens.unlockedScreen = unlocked;
        screens.noConnectionPopUp = noConnection;
        screens.quitPopUp = quit;
        screens.blockedTouch = blocker;

        // gameCycle plays its back clip on the effects source.
        gameCycle cycle = sudokuObject.AddComponent<gameCycle>();
        cycle.mainMenu = mainMenu;
        cycle.audioSrc = effects;
        cycle.backVoice = new AudioClip("back", 0.3f);

        sudokuObject.AddComponent<GPGSEventListener>().playServies = sudokuObject;

        // Activation comes last, after all wiring. The second of frames then lets startup run
        // before the first command.
        root.SetActive(true);
        Engine.Run(1f);
        return root;
    }

    /// <summary>The object at a slash path from the root ("Anchor/GameScreen/Field/cells/4/1"), or null.</summary>
    public static GameObject Find(string path) {
        // Null until Build has set Root.
        if (Root == null) {
            return null;
        }
        Transform current = Root.transform;
        // Empty segments are dropped, so "/Anchor//MainMenu/" works like "Anchor/MainMenu" and an
        // empty path returns Root. Each name is looked up among direct children, and the first
        // miss returns null.
        foreach (string name in path.Split('/', System.StringSplitOptions.RemoveEmptyEntries)) {
            current = current.FindChild(name);
            if (current == null) {
                return null;
            }
        }
        return current.gameObject;
    }

    /// <summary>
    /// Parents first, then sets the object's own active flag; an active child still stays hidden
    /// under an inactive ancestor.
    /// </summary>
    static GameObject Add(GameObject parent, string name, bool active = true) {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static UISprite Sprite(GameObject go, string spriteName) {
        UISprite sprite = go.AddComponent<UISprite>();
        sprite.spriteName = spriteName;
        return sprite;
    }

    static UILabel Label(GameObject go, string text) {
        UILabel label = go.AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Every sound made here shares the effects source and the click clip.
    /// </summary>
    static void AddSounds(GameObject go) {
        Sounds sounds = go.AddComponent<Sounds>();
        sounds.audiosource = effects;
        sounds.audioClip = click;
    }

    /// <summary>
    /// An object can take several of these; Close adds two to the same button.
    /// </summary>
    static UIButtonMessage Message(GameObject go, GameObject target, string functionName) {
        UIButtonMessage message = go.AddComponent<UIButtonMessage>();
        message.target = target;
        message.functionName = functionName;
        return message;
    }

    /// <summary>A clickable object with a click sound.</summary>
    static GameObject Button(GameObject parent, string name) {
        GameObject button = Add(parent, name);
        button.AddComponent<BoxCollider>();
        AddSounds(button);
        return button;
    }

    /// <summary>
    /// Always an out-and-in crossing: from slides out, to slides in, and the shared blocker is
    /// passed along.
    /// </summary>
    static crossingMenu Crossing(GameObject go, crossingMenu.Method method, GameObject from, GameObject to) {
        crossingMenu crossing = go.AddComponent<crossingMenu>();
        crossing.method = method;
        crossing.type = crossingMenu.Type.outAndInCrossing;
        crossing.outCrossing = from;
        crossing.inCrossing = to;
        crossing.blockedTouch = blocker;
        return crossing;
    }

    static void MenuButton(GameObject parent, string name, GameObject from, GameObject to, crossingMenu.Method method, statusGame state) {
        GameObject button = Button(parent, name);
        Crossing(button, method, from, to);
        button.AddComponent<menuNavigateContoll>().to = state;
    }

    /// <summary>A screen's Back button: slides the screen out and the main menu in, state back to other.</summary>
    static GameObject BackButton(GameObject screen, GameObject mainMenu) {
        // Uses the invert method from this screen to the main menu, so the back slide runs
        // opposite to the way in.
        GameObject button = Button(screen, "Back");
        Crossing(button, crossingMenu.Method.invert, screen, mainMenu);
        button.AddComponent<nativeGoToMainMenu>();
        return button;
    }

    static TweenAlpha Alpha(GameObject go, float from, float to, float duration) {
        TweenAlpha tween = go.AddComponent<TweenAlpha>();
        tween.from = from;
        tween.to = to;
        tween.duration = duration;
        return tween;
    }

    static TweenScale Scale(GameObject go, Vector3 from, Vector3 to, float duration) {
        TweenScale tween = go.AddComponent<TweenScale>();
        tween.from = from;
        tween.to = to;
        tween.duration = duration;
        return tween;
    }

    /// <summary>Fade that plays on enable and, played backwards, hides the popup.</summary>
    static void FadeWith(GameObject go, float from, float to, GameObject popup) {
        // Every fade made here lasts 0.3 s.
        Alpha(go, from, to, 0.3f);
        resetTweenAlpha reset = go.AddComponent<resetTweenAlpha>();
        reset.resetOnEnable = true;
        reset.DisableWhenFinish = popup;
    }

    /// <summary>Zoom that plays on enable and, played backwards, hides the popup.</summary>
    static void ScaleWith(GameObject go, GameObject popup) {
        // Grows from half size in x and y to full size over 0.3 s, with z left at 1.
        Scale(go, new Vector3(0.5f, 0.5f, 1f), Vector3.one, 0.3f);
        resetTweenScale reset = go.AddComponent<resetTweenScale>();
        reset.resetOnEnable = true;
        reset.DisableWhenFinish = popup;
    }

    /// <summary>An inactive popup: Shadow and PopUp (zoomed, or a faded panel) with a Message label.</summary>
    static GameObject PopUp(GameObject parent, string name, string text, bool panel) {
        // The popup starts hidden, while its Shadow and PopUp children are active. Both tweens
        // name the popup as the object to hide when they finish.
        GameObject popup = Add(parent, name, false);
        GameObject shadow = Add(popup, "Shadow");
        Sprite(shadow, "Shadow");
        FadeWith(shadow, 0f, 0.6f, popup);
        GameObject inner = Add(popup, "PopUp");
        if (panel) {
            inner.AddComponent<UIPanel>();
            FadeWith(inner, 0f, 1f, popup);
        }
        else {
            ScaleWith(inner, popup);
        }
        Label(Add(inner, "Message"), text);
        return popup;
    }

    static GameObject Inner(GameObject popup) {
        // Works only on objects made by PopUp, which have a child named "PopUp".
        return popup.transform.FindChild("PopUp").gameObject;
    }

    /// <summary>A popup button that plays the popup's tweens backwards, which hides it, and puts the state back to other.</summary>
    static GameObject Close(GameObject popup, string name) {
        // Two messages on one button send playInvertedTween, one to the Shadow and one to the
        // inner part, so both animations reverse.
        GameObject button = Button(Inner(popup), name);
        Message(button, popup.transform.FindChild("Shadow").gameObject, "playInvertedTween");
        Message(button, Inner(popup), "playInvertedTween");
        button.AddComponent<nativeGoToMainMenu>();
        return button;
    }

    /// <summary>The tutorial overlay: disableTouch and the eight step popups.</summary>
    static GameObject Tutorial(GameObject game, GameObject cells) {
        // The overlay starts hidden under the game screen. Its collider and the hidden
        // disableTouch child each carry a BoxCollider.
        GameObject tutorial = Add(game, "TutorialPlay", false);
        tutorial.AddComponent<BoxCollider>();
        TutorialPlayScripts scripts = tutorial.AddComponent<TutorialPlayScripts>();
        scripts.cells = cells.transform;
        scripts.mySudoku = sudokuObject.transform;
        scripts.TutorialPanel = tutorial;
        tutorial.AddComponent<changeStatusScreen>().panel = statusGame.playTutorial;
        Add(tutorial, "disableTouch", false).AddComponent<BoxCollider>();
        string[] texts = {
            "Welcome to Sudoku!\nLet's learn to play",
            "Select this cell",
            "Enter the number 2",
            "Select this cell",
            "Turn on notes mode",
            "Use a hint",
            "A full row, column or box\nscores extra points",
            "Faster games score more.\nGood luck!"
        };
        // Makes step1 to step8, all hidden, with text from texts[s−1]. Step 1 also zooms, steps 2
        // to 6 get an arrow, and steps 1, 7 and 8 get an Ok button. So step 4 has an arrow and no
        // Ok.
        for (int s = 1; s <= 8; s++) {
            GameObject step = Add(tutorial, "step" + s, false);
            Sprite(Add(step, "blackBackground"), "BlackBackground");
            Alpha(step.transform.FindChild("blackBackground").gameObject, 0f, 0.7f, 0.5f);
            GameObject popUp = Add(step, "pop-up");
            Label(popUp, texts[s - 1]);
            Alpha(popUp, 0f, 1f, 0.5f);
            if (s == 1) {
                Scale(popUp, new Vector3(0.5f, 0.5f, 1f), Vector3.one, 0.5f);
            }
            if (s >= 2 && s <= 6) {
                GameObject arrow = Add(step, "Arrow");
                Sprite(arrow, "Arrow(Tutorial)");
                arrow.AddComponent<UIAnchor>();
                // The bounce goes from the arrow's position at build time to 20 units above it
                // over 0.6 s, and starts disabled.
                Vector3 at = arrow.transform.localPosition;
                TweenPosition bounce = arrow.AddComponent<TweenPosition>();
                bounce.from = at;
                bounce.to = at + new Vector3(0f, 20f, 0f);
                bounce.duration = 0.6f;
                bounce.enabled = false;
                Alpha(arrow, 0f, 1f, 0.5f);
                arrow.AddComponent<arrowTweenControll>();
            }
            if (s == 1 || s == 7 || s == 8) {
                // Ok has a collider but no click sound, and it sends jump_to_next_step to the
                // overlay.
                GameObject ok = Add(popUp, "Ok");
                ok.AddComponent<BoxCollider>();
                Message(ok, tutorial, "jump_to_next_step");
            }
        }
        return tutorial;
    }
}
