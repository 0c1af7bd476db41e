/*
 * Shows a weather effect for the selected level one second after start. The first child holds rain
 * and the second holds snow, and both start hidden. Level 6 gets rain, levels 9 and 10 get snow,
 * and any other level gets neither.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EffectsInLevel : MonoBehaviour {
    private GameObject mg_rain;
    private GameObject mg_snow;
	// Use this for initialization
	void Start () {
        // Needs at least two children in this order; GetChild throws otherwise.
        mg_rain = transform.GetChild(0).gameObject;
        mg_rain.SetActive(false);
        mg_snow = transform.GetChild(1).gameObject;
        mg_snow.SetActive(false);
        StartCoroutine(Rain_Call(1));
    }
    IEnumerator Rain_Call(int _delay)
    {
        yield return new WaitForSeconds(_delay);
        RainControll();
        
    }
    public void RainControll()
    {
        if (StaticVariables.my_levelSelected == 6)
        {
            mg_rain.SetActive(true);
     
        }
        else if(StaticVariables.my_levelSelected==9|| StaticVariables.my_levelSelected == 10)
        {
            mg_snow.SetActive(true);
        }
    }
}
