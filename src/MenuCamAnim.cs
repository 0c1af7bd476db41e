/*
 * Moves the menu camera between three preset spots while keeping it aimed at the object tagged
 * Vehicle. Update eases the camera toward the current target camPos. The public methods switch
 * that target and use timed Invokes to move on: Sett_Pos goes to the settings spot, Main_Pos
 * follows 15 s later, and LvlSel_Pos 10 s after that.
 */
using UnityEngine;

public class MenuCamAnim : MonoBehaviour {
	public static MenuCamAnim Instance;
	GameObject View;

	GameObject camPos;
	public GameObject FirstCamPos;
	public GameObject SecCamPos;
	public GameObject SettCamPos;




	void Start()
	{
		Instance = this;
		View = GameObject.FindGameObjectWithTag ("Vehicle").gameObject;
		camPos = SecCamPos;


	}
	void setValue(float val)
	{
		Camera.main.fieldOfView=val;
	}


	void Zoom_Cam()
	{
		// Tweens the field of view to 45 over 2 s through setValue, while the camera turns to y
		// 380 and then hands over to Main_Pos.
		iTween.ValueTo (this.gameObject, iTween.Hash ("from", Camera.main.fieldOfView, "to", 45, "onupdate", "setValue", "time", 2.0f));
		iTween.RotateTo(this.gameObject, iTween.Hash("y",380,"time",2,"delay",0,"easeType",iTween.EaseType.linear,"oncomplete","Main_Pos","oncompletetarget",this.gameObject));
	}


	void Update()
	{
		HandCamera ();
	}
	
	void HandCamera()
	{
		// Each frame covers deltaTime/7 of the remaining gap, about 0.24 % at 60 fps, so the
		// camera closes in slowly and never snaps.
		transform.position = Vector3.Lerp (transform.position, camPos.transform.position, Time.deltaTime / 7);
		transform.rotation = Quaternion.Slerp (transform.rotation, camPos.transform.rotation,Time.deltaTime);
		// LookAt runs last, so the camera's final facing always points at the vehicle.
		transform.LookAt (View.transform.position);
	}
	void Main_Pos()
	{
		camPos = FirstCamPos;
		Invoke ("LvlSel_Pos", 10);
	}

	
	public void LvlSel_Pos()
	{
		// A view chosen by the user drops the other view's pending move.
		CancelInvoke ("Main_Pos");
		camPos = SecCamPos;
	}

	public void Sett_Pos()
	{
		// A pending return to the level-select spot would cut the settings view short, so it is
		// cancelled.
		CancelInvoke ("LvlSel_Pos");
		camPos = SettCamPos;
		Invoke ("Main_Pos", 15);
	}

}
