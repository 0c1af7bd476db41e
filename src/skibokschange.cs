/*
 * Sets the camera's skybox from the static world number at start and again whenever Greet is
 * called. Worlds 1 to 3 pick themes[0] to themes[2], and any other value falls back to themes[0].
 * To change the sky, set world first and then call Greet.
 */
using UnityEngine;

public class skibokschange : MonoBehaviour {
public static skibokschange Instance;
public static int world = 1;
private Material boxe;
public Material[] themes;
	// Use this for initialization
	void Start () {
	boxe = GetComponent<Camera>().GetComponent<Skybox>().material;
	
	Greet();
	}
	
	public void Greet()
	{
		switch(world)
		{
		case 1 :
	 boxe = themes[0];
	 GetComponent<Camera>().GetComponent<Skybox>().material = boxe;
	 break;
	 case 2 :
	 boxe = themes[1];
	  GetComponent<Camera>().GetComponent<Skybox>().material = boxe;
	 break;
	 case 3 :
	 boxe = themes[2];
	  GetComponent<Camera>().GetComponent<Skybox>().material = boxe;
	 break;
	 
	 default:
	 boxe = themes[0];
	 GetComponent<Camera>().GetComponent<Skybox>().material = boxe;
	 break;
	 }
	}
}
