/*
 * Runs a stage's light-propagation puzzle. At start it collects the scene's planets, satellites
 * and ships, numbers each set by array position, and records the initial satellite as lit.
 * HittenSatellites, HittenPlanets and HittenShips light an object and add its index to the
 * matching illuminated list. ManageAll does the reverse: it walks the beams outward from the
 * initial satellite to build the set reached now, and turns off each listed object that is no
 * longer reached. IsStageCleared compares lit planets with the planet count and, after a delay,
 * shows the results box; the other members hold pause, SFX, game-over and ship-count state for
 * other scripts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour {
    /// <summary>
    /// -1 means no satellite is chosen yet; the first SelectSatellite call sets this together with
    /// isSatelliteSelected.
    /// </summary>
    int selectedSatelliteID = -1;
    bool isSatelliteSelected;
    /// <summary>
    /// These hold indices into satellites, planets and ships, the arrays whose order also sets each
    /// object's ID; the lists record what is lit now.
    /// </summary>
    List<int> illuminatedSatellites = new List<int>();
    List<int> illuminatedPlanets = new List<int>();
    List<int> illuminatedShips = new List<int>();

    /// <summary>
    /// Scratch sets that each ManageAll pass rebuilds from the beams it actually reaches and clears
    /// at its end.
    /// </summary>
    List<int> auxiliarSatelliteIllumination = new List<int>();
    List<int> auxiliarPlanetIllumination = new List<int>();
    List<int> auxiliarShipIllumination = new List<int>();

    Satellite[] satellites;
    Satellite initialSatellite;

    Planet[] planets;
    int planetsOnStage;

    Ship[] ships;

    bool isSFXOn = true;

    int winCondition;
    bool gameOver;
    /// <summary>
    /// The ship count is copied when the stage clears, so the results box gets the number lit at
    /// that moment and not a later one.
    /// </summary>
    int secureIlluminatedShips; //calculates the illuminatedShips to calculate the stars

    public bool stageCleared;
    public int nextLevel;
    public bool isPaused;

    SubViewBoxManager boxItemsManager;
    SubViewManager subViewManager;
    TimeBar timeBar;
    LoadSettings settings;

    int nOfShipsOn;

	/// <summary>
	/// While testeManage is set, Update runs the beam check every frame.
	/// </summary>
	public bool testeManage; bool manageAgain;

    // Use this for initialization
    void Start () {
		
        if (FindObjectOfType<LoadSettings>())
        {
            settings = FindObjectOfType<LoadSettings>();
			// FindController is called on LoadSettings before the scene objects are gathered.
			settings.GetComponent<LoadSettings> ().FindController ();
        }

        planets = FindObjectsOfType<Planet>();
        planetsOnStage = planets.Length;
        satellites = FindObjectsOfType<Satellite>();
        ships = FindObjectsOfType<Ship>();
        boxItemsManager = FindObjectOfType<SubViewBoxManager>();
        subViewManager = FindObjectOfType<SubViewManager>();
        timeBar = FindObjectOfType<TimeBar>();

        // IDs equal array positions, so an ID that a satellite's raycast reports can index
        // satellites, planets or ships directly.
        SetSatellitesID();
        SetPlanetsID();
        SetShipsID();

        for (int i = 0; i < satellites.Length; i++)
        {
            // Each satellite whose IsItInitialSatellite returns true is added to
            // illuminatedSatellites, and the last one found becomes initialSatellite.
            satellites[i] = satellites[i].GetComponent<Satellite>();
            if (satellites[i].IsItInitialSatellite())
            {
                initialSatellite = satellites[i];
                illuminatedSatellites.Add(initialSatellite.SatelliteID());
            }
        }
				
		// Starting the stage calls PlayerLostLife and then saves settings, so lives are written as
		// soon as the level loads.
		settings.GetComponent<LoadSettings> ().PlayerLostLife ();

		isSFXOn = settings.SFXOnOff ();
		settings.GetComponent<LoadSettings> ().Save ();
    }
	
	// Update is called once per frame
	void Update () {
		if (testeManage) {
			ManageSatellites ();
		}
    }

    public void SetSatellitesID()
    {
        for (int i = 0; i < satellites.Length; i++)
        {
            satellites[i].SetID(i);
        }
    }

    public void SetPlanetsID()
    {
        for (int i = 0; i < planets.Length; i++)
        {
            planets[i].GetComponent<Planet>().SetID(i);
        }
    }

    public void SetShipsID()
    {
        for (int i = 0; i < ships.Length; i++)
        {
            ships[i].GetComponent<Ship>().SetID(i);
        }
    }

    //updates default satellite and calls other methods
    public void ManageSatellites()
    {
		// ManageAll runs twice per call, and each run rebuilds reach from the current beam hits
		// before switching off anything it did not reach.
		ManageAll ();
        ManageAll();
    }

    public void ManageAll()
    {
		print ("Managing Satellites");
		manageAgain = false;

        //updates the actual satellite status
        auxiliarSatelliteIllumination.Add(initialSatellite.SatelliteID()); //initial always on

        for (int i = 0; i < auxiliarSatelliteIllumination.Count; i++)
        {
            Satellite actual = satellites[auxiliarSatelliteIllumination[i]].GetComponent<Satellite>();

            if (actual.IsHittingSomethingI())
            {
                // Each of the three beams (I, L, T) is checked for a satellite or planet target; a
                // hit index of -1 is never added and sets manageAgain instead.
                if (actual.WhatIsIHitting() == "Satellite" && !auxiliarSatelliteIllumination.Contains (actual.GetRaycastHitI ()))
                {
					if (actual.GetRaycastHitI () != -1) {
						auxiliarSatelliteIllumination.Add (actual.GetRaycastHitI ());
					} else {
						manageAgain = true;
					}
                }
                if (actual.WhatIsIHitting() == "Planet" && !auxiliarPlanetIllumination.Contains (actual.GetRaycastHitI ()))
                {
					if (actual.GetRaycastHitI () != -1) {
						auxiliarPlanetIllumination.Add (actual.GetRaycastHitI ());
					} else {
						manageAgain = true;
					}
                }
            }

            if (actual.IsHittingSomethingL())
            {
                if (actual.WhatIsLHitting() == "Satellite" && !auxiliarSatelliteIllumination.Contains (actual.GetRaycastHitL ()))
                {
					if (actual.GetRaycastHitL () != -1) {
						auxiliarSatelliteIllumination.Add (actual.GetRaycastHitL ());
					} else {
						manageAgain = true;
					}
                }
                if (actual.WhatIsLHitting() == "Planet" && !auxiliarPlanetIllumination.Contains (actual.GetRaycastHitL ()))
                {
					if (actual.GetRaycastHitL () != -1) {
						auxiliarPlanetIllumination.Add (actual.GetRaycastHitL ());
					} else {
						manageAgain = true;
					}
                }
            }

            if (actual.IsHittingSomethingT())
            {
                if (actual.WhatIsTHitting() == "Satellite" && !auxiliarSatelliteIllumination.Contains (actual.GetRaycastHitT ()))
                {
					if (actual.GetRaycastHitT () != -1) {
						auxiliarSatelliteIllumination.Add (actual.GetRaycastHitT ());
					} else {
						manageAgain = true;
					}
                }
                if (actual.WhatIsTHitting() == "Planet" && !auxiliarPlanetIllumination.Contains (actual.GetRaycastHitT ()))
                {
					if (actual.GetRaycastHitT () != -1) {
						auxiliarPlanetIllumination.Add (actual.GetRaycastHitT ());
					} else {
						manageAgain = true;
					}
                }
            }

            // Ship hits come from separate ship raycast getters for each beam, apart from the
            // satellite and planet targets.
            if (actual.IsHittingShipI() && !auxiliarShipIllumination.Contains(actual.GetRaycastShipHitI()))
            {
				if (actual.GetRaycastShipHitI () != -1) {
					auxiliarShipIllumination.Add (actual.GetRaycastShipHitI ());
				} else {
					manageAgain = true;
				}
            }

            if (actual.IsHittingShipL() && !auxiliarShipIllumination.Contains(actual.GetRaycastShipHitL()))
            {
				if (actual.GetRaycastShipHitL () != -1) {
					auxiliarShipIllumination.Add (actual.GetRaycastShipHitL ());
				} else {
					manageAgain = true;
				}
            }

            if (actual.IsHittingShipT() && !auxiliarShipIllumination.Contains(actual.GetRaycastShipHitT()))
            {
				if (actual.GetRaycastShipHitT () != -1) {
					auxiliarShipIllumination.Add (actual.GetRaycastShipHitT ());
				} else {
					manageAgain = true;
				}
            }
        }

        // Each lit satellite not reached this pass is turned off and removed. Setting i to -1
        // restarts the scan from index 0 after the loop's increment, because Remove shifts the
        // later items down.
        for (int i = 0; i < illuminatedSatellites.Count; i++)
        {
            if (!auxiliarSatelliteIllumination.Contains(illuminatedSatellites[i]))
            {
                int scapeGoat = illuminatedSatellites[i];
                satellites[scapeGoat].TurnSatelliteOnOff(false);
                illuminatedSatellites.Remove(scapeGoat);
                manageAgain = true;
				i = -1;
            }
        }

        for (int i = 0; i < illuminatedPlanets.Count; i++)
        {
            if (!auxiliarPlanetIllumination.Contains(illuminatedPlanets[i]))
            {
                int scapeGoat = illuminatedPlanets[i];
                planets[scapeGoat].GetComponent<Planet>().PlanetOff();
                illuminatedPlanets.Remove(scapeGoat);
				manageAgain = true;
				i = -1;
            }
        }

        // Once the stage is cleared, lit ships are no longer switched off, so the ship result
        // stays fixed.
        if (!stageCleared)
        {
            for (int i = 0; i < illuminatedShips.Count; i++)
            {
                if (!auxiliarShipIllumination.Contains(illuminatedShips[i]))
                {
                    int scapeGoat = illuminatedShips[i];
                    ships[scapeGoat].GetComponent<Ship>().SetShipOnOff(false);
                    illuminatedShips.Remove(scapeGoat);
					manageAgain = true;
					i = -1;
                }
            }
        }

        // The scratch sets are emptied so the next pass starts fresh.
        auxiliarSatelliteIllumination.Clear();
        auxiliarPlanetIllumination.Clear();
        auxiliarShipIllumination.Clear();
    }

    public void HittenSatellites(int hittenID)
    {
        // The check uses the satellite's own isOn flag rather than the list, so an already lit
        // satellite is not listed twice.
        if (!satellites[hittenID].isOn)
        {
            satellites[hittenID].TurnSatelliteOnOff(true);
            illuminatedSatellites.Add(hittenID);
        }

        return;
    }

    public void HittenPlanets(int hittenID)
    {
        // Planets and ships are deduplicated by the list itself.
        if (!illuminatedPlanets.Contains(hittenID))
        {
            illuminatedPlanets.Add(hittenID);
            planets[hittenID].GetComponent<Planet>().PlanetOn();
        }
        return;
    }

    public void HittenShips (int hittenID)
    {
        if (!illuminatedShips.Contains(hittenID))
        {
            illuminatedShips.Add(hittenID);
            ships[hittenID].GetComponent<Ship>().SetShipOnOff(true);
        }
    }

    /// <summary>
    /// The first call only records the ID and does not call SetSelected. A later call with a new ID
    /// deselects the old satellite and selects the new one, and the same ID again does nothing.
    /// </summary>
    public void SelectSatellite(int id)
    {
        if (!isSatelliteSelected)
        {
            isSatelliteSelected = true;
            selectedSatelliteID = id;
        }
        else
        {
            if (id == selectedSatelliteID)
            {
                return;
            }

            satellites[selectedSatelliteID].SetSelected(false);
            satellites[id].SetSelected(true);
            selectedSatelliteID = id;
        }
    }

    public void IsStageCleared()
    {
        // The stage counts as cleared only when every planet found at start is lit and the game is
        // not over; with 3 planets, illuminatedPlanets.Count must equal 3.
        if (illuminatedPlanets.Count == planetsOnStage && !IsGameOver())
        {
            stageCleared = true;
            secureIlluminatedShips = illuminatedShips.Count;
            // CallSubview runs 1.2 seconds later and checks gameOver again, so a loss in that gap
            // stops the results box from showing.
            Invoke("CallSubview", 1.2f);
        }
    }

    /// <summary>
    /// The flag goes to every planet and satellite; ships are not told.
    /// </summary>
    public void TurnSFXOnOff(bool status)
    {
        isSFXOn = status;

        for (int i = 0; i < planets.Length; i++)
        {
            planets[i].GetComponent<Planet>().SetSFXOnOff(isSFXOn);
        }

        for (int i = 0; i < satellites.Length; i++)
        {
            satellites[i].GetComponent<Satellite>().SetSFXOnOff(isSFXOn);
        }
    }

    public bool SFXStatus()
    {
        return isSFXOn;
    }

    public bool StageStatus()
    {
        return stageCleared;
    }

    public void SetPause(bool status)
    {
        isPaused = status;
    }

    public bool IsGamePaused()
    {
        return isPaused;
    }

    void CallSubview()
    {
        if (!gameOver)
        {
            subViewManager.GetComponent<SubViewManager>().GoToPosition();
            boxItemsManager.GetComponent<SubViewBoxManager>().GetInformation(secureIlluminatedShips, ships.Length, 1f, 1f); //float 2 means time elapsed; float 3 means durability
        
            for (int i = 0; i < ships.Length; i++)
            {
                ships[i].StartEngine(); //we're using this method to call the show particle, because only ships that are off have particle
                        
            }
            }
    }

    public void GameOver()
    {
        gameOver = true;
    }

    public bool IsGameOver()
    {
        return gameOver;
    }

    /// <summary>
    /// Callers raise and lower this counter of running ships; nothing here bounds it.
    /// </summary>
    public void AddShipOn()
    {
        nOfShipsOn++;
    }

    public void SubtractShipOn()
    {
        nOfShipsOn--;
    }

    public int NumberOfShipsOn()
    {
        return nOfShipsOn;
    }
}
