/*
 * Checks the sound manager. While SFX is off, every sound call stays silent and the audio source
 * is muted. While SFX is on, each call plays its own emitter. The ship layers follow a count of
 * ships that are on, kept per level.
 */
using System;
using System.Linq;
using FMODUnity;
using UnityEngine;
using Xunit;

public class SoundTests : Game
{
    static SoundManager Sound => Find<SoundManager>();

    static bool Playing(string emitter) => Named<StudioEventEmitter>(emitter).IsPlaying();

    [Fact]
    public void EverySoundPlaysOnlyWhileSFXIsOnAndTheSourceIsMutedWithSFXOff()
    {
        // There are thirteen calls, and with SFX on each starts a different emitter, giving the
        // count of 13 below.
        Action[] sounds = { Sound.SatelliteOn, Sound.SatelliteOff, Sound.SelectSatellite, Sound.PlanetOn, Sound.Click, Sound.ShipCounting, Sound.TimeCounting, Sound.Star, Sound.TimeEnding, Sound.LostLife, Sound.Victory, Sound.ShipFlying, Sound.AddShipOn };
        Settings.TurnSFXOnOff();
        Engine.Frame();
        foreach (Action play in sounds)
        {
            play();
        }
        Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<StudioEventEmitter>(), e => e.IsPlaying());
        Assert.True(Sound.GetComponent<AudioSource>().mute);

        Settings.TurnSFXOnOff();
        Engine.Frame();
        foreach (Action play in sounds)
        {
            play();
        }
        Assert.Equal(13, UnityEngine.Object.FindObjectsOfType<StudioEventEmitter>().Count(e => e.IsPlaying()));
        Assert.False(Sound.GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void TheShipLayersFollowTheShipsOnAndStopOrResumeUpToThatNumber()
    {
        // The count goes as follows: three adds play layers 1 to 3, and two subtractions leave 1.
        // An add makes 2, StopAllShips silences them, and ResumeShips restarts only layers 1 and
        // 2. Two more subtractions bring the count to 0.
        Sound.AddShipOn();
        Sound.AddShipOn();
        Sound.AddShipOn();
        Assert.True(Playing("shipOn1") && Playing("shipOn2") && Playing("shipOn3"));
        Sound.SubtractShipOn();
        Assert.False(Playing("shipOn3"));
        Sound.SubtractShipOn();
        Assert.False(Playing("shipOn2"));
        Assert.True(Playing("shipOn1"));
        Sound.AddShipOn();
        Sound.StopAllShips();
        Assert.False(Playing("shipOn1") || Playing("shipOn2"));
        Sound.ResumeShips();
        Assert.True(Playing("shipOn1") && Playing("shipOn2"));
        Assert.False(Playing("shipOn3"));
        Sound.SubtractShipOn();
        Sound.SubtractShipOn();
        Assert.False(Playing("shipOn1"));
    }

    [Fact]
    public void EachLevelCountsItsOwnShipsForTheShipLayers()
    {
        Clear();
        RunUntil(() => Find<NumbersAnimationShips>().buttons.activeSelf);
        Engine.Frame();
        // After moving to the next level, one ship turned on plays only the first layer, so the
        // earlier level's count does not carry over.
        Find<NextStage>().CallNextStage();
        Engine.Frame();
        RunUntil(() => Lit(Second));
        Select(Second);
        Scenes.Drag(Second.transform.position, 250, 180);
        RunUntil(() => Find<Ship>().IsShipOn());
        Assert.True(Playing("shipOn1"));
        Assert.False(Playing("shipOn2"));
    }
}
