using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

public class Satellite : MonoBehaviour
{
    /// <summary>
    /// Set by SetSelected or SatelliteSelected; only while true does Update turn the satellite from
    /// touch input.
    /// </summary>
    public bool isSelected;
    /// <summary>
    /// Together with isColliding this gates the beams in Update and TurnSatelliteOnOff; both must
    /// be true for any beam to be scanned.
    /// </summary>
    public bool isOn;

    /// <summary>
    /// An initial satellite is forced on in Start, ignores requests to switch off and never starts
    /// SecurityCheck, so a lapse in particle hits never turns it off; it still shows beams only
    /// once a particle hit sets isColliding.
    /// </summary>
    public bool isInitialSatellite;
    /// <summary>
    /// Set by OnParticleCollision and cleared only by TurnOffTheLights.
    /// </summary>
    private bool isColliding;
    /// <summary>
    /// Refreshed from the controller on frames with no touch; once true, touches no longer rotate
    /// or align the satellite.
    /// </summary>
    private bool stageCleared;

    /// <summary>
    /// Passed to the controller in SatelliteSelected and returned by SatelliteID, which other
    /// satellites report when their beams hit this one.
    /// </summary>
    public int id;
    public int typeOfSatellite;

    /// <summary>
    /// Masks built in Start: layerMask is the Default layer, whose hits are then told apart by the
    /// tags Satellite, Planet and Obstacle, and shipLayerMask is the Ship layer; every beam casts
    /// once with each.
    /// </summary>
    private int layerMask;
    private int shipLayerMask;

    private int turnDirection = 1;
    /// <summary>
    /// One working length shared by all beams: each beam section overwrites it, so a beam that hits
    /// nothing is drawn with the value left by the beam scanned before it (for I, the last beam of
    /// the previous scan); maxLightLength is the value used when nothing is hit.
    /// </summary>
    private float lightLength = 7.86f;
    private float maxLightLength = 7.86f;
    private float shipDistanceCompensation = 0.5f;

    private GameController controller;
    private LoadSettings settings;

    /// <summary>
    /// Offset in degrees between the finger's angle around the satellite and its z rotation,
    /// captured when a touch begins so the drag turns the satellite without snapping its front to
    /// the finger.
    /// </summary>
    private float initialMovementAngle;
    private float previousRotationValue;
    private Vector2 dir;

    public Text debugText;

    /// <summary>
    /// Tag of the latest linking hit per beam, "Satellite", "Planet" or "Nothing" (obstacles give
    /// "Nothing"); GetRaycastHit* use it to choose which component to read the id from.
    /// </summary>
    private string whatIsIHitting = "Nothing";
    private string whatIsLHitting = "Nothing";
    private string whatIsTHitting = "Nothing";

    // Check if the satellite it's actually connected to enother one

    private bool securityCheck;
    /// <summary>
    /// Raised when a drag ends so ManageSatellites runs once, on the first later frame with no
    /// touches.
    /// </summary>
    private bool manageControl;
    private float securityCheckTimer;

    // Sounds

    private SoundManager soundManager;
    private AudioSource source;
    public AudioClip turningOn;
    public AudioClip turningOff;

    /// <summary>
    /// Marker found by tag in Start and moved onto this satellite in SatelliteSelected.
    /// </summary>
    private GameObject selectedSphere;

    // Raycast

    private bool isHittingI;
    private bool isHittingL;
    private bool isHittingT;

    private bool isHittingShipI;
    private bool isHittingShipL;
    private bool isHittingShipT;

    /// <summary>
    /// Latest raycast result per beam, overwritten on every scan; a default RaycastHit2D with a
    /// null collider means no hit.
    /// </summary>
    private RaycastHit2D hitDetectorI;
    private RaycastHit2D hitDetectorL;
    private RaycastHit2D hitDetectorT;

    private RaycastHit2D hitDetectorShipI;
    private RaycastHit2D hitDetectorShipL;
    private RaycastHit2D hitDetectorShipT;

    /// <summary>
    /// Never assigned, so it stays a default RaycastHit2D, which converts to false; assigning it is
    /// how a stored hit is cleared.
    /// </summary>
    private RaycastHit2D emptyRaycastHit;

    /// <summary>
    /// Hit that last counted as a link for each beam; its change from set to empty is what triggers
    /// ManageSatellites, so a lost link is reported once rather than every frame.
    /// </summary>
    private RaycastHit2D activeRaycastI;
    private RaycastHit2D activeRaycastL;
    private RaycastHit2D activeRaycastT;

    private RaycastHit2D activeRaycastShipI;
    private RaycastHit2D activeRaycastShipL;
    private RaycastHit2D activeRaycastShipT;

    /// <summary>
    /// Cast length per beam, always 0.6 × (lightLength − 1).
    /// </summary>
    private float rayDistance;
    private float rayDistanceI;
    private float rayDistanceL;
    private float rayDistanceT;

