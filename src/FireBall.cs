/*
 * Moves a fireball along x in a repeating timed cycle, plays its parent's audio while it moves,
 * and snaps it back to a fixed x position otherwise. On touching an unshielded player, it removes
 * itself and triggers the player's death through HealthMeter.
 */
using UnityEngine;

[System.Serializable]
public class FireBall : MonoBehaviour
{
    public int modVal;
    public int modCondition;
    public float fireDirection;
    public float fireBallPos;
    
    public virtual void Start()
    {
        // A negative direction mirrors the sprite so it faces the way it travels.
        if (fireDirection<0)
        {
            Vector3 scale = transform.localScale;
            scale.x = -scale.x;
            transform.localScale = scale;
        }
    }
    // Update is called once per frame
    public virtual void Update()
    {
        // The cycle repeats every modVal seconds, and the ball moves during the first modCondition
        // seconds; with modVal 10 and modCondition 4, it advances each frame from 0 to 4 s and
        // waits at fireBallPos from 4 to 10 s.
        if ((Time.timeSinceLevelLoad % modVal) < modCondition)
        {
            if (!transform.parent.GetComponent("AudioSource").audio.isPlaying)
            {
                transform.parent.GetComponent("AudioSource").audio.Play();
            }
            Vector3 pos = transform.position;
            pos.x += fireDirection;
            transform.position = pos;
        }
        else
        {
            transform.parent.GetComponent("AudioSource").audio.Stop();
            Vector3 pos = transform.position;
            pos.x = fireBallPos;
            transform.position = pos;
        }
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.name == "Player(Clone)" && GameObject.Find("Player(Clone)/Sparkle Rising(Clone)")==null)
        {

            Destroy(gameObject);
            // SendMessage calls the HealthMeter component's Death method, which spawns the
            // explosion and destroys the player object.
            GameObject.Find("Player(Clone)").GetComponent("HealthMeter").SendMessage("Death");
        }
    }
}
