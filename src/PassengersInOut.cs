/*
 * Walks three tagged passenger groups, one per stop, into and out of the vehicle with iTween.
 * Awake caches the Vehicle-tagged object and the groups. GoIntoShip turns a group, walks it to a
 * point in the vehicle's local space and parents it there, and each walk's completion calls
 * MensAbsent to hide the group. BackFromShip reactivates the group through MensPresent and walks
 * it out. Stop numbers 0, 1 and 2 select Chars, Chars1 and Chars2, and any other value does
 * nothing.
 */
using UnityEngine;

public class PassengersInOut : MonoBehaviour {

    GameObject Player;
    public GameObject[] Chars;
    public GameObject[] Chars1;
    public GameObject[] Chars2;

    public static PassengersInOut Instance;

    void Awake()
    {
        Instance = this;
        
        // Throws if no object is tagged Vehicle, because .gameObject is read from the null result.
        Player = GameObject.FindGameObjectWithTag("Vehicle").gameObject;
        // A tag with no scene objects yields an empty array, so that stop's loops below simply do
        // nothing.
        if (GameObject.FindGameObjectsWithTag("Passenger") != null)
        {
            Chars = GameObject.FindGameObjectsWithTag("Passenger");
        }
                
        if (GameObject.FindGameObjectsWithTag("Passenger_stop2") != null)
        {
            Chars1 = GameObject.FindGameObjectsWithTag("Passenger_stop2");
        }

        if (GameObject.FindGameObjectsWithTag("Passenger_stop3") != null)
        {
            Chars2 = GameObject.FindGameObjectsWithTag("Passenger_stop3");
        }
    }
	// Use this for initialization
	void Start () {
	
	}
    public void GoIntoShip(int stopNo = 0)
    {
        // i advances with k, so the delay (k + i) / 6 equals k / 3: passengers 0, 1 and 2 set off
        // at 0, 0.33 and 0.67 s, and each walks for 6.75 s.
        float i = 0;
        if (stopNo == 0)
        {
            for (int k = 0; k < Chars.Length; k++)
            {
                iTween.RotateTo(Chars[k].gameObject, iTween.Hash("x", 0.0f, "y", 270f, "z", 0.0f, "time", 0f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear));
                // Each finished walk calls MensAbsent with this stop number, so the first arrival
                // at 6.75 s hides the whole group, including any passengers still walking.
                iTween.MoveTo(Chars[k].gameObject, iTween.Hash("x", -0.5f, "y", 1.5f, "z", -7.6f, "time", 6.75f, "delay", (k + i) / 6.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "MensAbsent", "oncompleteparams", 0, "oncompletetarget", gameObject));
                i++;
                // With islocal set, the targets are local coordinates, so parenting to the vehicle
                // makes them a point inside it and carries the group along with it.
                Chars[k].gameObject.transform.parent = Player.transform;
            }
        }
        else if (stopNo == 1)
        {
            for (int k = 0; k < Chars1.Length; k++)
            {
                iTween.RotateTo(Chars1[k].gameObject, iTween.Hash("x", 0.0f, "y", 270f, "z", 0.0f, "time", 0f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear));
                // Stops 1 and 2 share a lower target than the one stop 0 uses.
                iTween.MoveTo(Chars1[k].gameObject, iTween.Hash("x", -0.5f, "y", 0.5f, "z", -8.0f, "time", 6.75f, "delay", (k + i) / 6.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "MensAbsent", "oncompleteparams", 1, "oncompletetarget", gameObject));
                i++;
                Chars1[k].gameObject.transform.parent = Player.transform;
            }
        }
        else if (stopNo == 2)
        {
            for (int k = 0; k < Chars2.Length; k++)
            {
                iTween.RotateTo(Chars2[k].gameObject, iTween.Hash("x", 0.0f, "y", 270f, "z", 0.0f, "time", 0f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(Chars2[k].gameObject, iTween.Hash("x", -0.5f, "y", 0.5f, "z", -8.0f, "time", 6.75f, "delay", (k + i) / 6.0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "MensAbsent", "oncompleteparams", 2, "oncompletetarget", gameObject));
                i++;
                Chars2[k].gameObject.transform.parent = Player.transform;
            }
        } 
    }
    public void BackFromShip(int StopNo = 0)
    {
        Debug.Log(">>>>>>>>>>>>>>>>> BackFrom SHip");
        // Reactivates the group before tweening, since MensAbsent left it inactive and inactive
        // objects do not update.
        MensPresent(StopNo);
        // i is incremented before each MoveTo, so the delay (m + 2 + i) / 8 is (2m + 3) / 8:
        // 0.375, 0.625 and 0.875 s for the first three.
        float i = 0;
        if (StopNo == 0)
        {
            for (int m = 0; m < Chars.Length; m++)
            {
                // Turns to 90 degrees, opposite boarding's 270. No completion callback is set and
                // the parent is left unchanged, so the group stays visible and attached.
                iTween.RotateTo(Chars[m].gameObject, iTween.Hash("x", 0.0f, "y", 90f, "z", 0.0f, "time", 0f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear));
                i++;
                iTween.MoveTo(Chars[m].gameObject, iTween.Hash("x", 7f, "y", 1.0f, "z", -8.0f, "time", 6.5f, "delay", (m + (2 + i)) / 8.0f, "islocal", true, "easetype", iTween.EaseType.linear));
            }
        }
        else if (StopNo == 1)
        {
            for (int m = 0; m < Chars1.Length; m++)
            {
                iTween.RotateTo(Chars1[m].gameObject, iTween.Hash("x", 0.0f, "y", 90f, "z", 0.0f, "time", 0f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear));
                i++;
                iTween.MoveTo(Chars1[m].gameObject, iTween.Hash("x", 7f, "y", 0.774f, "z", -8.5f, "time", 6.5f, "delay", (m + (2 + i)) / 8.0f, "islocal", true, "easetype", iTween.EaseType.linear));
            }
        }
        else if (StopNo == 2)
        {
            for (int m = 0; m < Chars2.Length; m++)
            {
                iTween.RotateTo(Chars2[m].gameObject, iTween.Hash("x", 0.0f, "y", 90f, "z", 0.0f, "time", 0f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear));
                i++;
                iTween.MoveTo(Chars2[m].gameObject, iTween.Hash("x", 7f, "y", 0.774f, "z", -8.5f, "time", 6.5f, "delay", (m + (2 + i)) / 8.0f, "islocal", true, "easetype", iTween.EaseType.linear));
            }
        }       
    }


    public void MensAbsent(int StopNo = 0)
    {
        // Only this group has its running tweens stopped before being deactivated.
        if (StopNo == 0)
        {
            for (int k = 0; k < Chars.Length; k++)
            {
                iTween.Stop(Chars[k]);
                Chars[k].gameObject.SetActive(false);
            }
        }
        else if (StopNo == 1)
        {
            for (int k = 0; k < Chars1.Length; k++)
            {
                Chars1[k].gameObject.SetActive(false);
            }
        }
        else if (StopNo == 2)
        {
            for (int k = 0; k < Chars2.Length; k++)
            {
                Chars2[k].gameObject.SetActive(false);
            }
        }
    }

    public void MensPresent(int StopNo = 0)
    {
        Debug.Log(StopNo + ">>>>>>>>>>>>>>>>> MensPresent");
        if (StopNo == 0)
        {
            for (int k = 0; k < Chars.Length; k++)
            {
                Chars[k].gameObject.SetActive(true);
                Debug.Log(StopNo + ">>>>>>>>>>>>>>>>> Chars true");
            }
        }
        else if (StopNo == 1)
        {
            for (int k = 0; k < Chars1.Length; k++)
            {
                Chars1[k].gameObject.SetActive(true);
            }
        }
        else if (StopNo == 2)
        {
            for (int k = 0; k < Chars2.Length; k++)
            {
                Chars2[k].gameObject.SetActive(true);
            }
        }
    }
}
