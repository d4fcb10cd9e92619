using UnityEngine;

[System.Serializable]
public class GameCamera : MonoBehaviour
{
	private Transform target;
	
	public virtual void  SetTarget (Transform t)
	{
		target = t;
	}
	
	// The camera keeps its own z and follows the target's x and y once everything has moved.
	public virtual void  LateUpdate ()
	{
		if(target)
		{
			transform.position = new Vector3(target.position.x, target.position.y, transform.position.z);
		}
	}
}
