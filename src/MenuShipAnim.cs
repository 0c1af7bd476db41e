/*
 * Loops a menu object between two poses with iTween for as long as the component lives. Start
 * begins two rotations and a move within 0.2 s of each other, then calls LeanBack at once.
 * LeanBack and LeanFront then schedule each other by Invoke. The back pose is rotation (351.06,
 * 153.65, 9.72) at local y 0.24; the front pose is rotation (351.06, 155.26, 357.8) at local y
 * -1.9 and z 1.3.
 */
using UnityEngine;

public class MenuShipAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	
		iTween.RotateTo (this.gameObject, iTween.Hash ("x", 351.06f,
		                                               "y", 153.6526f,
		                                               "z", 9.72f,
		                                               "time", 0.5f,
		                                               "delay",0f,
		                                               "islocal", true,
		                                               "easeType", iTween.EaseType.linear));
		
		iTween.RotateTo (this.gameObject, iTween.Hash ("x", 351.06f,
		                                              "y", 155.26f,
		                                              "z", 357.8f,
		                                              "time", 0.75f,
		                                              "delay",0.2f,
		                                              "islocal", true,
		                                              "easeType", iTween.EaseType.linear));
		iTween.MoveTo (this.gameObject, iTween.Hash ("x", 1.88f,
		                                             "y", -1.9f,
		                                             "z", 1.82f,
		                                             "time", 2f,
		                                             "delay",0.2f,
		                                             "islocal", true,
		                                             "easeType", iTween.EaseType.linear));



		// LeanBack's tweens are delayed 2 s, so they begin after Start's own tweens have run.
		LeanBack ();
	}

	/// <summary>
	/// Its tweens start after 1.5 s, and the rotation ends at 6.5 s. LeanBack is invoked at 5 s
	/// with its own 2 s delay, so the back pose begins at 7 s, after this rotation has finished.
	/// </summary>
	void LeanFront()
	{
		iTween.RotateTo (this.gameObject, iTween.Hash ("x", 351.06f,
		                                               "y", 155.26f,
		                                              "z", 357.8f,
		                                              "time", 5f,
		                                              "delay",1.5f,
		                                              "islocal", true,
		                                              "easeType", iTween.EaseType.linear));
		
		iTween.MoveTo (this.gameObject, iTween.Hash ("x", 1.88f,
		                                             "y", -1.9f,
		                                             "z", 1.3f,
		                                             "time", 3f,
		                                             "delay",1.5f,
		                                             "islocal", true,
		                                             "easeType", iTween.EaseType.linear));
		Invoke ("LeanBack", 5f);
	}
	/// <summary>
	/// Its tweens run from 2 s to 4 s. LeanFront is invoked at 2 s and starts at 3.5 s, so the two
	/// overlap for 0.5 s. One full back-and-front cycle takes 7 s.
	/// </summary>
	void LeanBack()
	{
		iTween.RotateTo (this.gameObject, iTween.Hash ("x", 351.06f,
		                                               "y", 153.6526f,
		                                               "z", 9.72f,
		                                               "time", 2f,
		                                               "delay",2f,
		                                               "islocal", true,
		                                               "easeType", iTween.EaseType.linear));
		
		iTween.MoveTo (this.gameObject, iTween.Hash ("x", 1.88f,
		                                             "y", 0.24f,
		                                             "z", 1.82f,
		                                             "time", 2f,
		                                             "delay",2f,
		                                             "islocal", true,
		                                             "easeType", iTween.EaseType.linear));
		
		Invoke ("LeanFront", 2f);
	}


}
