/*
 * Shows one of three banner ads as a slightly transparent button across the 1024x600 virtual
 * screen and opens that ad's link when it is pressed. Awake builds the ad table, picks adIndex
 * with SelectRandomAdWithPriority, and only then loads the texture for that index. OnGUI reads the
 * same adIndex for the link, so the picture and the link always belong to the same entry.
 */
using UnityEngine;

[System.Serializable]
public class RenritixAds
{
	public int adPriority;
	/// <summary>
	/// Holds a Resources path, and adLink holds a link; both are stored as object and cast to
	/// string where they are used.
	/// </summary>
	public object adTex;
	public object adLink;
	
	public RenritixAds(int adPriority, object adTexture, object adURL)
	{
		this.adPriority = adPriority;
		this.adTex = adTexture;
		this.adLink = adURL;
	}
}

[System.Serializable]
public class Ads : MonoBehaviour
{
	[HideInInspector] 
	public RenritixAds[] ads;
	
	public Vector2 size = new Vector2(1024, 80);
	public adLocation adLoc;
	public int adIndex;
	private Texture2D tex;
	public GUIStyle btn;
	
	public virtual void  Awake ()
	{
		ads = new RenritixAds[3];
		ads[0] = new RenritixAds(1, "Texture/Ads/ad1", "https://play.google.com/store/apps/details?id=com.example.adgameone&hl=en");
		ads[1] = new RenritixAds(2, "Texture/Ads/ad2", "https://play.google.com/store/apps/details?id=com.example.adgametwo&hl=en");
		ads[2] = new RenritixAds(3, "Texture/Ads/ad3", "https://play.google.com/store/apps/details?id=com.example.adgamethree&hl=en");
		
		adLoc = adLocation.Bottom;
		size = new Vector2(1024, 80);
		SelectRandomAdWithPriority();
		tex = (Texture2D) Resources.Load((string)ads[adIndex].adTex);
	}
	
	public virtual void  OnGUI ()
	{		
		// Scales a 1024x600 virtual layout to the real screen, so on a 2048x1200 screen every
		// rectangle is drawn twice as large.
		GUI.matrix =  Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 1024, (float)Screen.height / 600, 1));
		GUI.depth = 0;
		
		// With a bottom banner the top edge sits at 600 minus the height in the 1024x600 virtual
		// space, so an 80-high banner starts at y=520.
		int buttonPixelPosition = (int)((adLoc == adLocation.Bottom) ? (600 - size.y) : 0);
		btn.stretchHeight=true;
        btn.stretchWidth=true;
		
		var c = GUI.color;
		// The 0.9 alpha applies only to the banner button; setting it back to 1.0 afterwards keeps
		// GUI drawn later this frame opaque.
		c.a = 0.9f;
		GUI.color = c;
		if(GUI.Button(new Rect(0, buttonPixelPosition, size.x, size.y), tex, btn))
		{
			Application.OpenURL((string)ads[adIndex].adLink);
		}
		
		c = GUI.color;
		c.a = 1.0f;
		GUI.color = c;
	}
	
	// Picks a random ad index.
	public virtual void  SelectRandomAdWithPriority ()
	{
		// The integer Random.Range excludes its upper bound, so this picks each of the three
		// entries with equal chance. The clamp keeps the index within 0..2, the size of the table
		// built in Awake.
		adIndex = Random.Range(0, ads.Length);
		adIndex = Mathf.Clamp(adIndex, 0, 2);
	}
	
	public virtual void Main () {}
}
