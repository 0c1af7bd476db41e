// Stand-in for the social sharing service: sharing writes one line and posts nothing.
using UnityEngine;

public class FacebookHandler : MonoBehaviour
{
	public static FacebookHandler Instance;

	void Awake()
	{
		Instance = this;
	}

	public void Share()
	{
		Debug.Log("Facebook: share");
	}
}
