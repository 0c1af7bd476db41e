/*
 * Follows a target from behind at a set distance and height. It smooths yaw and height each frame,
 * so the camera trails the target's turns and climbs rather than copying them.
 */
using UnityEngine;

public class MenuCamForShip : MonoBehaviour {
	public Transform target;
	public float distance=15.0f;
	public float height = 5.0f;
	public float heightDamping = 3.0f;
	public float rotationDamping = 3.0f;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(target)
		{
			
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeingt = target.position.y + height;
			float CurrentRotationAngle = transform.eulerAngles.y;
			float CurrentHeight= transform.position.y;
			// LerpAngle takes the short way across 0/360; with damping 3 at a deltaTime of 0.02
			// the camera covers 6 % of the gap, so a 90° gap closes by 5.4° this frame.
			CurrentRotationAngle = Mathf.LerpAngle (CurrentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			CurrentHeight= Mathf.Lerp (CurrentHeight, wantedHeingt, heightDamping * Time.deltaTime);

			Quaternion CurrentRotation = Quaternion.Euler (0, CurrentRotationAngle, 0);

			Vector3 wantedPos = target.position;
			// Backing off along the smoothed yaw puts the camera distance units behind the target,
			// 15 by default.
			wantedPos -= CurrentRotation * Vector3.forward * distance;
			// The smoothed height replaces the offset's y, so at rest the camera sits at target y
			// plus 5.
			wantedPos.y = CurrentHeight;
			transform.position = wantedPos;
			transform.LookAt (target);
		}
	}
}
