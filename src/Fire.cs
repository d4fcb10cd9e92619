using UnityEngine;

[System.Serializable]
public class Fire : MonoBehaviour
{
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
        // This only animates and has no movement or damage.
        Sprite();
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
        // Example: 5 tiles at 10 fps, Time.time 2.34 gives index 23 % 5 = 3, so offset x is 0.6
        // with tile width 0.2.
        vIndex = index / uvAnimationTileX;
        
        // Build offset
        offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
        
        // uvAnimationTileX must be at least 1 to avoid division by zero.
        renderer.material.SetTextureOffset("_MainTex", offset);
        renderer.material.SetTextureScale("_MainTex", size);
    }
}
