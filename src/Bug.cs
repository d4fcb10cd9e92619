/*
 * Each frame adds radius times the cosine and sine of Time.fixedTime to the position, so the
 * object loops along a closed path with a period of 2π seconds.
 */
using UnityEngine;

[System.Serializable]
public class Bug : MonoBehaviour
{
	public float radius = 0.01f;
	
	// Update is called once per frame
	public virtual void  Update ()
	{
		//Circling Motion
		Vector3 position = transform.position;
		position.x += radius * Mathf.Cos(Time.fixedTime);
		transform.position = position;
		
		position = transform.position;
		position.y += radius * Mathf.Sin(Time.fixedTime);
		transform.position = position;
	}
	public virtual void Main () {}
}
