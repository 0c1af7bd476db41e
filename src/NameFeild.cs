/*
 * Edits a player name with the touch-screen keyboard and mirrors it into two Text labels every
 * frame. Start loads the saved "DriverName", then opens a keyboard and hides it. OnkeyButtons
 * reopens the keyboard with empty text. OnGUI copies the keyboard text into StringToEdit and, once
 * the keyboard reports done, either saves it or restores the saved name.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using UnityEngine.UI;

public class NameFeild : MonoBehaviour {

	/// <summary>
	/// Set in Start so other scripts can reach the live instance.
	/// </summary>
	public static NameFeild myScript;
	private int maxCharacters=10;
	public bool done;
	public Text Name;
	public Text NameMain;
	private string textField  = "Player";
	private bool textFieldEnabled = true;
	public GUIStyle NewSkin=new GUIStyle();
	private Rect position = new Rect(20, 20, 200, 30);
	public string StringToEdit;
	private TouchScreenKeyboard keyboard;
	private string Temp_Str;
	private bool Is_KeyBoardShow;
	private Regex regularExpression = new Regex("^[a-zA-Z0-9_]*$");
	private char[] newLine = "\n\r".ToCharArray();


	// Use this for initialization
	void Start () {
		myScript=this;
		StringToEdit=PlayerPrefs.GetString("DriverName");
		Is_KeyBoardShow=true;
		keyboard = TouchScreenKeyboard.Open( StringToEdit, TouchScreenKeyboardType.Default) ;
		keyboard.active=false;

	}

	
	// Update is called once per frame
	void Update () {

		Name.text = string.Empty+StringToEdit;
		NameMain.text = string.Empty+StringToEdit;
	}

	void OnMouseDown()
	{
	}

	void OnGUI()
	{
		// Input is copied only while the keyboard holds at most maxCharacters (10), so typing past
		// 10 is not taken and deleting back to 10 is.
		if (keyboard.text.Length<=maxCharacters)
		{
			StringToEdit=keyboard.text;
		}
		// An empty submission restores the saved name instead of storing an empty one.
		if (keyboard.done == true && keyboard.text==string.Empty )
		{
			StringToEdit=PlayerPrefs.GetString("DriverName");
		}
		else if (keyboard.done == true)
		{
			PlayerPrefs.SetString("DriverName", StringToEdit);
		}

	}
	/// <summary>
	/// Clears the shown name and the buffer, so OnGUI starts copying from an empty keyboard.
	/// </summary>
	public void OnkeyButtons()
	{
		keyboard = TouchScreenKeyboard.Open( StringToEdit, TouchScreenKeyboardType.Default) ;
		keyboard.text=string.Empty;
		StringToEdit=string.Empty;
		Name.text=string.Empty;
		print("Keyboard Open");
	}

}
