/*
 * Moves a pillar down to destination and back up to source, over and over. It descends faster than
 * it rises, and the parent's audio plays only while it goes down.
 */
using UnityEngine;

[System.Serializable]
public class Pillar : MonoBehaviour
{
    private float downwardSpeed;
    private float upwardSpeed;
    public float source;
    public float destination;
    private bool upward;
    private bool downward;
    
    public Pillar()
    {
        // Speeds are in units per frame, so the motion depends on frame rate.
        downwardSpeed = 0.15f;
        upwardSpeed = 0.09f;
        downward = true;
    }    
    // Update is called once per frame
    public virtual void Update()
    {
        // Both branches can run in the same frame: reaching destination sets upward, and the rise
        // begins at once.
        if (downward)
        {
            Vector3 pos = transform.position;
            pos.y -= downwardSpeed;
            transform.position = pos;
            if (!transform.parent.GetComponent("AudioSource").audio.isPlaying)
            {
                transform.parent.GetComponent("AudioSource").audio.Play();
            }
            if (transform.position.y <= destination)
            {
                upward = true;
                downward = false;
            }
        }
        if (upward)
        {
            // Audio is stopped on every rising frame.
            transform.parent.GetComponent("AudioSource").audio.Stop();
            Vector3 pos = transform.position;
            pos.y += upwardSpeed;
            transform.position = pos;
            if (transform.position.y >= source)
            {
                upward = false;
                downward = true;
            }
        }
    }
}
