// The engine's part: builds each scene's objects in code, as the engine would from the scene files, sets
// the fields that the inspector would, plays the animation clips' events the scripts wait on and feeds
// touches. Scenes, prefabs, clips and art are engine assets and are not written: a sprite is blank.
using System;
using System.Collections.Generic;
using System.Linq;
using FMODUnity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Build index 0 is the first scene, 1 the level menu, N + 1 level N.
/// </summary>
public static class Scenes
{
    public const int Levels = 5;

    // Resets the engine, loads the first scene and runs its first frame, so progress is loaded.
    public static void Boot()
    {
        Engine.Reset();
        SceneManager.sceneLoaded += Build;
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    static void Build(Scene scene)
    {
        Make("Main Camera", null, 0, 0).AddComponent<Camera>().tag = "MainCamera";
        Clips clips = Make("Clips", null, 0, 0).AddComponent<Clips>();
        // Each scene has its own SoundManager, so the ship count starts again at every level.
        GameObject soundObject = Make("Sound", null, 0, 0);
        SoundManager sound = soundObject.AddComponent<SoundManager>();
        soundObject.AddComponent<AudioSource>();
        foreach (var field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(StudioEventEmitter)))
        {
            field.SetValue(sound, Make(field.Name, soundObject.transform, 0, 0).AddComponent<StudioEventEmitter>());
        }
        if (scene.buildIndex == 0)
        {
            First(clips);
        }
        else if (scene.buildIndex == 1)
        {
            Menu();
        }
        else
        {
            Level(scene.buildIndex, clips);
        }
    }

    static void First(Clips clips)
    {
        if (!UnityEngine.Object.FindObjectOfType<LoadSettings>())
        {
            GameObject kept = Make("Settings", null, 0, 0);
            kept.AddComponent<LoadSettings>();
            kept.AddComponent<StudioEventEmitter>();
        }

        Intro intro = Make("Intro", null, 0, 0).AddComponent<Intro>();
        intro.startGame = Make("Start Game", null, 0, -20);
        intro.startGame.AddComponent<StartGame>();
        intro.touchToPlay = Make("Touch To Play", intro.startGame.transform, 0, -3, false);
        intro.introFade = Make("Intro Fade", null, 0, 0, false);
        intro.introFade.AddComponent<Animator>();
        clips.On(() => intro.introFade.activeSelf, intro.Next);
    }

    static void Menu()
    {
        GameObject menu = Make("Menu", null, 0, 0);
        menu.AddComponent<MenuPosition>();
        GameObject[] stars = { Prefab("1 Star"), Prefab("2 Stars"), Prefab("3 Stars") };
        for (int level = 1; level <= Levels; level++)
        {
            GameObject button = Make(level.ToString(), menu.transform, level * 100, 0);
            button.AddComponent<Button>();
            LevelSelectionSphereManager sphere = button.AddComponent<LevelSelectionSphereManager>();
            sphere.star1 = stars[0];
            sphere.star2 = stars[1];
            sphere.star3 = stars[2];
        }
        GameObject marker = Make("Next Level Marker", null, 0, -20);
        marker.AddComponent<SpriteRenderer>();
        marker.AddComponent<LevelSelectNext>();

        Make("Lives", null, -2, 4).AddComponent<Text>().gameObject.AddComponent<LifeManager>();
        for (int i = 1; i <= 3; i++)
        {
            Make("Life " + i, null, i - 4, 4).AddComponent<Lifes>().lifeNumber = i;
        }
        Chronometer clock = Make("Chronometer", null, 0, 4).AddComponent<Text>().gameObject.AddComponent<Chronometer>();
        clock.portugues = "Cheio";
        clock.english = "Full";
        TextsPTEN title = Make("Title", null, 0, 3).AddComponent<Text>().gameObject.AddComponent<TextsPTEN>();
        title.portugues = "Fases";
        title.english = "Levels";

        GameObject settingsScreen = Make("Settings Screen", null, 0, 20);
        settingsScreen.AddComponent<SettingsLS>();
        Make("Settings Menu", settingsScreen.transform, 0, 0).tag = "MainPauseObject";
        Language(settingsScreen.transform);
        Make("Settings Button", null, 2, 4).AddComponent<LevelSelectionConfig>().configScreen = settingsScreen;

        GameObject adPanel = Make("Ad Panel", null, 0, 30);
        Make("Ad Button", null, 2, 3).AddComponent<EarnLifeByAdButton>().adSubview = adPanel;
        Make("Watch Ad", adPanel.transform, 0, 0).AddComponent<ShowAds>().adUnavailable = Make("Ad Unavailable", null, 0, 40);

        GameObject shootingStar = Make("Shooting Star", null, -3, 5);
        shootingStar.AddComponent<ShootingStar>().particles = shootingStar.AddComponent<ParticleSystem>();
        GameObject fade = Make("Fade", Make("Fade Canvas", null, 0, 0).transform, 0, 6000);
        fade.AddComponent<Animator>();
        fade.AddComponent<Fade>();
        GameObject lamp = Make("Lamp", null, 0, -4);
        lamp.AddComponent<Light>();
        Make("Lamp Value", null, 0, -4.5f).AddComponent<Text>().gameObject.AddComponent<ShowLightValue>().lightSource = lamp;
    }

