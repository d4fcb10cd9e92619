/*
 * Bomb trap drawn from a one-row sprite sheet. It shows frame 0 while "normal". When the player
 * touches it, it sends "Death" to the player's HealthMeter and switches to frame 1. Sprite
 * rewrites the texture offset and scale every frame from the current state.
 */
using UnityEngine;

[System.Serializable]
public class Bomb : MonoBehaviour
{
	public int uvAnimationTileX;
	private int uvAnimationTileY = 1;
	public float framesPerSecond;
	
	public string state = "normal";
	
	public bool animationStop;
	public int index;
	Vector2 size;
	float uIndex;
	int vIndex;
	Vector2 offset;
	
	public virtual void  Update ()
	{
		Sprite();
	}
	
	public virtual void  OnTriggerEnter (Collider hit)
	{
		// Touches made while the player has a "Sparkle Rising(Clone)" child are ignored, so the
		// bomb neither kills nor changes its frame.
		if(hit.gameObject.name == "Player(Clone)" &&  !GameObject.Find("Player(Clone)/Sparkle Rising(Clone)"))
		{
			GameObject.Find("Player(Clone)").GetComponent("HealthMeter").SendMessage("Death");
			
			state = "attack";
		}
	}
	
	public virtual void  Sprite ()
	{
		if(state.Equals("attack"))
		{
			index = 1;
			
			// uvAnimationTileX must be above zero because the integer modulo below divides by it.
			// With 2 tiles, size is (0.5, 1), and frame 1 gives uIndex 1, vIndex 0 and offset
			// (0.5, 0), which is the right half of the sheet.
			size = new Vector2 (1.0f/uvAnimationTileX,1.0f/uvAnimationTileY);
			uIndex = index % uvAnimationTileX;
			vIndex = index / uvAnimationTileX;
		
			offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
			
			renderer.material.SetTextureOffset ("_MainTex", offset);
			renderer.material.SetTextureScale ("_MainTex", size);
		}
		
		else if(state.Equals("normal"))
		{
			index = 0;
			
			size = new Vector2 (1.0f/uvAnimationTileX,1.0f/uvAnimationTileY);
			uIndex = index % uvAnimationTileX;
			vIndex = index / uvAnimationTileX;
		
			offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
			
			renderer.material.SetTextureOffset ("_MainTex", offset);
			renderer.material.SetTextureScale ("_MainTex", size);
		}
	}
	
	public virtual void Main () {}
}
