/*
 * Walks the start menu and the introduction scene: the quit confirmation, which locks every menu
 * button while shown, the privacy link, the introduction movie and the step on to the guide scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Scenes 0 and 1: the start menu, the privacy link, the introduction and its movie.
/// </summary>
public class StartMenuTests : SceneTest
{
    [Fact]
    public void QuitAsksFirstAndStartOpensTheIntroduction()
    {
        LoadScene(0);
        // On load, only startApp and quitApp can be used.
        Assert.False(Find<Canvas>("quitMenu").enabled);
        Assert.False(Find<Button>("settings").interactable);
        Assert.False(Find<Button>("safetyInstructions").interactable);
        Assert.False(Find<Button>("videoTaperlock").interactable);
        Assert.True(Find<Button>("startApp").interactable);

        Click("quitApp");
        Assert.True(Find<Canvas>("quitMenu").enabled);
        foreach (string locked in new[] { "startApp", "settings", "safetyInstructions", "videoTaperlock", "quitApp" })
        {
            Assert.False(Find<Button>(locked).interactable);
        }

        // Declining brings back only the two buttons that were usable before.
        Click("noLeaveApp");
        Assert.False(Find<Canvas>("quitMenu").enabled);
        Assert.True(Find<Button>("startApp").interactable);
        Assert.True(Find<Button>("quitApp").interactable);
        Assert.False(Find<Button>("settings").interactable);
        Assert.False(Application.quitRequested);

        Click("quitApp");
        // Quitting is requested only after leaveApp confirms.
        Click("leaveApp");
        Assert.True(Application.quitRequested);

        Click("startApp");
        Assert.Equal(1, ActiveScene);
    }

    [Fact]
    public void PrivacyOpensItsPageAndTheIntroductionLeadsToTheGuide()
    {
        LoadScene(0);
        Click("privacyButton");
        Assert.Equal("http://www.vendor.example/eula/", Application.openedURL);

        // Cleared so the check sees only the movie started by scene 1.
        Handheld.playedMovie = null;
        LoadScene(1);
        Assert.Equal("BusinessCardFun.mp4", Handheld.playedMovie);
        Click("next");
        Assert.Equal(2, ActiveScene);
        Assert.NotNull(GameObject.Find("TaskManagement"));
    }
}