    static void Level(int buildIndex, Clips clips)
    {
        GameController controller = Make("Game Controller", null, 0, 0).AddComponent<GameController>();
        controller.nextLevel = buildIndex;
        GameObject bar = Make("Time Bar", null, 0, 4.5f);
        bar.AddComponent<Image>();
        bar.AddComponent<TimeBar>();
        GameObject starLimit = Make("Star Limit", bar.transform, 0, 0);
        starLimit.AddComponent<Image>();
        starLimit.AddComponent<StarLimit>().starOff = new Sprite();
        Make("Level Number", null, -2, 4.5f).AddComponent<Text>().gameObject.AddComponent<ShowLevel>();
        GameObject sphere = Make("Selected Sphere", null, 0, -20);
        sphere.tag = "SelectedSphere";
        sphere.AddComponent<SpriteRenderer>();
        sphere.AddComponent<SelectedSphere>();

        SubViewManager result = Make("Result Panel", null, 0, -20).AddComponent<SubViewManager>();
        GameObject boxObject = Make("Result Box", result.transform, 0, 0);
        Animator boxAnimator = boxObject.AddComponent<Animator>();
        SubViewBoxManager box = boxObject.AddComponent<SubViewBoxManager>();
        CompleteTextAnimation letters = Make("Complete", boxObject.transform, 0, 2).AddComponent<CompleteTextAnimation>();
        for (int i = 0; i < "COMPLETE".Length; i++)
        {
            Make("COMPLETE".Substring(i, 1), letters.transform, i * 0.3f, 0).AddComponent<Text>().text = "COMPLETE".Substring(i, 1);
        }
        NumbersAnimationTime time = Make("Time", boxObject.transform, 0, 1).AddComponent<Text>().gameObject.AddComponent<NumbersAnimationTime>();
        NumbersAnimationShips ships = Make("Ships", boxObject.transform, 0, 0).AddComponent<Text>().gameObject.AddComponent<NumbersAnimationShips>();
        ships.buttons = Make("Buttons", boxObject.transform, 0, -2, false);
        GameObject next = Make("Next Stage", ships.buttons.transform, 1, 0);
        next.AddComponent<NextStage>().button = next.AddComponent<Button>();
        Make("Caption", next.transform, 0, 0).AddComponent<Text>();
        Make("Timer", next.transform, 0, -0.5f).AddComponent<Text>();
        GameObject replay = Make("Replay", ships.buttons.transform, -1, 0);
        replay.AddComponent<Button>();
        replay.AddComponent<ReplayButtonBehavior>();
        GameObject star = Make("Star", boxObject.transform, 0, 3);
        star.AddComponent<Animator>();
        star.AddComponent<StarsAnimation>();
        result.textAnimation = box.textAnimation = letters;
        result.timeAnimation = box.timeAnimation = time;
        result.shipsAnimation = box.shipAnimation = ships;
        letters.subViewBoxManager = time.subViewBoxManager = ships.subViewBoxManager = box;
        clips.On(() => boxAnimator.GetBool("BoxEnter"), box.CheckNextItem);
        clips.On(() => boxAnimator.GetBool("FillStar1"), () => { box.PlayStarSound(); box.CheckNextItem(); });
        clips.On(() => boxAnimator.GetBool("FillStar2"), box.PlayStarSound);
        clips.On(() => boxAnimator.GetBool("FillStar3"), box.PlayStarSound);

        GameObject overObject = Make("Game Over Panel", null, 0, -40);
        Animator overAnimator = overObject.AddComponent<Animator>();
        GameOverSubViewManager over = overObject.AddComponent<GameOverSubViewManager>();
        SubViewLifes[] hearts = new SubViewLifes[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject heart = Make("Heart " + (i + 1), overObject.transform, i - 1, 0);
            heart.AddComponent<SpriteRenderer>();
            Animator heartAnimator = heart.AddComponent<Animator>();
            hearts[i] = heart.AddComponent<SubViewLifes>();
            hearts[i].lifeNumber = i + 1;
            clips.On(() => heartAnimator.GetBool("fade"), hearts[i].PlayLifeFade);
        }
        over.heart1 = hearts[0];
        over.heart2 = hearts[1];
        over.heart3 = hearts[2];
        clips.On(() => overAnimator.GetBool("enter"), over.ManageHearts);

        GameObject pausePanel = Make("Pause Panel", null, 0, -60);
        pausePanel.AddComponent<PauseSubViewManager>();
        Make("Pause Menu", pausePanel.transform, 0, 0).tag = "MainPauseObject";
        Language(pausePanel.transform);
        Make("Pause Button", null, 2, 4.5f).AddComponent<PauseButtons>();

        ParticleSystem lightSource = Make("Light Source", null, 0, -4.6f, true, 90).AddComponent<ParticleSystem>();
        ParticleSystem.CollisionModule collision = lightSource.collision;
        collision.collidesWith = LayerMask.GetMask("Default");
        // Level 1: an L satellite whose I beam reaches the planet and L beam the ship once turned; level 2
        // and on: a T satellite whose T beam alone can reach the planet.
        bool t = buildIndex > 2;
        MakeSatellite("Satellite 1", 0, -3, 90, 0, true);
        Satellite second = MakeSatellite("Satellite 2", 0, 0, t ? 250 : 315, t ? 2 : 1, false);
        MakePlanet(t ? 2 : 0, t ? 1.5f : 2.5f);
        MakeShip(-2.5f, 0);

        if (buildIndex == 2)
        {
            HandTutorialClick tap = Make("Tap Hint", null, 1, 1).AddComponent<HandTutorialClick>();
            tap.selectionSphere = sphere;
            tap.handTutorialSlide = Make("Slide Hint", null, 1, 1, false);
            tap.handTutorialSlide.AddComponent<SpriteRenderer>();
            HandTutorialSlide slide = tap.handTutorialSlide.AddComponent<HandTutorialSlide>();
            slide.controller = controller;
            slide.satellite = second.transform;
        }
        else if (buildIndex == 3)
        {
            Tutorial2Manager tutorial = Make("Tutorial", null, 0, 3).AddComponent<Tutorial2Manager>();
            tutorial.boxes = new[] { Make("Box 1", tutorial.transform, 0, 0), Make("Box 2", tutorial.transform, 0, 0) };
            tutorial.satellite = second.gameObject;
            tutorial.star = Make("Tutorial Star", tutorial.transform, 1, 0);
            tutorial.star.AddComponent<Animator>();
        }
    }

