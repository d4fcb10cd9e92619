/*
 * Dragonfly that flies back and forth between two x bounds and plays a looping one-row sprite
 * animation. Each frame, Moving picks a climbing or diving phase from the time since the level
 * loaded. It then sets the body's z rotation for that phase and direction, and moves diagonally.
 * Sprite then picks the current frame from Time.time.
 */
using UnityEngine;

[System.Serializable]
public class DragonFly : MonoBehaviour
{
	public int modValue;
	public float modCondition;
	public int displacement;
	
	public int uvAnimationTileX;
	public float framesPerSecond;
	private int uvAnimationTileY = 1;
	
	public int index;
	private Vector2 size;
	private float uIndex;
	private int vIndex;
	private Vector2 offset;
	
	public float source;
    public float destination;
    private bool leftMove=true;
    private bool rightMove;
    float i;
	
	public virtual void  Update ()
	{
		Moving();
		Sprite();
	}
	
	public virtual void  Moving ()
	{
		//Show alternative movements at specific times
		if(!((Time.timeSinceLevelLoad % modValue) > modCondition))
		{
			if(displacement >0)
			{
				Vector3 eulerAngles = transform.eulerAngles;
				eulerAngles.z = 180;
				transform.eulerAngles = eulerAngles;
			}
			else
			{
				Vector3 eulerAngles = transform.eulerAngles;
				eulerAngles.z = 90;
				transform.eulerAngles = eulerAngles;
				
			}
			Vector3 position = transform.position;
			// A positive displacement lowers x, so it moves left; a negative one moves right.
			position.x -= displacement*Time.deltaTime;
			transform.position = position;
			position = transform.position;
			// The vertical step uses the same magnitude as the horizontal one, so the path is a
			// 45-degree diagonal.
			position.y += Mathf.Abs(displacement)*Time.deltaTime;
			transform.position = position;
		}
		else
		{
			if(displacement >0)
			{
				Vector3 localEulerAngles = transform.localEulerAngles;
				localEulerAngles.z = 270;
				transform.localEulerAngles = localEulerAngles;
			}
			else
			{
				Vector3 eulerAngles = transform.eulerAngles;
				eulerAngles.z = 0;
				transform.eulerAngles = eulerAngles;
			}
			Vector3 position = transform.position;
			position.x -= displacement*Time.deltaTime;
			transform.position = position;
			position = transform.position;
			position.y -= Mathf.Abs(displacement)*Time.deltaTime;
			transform.position = position;
		}
		// Reaching either bound turns the horizontal direction back toward the other, once; both
		// bounds set the same x scale.
		if (!(transform.position.x > destination) && displacement > 0)
		{
			Vector3 localScale = transform.localScale;
			localScale.x = 3.179912f;
			transform.localScale = localScale;
			// destination is the left bound and source the right one. With destination -10, source
			// 10 and displacement 5, it flies left until x <= -10, then right until x >= 10.
			displacement = -displacement;
		}
		if (!(transform.position.x < source) && displacement < 0)
		{
			Vector3 localScale = transform.localScale;
			localScale.x = 3.179912f;
			transform.localScale = localScale;
			displacement = -displacement;
		}
	}
	
	public virtual void  Sprite ()
	{
			// With 4 tiles at 8 fps and Time.time 1.3, index is 10 % 4 = 2, giving a texture
			// offset of (0.5, 0).
			index = (int)(Time.time * framesPerSecond);
			index %= (uvAnimationTileX * uvAnimationTileY);
			
			size = new Vector2 (1.0f/uvAnimationTileX,1.0f/uvAnimationTileY);
			uIndex = index % uvAnimationTileX;
			vIndex = index / uvAnimationTileX;
		
			offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
			
			renderer.material.SetTextureOffset ("_MainTex", offset);
			renderer.material.SetTextureScale ("_MainTex", size);
	}
	
	public virtual void Main () {}
}
