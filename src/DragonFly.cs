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
				int find;
				Vector3 eulerAngles;
				find = 180;
				eulerAngles = transform.eulerAngles;
				eulerAngles.z = find;
				transform.eulerAngles = eulerAngles;
			}
			else
			{
				int find;
				Vector3 eulerAngles;
				find = 90;
				eulerAngles = transform.eulerAngles;
				eulerAngles.z = find;
				transform.eulerAngles = eulerAngles;
				
			}
			float find1;
			Vector3 position;
			// A positive displacement moves left; the vertical step always uses its magnitude.
			find1 = (transform.position.x - displacement*Time.deltaTime);
			position = transform.position;
			position.x = find1;
			transform.position = position;
			find1 = (transform.position.y + Mathf.Abs(displacement)*Time.deltaTime);
			position = transform.position;
			position.y = find1;
			transform.position = position;
		}
		else
		{
			if(displacement >0)
			{
				int find2;
				Vector3 localEulerAngles;
				find2 = 270;
				localEulerAngles = transform.localEulerAngles;
				localEulerAngles.z = find2;
				transform.localEulerAngles = localEulerAngles;
			}
			else
			{
				int find2;
				Vector3 eulerAngles;
				find2 = 0;
				eulerAngles = transform.eulerAngles;
				eulerAngles.z = find2;
				transform.eulerAngles = eulerAngles;
			}
			float find1;
			Vector3 position;
			find1 = (transform.position.x - displacement*Time.deltaTime);
			position = transform.position;
			position.x = find1;
			transform.position = position;
			find1 = (transform.position.y - Mathf.Abs(displacement)*Time.deltaTime);
			position = transform.position;
			position.y = find1;
			transform.position = position;
		}
		// Reaching either bound turns the horizontal direction back toward the other, once; both
		// bounds set the same x scale.
		if (!(transform.position.x > destination) && displacement > 0)
		{
			float find3;
			Vector3 localScale;
			find3 = (3.179912f);
			localScale = transform.localScale;
			localScale.x = find3;
			transform.localScale = localScale;
			displacement = -displacement;
		}
		if (!(transform.position.x < source) && displacement < 0)
		{
			float find3;
			Vector3 localScale;
			find3 = (3.179912f);
			localScale = transform.localScale;
			localScale.x = find3;
			transform.localScale = localScale;
			displacement = -displacement;
		}
	}
	
	public virtual void  Sprite ()
	{
			// The frame advances at framesPerSecond and wraps around the tile count in one row.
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
