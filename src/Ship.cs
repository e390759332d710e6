/*
 * Controls one ship. While it is switched on and the stage is running, it wobbles a few degrees
 * either way. StartEngine on a lit ship locks it on, turns its collider into a trigger, shows the
 * jet and lets FixedUpdate fly it along its heading at rising speed. SetShipOnOff drives the child
 * ShipLight, which also keeps SoundManager's lit-ship count. After the engine starts,
 * completeController keeps the ship reported as on, whatever SetShipOnOff receives.
 */
using UnityEngine;

public class Ship : MonoBehaviour {

    public int id;
    public bool isOn;
    private SoundManager soundManager;
    private ShipLight bgLight;
    private float angleSpeed = 2;
    private bool direction;
    private GameObject jet;
    private float acceleration = 0.1f;
    public bool stageComplete;
    private Rigidbody2D rd;
    private float constant = 150;
    private bool isColliding;
    private bool completeController;

    // Use this for initialization
    void Start () {
        
        // Child 0 must hold a ShipLight, and child 1 is the jet object.
        bgLight = transform.GetChild(0).GetComponent<ShipLight>();
        soundManager = FindObjectOfType<SoundManager>();
        jet = transform.GetChild(1).gameObject;
        
    }

    void FixedUpdate()
    {
        if (stageComplete)
        {
            // The flight heading is the current z rotation plus 15 degrees, converted to radians
            // for Sin and Cos.
            float angleInRadians = (transform.eulerAngles.z + 15) * Mathf.PI / 180;
            
            // Acceleration climbs by 0.02 per physics step from 0.1 and, once it reaches 1, jumps
            // to 4 for the rest of the flight.
            if (acceleration < 1)
            {

                acceleration += 0.02f;
            }
            else
            {
                acceleration = 4;


            }

            // Speed is deltaTime * acceleration * 150; e.g. with a 0.02 physics step and
            // acceleration 4, that is 12 units per second.
            GetComponent<Rigidbody2D>().velocity = (Vector3.up * Time.deltaTime * acceleration * constant * Mathf.Sin(angleInRadians) + Vector3.right * Time.deltaTime * acceleration * constant * Mathf.Cos(angleInRadians));
        }
    }

        // Update is called once per frame
        void Update () {
        
        

        if (stageComplete == false)
        {
            if (isOn)
            {

            

                if (direction == true)
                {

                    transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z + angleSpeed);
                }
                else
                {

                    transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z - angleSpeed);
                }

                // eulerAngles.z wraps into 0..360, so it is read as a tilt from -180 to 180 and
                // the wobble turns back past 4 degrees either way.
                if (Mathf.Abs((transform.eulerAngles.z + 180) % 360 - 180) > 4)
                {

                    direction = !direction;
                }
            }
            else
            {

                // A ship that is off is held level.
                transform.eulerAngles = Vector3.zero;
            }
        }
    }

   

    public void SetID(int value)
    {

        id = value;

    }

    public int ShipID()
    {

        return id;
    }

    public void SetShipOnOff(bool value)
    {

        // Once the engine has started, off requests are ignored and the light is left unchanged.
        if(completeController == true)
        {

            this.isOn = true;
        }else
        {

            this.isOn = value;
            
            if (isOn)
            {

                bgLight.TurnTheLightOnOff(true);
            }
            else
            {
                // Turning off clears isColliding, fades the light and hides the jet.
                isColliding = false;
                bgLight.TurnTheLightOnOff(false);
                this.jet.SetActive(false);
            }
        }


    }

    public bool IsShipOn()
    {
        if(completeController == true)
        {
            return true;
        }
        else
        {

            return isOn;
        }
    }

    public void StartEngine()
    {

        // Only a ship that is on can start. The flying sound plays once, because stageComplete is
        // set after it is checked.
        if (isOn == true)
        {
            completeController = true;
            GetComponent<CircleCollider2D>().isTrigger = true;
            jet.SetActive(true);
            if(stageComplete == false)
            {
                soundManager.ShipFlying();
            }
            stageComplete = true;
        }
    }
}
