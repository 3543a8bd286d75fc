using UnityEngine;

/// <summary>
/// The screens of the game, and crossingMenu's slides for scripts that change screens in code.
/// </summary>
public class CrossingsScreens : crossingMenu {
    public GameObject mainScreen;
    public GameObject optionScreen;
    public GameObject statisticsScreen;
    public GameObject winScreen;
    public GameObject gameScreen;
    public GameObject tutorialScreen;
    public GameObject resumeScreen;
    public GameObject unlockedScreen;
    public GameObject noConnectionPopUp;
    public GameObject quitPopUp;

    public void crossing (GameObject outScreen, GameObject inScreen) {
        simpleCrossing(outScreen, inScreen);
    }

    public void inverseCrossing (GameObject outScreen, GameObject inScreen) {
        invertCrossing(outScreen, inScreen);
    }

    /// <summary>
    /// Slides the screen out upwards over the given seconds instead of the usual duration.
    /// </summary>
    public void crossingOut (GameObject screen, float duration) {
        float usual = this.duration;
        this.duration = duration;
        simpleCrossingOut(screen);
        this.duration = usual;
    }
}
