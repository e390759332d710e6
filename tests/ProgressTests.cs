using System.IO;
using UnityEngine;
using Xunit;

public class ProgressTests : Game
{
    [Fact]
    public void FirstStartWritesTheDefaultsAndALaterStartReadsThemBack()
    {
        Assert.True(File.Exists(Path.Combine(dataPath, "satellightData.dat")));
        Assert.Equal(3, Settings.PlayerLives());
        Assert.Equal(1, Settings.NextLevel());
        Assert.Equal(-1, Settings.GetLevelStatus(1));
        Assert.True(Settings.SFXOnOff());
        Assert.True(Settings.MusicOnOff());
        Assert.Equal("english", Settings.ActualLanguage());

        Settings.PlayerLostLife();
        Scenes.Boot();

        Assert.Equal(2, Settings.PlayerLives());
        Assert.Equal(1, Settings.NextLevel());
        Assert.True(Settings.SFXOnOff());
        Assert.Equal("english", Settings.ActualLanguage());
    }
}
