/*
 * Loads the level menu and checks its decorations: the shooting star's timing, the turning marker
 * and the light value text, then the turning sphere in level 1. The shooting star is observed
 * through its private timeToShoot field, since a play shows up as that value changing.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class DecorationTests : Game
{
    [Fact]
    public void TheShootingStarPlaysEveryFourToEightSecondsAndTheMarkersTurn()
    {
        SceneManager.LoadScene(1);
        Engine.Frame();
        ShootingStar star = Find<ShootingStar>();
        FieldInfo next = typeof(ShootingStar).GetField("timeToShoot", BindingFlags.NonPublic | BindingFlags.Instance);
        List<float> plays = new List<float>();
        // 30 * 60 frames is 30 seconds at the 60 frames a second the helpers use.
        for (int i = 0; i < 30 * 60; i++)
        {
            float due = (float)next.GetValue(star);
            Engine.Frame();
            if ((float)next.GetValue(star) != due)
            {
                plays.Add(Time.time);
            }
        }
        // Gaps of 4 to 8 s over 30 s allow 3 to 7 plays; the 8.02 bound leaves about a frame of
        // slack.
        Assert.InRange(plays.Count, 3, 7);
        for (int i = 1; i < plays.Count; i++)
        {
            Assert.InRange(plays[i] - plays[i - 1], 4, 8.02f);
        }

        Transform marker = Find<LevelSelectNext>().transform;
        float angle = marker.eulerAngles.z;
        Engine.Frame();
        // The marker turns 0.3 degrees each frame, compared to three decimals.
        Assert.Equal(angle + 0.3f, marker.eulerAngles.z, 3);

        Light lamp = Find<Light>();
        lamp.intensity = 2.5f;
        Engine.Frame();
        // The en-GB culture set for every test makes this "2.5".
        Assert.Equal(2.5f.ToString(), Find<ShowLightValue>().GetComponent<Text>().text);

        SceneManager.LoadScene(2);
        Engine.Frame();
        Transform sphere = Find<SelectedSphere>().transform;
        angle = sphere.eulerAngles.z;
        Engine.Frame();
        Assert.Equal(angle + 0.3f, sphere.eulerAngles.z, 3);
    }
}
