using UnityEngine;
using System.Collections;

[System.Serializable]
public class Door : MonoBehaviour
{
	public bool alert;
	public bool doorOpen;
	public bool doorTouch;
	public float minStarScore;
	public float avgStarScore;
	
	public GUIStyle customDoorMsg; 
	private float tomCollected;
	private float tomTotal;
	private float gTomCollected;
	private float tomRemaining;
	private float gTomRemaining;
	private float gTomTotal;
	private float timeElapsed;
	private float totalScore;
	private float scoreMultiplier= 1000.0f;
	public bool updated;
	
	public virtual void  Start ()
	{
		UpdateTotalTom();
		minStarScore = 150;
		avgStarScore = 240;
		customDoorMsg.normal.textColor = Color.white;
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{
	}
	
	public virtual void  OnCollisionEnter (Collision hit)
	{	
		if(hit.collider.gameObject.name == "Player(Clone)" && alert!=true)
		{
			if(doorOpen == false)
			{
				alert = true;
			}
		}
		
		if(hit.collider.gameObject.name == "Player(Clone)")
		{
			doorTouch = true;
		}
	}
	
	/// <summary>
	/// As a coroutine the alert stays up for 1.5 s after the player leaves a closed door.
	/// </summary>
	public virtual IEnumerator OnCollisionExit (Collision hit)
	{
		// doorTouch is cleared on any object leaving, not only the player.
		doorTouch = false;
		if(hit.collider.gameObject.name == "Player(Clone)")
		{	
			if(doorOpen == false)
			{
				yield return new WaitForSeconds(1.5f);
				alert = false;
			}
		}
	}
	
	public virtual void  OnGUI ()
	{	
		GUI.matrix =  Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 1024, (float)Screen.height / 600, 1));
		GameObject player = GameObject.Find("Player(Clone)");
		if(alert)
		{	
			GUI.Label(new Rect(1024/2, 600/2, 200, 70), "Turn On The Key", customDoorMsg);
			print(Screen.width/2 + "," + Screen.height/2);
		}
		
		//level completed
		if (doorOpen==true && doorTouch==true && Objective())
		{
			PlayerPrefs.SetInt("Unlocked" + LevelMenu.index, 1);
			// updated guards against counting tomatoes and scoring twice, since OnGUI can run more
			// than once before the scene changes.
			if(updated == false)
			{
				UpdateCollectedTom();
				CalculateScore();
			}
			Application.LoadLevel("Report");
		}
		
		// CapsLock forces both door flags, ending the level on the next OnGUI pass if the
		// objective is met.
		if (Input.GetKeyDown(KeyCode.CapsLock))
		{
			doorOpen = doorTouch = true;
		}
	}
	
	public virtual void  Report ()
	{
	}
	
	public virtual void  CalculateScore ()
	{
		int starCount = 0;
		timeElapsed = Time.timeSinceLevelLoad;
		// Score = (tomato share x10 + gold share x5 + health/10) / seconds x1000; for example all
		// collected with health 200 after 100 s gives (10+5+20)/100x1000 = 350, three stars. A
		// kind that the level has none of counts as all collected.
		totalScore = ((((tomTotal > 0 ? tomCollected/tomTotal : 1) * 10) + ((gTomTotal > 0 ? gTomCollected/gTomTotal : 1) * 5) + (HealthMeter.healthMeter/10)) / timeElapsed) * scoreMultiplier;
		
		PlayerPrefs.SetInt("tomCollected", (int)tomCollected);
		PlayerPrefs.SetInt("tomTotal", (int)tomTotal);
		PlayerPrefs.SetInt("gTomCollected", (int)gTomCollected);
		PlayerPrefs.SetInt("gTomTotal", (int)gTomTotal);
		PlayerPrefs.SetFloat("timeElapsed", timeElapsed);
		PlayerPrefs.SetFloat("totalScore", totalScore);
		//Stars based on score
		if(totalScore>0 && totalScore<=minStarScore) {starCount = 1;}
		else if (totalScore>minStarScore && totalScore<=avgStarScore) {starCount = 2;}
		else if(totalScore>avgStarScore) {starCount = 3;}
		PlayerPrefs.SetInt("CurrentLevelStar", starCount);
		// The best star count per level is only ever raised, never lowered.
		if(starCount > PlayerPrefs.GetInt("StarsL" + LevelMenu.index)) PlayerPrefs.SetInt("StarsL" + LevelMenu.index, starCount);
		print(totalScore);
	}
	
	public virtual void  UpdateTotalTom ()
	{
		Component[] tomatoGroup = GameObject.Find("Tomato Group").GetComponentsInChildren(typeof(Transform));
		foreach (Component t in tomatoGroup)
		{
			// Children are grouped by the first letter of their name: "G" counts as gold, "T" as a
			// regular tomato, and anything else is ignored; the group itself (the first entry,
			// whose name also starts with "T") is skipped.
			if(t.gameObject.name.Substring(0, 1) == "G")
			{
				gTomTotal++;
			}
			else if(t.gameObject.name.Substring(0, 1) == "T" && t != tomatoGroup[0])
			{
				tomTotal++;
			}
		}
	}
	
	public virtual void  UpdateCollectedTom ()
	{
		Component[] tomatoGroup = GameObject.Find("Tomato Group").GetComponentsInChildren(typeof(Transform));
		foreach (Component t in tomatoGroup)
		{
			if(t.gameObject.name.Substring(0, 1) == "G")
			{
				gTomRemaining++;
			}
			else if(t.gameObject.name.Substring(0, 1) == "T" && t != tomatoGroup[0])
			{
				tomRemaining++;
			}
		}
		// Collected is the total from Start minus what still remains under the group, so pickups
		// must remove their objects.
		tomCollected = tomTotal - tomRemaining;
		gTomCollected = gTomTotal - gTomRemaining;
		updated = true;
	}
	
	public virtual bool Objective ()
	{
		return !GameObject.Find("Objective");
	}
	
	public virtual void Main () {}
}
