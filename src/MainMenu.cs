/*
 * Main menu drawn with immediate-mode GUI. Its buttons play a click, then async-load the level
 * menu, options or credits scene, or quit. A loading icon shows once a load starts.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenu : MonoBehaviour
{
	/* Cached Variables ================================================================ */
	public GUIStyle newagame;
	public GUIStyle options;
	public GUIStyle quit;
	public GUIStyle credits;
	public float prog;
	public AsyncOperation async;
	public Texture2D texLoading;
	
	public virtual void Start()
	{
		texLoading = (Texture2D) Resources.Load("Texture/BG'S/Loading Icon");
	}

	public virtual void Awake()
	{
	}

	public virtual void OnGUI()
	{
		// The layout is authored for 1024x600 and stretched to the real screen, e.g. 2048x1200
		// doubles every rect.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width /1024.0f, Screen.height/600.0f, 1));
		
		if (GUI.Button(new Rect(120, 300, 150, 80), "", newagame))
		{
            extras.ClickAudio();
			async = Application.LoadLevelAsync ("LevelMenu");
		}
		
		if (GUI.Button(new Rect(450, 300, 150, 80), "", options))
		{
            extras.ClickAudio();
			async = Application.LoadLevelAsync ("Options");
		}
		
		if (GUI.Button(new Rect(780, 300, 150, 80), "", quit))
		{
            extras.ClickAudio();
			Application.Quit();
		}

		if (GUI.Button(new Rect(450, 400, 150, 80), "", credits))
		{
            extras.ClickAudio();
			async = Application.LoadLevelAsync ( "Credits" );
		}

		if (async != null)
		{
			// prog grows 0.02 per OnGUI call and wraps at 3, so alpha ramps 0 to 1 while x steps
			// 100, 400, 700.
			prog += 0.02f;
			prog %= 3;
			Color localColor = GUI.color;
			localColor.a = prog / 3;
			GUI.color = localColor;
			GUI.DrawTexture (new Rect (100 + 300 * Mathf.FloorToInt (prog), 300, 200, 150), texLoading);
		}
	}
}
