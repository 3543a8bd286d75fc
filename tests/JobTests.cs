using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, driven through the player as a user would.</summary>
public class JobTests : GameTest {

    [Fact]
    public void StartShowsMainMenuWithLocksAndNoResume() {
        Assert.True(Active("MainMenu"));
        Assert.False(Get<UISprite>("MainMenu/Elementary/Lock").enabled);
        Assert.True(Get<UISprite>("MainMenu/Easy/Lock").enabled);
        Assert.False(Active("MainMenu/Elementary/Resume"));
        Assert.Equal("none", Text("StatisticsScreen/Pager/Grid/Overall/Labels/CountBestScore"));
    }

    [Fact]
    public void WinningAGameOpensTheWinPanelAndCountsIt() {
        StartGame();
        Solve();
        Run("wait 1");
        Assert.True(Active("WinMenu"));
        Assert.Equal(statusGame.inWinPanel, globalVar.stGame);
        Assert.Equal(1, PlayerPrefs.GetInt("ElementarySolved"));
        Assert.Equal(Text("WinMenu/Panel/Score"), Text("WinMenu/Panel/BestScore"));
        Assert.Empty(Engine.errors);
    }
}
