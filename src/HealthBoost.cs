/*
 * Removes this pickup when the player touches it and flags HealthMeter to add 25 health on its
 * next Update.
 */
using UnityEngine;

[System.Serializable]
public class HealthBoost : MonoBehaviour
{
    public virtual void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.name == "Player(Clone)")
        {
            Destroy(gameObject);
            HealthMeter.healthIncrease = true;
        }
    }
}
