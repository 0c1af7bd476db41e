/*
 * Rocks the object about its local x axis between 2 and -2 degrees, each tween taking three
 * seconds. LeanFront and LeanBack invoke each other, so the sway never stops.
 */
using UnityEngine;

public class shipanim : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        LeanFront();
    }

    void LeanFront()
    {
        iTween.RotateTo(gameObject, iTween.Hash("x", 2f, "time", 3f, "delay", 0f,  "islocal", true,  "easeType", iTween.EaseType.linear));
        Invoke("LeanBack", 3f);
    }

    void LeanBack()
    {
        iTween.RotateTo(gameObject, iTween.Hash("x", -2f, "time", 3f, "delay", 0f,  "islocal", true,  "easeType", iTween.EaseType.linear));
        Invoke("LeanFront", 3f);
    }

}
