/*
 * Tracks the player's health in statics shared with enemy, hazard and pickup scripts, and draws
 * the banner HUD with the health bar, elapsed time and coins. Update applies a pending boost or
 * the contact drain, clamps health to 0 to 100, and calls Death once when health hits zero.
 * Trigger callbacks switch the drain on and off and push the player back from small enemies.
 */
using UnityEngine;

[System.Serializable]
public class HealthMeter : MonoBehaviour
{
    [System.NonSerialized]
    public static bool healthDec;
    public Enemy enemyScript;
    [System.NonSerialized]
    public static bool healthIncrease;
    [System.NonSerialized]
    public static bool stayOn = true;
    [System.NonSerialized]
    public static float healthMeter = 100;
    public GUIStyle customHealthMeter;
    public GUIStyle customHealthCover;
    public Texture2D banner;
    public GameObject playerDeath;
    public bool died;
    public GUIStyle guiScore;
    public GUIStyle guiTime;
    // Update is called once per frame
    public virtual void Update()
    {
        // A boost takes priority, so no drain is applied in the same frame. While healthDec is
        // set, Enemy.healthDecrease is taken off every frame.
        if (healthIncrease)
        {
            healthMeter += 25;
            healthIncrease = false;
        }
        else if (healthDec)
            healthMeter -= Enemy.healthDecrease;
        // The died flag makes sure Death runs only once even though health stays at zero.
        if (healthMeter <= 0)
        {
            healthMeter = 0;
            if (!died) Death();
        }
        else if (healthMeter >= 100)
            healthMeter = 100;
        // The sparkle child acts as a shield that turns off the push-back in OnTriggerStay.
        if (GameObject.Find("Player(Clone)/Sparkle Rising(Clone)") != null)
            stayOn = false;
        else
            stayOn = true;
    }
    public virtual void Start()
    {
        banner = (Texture2D)Resources.Load("Texture/BG'S/Banner");
        healthDec = false;
        guiScore.normal.textColor = Color.black;
        guiTime.normal.textColor = Color.black;
        // These values are static and would otherwise carry over from the previous scene.
        healthMeter = 100;
    }
    public virtual void OnGUI()
    {
        // Scales the 1024x600 layout to the real screen size.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((Screen.width / 1024.0f), (Screen.height / 600.0f), 1));
        if (PauseMenu.isPaused == false)
        {
            GUI.color = new Color(1, 1, 1, 0.6f);
            GUI.Label(new Rect(0, -3, 1024, 150), banner);
            GUI.color = new Color(1, 1, 1, 1);
            var minutes = (int)(Time.timeSinceLevelLoad / 60);
            var seconds = (int)(Time.timeSinceLevelLoad % 60);
            // At full health the bar is 290 px wide (100 * 2.9).
            GUI.Box(new Rect(60, 15, healthMeter * 2.9f, 30), "", customHealthMeter);
            GUI.Label(new Rect(45, 10, 30, 40), "", customHealthCover);
            // There is no zero padding, so 125 s shows as "2 : 5".
            GUI.Label(new Rect(450, 8, 200, 50), minutes.ToString() + " : " + seconds.ToString(), guiScore);
            GUI.Label(new Rect(775, 8, 200, 50), PlayerMove.coin.ToString(), guiTime);
        }
    }
    public virtual void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.tag == "Enemies" || hit.gameObject.tag == "EnemiesSmall")
        {
            // enemyScript is stored, but the drain reads the static Enemy.healthDecrease.
            enemyScript = (Enemy)hit.gameObject.GetComponent("Enemy");
            healthDec = true;
        }
    }
    /// <summary>
    /// Leaving an enemy stops the drain, even if another enemy is still touching.
    /// </summary>
    public virtual void OnTriggerExit(Collider hit)
    {
        if (hit.gameObject.tag == "Enemies" || hit.gameObject.tag == "EnemiesSmall")
            healthDec = false;
    }
    public virtual void OnTriggerStay(Collider hit)
    {
        // While unshielded, contact with a small enemy sets the x velocity to -(fireDir * 10),
        // pushing the player away from the way it faces.
        if (stayOn && hit.gameObject.tag == "EnemiesSmall")
        {
            Vector3 velocity = rigidbody.velocity;
            velocity.x = -(PlayerMove.fireDir * 10);
            rigidbody.velocity = velocity;
        }
    }
    public virtual void Death()
    {
        // Spawns the explosion at the player's x and y with z 0, hides this renderer, marks the
        // death, and destroys the player object.
        playerDeath = (GameObject)Instantiate(Resources.Load("Prefabs/Boom"), new Vector3(GameObject.Find("Player(Clone)").transform.position.x, GameObject.Find("Player(Clone)").transform.position.y, 0), Quaternion.identity);
        Vector3 deathRotation = playerDeath.transform.eulerAngles;
        deathRotation.y = -180;
        playerDeath.transform.eulerAngles = deathRotation;
        renderer.enabled = false;
        died = true;
        Destroy(GameObject.Find("Player(Clone)"));
    }
}