    /// <summary>
    /// Distance to the latest Default-layer hit per beam, 0 when the cast hits nothing.
    /// </summary>
    public float targetDistanceI;
    public float targetDistanceL;
    public float targetDistanceT;

    /// <summary>
    /// Recorded when a beam first acquires a ship and reset to 0 when it is lost; LayerToCollide*
    /// treat a value above 0 as a held ship link.
    /// </summary>
    public float shipDistanceI;
    public float shipDistanceL;
    public float shipDistanceT;

    // Visual assets

    public Sprite sprSatelliteOn;
    public Sprite sprSatelliteOff;
    private SpriteRenderer sprite;

    private CircleCollider2D touchCollider;

    private SatelliteLight bgLight;

    void Start()
    {
        // With the starting 7.86 this is 0.6 × 6.86 = 4.116 units for each beam.
        rayDistance = lightLength - 1 - (0.4f * (lightLength - 1));
        rayDistanceI = rayDistanceL = rayDistanceT = rayDistance;

        layerMask = LayerMask.GetMask("Default");
        shipLayerMask = LayerMask.GetMask("Ship");

        controller = FindObjectOfType<GameController>();
        settings = FindObjectOfType<LoadSettings>();
        soundManager = FindObjectOfType<SoundManager>();

        sprite = GetComponent<SpriteRenderer>();
        selectedSphere = GameObject.FindGameObjectWithTag("SelectedSphere");
        source = GetComponent<AudioSource>();

        // Children 0 to 2 are the beams, the second to last child holds the SatelliteLight and the
        // last the touch CircleCollider2D, so the prefab's child order must keep that layout.
        touchCollider = transform.GetChild(transform.childCount - 1).GetComponent<CircleCollider2D>();
        bgLight = transform.GetChild(transform.childCount - 2).GetComponent<SatelliteLight>();

        previousRotationValue = -0.011235f;

        // Starts on with the light enabled, but Update shows beams only after a particle hit sets
        // isColliding.
        if (isInitialSatellite)
        {
            isOn = true;
            bgLight.enabled = true;
        }

        // Stays muted until SetSFXOnOff enables it.
        source.mute = true;
    }

