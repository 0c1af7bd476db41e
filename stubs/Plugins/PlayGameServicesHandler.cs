// Stand-in for the game-services sign-in, achievements and leaderboard: it keeps the best score it
// was given and shows nothing.
using UnityEngine;

public class PlayGameServicesHandler : MonoBehaviour
{
	public static PlayGameServicesHandler Instance;
	public long bestScore;

	void Awake()
	{
		Instance = this;
	}

	public void PushScoreToLeaderBoard(long score)
	{
		if (score > bestScore)
			bestScore = score;
		Debug.Log("GameServices: score " + score);
	}

	public void ShowAcheivements()
	{
		Debug.Log("GameServices: achievements");
	}

	public void ShowLeaderBoard(string id)
	{
		Debug.Log("GameServices: leaderboard " + id);
	}
}
