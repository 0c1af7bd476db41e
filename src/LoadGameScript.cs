/*
 * Shows a loading screen that loads the scene named in StaticVariables.sv_LoadScene in the
 * background, starting two seconds after Start. Activation of that scene is held back at first.
 * Update mirrors the load progress in a shader property and a percent label, and lets the new
 * scene activate once progress reaches 0.85.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
public class LoadGameScript : MonoBehaviour 
{
	public static string levelName=string.Empty;

	private  int  PercentageVale;

	AsyncOperation _async;


	bool ChangeScene;
	float timerVal;

	float targeTimer=1f;


	[SerializeField] Text _loadingText;
	[SerializeField] Material _ProgressBar;


	[SerializeField]bool IsRestMenuAnimation;



	void Start () 
	{
		ChangeScene = false;
		timerVal = 0;
		_loadingText.text = "Loading 0 %";
		// Loading starts 2 s after Start, so the screen stays at 0 % for at least that long.
		Invoke("LoadNextScene",2.0f);
		_ProgressBar.SetInt ("_Progress",0);
		PlayerPrefs.SetInt("ISFromLoadingPage",0);
		levelName = StaticVariables.sv_LoadScene;
	}

	private IEnumerator loadLEvelTest()
	{
		// An empty scene name leaves _async null, so Update never switches scenes.
		if (levelName == string.Empty) {
			yield break;
		}
		_async = Application.LoadLevelAsync (levelName);
		// While activation is held back, Unity stops progress at 0.9, so the 0.85 test in Update
		// is what lets the load finish.
		_async.allowSceneActivation = false;
		yield return _async;
	}
	void LoadNextScene()
	{
		StartCoroutine (loadLEvelTest ());
	}

	void Update()
	{
		
		if(!ChangeScene)
		{
			if(_async!=null)
			{
				if (_async.progress >= 0.85f) {
					_async.allowSceneActivation = true;
					// ChangeScene ends all further progress updates once activation is allowed.
					ChangeScene = true;
				} 

				_ProgressBar.SetFloat ("_Progress", _async.progress);

				// Progress 0.9 reads Loading 90 %.
				_loadingText.text = "Loading " + ((int)(_async.progress * 100)).ToString () + " %";
			}
		}
	}
}