	void Update()
	{
        // Control lline of touching the screen for moving the satellite

        if (isSelected)
        {
            if(Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    // Touches are ignored once the stage is cleared, while paused or after game
                    // over.
                    if(!stageCleared && !controller.IsGamePaused() && !controller.IsGameOver())
                    {
                        Touch touch = Input.GetTouch(0);
                        Vector2 wp = Camera.main.ScreenToWorldPoint(touch.position);
                        float angle = Mathf.Atan2(wp.y - transform.position.y, wp.x - transform.position.x);
                        float angleDegrees = Mathf.Rad2Deg * angle;

                        // Example: a finger at 90° while the satellite is at 30° gives an offset
                        // of 60°, so later drags keep that 60° gap.
                        initialMovementAngle = angleDegrees - transform.rotation.eulerAngles.z;
                    }
                }
            }

            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    if (!stageCleared && !controller.IsGamePaused() && !controller.IsGameOver())
                    {
                        Touch touch = Input.GetTouch(0);
                        Vector2 wp = Camera.main.ScreenToWorldPoint(touch.position);
                        float angle = Mathf.Atan2(wp.y - transform.position.y, wp.x - transform.position.x);
                        float angleDegrees = Mathf.Rad2Deg * angle;

                        angleDegrees -= initialMovementAngle;

                        // Continuing the example, moving the finger to 120° sets the rotation to
                        // 120° − 60° = 60°.
                        transform.rotation = Quaternion.Euler(0 ,0, angleDegrees);
                    }
                }
            }


            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    // On release the satellite snaps so a beam that currently touches something
                    // points at that object's centre, and the link re-evaluation is queued for
                    // when all fingers lift.
                    if (!stageCleared && !controller.IsGamePaused() && !controller.IsGameOver())
                    {
                        // Verify in what direction the stellite ray is hitted
                        AlignSatellite();

                        manageControl = true;
                    }
                }
            }

        }

        // Only with no finger on screen: the queued ManageSatellites call runs once, and the stage
        // status is refreshed on every such frame.
        if(Input.touchCount == 0)
        {
            if (manageControl)
            {
                controller.ManageSatellites();
                print("Called Manage");
                manageControl = false;
            }

            controller.IsStageCleared();
            stageCleared = controller.StageStatus();
        }

        
        // The return ends Update after one pass, so the body runs at most once per frame: while on
        // and colliding, the sprite and the type's beam children are switched on and the beams
        // rescanned every frame.
        while(isOn && isColliding)
        {
            sprite.sprite = sprSatelliteOn;

            switch (typeOfSatellite)
            {
                case 0:
                    {
                        transform.GetChild(0).gameObject.SetActive(true);
                    }
                    break;

                case 1:
                    {
                        transform.GetChild(0).gameObject.SetActive(true);
                        transform.GetChild(1).gameObject.SetActive(true);
                    }
                    break;

                case 2:
                    {
                        transform.GetChild(0).gameObject.SetActive(true);
                        transform.GetChild(1).gameObject.SetActive(true);
                        transform.GetChild(2).gameObject.SetActive(true);
                    }
                    break;

                default:
                    break;
            }

            float rotationZValue = (transform.eulerAngles.z / Mathf.Rad2Deg);
            previousRotationValue = rotationZValue;

            SearchForRaycastHits();
            return;
        }
    }

    /// <summary>
    /// Turns the satellite so the first beam, in the order I, L, T, whose latest scan hit something
    /// points straight at that collider's transform position; for each beam a Default-layer hit is
    /// preferred over a ship hit. It reads the flags and hits left by the last SearchForRaycastHits
    /// and leaves the rotation unchanged when none of the type's beams hits.
    /// </summary>
    private void AlignSatellite()
    {
        switch (typeOfSatellite)
        {
            case 0: // I
                {
                    if (isHittingI || isHittingShipI)
                    {
                        float angle;
                        if (isHittingI)
                            angle = Mathf.Atan2(hitDetectorI.collider.transform.position.y - transform.position.y, hitDetectorI.collider.transform.position.x - transform.position.x);
                        else
                            angle = Mathf.Atan2(hitDetectorShipI.collider.transform.position.y - transform.position.y, hitDetectorShipI.collider.transform.position.x - transform.position.x);

                        float angleDegrees = Mathf.Rad2Deg * angle;
                        transform.rotation = Quaternion.Euler(0, 0, angleDegrees);
                    }
                }
                break;

            case 1: // L
                {
                    if (isHittingI || isHittingShipI)
                    {
                        float angle;
                        if (isHittingI)
                            angle = Mathf.Atan2(hitDetectorI.collider.transform.position.y - transform.position.y, hitDetectorI.collider.transform.position.x - transform.position.x);
                        else
                            angle = Mathf.Atan2(hitDetectorShipI.collider.transform.position.y - transform.position.y, hitDetectorShipI.collider.transform.position.x - transform.position.x);

                        float angleDegrees = Mathf.Rad2Deg * angle;
                        transform.rotation = Quaternion.Euler(0, 0, angleDegrees);
                    }
                    else if (isHittingL || isHittingShipL)
                    {
                        float angle;
                        if (isHittingL)
                            angle = Mathf.Atan2(hitDetectorL.collider.transform.position.y - transform.position.y, hitDetectorL.collider.transform.position.x - transform.position.x);
                        else
                            angle = Mathf.Atan2(hitDetectorShipL.collider.transform.position.y - transform.position.y, hitDetectorShipL.collider.transform.position.x - transform.position.x);

                        // The L beam sits 90° ahead of the front, so the body is turned to the
                        // target angle plus 90° minus 180°, that is minus 90°; example: a target
                        // at 90° gives a rotation of 0°, putting the L beam at 90°.
                        angle = angle + Mathf.PI / 2;

                        float angleDegrees = Mathf.Rad2Deg * angle;

                        transform.rotation = Quaternion.Euler(0, 0, angleDegrees - 180);
                    }
                }
                break;

            case 2: // T
                {
                    if (isHittingI || isHittingShipI)
                    {
                        float angle;
                        if (isHittingI)
                            angle = Mathf.Atan2(hitDetectorI.collider.transform.position.y - transform.position.y, hitDetectorI.collider.transform.position.x - transform.position.x);
                        else
                            angle = Mathf.Atan2(hitDetectorShipI.collider.transform.position.y - transform.position.y, hitDetectorShipI.collider.transform.position.x - transform.position.x);

                        float angleDegrees = Mathf.Rad2Deg * angle;
                        transform.rotation = Quaternion.Euler(0, 0, angleDegrees);
                    }
                    else if (isHittingL || isHittingShipL)
                    {
                        float angle;
                        if (isHittingL)
                            angle = Mathf.Atan2(hitDetectorL.collider.transform.position.y - transform.position.y, hitDetectorL.collider.transform.position.x - transform.position.x);
                        else
                            angle = Mathf.Atan2(hitDetectorShipL.collider.transform.position.y - transform.position.y, hitDetectorShipL.collider.transform.position.x - transform.position.x);

                        angle = angle + Mathf.PI / 2;

                        float angleDegrees = Mathf.Rad2Deg * angle;

                        transform.rotation = Quaternion.Euler(0, 0, angleDegrees - 180);
                    }
                    else if (isHittingT || isHittingShipT)
                    {
                        float angle;
                        if (isHittingT)
                            angle = Mathf.Atan2(hitDetectorT.collider.transform.position.y - transform.position.y, hitDetectorT.collider.transform.position.x - transform.position.x);
                        else
                            angle = Mathf.Atan2(hitDetectorShipT.collider.transform.position.y - transform.position.y, hitDetectorShipT.collider.transform.position.x - transform.position.x);

                        // The T beam points backwards, so the body faces the target angle plus
                        // 180°; example: a target at 0° gives 180°, aiming the back beam at 0°.
                        angle = angle + Mathf.PI;

                        float angleDegrees = Mathf.Rad2Deg * angle;

                        transform.rotation = Quaternion.Euler(0, 0, angleDegrees);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Keeps a switched-on satellite alive only while particles keep arriving: it clears
    /// securityCheck, waits one second and switches the satellite off if OnParticleCollision did
    /// not set the flag again in that time. Otherwise, while still on, it restarts itself for the
    /// next second, and it ends once the satellite is off.
    /// </summary>
    IEnumerator SecurityCheck()
    {
        securityCheck = false;

        yield return new WaitForSeconds(1f);

        if (!securityCheck && isOn)
        {
            TurnSatelliteOnOff(false);
        }
        else if (isOn)
        {
            StartCoroutine("SecurityCheck");
        }
    }

    // SATELLITE FUNCTIONS
    public void SetSelected(bool state)
    {
        isSelected = state;
    }

    /// <summary>
    /// An initial satellite stays on whatever state says; others play the off sound only on an
    /// on-to-off change. Light, on sound, a fresh scan, a SecurityCheck (not for initial
    /// satellites) and alignment follow only when on and colliding; any other case runs
    /// TurnOffTheLights, which also clears isColliding, so a satellite switched on without
    /// particles on it stays dark until the next hit.
    /// </summary>
    public void TurnSatelliteOnOff(bool state)
    {
        if (isInitialSatellite)
        {
            isOn = true;
        }
        else
        {
            if (isOn == true && state == false)
                soundManager.SatelliteOff();

            isOn = state;
        }

        if (isOn && isColliding)
        {
            bgLight.TurnTheLightOnOff(true);

            soundManager.SatelliteOn();

            // Scanning comes before AlignSatellite because alignment reads the hit flags this scan
            // sets.
            SearchForRaycastHits();

            if(!isInitialSatellite)
                StartCoroutine("SecurityCheck");

            AlignSatellite();
        }
        else
        {
            TurnOffTheLights();
        }
    }

    /// <summary>
    /// Casts each beam the type has from half a unit out of the centre along its direction, once
    /// against the Default layer and once against the Ship layer, then updates hit state, beam
    /// length and the controller. Satellite and planet hits are reported on every scan, ships only
    /// when first acquired, and losing any link calls ManageSatellites once.
    /// </summary>
    private void SearchForRaycastHits()
    {
        // eulerAngles.z is in degrees; dividing by Rad2Deg gives radians for Cos and Sin.
        float angle = (transform.eulerAngles.z / Mathf.Rad2Deg);

        if (typeOfSatellite >= 0)
        {
            Vector3 offset = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0) / 2;

            // Each cast runs twice with the same origin, direction, length and mask: the implicit
            // bool of RaycastHit2D gives the flag, the second cast the hit data.
            isHittingI = Physics2D.Raycast((Vector2)transform.position + ((Vector2)offset), new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)), rayDistanceI, layerMask);
            isHittingShipI = Physics2D.Raycast((Vector2)transform.position + ((Vector2)offset), new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)), rayDistanceI, shipLayerMask);

            hitDetectorI = Physics2D.Raycast((Vector2)transform.position + ((Vector2)offset), new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)), rayDistanceI, layerMask);
            hitDetectorShipI = Physics2D.Raycast((Vector2)transform.position + ((Vector2)offset), new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)), rayDistanceI, shipLayerMask);
            
            // RaycastHit2D.distance is 0 when the cast hits nothing.
            targetDistanceI = hitDetectorI.distance;

            Debug.DrawRay((Vector2)transform.position + ((Vector2)offset), new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * rayDistanceI, Color.green);

            // Verify what the beam hit,
            //   (informing networkComunication in the sattelite ID)
            //   (informing planets)
            //   (adapting light lenght to that hit)

            // Verify if the raycast it's hitting some object continuing beyond
            if (isHittingI && hitDetectorI.collider.tag != "Obstacle")
            {
                // Stored so that losing this hit on a later scan can be detected in the else
                // branch.
                activeRaycastI = hitDetectorI;

                // Verify what it's hitting, if it's a satellite inform the Network Communication2D of the one hit
                if (hitDetectorI.collider.tag == "Satellite")
                {
                    whatIsIHitting = "Satellite";
                    controller.HittenSatellites(hitDetectorI.collider.GetComponent<Satellite>().SatelliteID());
                }
                // If it's a planet hit the beam, inform it also to networkComunication, and activate the local event of the planet
                else if (hitDetectorI.collider.tag == "Planet")
                {
                    whatIsIHitting = "Planet";

                    controller.HittenPlanets(hitDetectorI.collider.GetComponent<Planet>().PlanetID());
                }
                else
                {
                    whatIsIHitting = "Nothing";
                }

                // The drawn beam spans the distance to the hit plus the beam's fitted reach, as the
                // L and T beams do.
                transform.GetChild(0).GetComponent<LaserManager>().NewLength(targetDistanceI + rayDistanceI);
            }
            else
            {
                // Reached when nothing is hit or when the hit is an obstacle, which stops the beam
                // without forming a link; a link held on the previous scan is cleared and reported
                // once through ManageSatellites.
                whatIsIHitting = "Nothing";

                // Informar al sistema que debería actualizarse
                if (activeRaycastI)
                {
                    activeRaycastI = emptyRaycastHit;
                    controller.ManageSatellites();
                    print("Called Manage");
                }

                // The fallback length is whatever lightLength holds now, set by the previous
                // beam's calculation.
                transform.GetChild(0).GetComponent<LaserManager>().NewLength(lightLength);
            }

            if(isHittingI)
            {
                // If it's hitting a planet, a satellite or an obstacle, smooth the beam by diminishing it's size
                if (hitDetectorI.collider.tag == "Planet" || hitDetectorI.collider.tag == "Satellite" || hitDetectorI.collider.tag == "Obstacle")
                {
                    // Example: a target 2 units away gives 2 × 0.6 + 2 + 1.5 = 4.7, so the next
                    // cast reaches 0.6 × 3.7 = 2.22, just past the target. In general the next
                    // cast is 0.96 × distance + 0.3, which passes the target while it is closer
                    // than 7.5 units.
                    lightLength = (float)((targetDistanceI * (0.6)) + targetDistanceI + 1.5);
                }
                else
                {
                    // Default-layer objects with any other tag give the full length.
                    lightLength = maxLightLength;
                }
            }
            else
            {
                lightLength = maxLightLength;
            }
            // Computed after the cast, so it sets the length of the next scan's cast, not this
            // one.
            rayDistanceI = lightLength - 1 - (0.4f * (lightLength - 1));

            if (isHittingShipI)
            {
                // Only a change from no ship to a ship passes, so the distance is recorded and the
                // ship reported once per acquisition; a switch to another ship with no empty scan
                // in between is not reported.
                if ((bool)hitDetectorShipI != (bool)activeRaycastShipI)
                {
                    shipDistanceI = hitDetectorShipI.distance;
                    activeRaycastShipI = hitDetectorShipI;
                    controller.HittenShips(hitDetectorShipI.collider.GetComponent<Ship>().ShipID());
                }
            }
            else if (activeRaycastShipI)
            {
                // hitDetectorShipI is empty here, so this clears the held ship link before the
                // re-evaluation.
                activeRaycastShipI = hitDetectorShipI;
                shipDistanceI = 0;

                controller.ManageSatellites();
                print("Called Manage");
            }
        }

        if (typeOfSatellite >= 1)
        {
            float angleTwo = angle + (Mathf.PI / 2);
            Vector3 offsetTwo = new Vector3(Mathf.Cos(angleTwo), Mathf.Sin(angleTwo), 0) / 2;

            isHittingL = Physics2D.Raycast((Vector2)transform.position + ((Vector2)offsetTwo), new Vector2(Mathf.Cos(angleTwo), Mathf.Sin(angleTwo)), rayDistanceL, layerMask);
            isHittingShipL = Physics2D.Raycast((Vector2)transform.position + ((Vector2)offsetTwo), new Vector2(Mathf.Cos(angleTwo), Mathf.Sin(angleTwo)), rayDistanceL, shipLayerMask);

            hitDetectorL = Physics2D.Raycast((Vector2)transform.position + ((Vector2)offsetTwo), new Vector2(Mathf.Cos(angleTwo), Mathf.Sin(angleTwo)), rayDistanceL, layerMask);
            hitDetectorShipL = Physics2D.Raycast((Vector2)transform.position + ((Vector2)offsetTwo), new Vector2(Mathf.Cos(angleTwo), Mathf.Sin(angleTwo)), rayDistanceL, shipLayerMask);

            targetDistanceL = hitDetectorL.distance;

            Debug.DrawRay((Vector2)transform.position + ((Vector2)offsetTwo), new Vector2(Mathf.Cos(angleTwo), Mathf.Sin(angleTwo)) * rayDistanceL, Color.blue);

            if (isHittingL && hitDetectorL.collider.tag != "Obstacle")
            {
                activeRaycastL = hitDetectorL;

                // Verify what it's hitting, if it's a satellite inform the Network Communication2D of the one hit
                if (hitDetectorL.collider.tag == "Satellite")
                {

                    whatIsLHitting = "Satellite";
                    controller.HittenSatellites(hitDetectorL.collider.GetComponent<Satellite>().SatelliteID());
                }
                // If it's a planet hit the beam, inform it also to networkComunication, and activate the local event of the planet
                else if (hitDetectorL.collider.tag == "Planet")
                {
                    whatIsLHitting = "Planet";

                    controller.HittenPlanets(hitDetectorL.collider.GetComponent<Planet>().PlanetID());
                }
                else
                {
                    whatIsLHitting = "Nothing";
                }

                transform.GetChild(1).GetComponent<LaserManager>().NewLength(targetDistanceL + rayDistanceL);
            }
            else
            {
                whatIsLHitting = "Nothing";

                // Informar al sistema que debería actualizarse
                if (activeRaycastL)
                {
                    activeRaycastL = emptyRaycastHit;
                    controller.ManageSatellites();
                    print("Called Manage");
                }

                transform.GetChild(1).GetComponent<LaserManager>().NewLength(lightLength);
            }

            if (isHittingL)
            {
                // If it's hitting a planet, a satellite or an obstacle, smooth the beam by diminishing it's size
                if (hitDetectorL.collider.tag == "Planet" || hitDetectorL.collider.tag == "Satellite" || hitDetectorL.collider.tag == "Obstacle")
                {
                    lightLength = (float)((targetDistanceL * (0.6)) + targetDistanceL + 1.5);
                }
                else
                {
                    lightLength = maxLightLength;
                }
            }
            else
            {
                lightLength = maxLightLength;
            }
            rayDistanceL = lightLength - 1 - (0.4f * (lightLength - 1));

            if (isHittingShipL)
            {
                if((bool)hitDetectorShipL != (bool)activeRaycastShipL)
                {
                    shipDistanceL = hitDetectorShipL.distance;
                    activeRaycastShipL = hitDetectorShipL;
                    controller.HittenShips(hitDetectorShipL.collider.GetComponent<Ship>().ShipID());
                }
            }
            else if (activeRaycastShipL)
            {
                shipDistanceL = 0;
                activeRaycastShipL = hitDetectorShipL;

                controller.ManageSatellites();
                print("Called Manage");
            }
        }

        if (typeOfSatellite == 2)
        {
            // The T beam points straight back from the front and drives child 2.
            float angleThree = angle + (Mathf.PI);
            Vector3 offsetThree = new Vector3(Mathf.Cos(angleThree), Mathf.Sin(angleThree), 0) / 2;

            isHittingT = Physics2D.Raycast((Vector2)transform.position + ((Vector2)offsetThree), new Vector2(Mathf.Cos(angleThree), Mathf.Sin(angleThree)), rayDistanceT, layerMask);
            isHittingShipT = Physics2D.Raycast((Vector2)transform.position + ((Vector2)offsetThree), new Vector2(Mathf.Cos(angleThree), Mathf.Sin(angleThree)), rayDistanceT, shipLayerMask);

            hitDetectorT = Physics2D.Raycast((Vector2)transform.position + ((Vector2)offsetThree), new Vector2(Mathf.Cos(angleThree), Mathf.Sin(angleThree)), rayDistanceT, layerMask);
            hitDetectorShipT = Physics2D.Raycast((Vector2)transform.position + ((Vector2)offsetThree), new Vector2(Mathf.Cos(angleThree), Mathf.Sin(angleThree)), rayDistanceT, shipLayerMask);

            targetDistanceT = hitDetectorT.distance;

            Debug.DrawRay((Vector2)transform.position + ((Vector2)offsetThree), new Vector2(Mathf.Cos(angleThree), Mathf.Sin(angleThree)) * rayDistanceT, Color.red);

            if (isHittingT && hitDetectorT.collider.tag != "Obstacle")
            {
                activeRaycastT = hitDetectorT;

                // Verify what it's hitting, if it's a satellite inform the Network Communication2D of the one hit
                if (hitDetectorT.collider.tag == "Satellite")
                {
                    whatIsTHitting = "Satellite";
                    controller.HittenSatellites(hitDetectorT.collider.GetComponent<Satellite>().SatelliteID());
                }
                // If it's a planet hit the beam, inform it also to networkComunication, and activate the local event of the planet
                else if (hitDetectorT.collider.tag == "Planet")
                {
                    whatIsTHitting = "Planet";

                    controller.HittenPlanets(hitDetectorT.collider.GetComponent<Planet>().PlanetID());
                }
                else
                {
                    whatIsTHitting = "Nothing";
                }

                transform.GetChild(2).GetComponent<LaserManager>().NewLength(targetDistanceT + rayDistanceT);
            }
            else
            {
                whatIsTHitting = "Nothing";

                // Informar al sistema que debería actualizarse
                if (activeRaycastT)
                {
                    activeRaycastT = emptyRaycastHit;
                    controller.ManageSatellites();
                    print("Called Manage");
                }

                transform.GetChild(2).GetComponent<LaserManager>().NewLength(lightLength);
            }

            if (isHittingT)
            {
                // If it's hitting a planet, a satellite or an obstacle, smooth the beam by diminishing it's size
                if (hitDetectorT.collider.tag == "Planet" || hitDetectorT.collider.tag == "Satellite" || hitDetectorT.collider.tag == "Obstacle")
                {
                    lightLength = (float)((targetDistanceT * (0.6)) + targetDistanceT + 1.5);
                }
                else
                {
                    lightLength = maxLightLength;
                }
            }
            else
            {
                lightLength = maxLightLength;
            }
            rayDistanceT = lightLength - 1 - (0.4f * (lightLength - 1));

            if (isHittingShipT)
            {
                if ((bool)hitDetectorShipT != (bool)activeRaycastShipT)
                {
                    shipDistanceT = hitDetectorShipT.distance;
                    activeRaycastShipT = hitDetectorShipT;
                    controller.HittenShips(hitDetectorShipT.collider.GetComponent<Ship>().ShipID());
                }
            }
            else if (activeRaycastShipT)
            {
                shipDistanceT = 0;
                activeRaycastShipT = hitDetectorShipT;

                controller.ManageSatellites();
                print("Called Manage");
            }
        }
    }

    /// <summary>
    /// Clears isColliding, switches the light and sprite off and hides the beam children the type
    /// has. Stored and active hits are cleared for each beam flagged as hitting, without calling
    /// ManageSatellites; the flags, whatIs strings and ship distances keep their last values until
    /// the next scan.
    /// </summary>
    private void TurnOffTheLights()
    {
        isColliding = false;
        bgLight.TurnTheLightOnOff(false);

        sprite.sprite = sprSatelliteOff;
        transform.GetChild(0).gameObject.SetActive(false);

        if (typeOfSatellite >= 1)
        {
            transform.GetChild(1).gameObject.SetActive(false);
        }

        if (typeOfSatellite == 2)
        {
            transform.GetChild(2).gameObject.SetActive(false);
        }

        if (isHittingI)
        {
            hitDetectorI = emptyRaycastHit;
            activeRaycastI = emptyRaycastHit;
        }

        if (isHittingL)
        {
            hitDetectorL = emptyRaycastHit;
            activeRaycastL = emptyRaycastHit;
        }


        if (isHittingT)
        {
            hitDetectorT = emptyRaycastHit;
            activeRaycastT = emptyRaycastHit;
        }

        if (isHittingShipI)
        {
            hitDetectorShipI = emptyRaycastHit;
            activeRaycastShipI = emptyRaycastHit;
        }

        if (isHittingShipL)
        {
            hitDetectorShipL = emptyRaycastHit;
            activeRaycastShipL = emptyRaycastHit;
        }

        if (isHittingShipT)
        {
            hitDetectorShipT = emptyRaycastHit;
            activeRaycastShipT = emptyRaycastHit;
        }
    }

    // GETTERS AND SETTERS

    public bool IsSatelliteOn()
    {
        return isOn;
    }

    public void SetID(int value)
    {
        id = value;
    }

    public int SatelliteID()
    {
        return id;
    }

    public bool IsItInitialSatellite()
    {
        return isInitialSatellite;
    }

    // Raycast

    public bool IsHittingSomethingI()
    {
        return isHittingI;
    }

    public bool IsHittingSomethingL()
    {
        return isHittingL;
    }

    public bool IsHittingSomethingT()
    {
        return isHittingT;
    }

    public bool IsHittingShipI()
    {
        return isHittingShipI;
    }

    public bool IsHittingShipL()
    {
        return isHittingShipL;
    }

    public bool IsHittingShipT()
    {
        return isHittingShipT;
    }

    public string WhatIsIHitting()
    {
        return whatIsIHitting;
    }

    public string WhatIsLHitting()
    {
        return whatIsLHitting;
    }

    public string WhatIsTHitting()
    {
        return whatIsTHitting;
    }

    public int GetRaycastHitI()
    {
        if (whatIsIHitting == "Planet")
        {
            int returnID = -1;

            try
            {
                returnID = hitDetectorI.collider.GetComponent<Planet>().PlanetID();
            }
            catch (Exception ex)
            {
                returnID = -1;
            }

            if (returnID != -1)
                return returnID;
            else
                return -1;
        }
        else if (whatIsIHitting == "Satellite")
        {
            int returnID = -1;

            try
            {
                returnID = hitDetectorI.collider.GetComponent<Satellite>().SatelliteID();
            }
            catch (Exception ex)
            {
                returnID = -1;
            }

            if (returnID != -1)
                return returnID;
            else
                return -1;
        }
        else
            return -1;
    }

    /// <summary>
    /// Same as GetRaycastHitI, for the L beam.
    /// </summary>
    public int GetRaycastHitL()
    {
        if (whatIsLHitting == "Planet")
        {
            int returnID = -1;

            try
            {
                returnID = hitDetectorL.collider.GetComponent<Planet>().PlanetID();
            }
            catch (Exception ex)
            {
                returnID = -1;
            }

            if (returnID != -1)
                return returnID;
            else
                return -1;
        }
        else if (whatIsLHitting == "Satellite")
        {
            int returnID = -1;

            try
            {
                returnID = hitDetectorL.collider.GetComponent<Satellite>().SatelliteID();
            }
            catch (Exception ex)
            {
                returnID = -1;
            }

            if (returnID != -1)
                return returnID;
            else
                return -1;
        }
        else
            return -1;
    }

    /// <summary>
    /// Same as GetRaycastHitI, for the T beam.
    /// </summary>
    public int GetRaycastHitT()
    {
        if (whatIsTHitting == "Planet")
        {
            int returnID = -1;

            try
            {
                returnID = hitDetectorT.collider.GetComponent<Planet>().PlanetID();
            }
            catch (Exception ex)
            {
                returnID = -1;
            }

            if (returnID != -1)
                return returnID;
            else
                return -1;
        }
        else if (whatIsTHitting == "Satellite")
        {
            int returnID = -1;

            try
            {
                returnID = hitDetectorT.collider.GetComponent<Satellite>().SatelliteID();
            }
            catch (Exception ex)
            {
                returnID = -1;
            }

            if (returnID != -1)
                return returnID;
            else
                return -1;
        }
        else
            return -1;
    }

    public int GetRaycastShipHitI()
    {
        int returnID = -1;

        try
        {
            returnID = hitDetectorShipI.collider.GetComponent<Ship>().ShipID();
        }
        catch (Exception ex)
        {
            returnID = -1;
        }

        if (returnID != -1)
            return returnID;
        else
            return -1;
    }

    /// <summary>
    /// Same as GetRaycastShipHitI, for the L beam.
    /// </summary>
    public int GetRaycastShipHitL()
    {
        int returnID = -1;

        try
        {
            returnID = hitDetectorShipL.collider.GetComponent<Ship>().ShipID();
        }
        catch (Exception ex)
        {
            returnID = -1;
        }

        if (returnID != -1)
            return returnID;
        else
            return -1;
    }

    /// <summary>
    /// Same as GetRaycastShipHitI, for the T beam.
    /// </summary>
    public int GetRaycastShipHitT()
    {
        int returnID = -1;

        try
        {
            returnID = hitDetectorShipT.collider.GetComponent<Ship>().ShipID();
        }
        catch (Exception ex)
        {
            returnID = -1;
        }
     
        if (returnID != -1)
            return returnID;
        else
            return -1;
    }





