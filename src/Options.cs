using System;
using UnityEngine;

/// <summary>
/// Options screen: sound toggle, instructions overlay and a confirmed reset of all saved progress.
/// </summary>
[Serializable]
public class Options : MonoBehaviour
{
	/* Cached Variables ================================================================ */
	public GUIStyle customAudioOn;
	public GUIStyle customAudioOff;
	public GUIStyle customAudio;
	public GUIStyle back;
	public string[] selStrings = new string[] {"   ", "   "};    /* two string arrays */
	public GUIStyle customOkGUI;
	public GUIStyle customCancelGUI;
	public bool resetMenu;
	public GUIStyle customGroupGUI;
	public GUIStyle reset;
	public bool audioValue;
	public GUIStyle customInstruction;
	public Texture2D texInstruction; /*  2D instruction texture */
	public bool isIns;
	public Texture2D texLoading;
	public AsyncOperation async;
	public float prog;
	public GUIStyle tk;

	/* ============================================================================== */

	public virtual void Start()
	{
		texLoading = (Texture2D) Resources.Load("Texture/BG'S/Loading Icon");
	}

	public virtual void Update()
	{
		// Re-read every frame so the sound button matches the saved setting after any change.
		if (PlayerPrefs.GetInt("SoundDisabled") == 1) customAudio = customAudioOff;
		else customAudio = customAudioOn;
    
	}
    

	public virtual void OnGUI()
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width /1024.0f, Screen.height/600.0f, 1));
        
		if (GUI.Button(new Rect(10, 10, 100, 60), "", back))
		{
            extras.ClickAudio();
			async = Application.LoadLevelAsync ("MainMenu");
		}

		// The reset button is hidden while the confirmation dialog is open.
		if (!resetMenu) if (GUI.Button(new Rect(450, 300, 100, 50), "", reset))
		{
            extras.ClickAudio();
			resetMenu = !resetMenu;
		}

		if (GUI.Button(new Rect(400, 400, 200, 70), "", customInstruction))
		{
            extras.ClickAudio();
			// Opening the instructions also closes any pending reset dialog.
			resetMenu = false;
			isIns = true;    /* instruction is available when button is pressed */
		}

		// The toggle flips the "SoundDisabled" preference; sound off pauses the listener and
		// sound on lets it play.
		if (GUI.Button(new Rect(450, 200, 100, 40), "", customAudio))
			if (PlayerPrefs.GetInt("SoundDisabled") == 1)
		{
			PlayerPrefs.SetInt("SoundDisabled", 0); /*CHANGING AUDIO PREFS TO 0 true or on*/
			AudioListener.pause = false;            /*AUDIO LISTENER PAUSED TO OFF*/
		}
		else
		{
			PlayerPrefs.SetInt("SoundDisabled", 1); /*CHANGING AUDIO PREFS TO 1 false or off*/
			AudioListener.pause = true;          /*AUDIO LISTENER PAUSED TO TRUE*/
		}
		
		if (resetMenu)      /*OPTIONS> DIALOG BOX> VERIFICATION CLICK*/
		{
			// Full-screen box dims the screen behind the confirmation dialog.
			GUI.Box(new Rect(0, 0, 1024, 600), "");
			GUI.BeginGroup(new Rect(370, 240, 600, 400), customGroupGUI);
			// Font size is raised only for the title and restored to 12 so other labels keep their
			// size.
			GUI.skin.label.fontSize = 30;
			GUI.Label(new Rect(40, 10, 900, 300), "Are You Sure?");
			GUI.skin.label.fontSize = 12;
			if (GUI.Button(new Rect(10, 60, 120, 80), "", customOkGUI))
			{
                extras.ClickAudio();
				// Clears every saved preference, which relocks levels 2 to 20, erases stars and
				// shows the back story again.
				PlayerPrefs.DeleteAll();
				resetMenu = false;
			}
			if (GUI.Button(new Rect(140, 60, 120, 80), "", customCancelGUI))
			{
                extras.ClickAudio();
				resetMenu = false;
			}
			GUI.EndGroup();
		}

		if (isIns) /* shows the instructions and clickable button to go back to the options menu */
		{
			GUI.DrawTexture(new Rect(0, 0, 1024, 600),texInstruction);
			if (GUI.Button(new Rect(810, 5, 130, 90), " ", tk))
			{
                extras.ClickAudio();
				isIns = false;
			}
		}

		// Shows the same wrapping loading icon once a scene load has begun.
		if (async != null)
		{
			prog += 0.02f;
			prog %= 3;
			Color localColor = GUI.color;
			localColor.a = prog/3;
			GUI.color = localColor;
			GUI.DrawTexture(new Rect(100+300 * Mathf.FloorToInt(prog), 300, 200, 150), texLoading);
		}
	}
}
