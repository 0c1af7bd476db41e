/*
 * Reads the gear slider every LateUpdate and turns its integer value into the vehicle's
 * ShipController input and a matching engine-sound volume. Gear 0 sets input y to 0.6, gear 1 to
 * 0.3 and gear 2 to 0. Gear 3 or more shows the rear camera and sets a static speed of -0.5, or 0
 * while the rear border flag is set. Start finds the vehicle, slider, sound and rear camera by tag
 * and name.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearSystem : MonoBehaviour
{

    public Slider gearSlider;
    public int gearValue;
    public ShipController inputDetected;
    public static int mi_gearValue;
    GameObject MyPlayer;
    public static GearSystem Instance = null;

    AudioSource Accel_BGS;

    public Camera BackView;
    public GameObject BackWindow;

    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
        // Instance is assigned in Start, so GameManager.ResetShip can use it only after this Start
        // has run.
        Instance = this;
        MyPlayer = GameObject.FindGameObjectWithTag("Vehicle").gameObject;
        // The slider comes from the GearBox-tagged object, replacing any inspector value.
        gearSlider = GameObject.FindGameObjectWithTag("GearBox").gameObject.GetComponent<Slider>();
        inputDetected = GameObject.FindGameObjectWithTag("Vehicle").gameObject.GetComponent<ShipController>();
        Accel_BGS = GameObject.Find("Accel_BGS").GetComponent<AudioSource>();

        Accel_BGS.Play();
        iTween.AudioTo(Accel_BGS.gameObject, iTween.Hash("audiosource", Accel_BGS, "volume", 0.4f, "time", 1f));
        BackView = GameObject.Find("CameraBackView").GetComponent<Camera>();
        BackView.gameObject.SetActive(false);
        BackWindow.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void LateUpdate()
    {
        GearValueCheck();
    }

    public void GearValueCheck()
    {
        // The cast truncates, so a slider value of 2.7 selects gear 2.
        gearValue = ((int)gearSlider.value);
        GearSet(gearValue);
    }

    /// <summary>
    /// Called every frame, so the active branch restarts its 1-second volume tween each frame while
    /// that gear is held.
    /// </summary>
    public void GearSet(int gearValue)
    {
        mi_gearValue = gearValue;
        if (mi_gearValue == 0 || (mi_gearValue==0 && FrontBorderCheck.Is_Front == false && BackBorderCheck.Is_Back == true))
        {
            BackView.gameObject.SetActive(false);
            BackWindow.gameObject.SetActive(false);
            // Only the y component is replaced; the steering value in x is kept.
            inputDetected.input = new Vector2(inputDetected.input.x, 0.6f);
       
            iTween.AudioTo(Accel_BGS.gameObject, iTween.Hash("audiosource", Accel_BGS, "volume", 0.9f, "time", 1f));
        }
        if (mi_gearValue == 1 || (mi_gearValue == 1 && FrontBorderCheck.Is_Front == false && BackBorderCheck.Is_Back == true))
        {
            BackView.gameObject.SetActive(false);
            BackWindow.gameObject.SetActive(false);
            inputDetected.input = new Vector2(inputDetected.input.x, 0.3f);
            iTween.AudioTo(Accel_BGS.gameObject, iTween.Hash("audiosource", Accel_BGS, "volume", 0.7f, "time", 1f));
        }
        if (mi_gearValue == 2)
        {
            BackView.gameObject.SetActive(false);
            BackWindow.gameObject.SetActive(false);
            inputDetected.input = new Vector2(inputDetected.input.x, 0);
            iTween.AudioTo(Accel_BGS.gameObject, iTween.Hash("audiosource", Accel_BGS, "volume", 0.4f, "time", 1f));
         
        }

        // Gear 3 and up writes the static ShipController.mSpeed instead of the input vector, so
        // input y keeps its last value.
        if (mi_gearValue >= 3 || (mi_gearValue >= 3 && FrontBorderCheck.Is_Front == true && BackBorderCheck.Is_Back == false))
        {
            print("cam: " + CameraFollow.camviewvalue);
            BackView.gameObject.SetActive(true);
            BackWindow.gameObject.SetActive(true);

            // Reverse is held at 0 instead of -0.5 while the rear border flag is set.
            if (BackBorderCheck.Is_Back == false)
            {
                ShipController.mSpeed = -0.5f;
                iTween.AudioTo(Accel_BGS.gameObject, iTween.Hash("audiosource", Accel_BGS, "volume", 0.4f, "time", 1f));
            }
            else
            {
                ShipController.mSpeed = 0;
            }           
        }
    }
}
