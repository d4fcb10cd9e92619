/*
 * Waits three seconds, then resets the shared health to 200 and reloads the scene named by
 * LevelMenu.index before destroying this object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DeathBoom : MonoBehaviour
{
	// Update is called once per frame
	public virtual void  Update ()
	{
		StartCoroutine(DeathBooms());
	}
	
	public virtual IEnumerator DeathBooms()
    {
		yield return new WaitForSeconds(3);
		HealthMeter.healthMeter = 200; 
		Application.LoadLevel(LevelMenu.index.ToString());
		Destroy(gameObject);
	}
	
	public virtual void Main () {}
}
