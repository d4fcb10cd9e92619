/*
 * Turns three smoke emitters on and off in an 8-second cycle, on for the first 4 seconds. While
 * the smoke is on, it drains health from an unshielded player standing in it.
 */
using UnityEngine;

[System.Serializable]
public class Smoke : MonoBehaviour
{
    public GameObject[] smoke1;
    public bool smokeOn;
    
    // Update is called once per frame
    public virtual void Update()
    {
        if ((Time.timeSinceLevelLoad % 8) < 4)
        {
            // Only the first three entries of smoke1 are used, so the array needs at least three.
            for (var i = 0; i <= 2; i++)
            {
                smoke1[i].GetComponent("EllipsoidParticleEmitter").particleEmitter.emit=true;
                smokeOn = true;
            }
        }
        else
        {
            for (var i = 0; i <= 2; i++)
            {
                smoke1[i].GetComponent("EllipsoidParticleEmitter").particleEmitter.emit=false;
                smokeOn = false;
            }
        }
    }
    public virtual void OnTriggerStay(Collider hit)
    {
        if (hit.gameObject.name == "Player(Clone)" && smokeOn && GameObject.Find("Player(Clone)/Sparkle Rising(Clone)")==null){
            // Takes 1 health for each physics stay callback, not per second.
            HealthMeter.healthMeter -= 1;
        }
    }
}
