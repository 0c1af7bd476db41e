/*
 * Follows the object tagged Vehicle with a damped chase camera that a single-finger drag can swing
 * around and raise or lower. While islevelFial is set, it circles that object instead. Each
 * LateUpdate first turns the current touch into decaying yaw and height offsets in
 * OnFreeHandModeTouch, then places the camera behind the target using those offsets. The
 * screen-region limits set in Start and Resetcam decide where a drag may begin. The static obj
 * reference lets GameManager switch the orbit state.
 */
using UnityEngine;


	public class CraneCameraControl : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, not Awake, so it is null for any caller that runs before this component's
    /// Start.
    /// </summary>
    public static CraneCameraControl obj;

	public Transform target;
	public float distance;
	public float height;
	/// <summary>
	/// The y value is subtracted from the target's yaw when the camera is placed, swinging the
	/// camera around the target.
	/// </summary>
	public Vector3 rotationOffSet;
	/// <summary>
	/// Both damping values are multiplied by Time.deltaTime to give the Lerp factor, so 3 at 60 fps
	/// closes 5% of the remaining gap per frame.
	/// </summary>
	public float rotationDamping;
	public float heightDamping;

    /// <summary>
    /// When true, LateUpdate orbits the target instead of following it; GameManager sets it on a
    /// level fail and clears it in ResetShip.
    /// </summary>
    public bool islevelFial = false;

	/// <summary>
	/// Screen-space pixel bounds of the region where a drag may start; Start and Resetcam overwrite
	/// the serialized values from the current screen size.
	/// </summary>
	[SerializeField]	private float XTouchSwipeLowerLimit;
	[SerializeField]	private float XTouchSwipeHighrLimit;
	[SerializeField]    private float YTouchSwipeLowerLimit;
	[SerializeField]	private float YTouchSwipeHigherLimit;

	private TouchPhase _touchPhaseInScreen;
	private bool _bIsTouch;
	private Vector3 _touchPosInScreen;

	float mf_TimerForCameraChange;
	float mf_TargetTimerForCameraChange = 1.0f;

	int _icurrentInitialCamera;
    void Awake()
    {
        // Resolves the target before any Start runs; this throws if no active object carries the
        // Vehicle tag, because .transform is read on a null result.
        TargetGet();
    }

	// Use this for initialization
	void Start () {
        obj = this;
		// For a 1920x1080 screen this gives x from 640 to 960 and y from 135 to 972.
		XTouchSwipeLowerLimit = (Screen.width / 3.0f);
		XTouchSwipeHighrLimit = Screen.width - (Screen.width / 2.0f);
		YTouchSwipeLowerLimit = Screen.height / 8.0f;
		YTouchSwipeHigherLimit = Screen.height - (Screen.height / 10.0f);
        islevelFial = false;
    }
    /// <summary>
    /// Re-reads the target from the first active object tagged Vehicle and throws a
    /// NullReferenceException if none exists.
    /// </summary>
    public void TargetGet()
    {
      target = GameObject.FindGameObjectWithTag("Vehicle").transform;
    }

    /// <summary>
    /// Recomputes the drag region for the current screen size and leaves orbit mode, matching what
    /// Start sets.
    /// </summary>
    public void Resetcam()    {
        XTouchSwipeLowerLimit = (Screen.width / 3.0f);
        XTouchSwipeHighrLimit = Screen.width - (Screen.width / 2.0f);
        YTouchSwipeLowerLimit = Screen.height / 8.0f;
        YTouchSwipeHigherLimit = Screen.height - (Screen.height / 10.0f);
        islevelFial = false;
    }
    /// <summary>
    /// Tracks the first touch as a small state machine: Began registers only when no touch is held,
    /// Ended or Canceled only when one is, and Moved or Stationary update the position only while
    /// held.
    /// </summary>
    void CheckForTouch()
	{
		if (Input.touchCount > 0)
		{
			Touch []touch = Input.touches;
		
			if (touch [0].phase == TouchPhase.Began && !_bIsTouch)
			{
				_bIsTouch = true;
				_touchPhaseInScreen = TouchPhase.Began;
			
				_touchPosInScreen = touch [0].position;
			}
			else if ((touch [0].phase == TouchPhase.Canceled || touch [0].phase == TouchPhase.Ended) && _bIsTouch)
			{
				_bIsTouch = false;
				_touchPhaseInScreen = TouchPhase.Ended;
				
				_touchPosInScreen = touch [0].position;
			}
			else if (touch [0].phase == TouchPhase.Moved || touch [0].phase == TouchPhase.Stationary)
			{
				if (_bIsTouch)
				{
					_touchPhaseInScreen = TouchPhase.Moved;
					
					_touchPosInScreen = touch [0].position;
				}
			
			}
		}
	}

    void LateUpdate()
    {
        // Offsets are updated before positioning so that this frame's drag already moves this
        // frame's camera.
        OnFreeHandModeTouch();
        UpdateCameraPositionOnLateUpdateForDriverView();
    }
    void OnFreeHandModeTouch()
	{
        // Any touch count other than exactly one stops the drag, so adding a second finger ends
        // it.
        if (Input.touchCount == 1)
		{
            Touch Tap = Input.GetTouch(0);

            if (Tap.phase == TouchPhase.Began)
            {
                // A drag starts only if the press lies inside the bounds from Start. The check
                // reads Input.mousePosition, which Unity by default fills from the first touch.
                if (Input.mousePosition.x > XTouchSwipeLowerLimit)
                {
                    if (Input.mousePosition.x < XTouchSwipeHighrLimit)
                    {
                        if (Input.mousePosition.y > YTouchSwipeLowerLimit)
                        {
                            if (Input.mousePosition.y < YTouchSwipeHigherLimit)
                            {
                                mv_InitialPos = Tap.position;
                                isSingleTouch = true;
                            }
                        }
                    }
                }
            }

            if (Tap.phase == TouchPhase.Ended || Tap.phase == TouchPhase.Canceled)
            {
                isSingleTouch = false;
			}
		}
		else 
		{
            isSingleTouch = false;
		}

        if (isSingleTouch)
        {
            // This is the per-frame delta, because mv_InitialPos is reset to the current position
            // each frame. The offset therefore follows finger speed, not total drag distance.
            xDiff = Input.mousePosition.x - mv_InitialPos.x;//previous
            yDiff = Input.mousePosition.y - mv_InitialPos.y;//previous

            mv_InitialPos = Input.mousePosition;

            // Near-zero deltas are ignored, so a resting finger leaves the previous offset to
            // decay.
            if (Mathf.Abs(xDiff) > 0.001f)
            {
                xOffset = xDiff * mf_FreeHandResponse;
            }
            if (Mathf.Abs(yDiff) > 0.001f)
            {
                yOffset = yDiff * mf_FreeHandResponse;
            }
        }

        // Decay runs every frame, dragging or not, which makes the movement glide. An offset of 2
        // becomes 1.8, then 1.62, and drops below 0.01 after about 51 frames.
        xOffset *= 0.9f;
        yOffset *= 0.9f;

        // Because the x offset is set back to zero right after this, vertical drag ends up
        // changing only the height, not the pitch.
        rotationOffSet.x -= yOffset;
        rotationOffSet.y -= xOffset;
        rotationOffSet.x = 0;
        height -= yOffset;
        // A positive yOffset (dragging up) lowers the camera; the clamp keeps it 3.5 to 10 units
        // above the target.
        height = Mathf.Clamp(height, 3.5f, 10f);

        rotationOffSet.x = clampAngles(rotationOffSet.x);
        rotationOffSet.y = clampAngles(rotationOffSet.y);
    }
	/// <summary>
	/// Wraps by a single 360 step only when the value is beyond ±360, so 370 becomes 10 and -400
	/// becomes -40; values from -360 to 360 pass unchanged.
	/// </summary>
	float clampAngles(float val)
	{
		if (val > 360)
		{
			val -= 360;
		}
		if (val < -360)
		{
			val += 360;
		}

		return val;
	}

	Vector3 mv_InitialPos = Vector3.zero;

	/// <summary>
	/// Degrees, and height units, per pixel of finger movement: a 20-pixel move in one frame gives
	/// an offset of 2.
	/// </summary>
	[SerializeField]	float mf_FreeHandResponse = 0.1f;

	/// <summary>
	/// Resets the offset on press and release. While the finger moves inside the drag region, it
	/// maps horizontal displacement divided by 10 to a yaw clamped to ±limitOnDirection. A
	/// 150-pixel rightward drag gives x 15 and y 15; a 300-pixel drag gives x 30 and y clamped to
	/// 20.
	/// </summary>
	void OnDriverModeTouch(TouchPhase _phase, Vector3 _touchPos)
	{
		if (_phase == TouchPhase.Began)
		{
			rotationOffSet = Vector3.zero;
			
			_startTouchPoint = _touchPos;
		}

		else if (_phase == TouchPhase.Ended || _phase == TouchPhase.Canceled)
		{
			rotationOffSet = Vector3.zero;
			
			_startTouchPoint = Vector3.zero;
			_currentTouchPoint = Vector3.zero;
		}

		else if (_phase == TouchPhase.Moved)
		{
			// A move outside the region returns early, so the last offset is kept rather than
			// reset.
			if (_touchPos.x < XTouchSwipeLowerLimit ||
				_touchPos.x > XTouchSwipeHighrLimit ||
				_touchPos.y < YTouchSwipeLowerLimit ||
				_touchPos.y > YTouchSwipeHigherLimit)
			{
				return;
			}

			_currentTouchPoint = _touchPos;

			rotationOffSet = _currentTouchPoint - _startTouchPoint;

			rotationOffSet.x = rotationOffSet.x / 10;

			rotationOffSet.y =  Mathf.Clamp (rotationOffSet.x, -limitOnDirection, limitOnDirection);

		}
	}

	float limitOnDirection = 20;

	/// <summary>
	/// Orbit speed in degrees per second after a level fail; 40 completes a full circle in 9
	/// seconds.
	/// </summary>
	int degrees = 40;


	Vector3 _startTouchPoint = Vector3.zero;
	Vector3 _currentTouchPoint = Vector3.zero;

	Vector3 transformEulerAngles;
	bool isSingleTouch;
	float xOffset, yOffset, xDiff, yDiff;

	void UpdateCameraPositionOnLateUpdateForDriverView()
	{
		// Unity's bool conversion is also false for a destroyed object, so a destroyed vehicle
		// stops camera updates instead of throwing.
		if (!(bool)target) 
		{
			return;
		}

		if (islevelFial == false)
		{
			float wantedRotationAngle = target.eulerAngles.y - rotationOffSet.y;
			float wantedRotationnAnglex = target.eulerAngles.x + rotationOffSet.x;
			float wantedHeight = target.position.y + height;

			transformEulerAngles = 	transform.eulerAngles;
			float currentRotationAngle = transformEulerAngles.y;
			float currentRotationAnglex = transformEulerAngles.x;

			float currentHeight = transform.position.y;

			// The height is smoothed toward the target's y plus height, while the horizontal
			// placement is rebuilt each frame.
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

			// LerpAngle takes the short way across the 0/360 seam, so going from 350 to 10 passes
			// through 0 rather than back through 180.
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			currentRotationAnglex = Mathf.LerpAngle(currentRotationAnglex, wantedRotationnAnglex, rotationDamping * Time.deltaTime);

			// Only the smoothed yaw places the camera: it sits distance units behind the target
			// along that heading, at the smoothed height.
			Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

			transform.position = target.position;
			transform.position -= currentRotation * new Vector3(0, 0, distance);


			transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		
			transform.LookAt(target);
		}

		else if (islevelFial == true)
		{

			// Orbit mode rotates around the world up axis through the target, keeping the current
			// distance and height.
			transform.RotateAround(target.position, Vector3.up, degrees * Time.deltaTime);
			transform.LookAt(target);
		
		}

	}

}
