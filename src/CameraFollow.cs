using UnityEngine;

/// <summary>
/// Holds the current camera view: 4 is the door view, 2 the pilot view.
/// </summary>
public class CameraFollow : MonoBehaviour {
    public static int camviewvalue;
}
