/*
 * On start, sends this object along the path named Airoplane1 over fifteen seconds using iTween.
 */
using UnityEngine;

public class AiroplaneMove1 : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
        iTween.MoveTo(this.gameObject, iTween.Hash("path", iTweenPath.GetPath("Airoplane1"), "time", 15f));

	}
	

	
}
