/*
 * Checks the saved progress file. It covers the defaults a first start writes and reading them
 * back after a restart, falling back to the system UI language, and deleting back to the defaults.
 * It also covers keeping the best stars per level, finding the next level, starting the refill
 * clock, and refusing a file that holds another type.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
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

    [Fact]
    public void APortugueseSystemStartsInPortuguese()
    {
        // Without a saved file, the language comes from the current UI culture, here pt-BR.
        File.Delete(Path.Combine(dataPath, "satellightData.dat"));
        CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("pt-BR");
        Scenes.Boot();
        Assert.Equal("portugues", Settings.ActualLanguage());
    }

    [Fact]
    public void DeleteRemovesTheFileAndGoesBackToTheDefaults()
    {
        Settings.PlayerLostLife();
        Settings.ActualLevel(1);
        Settings.LevelStatus(1, 2);
        Settings.Delete();
        Assert.False(File.Exists(Path.Combine(dataPath, "satellightData.dat")));
        Assert.Equal(3, Settings.PlayerLives());
        Assert.Equal(1, Settings.NextLevel());
        Assert.Equal(-1, Settings.GetLevelStatus(1));
    }

    [Fact]
    public void LevelStatusKeepsTheBestStarsAndTheNextLevelIsAtTheFirstGap()
    {
        // Stars only go up, so 3 followed by 1 keeps 3. The next level is the lowest one without a
        // status, so clearing 3 before 2 leaves it at 2, and clearing 2 then moves it to 4.
        Settings.ActualLevel(1);
        Settings.LevelStatus(1, 3);
        Settings.LevelStatus(1, 1);
        Assert.Equal(3, Settings.GetLevelStatus(1));
        Assert.Equal(2, Settings.NextLevel());

        Settings.ActualLevel(3);
        Settings.LevelStatus(3, 2);
        Assert.Equal(2, Settings.NextLevel());
        Settings.ActualLevel(2);
        Settings.LevelStatus(2, 1);
        Assert.Equal(4, Settings.NextLevel());
    }

    [Fact]
    public void LosingALifeStartsTheRefillClockOnlyFromThreeLives()
    {
        // The clock starts at the loss from three lives and the three later losses keep that start
        // time. Four losses from three lives stop at 0 rather than -1.
        Settings.PlayerLostLife();
        DateTime started = Settings.Chrono();
        Settings.PlayerLostLife();
        Settings.PlayerLostLife();
        Settings.PlayerLostLife();
        Assert.Equal(started, Settings.Chrono());
        Assert.Equal(0, Settings.PlayerLives());
    }

    [Serializable]
    class Other
    {
        public int lives = 3;
    }

    [Fact]
    public void LoadRefusesAFileHoldingAnotherType()
    {
        // The file is overwritten with a serialized instance of a different class, so Load throws
        // instead of reading its fields.
        using (FileStream file = File.Create(Path.Combine(dataPath, "satellightData.dat")))
        {
            new BinaryFormatter().Serialize(file, new Other());
        }
        Assert.Throws<SerializationException>(() => Settings.Load());
    }
}
