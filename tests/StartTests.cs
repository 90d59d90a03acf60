using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void FirstStartWritesTheProfileAndLeadsToTheDailyReward()
    {
        Open("Title");
        Assert.Equal(1000, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.Equal(1000, PlayerPrefs.GetFloat("ExperienceToLevel"));
        Host.Play(5.1f);
        Assert.Equal("Dally", Application.loadedLevelName);
    }
}