    // The satellite prefab: its beams (type 0: I, 1: I and L, 2: I, L and T), its light, its touch button.
    static Satellite MakeSatellite(string name, float x, float y, float angle, int type, bool initial)
    {
        GameObject go = Make(name, null, x, y, true, angle);
        go.tag = "Satellite";
        go.AddComponent<CircleCollider2D>().radius = 0.45f;
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<AudioSource>();
        Satellite satellite = go.AddComponent<Satellite>();
        satellite.typeOfSatellite = type;
        satellite.isInitialSatellite = initial;
        satellite.sprSatelliteOn = new Sprite();
        satellite.sprSatelliteOff = new Sprite();
        for (int i = 0; i <= type; i++)
        {
            GameObject beam = Make("Beam " + "ILT"[i], go.transform, 0, 0, false, 90 * i);
            beam.AddComponent<LaserManager>();
            GameObject particles = Make("Particles", beam.transform, 0.5f, 0);
            particles.AddComponent<ParticleSystem>();
            particles.AddComponent<ParticleManager>().type = i;
        }
        GameObject glow = Make("Satellite Light", go.transform, 0, 0);
        glow.AddComponent<SpriteRenderer>();
        glow.AddComponent<SatelliteLight>();
        GameObject button = Make("Touch", go.transform, 0, 0);
        button.layer = LayerMask.NameToLayer("UI");
        button.AddComponent<CircleCollider2D>().radius = 0.8f;
        button.AddComponent<SelectSatButton>();
        return satellite;
    }

