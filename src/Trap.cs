/*
 * Shows a resting tile of a one-row sprite sheet until the player enters its trigger, then an
 * attack tile until anything leaves it.
 */
using UnityEngine;

[System.Serializable]
public class Trap : MonoBehaviour
{
    public int uvAnimationTileX;
    public float framesPerSecond;

    private int uvAnimationTileY = 1;
    public int index;
    private string state = "normal";
    private Vector2 size;
    private float uIndex;
    private int vIndex;
    private Vector2 offset;

    // Update is called once per frame
    public virtual void Update()
    {
        Sprite();
    }
    public virtual void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.name == "Player(Clone)")
        {
            // Only the player triggers the attack.
            state = "attack";
        }
    }
    public virtual void OnTriggerExit()
    {
        // Any collider leaving resets the trap, whether or not it is the player.
        state = "normal";
    }
    public virtual void Sprite()
    {
        if(state.Equals("normal")) index = 0;
        if(state.Equals("attack")) 
            {
                // The attack state ends at index 2, the third tile; with uvAnimationTileX 3, that
                // gives offset x 2/3.
                index = 1;
                index++;
            }
        
        // Size of every tile
        size = new Vector2(1.0f/uvAnimationTileX, 1.0f/uvAnimationTileY);
        
        // Split into horizontal and vertical index
        uIndex = index % uvAnimationTileX;
        // With index 0 or 2 below uvAnimationTileX, vIndex is 0 and the offset y is 0.
        vIndex = index / uvAnimationTileX;
        
        // Build offset
        offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
        
        renderer.material.SetTextureOffset("_MainTex", offset);
        renderer.material.SetTextureScale("_MainTex", size);
    }
}
