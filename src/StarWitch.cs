/*
 * Moves an enemy back and forth along its local x axis in a timed cycle. In the first part of each
 * modVal-second cycle, it moves forward silently and shows the normal tile. For the rest, it moves
 * back, shows the attack tile, plays audio and damages a player that stays in contact.
 */
using UnityEngine;

[System.Serializable]
public class StarWitch : MonoBehaviour
{
    public int modVal;
    public int modCondition;
    public float movDirection;
    public int uvAnimationTileX;
    public float framesPerSecond;
    public string state="normal";
    
    private int uvAnimationTileY = 1;
    public int index;
    private Vector2 size;
    private float uIndex;
    private int vIndex;
    private Vector2 offset;
    public bool currentOn;
    // Update is called once per frame
    public virtual void Update()
    {
        // Sprite runs before state is updated, so the tile trails the state change by one frame.
        Sprite();
        // With modVal 10 and modCondition 6, seconds 0 to 6 of each cycle are calm and 6 to 10 are
        // the attack.
        if ((Time.timeSinceLevelLoad % modVal) <= modCondition)
        {
            GetComponent("AudioSource").audio.Stop();
            transform.Translate(movDirection,0,0);
            state = "normal";
            currentOn = false;
        }
        else
        {
            transform.Translate(-movDirection,0,0);
            state = "attack";
            currentOn = true;
            if(!GetComponent("AudioSource").audio.isPlaying){
                GetComponent("AudioSource").audio.Play();
            }
            
        }
    }
    public virtual void OnTriggerStay(Collider hit)
    {
        if (hit.gameObject.name == "Player(Clone)" && currentOn){
            // Takes 2 health for each stay callback during the attack. Unlike the other hazards,
            // it does not check for the sparkle shield.
            HealthMeter.healthMeter -= 2;
        }
    }
    public virtual void Sprite()
    {
        if(state.Equals("normal")) index = 0;
        if(state.Equals("attack")) index = 1;
        
        // Size of every tile
        size = new Vector2(1.0f/uvAnimationTileX, 1.0f/uvAnimationTileY);
        
        // Split into horizontal and vertical index
        uIndex = index % uvAnimationTileX;
        // With uvAnimationTileX 2, the attack tile gives offset (0.5, 0).
        vIndex = index / uvAnimationTileX;
        
        // Build offset
        offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
        
        renderer.material.SetTextureOffset("_MainTex", offset);
        renderer.material.SetTextureScale("_MainTex", size);
    }
}
