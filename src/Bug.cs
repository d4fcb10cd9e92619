using UnityEngine;

[System.Serializable]
public class Bug : MonoBehaviour
{
	public float radius = 0.01f;
	
	// Update is called once per frame
	public virtual void  Update ()
	{
		//Circling Motion
		float find = transform.position.x + radius * Mathf.Cos(Time.fixedTime);
		Vector3 position = transform.position;
		position.x = find;
		transform.position = position;
		
		find = transform.position.y + radius * Mathf.Sin(Time.fixedTime);
		position = transform.position;
		position.y = find;
		transform.position = position;
	}
	public virtual void Main () {}
}
