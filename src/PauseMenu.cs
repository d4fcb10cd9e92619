/*
 * Draws an in-game pause button and, while the static isPaused flag is set, a full-screen overlay
 * with resume, retry and main-menu buttons. Game time is driven from OnGUI: timeScale is 0 on
 * every pass while paused and 1 otherwise. Clearing isPaused therefore resumes time on the next
 * GUI pass.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseMenu : MonoBehaviour
{
	/* Cached Variables ================================================================ */
	[NonSerialized]
		public static bool isPaused;
	[NonSerialized]
		public static int guiDept = 2;
	private Texture texPauseBG;
	public GUIStyle customResume;
	public GUIStyle customRetry;
	public GUIStyle customMenu;
	public GUIStyle customPause;

	/* ============================================================================== */
	public virtual void Start()
	{
		isPaused = false;
		texPauseBG = (Texture) Resources.Load("Texture/BG'S/Pause Menu/Pause");
	}

	public virtual void Update(){}

	public virtual void OnGUI()
	{
		/*===SET VALUES UP===*/
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width /1024.0f, Screen.height/600.0f, 1));
		// guiDept is static, so one depth value serves every instance when overlapping OnGUI
		// layers are ordered.
		GUI.depth = guiDept;
		GUI.color = new Color(1, 1, 1, 0.8f); 

		if (GUI.Button(new Rect(0, 50, 120, 100), "", customPause))
			isPaused = true;  /*IN-GAME BUTTON*/
		
		GUI.color = new Color(1, 1, 1, 1); 
		
		if (isPaused)
		{
			Time.timeScale = 0;
			GUI.Box(new Rect(0, 0, 1024, 600), " GAME PAUSED ");
			GUI.DrawTexture(new Rect(0, 0, 1024, 600), texPauseBG);
			
			if (GUI.Button(new Rect(0, 380, 280, 120), "", customResume)) isPaused = false; /* GUI 1 */
			
			if (GUI.Button(new Rect(370, 380, 280, 120), "", customRetry))     /* GUI 2 */
			{
				isPaused = false;
				// Retry loads the scene named by the level number chosen in LevelMenu, e.g. index
				// 3 loads scene "3".
				Application.LoadLevel (LevelMenu.index.ToString());
			}
			
			if (GUI.Button(new Rect(744, 380, 280, 120), "", customMenu))      /* GUI 3 */
			{
				isPaused = false;
				// The main menu has no pause menu to set the time back, so it is set here.
				Time.timeScale = 1;
				Application.LoadLevel ("MainMenu");
			}
		}
		else Time.timeScale = 1;
	}
}
