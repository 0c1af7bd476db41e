/*
 * Types a result message into the attached Text one character at a time. Start clears the label
 * and waits Startdelay seconds. Startnow then picks the message from the star, hit and timer flags
 * and schedules Strconcact, which appends one character every letterspeed seconds until the
 * message ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnStartText : MonoBehaviour {

    public float Startdelay;

    public string mytext;
    private char[] Mytextis;

    private int i;
    private string str;
    public float letterspeed = 0.1f;
    // Use this for initialization
    void Start()
    {
        GetComponent<Text>().text = string.Empty;
        Invoke("Startnow", Startdelay);
    }

    void Startnow()
    {
        // Scheduled before mytext is chosen; it runs on a later frame, after this method has set
        // the text.
        Invoke("Strconcact", letterspeed);

		// A hit while time remains shows the hit message whatever the stars. Time-up shows only
		// without a hit. The stars message needs neither a hit nor a time-up.
		if (!GameManager.AllStarsCollected && !Trig_LC.IsHit && !TimeManager.timerfalse)  {
			mytext = "All Stars are not Collected!".ToString ();
		} else if ( Trig_LC.IsHit && !TimeManager.timerfalse && !GameManager.AllStarsCollected
				    || Trig_LC.IsHit && !TimeManager.timerfalse && GameManager.AllStarsCollected) {
			mytext = "Avoid Hitting Opponent Ships!".ToString ();
		} else if ( TimeManager.timerfalse && !Trig_LC.IsHit && !GameManager.AllStarsCollected
				   || TimeManager.timerfalse && !Trig_LC.IsHit && GameManager.AllStarsCollected) {
			mytext = "TimeUp! You can Do Better.".ToString ();
		}
        Mytextis = mytext.ToCharArray();
		Debug.Log ("Morgan::" + Mytextis);
    }

    void Strconcact()
    {
        if (i < mytext.Length)
        {
            str = str + Mytextis[i];
            GetComponent<Text>().text = str;
            i++;
            Invoke("Strconcact", letterspeed);
        }
    }
}
