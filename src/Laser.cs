/*
 * Switches a laser on and off in a fixed cycle that starts after delay seconds: renderer, collider
 * and the parent's audio are on for durationOn seconds and off for durationOff seconds.
 */
using UnityEngine;

[System.Serializable]
public class Laser : MonoBehaviour
{
    private float durationOn;
    private float durationOff;
    public float delay;
    
    public Laser()
    {
        // Both phases last 3 seconds, so one full cycle lasts 6.
        durationOn = 3;
        durationOff = 3;
    }    
    // Update is called once per frame
    public virtual void Update()
    {
        if (Time.timeSinceLevelLoad >= delay)
        {
            // With delay 2, at t = 4 the phase is 2, so the laser is on; at t = 6 the phase is 4,
            // so it is off.
            if (((Time.timeSinceLevelLoad - delay) % (durationOn + durationOff)) < durationOn)
            {
                renderer.enabled = true;
                collider.enabled = true;
                if (!transform.parent.GetComponent("AudioSource").audio.isPlaying)
                {
                    transform.parent.GetComponent("AudioSource").audio.Play();
                }
            }
            else
            {
                transform.parent.GetComponent("AudioSource").audio.Stop();
                renderer.enabled = false;
                collider.enabled = false;
            }
        }
    }
}
