/*
 * Runs the level countdown and draws it with Unity's immediate-mode GUI. ResetTimer sets guiTime
 * from the level number read in Start, and it has to run before the drive starts, because a zero
 * guiTime fails the level on the first frame. OnGUI then subtracts frame time, shows the remainder
 * as minutes and seconds, and blinks it red in the last ten seconds. At zero it stops the timer
 * and sends LevelFail to the GameManager object. Static fields expose the remaining time to other
 * scripts.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour
{
	
public static TimeManager Instance;
public GUISkin TimeSkin;

    
    GameObject GameM;
    
    public static int PresentLvlTyme;
    public static float startTime;
    public static float restSeconds;
    public static int roundedRestSeconds;
    [HideInInspector]
    public int displaySeconds;
    [HideInInspector]
    public int displayMinutes;
    public static bool isnotReset = true;
    private int countDownSeconds;
    public static string text;
    
    GUIStyle myStyle =new GUIStyle();
    Font myFont;  
    
    bool start;
    float timePos;
    
    public static float guiTime;
	public static bool timerfalse;
	
	
    void Start ()
    {
	Instance = this;
	// The level number is read only once, so a later change to GameManager.PresentLevel does not
	// reach ResetTimer.
	PresentLvlTyme = GameManager.PresentLevel;
   ControlFontSize(TimeSkin);
   GameM = GameObject.Find("GameManager");
   timerfalse = false;
    }
	
	public void ResetTimer(){
        startTime = Time.time;
        
		// Sets the seconds allowed for each level. Level 3 gets 270, which shows as 04:30, and any
		// level outside 1 to 20 gets 500.
		switch(PresentLvlTyme)
		{
			case 1 :
            guiTime=180;
			break;
			
			case 2:
				guiTime=300;
			break;
			
			case 3:
				guiTime=270;
			break;
			
			case 4:
				guiTime = 420f;
			break;
			
			case 5:
				guiTime = 480f;
			break;
			
			case 6:
				guiTime = 480f;
			break;
			
			case 7:
				guiTime = 480f;
			break;
			
			case 8:
				guiTime = 480f;
			break;
			
			case 9:
				guiTime = 520f;
			break;
			
			
			case 10:
				guiTime = 540f;
			break;
			
			case 11:
				guiTime = 500;
			break;
			
			
			case 12:
				guiTime = 500;
			break;
			
			case 13:
				guiTime = 500;
			break;
			
			case 14:
				guiTime = 500;
			break;
			
			case 15:
				guiTime = 500;
			break;
			
			case 16:
				guiTime = 500;
			break;
			
			case 17:
				guiTime = 500;
			break;
			
			case 18:
				guiTime = 500;
			break;
			
			case 19:
				guiTime = 500;
			break;
			
			case 20:
				guiTime = 560;
			break;
			
			default:
				guiTime=500;
			break;
		}
		
	}
	
	void IncreaseTime()
	{
		guiTime+=10f;
	}

    public string GetTime()
    {        
        return text;
    }
    
    //If you need the time in seconds use this function
    public float GetTimeFloat()
    {
        return guiTime;
    }
	void TimerFalse()
	{
		timerfalse = true;
	}
    
    void OnGUI()
    {
       // Nothing is counted or drawn while the game is paused, before both the game and the drive
       // have started, or after the level has failed.
       if(Time.timeScale==0)
		return;
		
		if(GameManager.Is_GameStart==false || GameManager.Is_DriveStart==false)
		return;
		
        if(StaticVariables.sv_levelFailed==true)
		return;
               
        GUI.skin=TimeSkin;
        
		if(timerfalse==false)
		{
		 // The countdown pauses while help is shown. OnGUI runs once for each GUI event, so the time
		 // is counted on the repaint alone, which comes once a frame.
		 if(PlayerPrefs.GetString("HelpShowing")!="true")
		 {
         //calculating the seconds and miliseconds of rest time.
         if(Event.current.type==EventType.Repaint) guiTime -= Time.deltaTime;
         // countDownSeconds stays 0, so restSeconds is just the negative of guiTime, and the Abs
         // calls turn it positive again. For example, guiTime 125.3 gives -125.3, its ceiling is
         // -125, and that yields 2 minutes and 5 seconds, shown as 02:05.
         restSeconds = countDownSeconds - guiTime;
         
         roundedRestSeconds = Mathf.CeilToInt(restSeconds);

         displaySeconds = Mathf.Abs(roundedRestSeconds % 60);
         displayMinutes = Mathf.Abs(roundedRestSeconds / 60);
         
         GUI.color = Color.white; //default
       text =  string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
	   // From 00:10 down, the label turns red on even seconds only, so it blinks once a second.
	   if(displayMinutes<=0 && displaySeconds<=10){
	    if(displaySeconds%2==0)
		GUI.color = Color.red;
	   }
           
	    // The label's position and size scale with the screen, so it keeps its place at any
	    // resolution.
	    GUI.Label(new Rect(Screen.width/12f,Screen.width/55f,Screen.width/3,Screen.height/3),text);
   
            
            
			// Clamping to zero and setting timerfalse closes the whole counting block, so
			// LevelFail is sent only once.
			if(guiTime<=0)
            {  
               countDownSeconds = 0;
               restSeconds = 00.00f;
               guiTime       = 0.0f;
               timerfalse = true;
               GameM.SendMessage("LevelFail"); 
            }
           }
        }

    }

    /// <summary>
    /// Both branches set the same size, screen width divided by 32 in integer division. For
    /// example, a screen 1280 wide gives 40.
    /// </summary>
    void ControlFontSize(GUISkin gSkin)
    {
         if(Screen.width>1024)
            {
			     gSkin.label.fontSize = (Screen.width/32);
                 gSkin.box.fontSize = (Screen.width/32);
            }
            else
            {
			   gSkin.label.fontSize = (Screen.width/32);
               gSkin.box.fontSize = (Screen.width/32);
            }
    }
}
