/*
 * Walks a worm back and forth along its local x axis in a timed cycle and mirrors its scale to
 * match the direction. Its sprite cycles through a one-row sheet at framesPerSecond.
 */
using UnityEngine;

[System.Serializable]
public class Worm : MonoBehaviour
{
    public int modVal;
    public int modCondition;
    public float movDirection;
    public int uvAnimationTileX;
    public float framesPerSecond;

    private int uvAnimationTileY = 1;
    public int index;
    private Vector2 size;
    private float uIndex;
    private int vIndex;
    private Vector2 offset;
    
    // Update is called once per frame
    public virtual void Update()
    {
        Sprite();
        // Forward for the first modCondition seconds of each modVal-second cycle, then backward;
        // for example, with modVal 10 and modCondition 5, it goes forward from 0 to 5 s and back
        // from 5 to 10 s.
        if ((Time.timeSinceLevelLoad % modVal) <= modCondition)
        {
            transform.Translate(movDirection,0,0);
            Vector3 scale = transform.localScale;
            // The fixed magnitude replaces any scale set in the editor; only the sign changes with
            // direction.
            scale.x = 6.591502f;
            transform.localScale = scale;
        }
        else
        {
            transform.Translate(-movDirection,0,0);
            Vector3 scale = transform.localScale;
            // The negative scale mirrors the sprite while it moves backward.
            scale.x = -6.591502f;
            transform.localScale = scale;
        }
    }

    public virtual void Sprite()
    {
        // Calculate index
        index = (int)(Time.time * framesPerSecond);
        // Repeat when exhausting all frames
        index %= (uvAnimationTileX * uvAnimationTileY);
        
        // Size of every tile
        size = new Vector2(1.0f/uvAnimationTileX, 1.0f/uvAnimationTileY);
        
        // Split into horizontal and vertical index
        uIndex = index % uvAnimationTileX;
        // The frame comes from Time.time, not level time. With framesPerSecond 8 and
        // uvAnimationTileX 4, at 1.3 s the index is 10 % 4 = 2, giving offset x 0.5.
        vIndex = index / uvAnimationTileX;
        
        // Build offset
        offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
        
        renderer.material.SetTextureOffset("_MainTex", offset);
        renderer.material.SetTextureScale("_MainTex", size);
    }
}
