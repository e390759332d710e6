/*
 * Plays levels 1 and 3 through simulated touches and time and checks the light chain. A lit
 * satellite, once turned, lights the planet and the ship along with their sounds and rays, and
 * turning or starving a beam switches everything downstream off. It also checks how a release
 * snaps the angle and how a drag keeps its starting offset. Input is ignored after a clear, while
 * paused and after game over, and the test also covers beam length, collision layers and the
 * tutorial hints.
 */
using FMODUnity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayTests : Game
{
    [Fact]
    public void LightRunsThroughASatelliteThatThePlayerTurnsOntoThePlanetAndTheShip()
    {
        SceneManager.LoadScene(2);
        Engine.Frame();
        // Load reads the saved file back, so the 2 lives below are the stored value, one fewer
        // than a fresh start's three.
        Settings.Load();
        Assert.Equal(2, Settings.PlayerLives());
        Assert.Equal("1", Named<Text>("Level Number").text);

        RunUntil(() => Lit(Second));
        Satellite second = Second;
        Assert.Same(second.sprSatelliteOn, second.GetComponent<SpriteRenderer>().sprite);
        Assert.True(Named<StudioEventEmitter>("satelliteOn").IsPlaying());
        Assert.False(Find<Planet>().IsPlanetOn());
        Assert.False(Find<Ship>().IsShipOn());

        Select(second);
        Assert.Equal(second.transform.position, GameObject.FindGameObjectWithTag("SelectedSphere").transform.position);
        Assert.True(Named<StudioEventEmitter>("selectSatellite").IsPlaying());

        // The satellite starts at 315 degrees, so a touch beginning at -45 keeps an offset of 0,
        // and releasing at 88 snaps it to 90.
        Scenes.Drag(second.transform.position, -45, 88);
        AssertAngle(90, second.transform.eulerAngles.z);
        Assert.True(Find<Planet>().IsPlanetOn());
        Assert.True(Find<Ship>().IsShipOn());
        Assert.True(Named<StudioEventEmitter>("shipOn1").IsPlaying());
        Engine.Run(0.2f);
        Assert.NotEqual(0, Find<Ship>().transform.eulerAngles.z);

        Engine.Run(2.5f);
        Assert.Equal(1, Named<SpriteRenderer>("Planet Light").color.a);
        Assert.True(Named<StudioEventEmitter>("planetOn").IsPlaying());
        foreach (string rays in new[] { "Planet Rays", "Ship Rays" })
        {
            Assert.Equal(1, Named<SpriteRenderer>(rays).color.a);
            Assert.NotEqual(0, Named<SpriteRenderer>(rays).transform.eulerAngles.z);
        }
    }

    [Fact]
    public void TurningABeamAwaySwitchesOffThePlanetTheShipAndTheSatelliteBehindIt()
    {
        Play();
        Satellite first = Satellites[0], second = Second;
        Select(second);
        // Turning from -45 to 0 aims the second satellite so the planet lights. The later turn to
        // 180 takes the planet off while the ship stays on.
        Finger(second, TouchPhase.Began, -45);
        Finger(second, TouchPhase.Moved, 0);
        Engine.Run(1.2f);
        Assert.True(Find<Planet>().IsPlanetOn());
        Assert.Equal(1, Named<SpriteRenderer>("Planet Light").color.a);

        Finger(second, TouchPhase.Moved, 180);
        Assert.False(Find<Planet>().IsPlanetOn());
        Assert.True(Find<Ship>().IsShipOn());
        // The planet's rays stop turning once it is off.
        Transform rays = Named<SpriteRenderer>("Planet Rays").transform;
        Engine.Run(0.3f);
        float angle = rays.eulerAngles.z;
        Engine.Run(1);
        Assert.Equal(angle, rays.eulerAngles.z);

        // Selecting the first satellite deselects the second. Turning the first from 90 to 0 takes
        // the light off the second, which then drops its ship too.
        Select(first);
        Assert.False(second.isSatelliteSelected());
        Finger(first, TouchPhase.Began, 90);
        Finger(first, TouchPhase.Moved, 0);
        Assert.False(Lit(second));
        Assert.False(second.IsSatelliteOn());
        Assert.False(Find<Ship>().IsShipOn());
        Assert.True(first.IsSatelliteOn());
    }

    [Fact]
    public void WhatNoParticleReachesForASecondSwitchesOff()
    {
        Play();
        Satellite second = Second;
        Select(second);
        Finger(second, TouchPhase.Began, -45);
        Finger(second, TouchPhase.Moved, 0);
        Engine.Run(0.5f);
        Assert.True(Find<Planet>().IsPlanetOn());

        // The heartbeat checks once a second, so what went dark goes off within two.
        second.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
        Engine.Run(2.1f);
        Assert.False(Find<Planet>().IsPlanetOn());

        Satellites[0].transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
        Engine.Run(2.1f);
        Assert.False(Lit(second));
    }

    [Fact]
    public void TheReleaseAlignsAnLBeamAndATBeamExactlyOntoTheirTargets()
    {
        Play();
        Select(Second);
        Scenes.Drag(Second.transform.position, -45, 3);
        AssertAngle(0, Second.transform.eulerAngles.z);

        Play(3);
        Select(Second);
        Scenes.Drag(Second.transform.position, 250, 220);
        Vector3 planet = Find<Planet>().transform.position;
        // The expected angle is the planet's bearing from the world origin plus 180, so a planet
        // at (1, 1) gives 45 + 180 = 225.
        AssertAngle(Mathf.Atan2(planet.y, planet.x) * Mathf.Rad2Deg + 180, Second.transform.eulerAngles.z);
    }

    [Fact]
    public void ADragKeepsTheAngleBetweenFingerAndSatelliteThatTheTouchBeganWith()
    {
        Play();
        Select(Second);
        // The satellite starts at 315 and the touch at 0, an offset of 315, so moving the finger
        // to 30 gives 30 + 315 = 345.
        Finger(Second, TouchPhase.Began, 0);
        Finger(Second, TouchPhase.Moved, 30);
        AssertAngle(345, Second.transform.eulerAngles.z);
    }

    [Fact]
    public void NoTurningAfterAClearWhilePausedOrAfterGameOverAndNoClearAfterGameOver()
    {
        Clear();
        // After a clear the satellite rests at 90, and the drag to 45 does not move it.
        Scenes.Drag(Second.transform.position, 90, 45);
        AssertAngle(90, Second.transform.eulerAngles.z);

        Play();
        Satellite second = Second;
        Select(second);
        Find<PauseButtons>().Pause();
        Scenes.Drag(second.transform.position, -45, 88);
        AssertAngle(315, second.transform.eulerAngles.z);

        Find<PauseButtons>().Dismiss();
        Finger(second, TouchPhase.Began, -45);
        Finger(second, TouchPhase.Moved, 0);
        Engine.Run(0.5f);
        Controller.GameOver();
        // Before game over the offset is 0, so a finger at 30 would give 30, but the angle stays
        // at 0.
        Finger(second, TouchPhase.Moved, 30);
        AssertAngle(0, second.transform.eulerAngles.z);
        // With no touches and a second of time, the lit planet still does not count as a clear,
        // because StageStatus stays false after game over.
        Input.touches = new Touch[0];
        Engine.Run(1);
        Assert.True(Find<Planet>().IsPlanetOn());
        Assert.False(Controller.StageStatus());
    }

    [Fact]
    public void EachBeamKeepsItsLengthAndItsParticlesMeetTheShipLayerWhenItsRayMeetsOnlyAShip()
    {
        Clear();
        Satellite first = Satellites[0], second = Second;
        // The I beam's reach is fitted to its target: 0.6 of (1.6 x distance + 1.5 - 1).
        Assert.Equal(first.targetDistanceI + 0.6f * (1.6f * first.targetDistanceI + 0.5f), first.transform.GetChild(0).GetComponent<LaserManager>().LaserLength(), 2);
        // The second satellite's first beam collides with the Default layer and its second beam
        // collides only with the Ship layer.
        Assert.Equal(LayerMask.GetMask("Default"), (int)second.transform.GetChild(0).GetChild(0).GetComponent<ParticleSystem>().collision.collidesWith);
        Assert.Equal(LayerMask.GetMask("Ship"), (int)second.transform.GetChild(1).GetChild(0).GetComponent<ParticleSystem>().collision.collidesWith);
    }

    [Fact]
    public void TheTutorialsFollowTheSelectionTheClearAndTheSatellite()
    {
        Play();
        GameObject slide = Find<HandTutorialClick>().handTutorialSlide;
        Assert.False(slide.activeSelf);
        Select(Second);
        Engine.Frame();
        // The click hint is no longer found once a satellite is selected. The slide hint takes
        // over until the turn fades it to alpha 0.
        Assert.False(Find<HandTutorialClick>());
        Assert.True(slide.activeSelf);
        Scenes.Drag(Second.transform.position, -45, 88);
        Engine.Run(1.5f);
        Assert.Equal(0, slide.GetComponent<SpriteRenderer>().color.a);

        Play(3);
        Tutorial2Manager tutorial = Find<Tutorial2Manager>();
        Engine.Frame();
        Assert.False(tutorial.boxes[0].activeSelf);
        Assert.True(tutorial.boxes[1].activeSelf);
        Assert.True(tutorial.star.GetComponent<Animator>().GetBool("Flick"));
    }
}