// Public functions

    public LayerMask LayerToCollideI()
    {
        if(!IsHittingSomethingI() && shipDistanceI > 0f)
            return shipLayerMask;
        else
            return layerMask;
    }

    public LayerMask LayerToCollideL()
    {
        if (!IsHittingSomethingL() && shipDistanceL > 0f)
            return shipLayerMask;
        else
            return layerMask;
    }

    public LayerMask LayerToCollideT()
    {
        if (!IsHittingSomethingT() && shipDistanceT > 0f)
            return shipLayerMask;
        else
            return layerMask;
    }

    /// <summary>
    /// Sets the mute state of this satellite's own AudioSource, the one Start mutes.
    /// </summary>
    public void SetSFXOnOff(bool status)
    {
        source.mute = !status;
    }

    /// <summary>
    /// Plays the selection sound, passes id to the controller and moves the selection marker here;
    /// the flag set here is what lets Update turn the satellite by touch.
    /// </summary>
    public void SatelliteSelected()
    {
        soundManager.SelectSatellite();
        controller.SelectSatellite(id);

        isSelected = true;
        selectedSphere.transform.position = transform.position;
    }

    /// <summary>
    /// Every particle hit sets securityCheck, which stops the running SecurityCheck from switching
    /// the satellite off. isColliding is set before calling TurnSatelliteOnOff because its on
    /// branch requires it, and only the first hit while on triggers that full switch-on. A
    /// satellite that is off only records the collision, so a later TurnSatelliteOnOff(true) lights
    /// it at once.
    /// </summary>
    void OnParticleCollision(GameObject other)
    {
        if (!isColliding && isOn)
        {
            isColliding = true;
            TurnSatelliteOnOff(true);
        }
        else
        {
            isColliding = true;
        }

        securityCheck = true;
    }

    public bool isSatelliteSelected()
    {
        return isSelected;
    }
}