    static Planet MakePlanet(float x, float y)
    {
        GameObject go = Make("Planet", null, x, y);
        go.tag = "Planet";
        go.AddComponent<CircleCollider2D>();
        go.AddComponent<AudioSource>();
        Planet planet = go.AddComponent<Planet>();
        Glow<PlanetLight, PlanetRays>(go.transform, "Planet");
        return planet;
    }

    static Ship MakeShip(float x, float y)
    {
        GameObject go = Make("Ship", null, x, y);
        go.layer = LayerMask.NameToLayer("Ship");
        go.AddComponent<CircleCollider2D>();
        go.AddComponent<Rigidbody2D>();
        Ship ship = go.AddComponent<Ship>();
        Glow<ShipLight, ShipRays>(go.transform, "Ship");
        Make("Jet", go.transform, -0.5f, 0, false);
        return ship;
    }

    // Child 0 of a planet or ship: its glow, whose child 0 holds its turning rays.
    static void Glow<TLight, TRays>(Transform parent, string name) where TLight : Component, new() where TRays : Component, new()
    {
        GameObject glow = Make(name + " Light", parent, 0, 0);
        glow.AddComponent<SpriteRenderer>();
        glow.AddComponent<TLight>();
        GameObject rays = Make(name + " Rays", glow.transform, 0, 0);
        rays.AddComponent<SpriteRenderer>();
        rays.AddComponent<TRays>();
    }

    static void Language(Transform parent)
    {
        ChangeLanguageButton language = Make("Language", parent, 0, -1).AddComponent<ChangeLanguageButton>();
        language.button1 = Make("Portugues", language.transform, -1, -1, false);
        language.button2 = Make("English", language.transform, 1, -1, false);
        language.selector1 = Make("Portugues Selector", language.transform, -1, -1.5f);
        language.selector2 = Make("English Selector", language.transform, 1, -1.5f);
    }

    static GameObject Prefab(string name)
    {
        GameObject prefab = Make(name, null, 0, -50);
        prefab.AddComponent<SpriteRenderer>();
        return prefab;
    }

    // Puts one finger on the screen at a world point.
    public static void Touch(TouchPhase phase, float x, float y)
    {
        float pixelsPerUnit = Camera.ScreenHeight / (2 * Camera.HalfHeight);
        Vector3 eye = Camera.main.transform.position;
        Input.touches = new[] { new Touch { phase = phase, position = new Vector2((x - eye.x) * pixelsPerUnit + Camera.ScreenWidth / 2, (y - eye.y) * pixelsPerUnit + Camera.ScreenHeight / 2) } };
    }

    // Drags a finger round a point, 1.5 units out, from one angle to another, a frame a step; then lifts it.
    public static void Drag(Vector3 centre, float from, float to, int steps = 12)
    {
        for (int i = 0; i <= steps + 1; i++)
        {
            float angle = (from + (to - from) * Math.Min(i, steps) / steps) * Mathf.PI / 180;
            Touch(i == 0 ? TouchPhase.Began : i > steps ? TouchPhase.Ended : TouchPhase.Moved, centre.x + 1.5f * Mathf.Cos(angle), centre.y + 1.5f * Mathf.Sin(angle));
            Engine.Frame();
        }
        Input.touches = new Touch[0];
        Engine.Frame();
    }

    public static GameObject Make(string name, Transform parent, float x, float y, bool active = true, float angle = 0)
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.transform.rotation = Quaternion.Euler(0, 0, (parent == null ? 0 : parent.eulerAngles.z) + angle);
        return go;
    }
}

/// <summary>
/// Plays the animation clips' events: each action runs on the frame its condition turns true.
/// </summary>
public class Clips : MonoBehaviour
{
    readonly List<(Func<bool> when, Action play, bool was)> events = new List<(Func<bool>, Action, bool)>();

    public void On(Func<bool> when, Action play)
    {
        events.Add((when, play, false));
    }

    void Update()
    {
        for (int i = 0; i < events.Count; i++)
        {
            bool now = events[i].when();
            if (now && !events[i].was)
            {
                events[i].play();
            }
            events[i] = (events[i].when, events[i].play, now);
        }
    }
}
