/*
 * When the player enters the trigger, scoreIncrease is added to the shared PlayerMove.coin and
 * saved under "Coins". The coin then spawns a floating score text, sends it the amount with
 * "Value", and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Coins : MonoBehaviour
{
	public int scoreIncrease;
	private GameObject prefScoreText;

	public virtual void  Start ()
	{
		prefScoreText = (GameObject) Resources.Load("Prefabs/scoreText");
	}
	
	public virtual void  OnTriggerEnter (Collider hit)
	{
		// Any collider other than the player is ignored, and the coin stays in place.
		if(hit.gameObject.name != "Player(Clone)")
		{
			return;
		}
		
		else
		{
			PlayerMove.coin += scoreIncrease;
			PlayerPrefs.SetInt("Coins", PlayerMove.coin);
			GameObject instance = (GameObject) GameObject.Instantiate(prefScoreText, transform.position, Quaternion.identity);
			instance.GetComponent("ScoreText").SendMessage("Value", scoreIncrease);
			Destroy(gameObject);
		}
	}
	
	public virtual void  OnGUI ()
	{		
		GUI.matrix =  Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 1024, (float)Screen.height / 600, 1));
	}
	
	public virtual void  AnimateCoinOnHit ()
	{
	}
	
	public virtual void Main () {}
}
