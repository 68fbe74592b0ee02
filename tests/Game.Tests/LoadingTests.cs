using UnityEngine;
using Xunit;

public class LoadingTests
{
    [Fact]
    public void LoadingScreenBringsTheSavedLocationInAndShowsFullProgress()
    {
        GameRun.ToLocation(savedLocation: 1);

        Assert.Equal(1, LevelController.currentLevelData.SaveID);
        Assert.Equal("Forest", LevelController.currentLevelData.SceneName);
        Assert.Equal("100%", LoadingScreen.instance.loaderProgressText.text);
        Assert.Equal(1f, LoadingScreen.instance.loaderProgress.fillAmount);
        Assert.NotNull(Singleton<SleepController>.Instance);
    }
}
