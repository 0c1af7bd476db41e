/*
 * Reacts to the ship's triggers and runs the door, passenger and level-end sequence as a chain of
 * timed Invoke calls. The static flags ClimbUP and DropDown choose what DoorOpen does with the
 * PassengersInOut group that PassengersIndex names, and every DoorOpen schedules DoorClose 8 s
 * later. DoorClose hands the ship back to physics. Move_ship then either freezes the ship on a
 * completed level or calls the door-close camera, the GUI and, unless skipped, the accelerator
 * help.
 */
using UnityEngine;

public class ShipResponse : MonoBehaviour
{
    public static ShipResponse Instance;
    GameObject Door;
    public GameObject DoorSetup;
    public GameObject DoorScale;
    GameObject Bobble;
    public static bool ClimbUP;
    public static bool DropDown;
    public static bool Is_LevelComp;
    public static bool Is_LevelFail;
    bool CarFront;
    bool CarBack;
    AudioSource Star_BGS;
    AudioSource Door_BGS;
    AudioSource Park_BGS;    

    int PassengersIndex = 0;

    // Use this for initialization
    void Start()
    {
        // Statics outlive scene loads, so the flags are cleared for each new run; Instance is only
        // set once this Start has run.
        Instance = this;
        
        ClimbUP = false;
        DropDown = false;
        Is_LevelComp = false;
        Is_LevelFail = false;

        Bobble = GameObject.Find("Bobble").gameObject;
        Star_BGS = GameObject.Find("Star_BGS").GetComponent<AudioSource>();
        Door_BGS = GameObject.Find("Door_BGS").GetComponent<AudioSource>();
        Park_BGS = GameObject.Find("Park_BGS").GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider Cold)
    {
        if (Cold.gameObject.tag == "AI_SHIP")
        {
            if (!Is_LevelComp)
            {
                Debug.Log("LevelFailed" + Cold.gameObject.name);
                Is_LevelFail = true;
                StaticVariables.sv_levelFailed = true;
            }
        }

        if (Cold.gameObject.tag == "PICKUP")
        {
            Debug.Log("PICKUP");           
        }
        if (Cold.gameObject.tag == "DROP")
        {
            Debug.Log("drop");
            // DoorOpen follows 0.2 s later and takes its drop branch unless ClimbUP is already
            // set.
            DropDown = true;
            CameViewManager.Instance.DoorOpenCam();
            Invoke("DoorOpen", 0.2f);
        }

        if (Cold.gameObject.tag == "Ring")
        {
            // Retagging first stops this ring from counting again if the ship re-enters it during
            // the 2 s it stays alive.
            Cold.gameObject.tag = "Star";
            watchvideo.ShipPosi = gameObject.transform.position;
            watchvideo.ShipRot = gameObject.transform.rotation;
            GameManager.Instance.CheckLevelComplete();         
           
            iTween.ScaleTo(Cold.gameObject, iTween.Hash("x", 5, "y", 5, "time", 0.3f, "delay", 0.2f, "islocal", true, "easeType", iTween.EaseType.linear));
            iTween.MoveTo(Cold.gameObject, iTween.Hash("y", 30, "time", 2.5f, "delay", 0.3f, "islocal", true, "easeType", iTween.EaseType.linear));

            // Destroyed at 2 s, partway through the 2.5 s rise that starts at 0.3 s.
            Destroy(Cold.gameObject, 2);
            Star_BGS.Play();

            GameObject myEffect1 = Instantiate(Resources.Load("Yellow_Stars")) as GameObject;
            // A delayed Destroy returns at once, so the position set on the next line still
            // applies during the effect's 0.5 s life.
            Destroy(myEffect1, 0.5f);
            myEffect1.transform.position = Cold.transform.position;
        }
    }

    public void RemoveStars(){

    }

    void OnTriggerExit(Collider Cold)
    {
    }
   

    public void DoorOpen()
    {
        ShipController.shallowWater = true;
        iTween.ScaleTo(DoorSetup.gameObject, iTween.Hash("y", 0.76f, "time", 0.0f, "delay", 0.0f, "islocal", true, "easeType", iTween.EaseType.linear));
        iTween.RotateTo(DoorScale.gameObject, iTween.Hash("x", 0, "y", 90, "z", -90, "time", 0.75f, "delay", 0.0f, "islocal", true, "easeType", iTween.EaseType.linear));

        // Boarding takes priority when both flags are set, and each branch clears only its own
        // flag.
        if (ClimbUP)
        {
            // PassengersIndex names the group that boards here, which InvisibleChar hides.
            Invoke("InvisibleChar", 5.0f);
            PassengersInOut.Instance.GoIntoShip(PassengersIndex);
            ClimbUP = false;
        }
        else if (DropDown)
        {
            // A drop chains into a boarding: the index moves to the next group and DoorOpen runs
            // again 2 s later with ClimbUP set. For example, dropping group 0 at t = 0 boards
            // group 1 at t = 2.
            PassengersInOut.Instance.BackFromShip(PassengersIndex);
            PassengersIndex++;
            print("DROP DOWN >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>" + PassengersIndex);

            ClimbUP = true;
            Invoke("DoorOpen", 2.0f);
            DropDown = false;
        }
        CameraFollow.camviewvalue = 4;
        // Cancelling first restarts the timers on each DoorOpen: calls at t = 0 and t = 2 close
        // the door once, at t = 10.
        CancelInvoke("DoorClose");
        Invoke("DoorClose", 8);
        CancelInvoke("DoorSound");
        Invoke("DoorSound", 1.0f);
    }

