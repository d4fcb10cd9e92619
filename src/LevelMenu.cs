using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LevelMenu : MonoBehaviour
{
	/* Cached Variables ================================================================ */
	public int localIndex; /* index from 1-20 (1. 1,1 2. 1,2 3. 1,3 4. 1,4 5. 2,1...... 20. 4,5) */
                        /* count of level select index                                 */
	[NonSerialized]
	public static int index; /* GLOBAL level select index */
	public Texture bgTex; /* background of level select menu */
	public Texture levelTex; /* level select menu title header */
                        /* button to go back to the previous menu ie main menu */
	public GUIStyle backGUI;
                        /* button that will take you to match the intial build select */
	public GUIStyle customMenu;
                        /* gui style of star lightup on them */
	public GUIStyle starOn;
                        /* star script with gui style of star with nothing on them (when on normal state) */
	public GUIStyle starOff;
                        /* Texture 2D var for background BG of stars */
	public Texture2D starBG;
                        /* Texture 2D for lock texture of level select */
	public Texture2D texLock;
                        /* calls the async operation (loading bar) */
	public AsyncOperation async;
                        /* Texture 2D for loading bar texture */
	public Texture2D texLoading;
                        /* blank button to go directly into the game without having to select the level again */
	public GUIStyle customBlank;
                        /* cached level select value */
	private int levSel;
                        /* Texture 2D for the back-story when first start game */
	public Texture2D texBackStory;
                        /* Loading bar script variable */
	public float prog;
	[NonSerialized]
        /* intergers for unlocked lock in levelselect */
		public static int[] unlocked = new int [20];
	/// <summary>
	/// Level 1 is always open; the others read "Unlocked1".."Unlocked19", where 1 means unlocked.
	/// </summary>
	public virtual void  Awake ()
	{
		unlocked [0] = 1;
		// A missing key reads 0, so levels never saved stay locked.
		for (int i=1; i<20; i++) unlocked[i] = PlayerPrefs.GetInt("Unlocked" + i);
	}

	public virtual void  Start ()
	{
		texLoading = (Texture2D) Resources.Load( "Texture/BG'S/Loading Icon" );
	}

	public virtual void  Update ()
	{
		// Pressing Space writes 10000 to the "Coins" preference.
		if (Input.GetKeyDown(KeyCode.Space)) PlayerPrefs.SetInt("Coins", 10000);
	}

	public virtual void  OnGUI ()
	{
		Vector2 starPos = new Vector2(180, 200);
		// Everything is laid out on a 1024x600 canvas and stretched to the real screen size.
		GUI.matrix                 = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3(Screen.width/1024.0f, Screen.height/600.0f, 1));
        /* resolution scaling */
		GUI.DrawTexture ( new Rect( 0, 0, 1024, 600), bgTex );
		GUI.DrawTexture ( new Rect( 110, 0, 800, 100), levelTex );

		if (GUI.Button (new Rect (10, 10, 100, 60), "", backGUI)) /* back to mainGUI */
		{
            extras.ClickAudio();
			async = Application.LoadLevelAsync ("MainMenu");
		}
		
		customMenu.normal.textColor = new Color(.8f, .8f, .9f, 1.0f);   /* indigo color for the level button text */
        /* ====================================================================================== */
		localIndex = 0;     /* index script to know what level is to be loaded when a character button is pressed */
		// Four rows of five give levels 1 to 20; localIndex is rebuilt from 0 on every GUI pass.
		for(int i = 0; i < 4; i++)  /* number of rows of GUI buttons */
		{
			for(int j = 0; j < 5; j++) /* number of columns of GUI buttons */
			{
				localIndex++;       /* local index always starting as 0 add 1 */
				
				/* handles custom background image for stars under level buttons */
				GUI.color = new Color(1, 1, 1, 0.6f);   /* opacity of the BG image */
				GUI.DrawTexture(new Rect(180 + j * 150, 200 + i * 100, 80, 20), starBG);
				GUI.color = new Color(1, 1, 1, 1);      /* this makes the next button the same as last */
				
				if (GUI.Button(new Rect(180 + j * 150, 130 + i * 100, 80, 70), localIndex.ToString(), customMenu))
				{
                    extras.ClickAudio();
					levSel = localIndex;    /* saving local index to be used as the level select option in the level being built */
					// Clicking a locked level still records it in levSel but loads nothing.
					if (unlocked[localIndex - 1] == 1) /* as you progress through the level select and have been unlocked */
					{
						LevelMenu.index = localIndex; /* the global level index */
						async = Application.LoadLevelAsync ("WeaponMenu"); /* build the weapon load out menu */
					}
				}
				/* this handles the blank buttons (level load if you are just trying it out */
				if ( GUI.Button(new Rect(920, 20, 80, 50), " ", customBlank) )
				{
                    extras.ClickAudio();
					// The corner button reloads the last clicked level only for a value from 1 to
					// 20.
					if ( levSel > 0 && levSel < 21 ) /* 1-20 number of level next to MainMenu in the build */
					{
						index = levSel;    /* set the levSel to blank buttons to load directly to the current plained level */
						async = Application.LoadLevelAsync ( "WeaponMenu" ); /* build the weapon load out menu */
					}
				}
				GUI.color = new Color(1, 1, 1, 0.7f);   /* ALPHA color BG DISPLAY OF THE STARS TO BE GIVEN TO THE PLAYER AFTER A PLAYED LEVEL (1-20 level) */
				if (unlocked[localIndex - 1] == 1) /* as you progress through the level select and have been unlocked */
				{
					// Preference "StarsL" plus level number; values other than 0 to 3 draw no
					// stars.
					int starsEarned = PlayerPrefs.GetInt("StarsL" + localIndex); /* =STARS EARNED= */
					/*=========STARS difficulity 1 - 3 ===========*/
					if (starsEarned == 0)
					{
						GUI.Label(new Rect(starPos.x + j * 150, starPos.y + i * 100, 20, 20), "", starOff);
						GUI.Label(new Rect(starPos.x + 30 + j * 150, starPos.y + i * 100, 20, 20), "", starOff);
						GUI.Label(new Rect(starPos.x + 60 + j * 150, starPos.y + i * 100, 20, 20), "", starOff);
					}
					else if (starsEarned == 1)
					{
						GUI.Label(new Rect(starPos.x + j * 150, starPos.y + i * 100, 20, 20), "", starOn);
						GUI.Label(new Rect(starPos.x + 30 + j * 150, starPos.y + i * 100, 20, 20), "", starOff);
						GUI.Label(new Rect(starPos.x + 60 + j * 150, starPos.y + i * 100, 20, 20), "", starOff);
					}
					else if (starsEarned == 2)
					{
						GUI.Label(new Rect(starPos.x + j * 150, starPos.y + i * 100, 20, 20), "", starOn);
						GUI.Label(new Rect(starPos.x + 30 + j * 150, starPos.y + i * 100, 20, 20), "", starOn);
						GUI.Label(new Rect(starPos.x + 60 + j * 150, starPos.y + i * 100, 20, 20), "", starOff);
					}
					else if (starsEarned == 3)
					{
						GUI.Label(new Rect(starPos.x + j * 150, starPos.y + i * 100, 20, 20), "", starOn);
						GUI.Label(new Rect(starPos.x + 30 + j * 150, starPos.y + i * 100, 20, 20), "", starOn);
						GUI.Label(new Rect(starPos.x + 60 + j * 150, starPos.y + i * 100, 20, 20), "", starOn);
					}
				}
				else
					GUI.DrawTexture(new Rect(200 + j * 150, 160 + i * 100, 40, 40), texLock);
				GUI.color = new Color(1, 1, 1, 1);  /* END - all the alpha color to normal opacity */
			}
		}
		// Started on every GUI pass; the image and reload happen only while "FirstStart" is 0.
		StartCoroutine(ShowBackStory());    /* =BACK-STORY ON FIRST START= */
		
		if (async != null)  /* when async is called while click icon to start level */
		{
			// The icon fades in over three slots: prog wraps at 3, so at 1.5 it is half visible in
			// the middle slot at x=400.
			prog += 0.02f;
			prog %= 3;      /* the time of texture to be flute on screen */
			Color localColor = GUI.color;
			localColor.a = prog / 3;
			GUI.color = localColor;
			GUI.DrawTexture (new Rect (100 + 300 * Mathf.FloorToInt (prog), 300, 200, 150), texLoading); /* move the lightup loading bar from left to right */
		}
	}
	
	/// <summary>
	/// Shows the back story for five seconds, marks it seen, then reloads this scene so it is not
	/// shown again.
	/// </summary>
	public virtual IEnumerator ShowBackStory(){
		if(PlayerPrefs.GetInt("FirstStart") == 0){
			GUI.DrawTexture(new Rect(0,0,1024,600),texBackStory);
			yield return new WaitForSeconds(5.0f);
			PlayerPrefs.SetInt("FirstStart",1);
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
