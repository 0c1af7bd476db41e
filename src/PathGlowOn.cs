/*
 * At startup, gathers the tagged path objects, reorders them by name and leaves only Path1 active.
 */
using UnityEngine;

public class PathGlowOn : MonoBehaviour {
	public static PathGlowOn PathGlowScript;
	public GameObject[] pathArray;

	private void Start () {
		PathGlowScript = this;
		pathArray = GameObject.FindGameObjectsWithTag("Path");
		for (int i = 0; i < pathArray.Length; i++) {
			// The tag search only sizes the array; slot i becomes Path(i+1), so index 0 holds
			// Path1.
			pathArray[i] = GameObject.Find("Path" + (i+1));
		}
		for (int i = 0; i < pathArray.Length; i++) {
			pathArray[i].gameObject.SetActive(false);
			if (pathArray[i].gameObject.name == "Path1"){
				pathArray[i].gameObject.SetActive(true);
			}
		}
	}

	private void Update () {
	}
}
