/*
 * Moves a spike down to destination and back up to source at inspector-set speeds per frame,
 * playing its own audio on the way down. Each frame, it also shows one tile of a one-row sprite
 * sheet chosen by state.
 */
using UnityEngine;

[System.Serializable]
public class SpikeEnemy : MonoBehaviour
{
    public float downwardSpeed;
    public float upwardSpeed;
    public float source;
    public float destination;
    public bool upward;
    /// <summary>
    /// It starts by going down.
    /// </summary>
    private bool downward = true;
    public int uvAnimationTileX;
    public float framesPerSecond;
    public string state="normal";

    private int uvAnimationTileY = 1;
    public int index;
    private Vector2 size;
    private float uIndex;
    private int vIndex;
    private Vector2 offset;

    // Update is called once per frame
    public virtual void Update()
    {
        // The tile is chosen by state, not by time.
        Sprite();
        if (downward)
        {
            Vector3 pos = transform.position;
            pos.y -= downwardSpeed;
            transform.position = pos;
            if (!GetComponent("AudioSource").audio.isPlaying)
            {
                GetComponent("AudioSource").audio.Play();
            }
            // Reaching destination switches direction, and the upward branch below runs in the
            // same frame.
            if (transform.position.y <= destination)
            {
                upward = true;
                downward = false;
            }
        }
        if (upward)
        {
            Vector3 pos = transform.position;
            pos.y += upwardSpeed;
            transform.position = pos;
            // Audio is stopped on every rising frame, so the sound covers only the descent.
            GetComponent("AudioSource").audio.Stop();
            if (transform.position.y >= source)
            {
                upward = false;
                downward = true;
            }
        }
    }
    public virtual void Sprite()
    {
        // "normal" shows tile 0 and "attack" shows tile 1; any other state keeps the last index.
        if(state.Equals("normal")) index = 0;
        if(state.Equals("attack")) index = 1;
        
        // Size of every tile
        size = new Vector2(1.0f/uvAnimationTileX, 1.0f/uvAnimationTileY);
        
        // Split into horizontal and vertical index
        uIndex = index % uvAnimationTileX;
        // With one row, vIndex is 0 as long as index is below uvAnimationTileX. With
        // uvAnimationTileX 2 and index 1, the offset is (0.5, 0) and the scale is (0.5, 1).
        vIndex = index / uvAnimationTileX;
        
        // Build offset
        offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
        
        renderer.material.SetTextureOffset("_MainTex", offset);
        renderer.material.SetTextureScale("_MainTex", size);
    }
}
