/*
 * Cycles the camera's skybox through the themes materials, five seconds each. themes[0] is shown
 * once at start, then themes[1] to themes[3] repeat forever through Invoke calls that chain into
 * each other. The themes array needs at least four entries.
 */
using UnityEngine;

public class changeskibox : MonoBehaviour {
private Material boxe;
public Material[] themes;
	// Use this for initialization
	void Start () {
	 boxe = themes[0]; 
	 GetComponent<Camera>().GetComponent<Skybox>().material = boxe;
	 Invoke("onetheme",5f);
	}
	void onetheme()
	{
		boxe = themes[1]; 
	    GetComponent<Camera>().GetComponent<Skybox>().material = boxe;
		Invoke("twotheme",5f);
	}
	
	void twotheme()
	{
		boxe = themes[2]; 
	    GetComponent<Camera>().GetComponent<Skybox>().material = boxe;
		Invoke("threetheme",5f);
	}
	
	void threetheme()
	{
		boxe = themes[3]; 
	    GetComponent<Camera>().GetComponent<Skybox>().material = boxe;
		Invoke("onetheme",5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
