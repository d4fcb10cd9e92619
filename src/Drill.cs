using UnityEngine;

[System.Serializable]
public class Drill : MonoBehaviour
{
    public Vector3 rotation;
    public Vector3 startPos;
    public float radius;
    public int uvAnimationTileX;
    public float framesPerSecond;

    private int uvAnimationTileY = 1;
    public int index;
    private string state = "normal";
    private Vector2 size;
    private float uIndex;
    private int vIndex;
    private Vector2 offset;

    // Use this for initialization
    public virtual void Start()
    {
        // The circle is centred on where the drill sits in the scene, so an Inspector startPos is
        // replaced.
        startPos = transform.position;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        Sprite();
        // The path is a circle of the given radius around startPos, one full turn every 2π (about
        // 6.28) seconds of Time.fixedTime. Any Inspector value in rotation is replaced each frame.
        rotation = new Vector3(Mathf.Cos(Time.fixedTime), Mathf.Sin(Time.fixedTime), 0);
        transform.position = startPos + (rotation * radius);
    }

    // Sprite animation control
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
        // With one row, vIndex is always 0. Example: 4 tiles at 8 fps, Time.time 1.3 gives index
        // 10 % 4 = 2, so offset x is 0.5.
        vIndex = index / uvAnimationTileX;
        
        // Build offset
        offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
        
        // uvAnimationTileX must be at least 1, or the modulo and tile size divide by zero.
        renderer.material.SetTextureOffset("_MainTex", offset);
        renderer.material.SetTextureScale("_MainTex", size);
    }
}