    void InvisibleChar()
    {
        // Reads PassengersIndex when it runs, 5 s after boarding starts, so it hides whichever
        // group the index names at that moment.
        PassengersInOut.Instance.MensAbsent(PassengersIndex);
    }

    public void DoorSound()
    {
        Door_BGS.Play();
        iTween.AudioTo(Door_BGS.gameObject, iTween.Hash("audiosource", Door_BGS, "volume", 0.75f, "time", 1.0f));
    }

    public void DoorClose()
    {      
        iTween.RotateTo(DoorScale.gameObject, iTween.Hash("z", -1, "time", 0.75f, "delay", 0.0f, "islocal", true, "easeType", iTween.EaseType.linear));
        iTween.MoveTo(DoorSetup.gameObject, iTween.Hash("x", -1.37f, "y", 1.52f, "z", -11.96f, "time", 0.7f, "delay", 1.0f, "islocal", true, "easeType", iTween.EaseType.linear));
        iTween.ScaleTo(DoorSetup.gameObject, iTween.Hash("y", 0f, "time", 0.7f, "delay", 1.5f, "islocal", true, "easeType", iTween.EaseType.linear));
        iTween.MoveTo(DoorScale.gameObject, iTween.Hash("x", -1.36f, "y", 0.74f, "z", -12.0f, "time", 0.7f, "delay", 1.0f, "islocal", true, "easeType", iTween.EaseType.linear));
        // Returns the ship to physics and restarts its bobbing before Move_ship runs 0.8 s later.
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
        Bobble.GetComponent<ShipBobble>().enabled = true;
        Invoke("Move_ship", 0.8f);
    }

    public void Move_ship()
    {
        if (Is_LevelComp)
        {
            ShipController.shallowWater = true;
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
        }
        else
        {
            ShipController.shallowWater = false;
            CameViewManager.Instance.DoorCloseCam();

            GameManager.Instance.MyCarGui_Come();

            if (StaticVariables.skipHelp)
                return;
            Helppage.Instance.ShowHelpForAccelarator();
        }
    }

    public void Call_LevelWin()
    {
        GameManager.Instance.LevelWin();
        gameObject.GetComponent<Rigidbody>().isKinematic = true;
    }

    public void Call_PassengersToClimb()
    {
        ClimbUP = true;

        CameViewManager.Instance.DoorOpenCam();
        
        // The door slides into place over 0.7 s, finishing before DoorOpen runs at 1 s.
        iTween.MoveTo(DoorSetup.gameObject, iTween.Hash("x", -1.56, "y", 1.52f, "z", -14.75f, "time", 0.7f, "delay", 0.0f, "islocal", true, "easeType", iTween.EaseType.linear));
        iTween.MoveTo(DoorScale.gameObject, iTween.Hash("x", -1.36f, "y", 0.74f, "z", -14.71f, "time", 0.7f, "delay", 0.0f, "islocal", true, "easeType", iTween.EaseType.linear));
        Invoke("DoorOpen", 1.0f);
    }

    public void Call_PassengersToDrop()
    {
        Park_BGS.Play();

        DropDown = true;
        CameViewManager.Instance.DoorOpenCam();
        print("There are coming Down........");
        iTween.ScaleTo(DoorSetup.gameObject, iTween.Hash("y", 0.76f, "time", 0.0f, "delay", 0.5f, "islocal", true, "easeType", iTween.EaseType.linear));
        iTween.MoveTo(DoorSetup.gameObject, iTween.Hash("x", -1.68f, "y", 1.55f, "z", -14.75f, "time", 0.7f, "delay", 0.0f, "islocal", true, "easeType", iTween.EaseType.linear));
        iTween.MoveTo(DoorScale.gameObject, iTween.Hash("x", -1.36f, "y", 0.74f, "z", -14.71f, "time", 0.7f, "delay", 0.0f, "islocal", true, "easeType", iTween.EaseType.linear));
        Invoke("DoorOpen", 1.0f);
        // With ClimbUP unset, the timeline from this call is: the door opens and the group drops
        // at 1 s, the next group boards at 3 s, and Call_LevelWin runs at 5 s.
        Invoke("Call_LevelWin", 5.0f);
    }    
}
