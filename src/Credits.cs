/*
 * The back button plays a click and starts loading MainMenu in the background. While that load
 * exists, prog climbs by 0.02 per OnGUI call and wraps at 3. For example, prog 1.5 draws the
 * loading icon at x = 400 with alpha 0.5.
 */
using UnityEngine;

[System.Serializable]
public class Credits : MonoBehaviour
{
	public GUIStyle customBack;
	public float prog;
	public AsyncOperation async;
	public Texture2D texLoading;
	
	public virtual void  Start ()
	{
		texLoading = (Texture2D)Resources.Load("Texture/BG'S/Loading Icon");
	}
	
	public virtual void  OnGUI ()
	{
		GUI.matrix =  Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 1024, (float)Screen.height / 600, 1));
		
		if(GUI.Button(new Rect(10f, 10f, 100f, 60f), "", customBack))
				{
					extras.ClickAudio();
					async = Application.LoadLevelAsync("MainMenu");
				}
		
		//Loading texture 
		if ((async) != null)
		{
			prog += 0.02f;
			prog %= 3;
			var c = GUI.color;
			c.a = prog/3.0f;
			GUI.color = c;
			GUI.DrawTexture(new Rect(100+(300*Mathf.FloorToInt(prog)), 300, 200, 150), texLoading);
		}
	}
	
	public virtual void Main () {}
}
