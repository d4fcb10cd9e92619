/*
 * Holds an enemy's health and destroys its object once that health reaches zero. When the player
 * touches it without a "Sparkle Rising(Clone)" child, it copies its own damage value into a static
 * that HealthMeter drains from.
 */
using UnityEngine;

[System.Serializable]
public class Enemy : MonoBehaviour
{
    public float enemyHealth;
    public float health;
    [System.NonSerialized]
    public static float healthDecrease;

    public Enemy()
    {
        enemyHealth = 100;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (enemyHealth <= 0)
        {
            Destroy(gameObject);
        }
    }

    public virtual void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.name == "Player(Clone)" && GameObject.Find("Player(Clone)/Sparkle Rising(Clone)") == null)
        {
            // The value is static, so the most recently touched enemy sets the drain rate used for
            // every contact.
            healthDecrease = health;
        }
    }
}
