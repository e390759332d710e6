/*
 * Keeps the player's persistent state in one object that survives scene loads and writes it to a
 * binary file under persistentDataPath. That state covers lives, per-level results, audio and
 * effects flags, language, and the time from which the next life is counted. Start builds the
 * level table, loads the file or sets defaults, and saves at once. Update gives back one life per
 * 30 minutes while lives are below three. Changes to lives, level results and audio flags call
 * Save. Other scripts find this object with FindObjectOfType and read it through its getters.
 */
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System;

public class LoadSettings : MonoBehaviour
{

    /// <summary>
    /// Snapshot written by Save and read by Load; its fields mirror the private fields below.
    /// </summary>
    [Serializable]
    class SatellightData
    {
        public int lives;
        public bool sfxOn;
        public bool audioOn;
        public int[] allLevelStatus;
        public int actualLevel;
        public int lastClearedLevel;
        public string language;
        public DateTime timeToEarnLife;
    }

    /// <summary>
    /// Limits deserialization to SatellightData: any other type name in the file makes BindToType
    /// throw a SerializationException, so Load fails rather than building a different type.
    /// </summary>
    sealed class SatellightDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(SatellightData).FullName)
            {
                return typeof(SatellightData);
            }
            throw new SerializationException("Unexpected type in save data: " + typeName);
        }
    }


    private GameController controller;
    private AudioSource audioSource;
    private FMODUnity.StudioEventEmitter music;

    public int lives;
    private bool sfxOn;
    public bool audioOn;
    private int[] allLevelStatus;
    private int actualLevel;
    private int lastClearedLevel;
    private string language;
    private DateTime timeToEarnLife;
    /// <summary>
    /// Minutes between regained lives, used both for the elapsed-time test and for moving the
    /// timestamp forward.
    /// </summary>
    private int minutes = 30; //Atualmente está um a cada 30 
    private int hour = 60;
    private int hourAndAHalf = 90;


    void Awake()
    {

        // The object persists across scenes, so every scene reads and changes the same settings.
        DontDestroyOnLoad(transform.gameObject);
    }

    // Use this for initialization
    void Start()
    {

        // The table holds 100 levels, with -1 marking a level not yet played; Load copies into
        // this array, so it must exist before Load runs.
        allLevelStatus = new int[100];
        for(int i = 0; i < allLevelStatus.Length; i++)
        {

            allLevelStatus[i] = -1;
        }

        print("ALL LEVEL:" + allLevelStatus.Length);

        Load();
        // Saving right after Load writes the default values to disk on a first launch.
        Save();

        // The music emitter starts at the saved setting, as TurnOnOffTheMusic sets it.
        music = GetComponent<FMODUnity.StudioEventEmitter>();
        music.SetParameter("Volume", audioOn ? 1 : 0);
    }

    void Update()
    {

        if (lives < 3)
        {

            TimeSpan subt = DateTime.Now.Subtract(timeToEarnLife);

            // TotalMinutes alone already covers the other tests; e.g. 1 h 5 min elapsed gives
            // Minutes 5 but Hours 1, and the life is granted.
            if (subt.Minutes >= minutes || subt.Days > 0 || subt.Hours > 0 || subt.TotalMinutes >= minutes)
            {

                PlayerEarnedLife();
                if (lives < 3)
                {

                    // The timestamp moves forward one interval instead of to now, so time spent
                    // away still counts: with one life and 95 minutes elapsed, one frame adds a
                    // life and leaves 65 minutes elapsed, and the next frame adds the third life.
                    TimeSpan timeAdd = new TimeSpan(0, minutes, 0);

                    timeToEarnLife = timeToEarnLife.Add(timeAdd);
                }
            }

        }
    }

    public DateTime Chrono()
    {

        return timeToEarnLife;
    }

    public int PlayerLives()
    {

        return lives;
    }

    public void PlayerLostLife()
    {

        // The countdown starts only when the player drops from full lives; below three, the
        // running countdown is kept.
        if(lives >= 3)
        {

            timeToEarnLife = DateTime.Now;          
        }

        // Lives never go below zero.
        if (lives > 0)
        {

            lives -= 1;
        }

        Save();
    }

    public void PlayerEarnedLife()
    {

        if (lives < 3)
        {

            lives += 1;
        }
        Save();
    }

    public void PlayerEarnedLifeByAd()
    {

        if (lives < 3)
        {
            // A life earned from an ad restarts the countdown from now.
            timeToEarnLife = DateTime.Now;
            lives += 1;
        }
        Save();
    }

    public void TurnOnOffTheMusic()
    {
        
        
        this.audioOn = !audioOn;

        if (audioOn == true)
        {

            GetComponent<FMODUnity.StudioEventEmitter>().SetParameter("Volume", 1);
        }
        else
        {

            GetComponent<FMODUnity.StudioEventEmitter>().SetParameter("Volume", 0);
        }
        Save();
    }

    public bool MusicOnOff()
    {
        
        return this.audioOn;
    }

    public bool SFXOnOff()
    {
        return this.sfxOn;
    }

    public void TurnSFXOnOff()
    {

        this.sfxOn = !sfxOn;
        Save();
    }

    public void ChangeLanguage(string lang)
    {

        this.language = lang;
    }

    public string ActualLanguage()
    {

        return this.language;
    }

    public void FindController()
    {

        controller = FindObjectOfType<GameController>();
    }

    /// <summary>
    /// On a fresh save lastClearedLevel is 0, so this returns level 1.
    /// </summary>
    public int NextLevel()
    {

        return lastClearedLevel + 1;
    }

    public void ActualLevel(int level)
    {

        actualLevel = level;


    }

    public void LevelStatus(int lvl, int status)
    {
        // Level 0 is marked as played the first time a result is stored, so the scan below never
        // finds -1 at index 0.
        if(allLevelStatus[0] == -1)
        {
            allLevelStatus[0] = 1;
        }
        if(actualLevel > lastClearedLevel)
        {

            lastClearedLevel = actualLevel;
        }
            
        

        // Only a better status replaces a stored one; e.g. stored 2 and new 1 keeps 2.
        if (allLevelStatus[lvl] < status)
        {

            allLevelStatus[lvl] = status;
        }

        // The scan sets lastClearedLevel to the index before the first -1 among the first 95
        // entries, overriding the step above. Setting i past the length ends the loop. Example:
        // entries 0 to 3 set and entry 4 unplayed gives lastClearedLevel 3, so NextLevel returns
        // 4.
        for(int i = 0; i < allLevelStatus.Length - 5; i++)
        {

            if(allLevelStatus[i] == -1)
            {
                lastClearedLevel = i - 1;
                i = allLevelStatus.Length + 1000;
            }
        }

        Save();
    }

    public int GetLevelStatus(int level)
    {

        return allLevelStatus[level];
    }

    public void Save()
    {
        print("SAVED");
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create replaces the previous save on every call.
        FileStream file = File.Create(Application.persistentDataPath + "/satellightData.dat");

        SatellightData data = new SatellightData();

        data.lives = lives;
        data.actualLevel = actualLevel;
        data.lastClearedLevel = lastClearedLevel;
        data.timeToEarnLife = timeToEarnLife;
        // The copy loop assumes both arrays are 100 entries long.
        data.allLevelStatus = new int[100];

        for (int i = 0; i < allLevelStatus.Length; i++)
        {

            data.allLevelStatus[i] = allLevelStatus[i];
        }

        data.sfxOn = this.sfxOn;
        data.audioOn = this.audioOn;
        data.language = this.language;
        bf.Serialize(file, data);
        file.Close();
    }
    public void Load()
    {
        if (File.Exists(Application.persistentDataPath + "/satellightData.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SatellightDataBinder();
            FileStream file = File.Open(Application.persistentDataPath + "/satellightData.dat", FileMode.Open);
            SatellightData data = (SatellightData)bf.Deserialize(file);
            lives = data.lives;
            actualLevel = data.actualLevel;
            lastClearedLevel = data.lastClearedLevel;
            timeToEarnLife = data.timeToEarnLife;
            // The saved array must hold at least as many entries as allLevelStatus.
            for (int i = 0; i < allLevelStatus.Length; i++)
            {

                allLevelStatus[i] = data.allLevelStatus[i];
            }
            
            sfxOn = data.sfxOn;
            audioOn = data.audioOn;
            language = data.language;

            file.Close();
        }else
        {
            // First-launch defaults are three lives, no levels played, audio and effects on, and
            // Portuguese or English chosen from the device language.
            lives = 3;
            actualLevel = 1;
            for (int i = 0; i < allLevelStatus.Length; i++)
            {

                allLevelStatus[i] = -1;
            }
            lastClearedLevel = 0;
            sfxOn = true;
            audioOn = true;
            if (Application.systemLanguage == SystemLanguage.Portuguese)
            {
                language = "portugues";
            }
            else
            {
                language = "english";
            }
        }
    }

    public void Delete()
    {
        if (File.Exists(Application.persistentDataPath + "/satellightData.dat"))
        {
            File.Delete(Application.persistentDataPath + "/satellightData.dat");
            // Reloading after deletion puts the defaults in memory; nothing is written until the
            // next Save.
            Load();
        }
    }

}
