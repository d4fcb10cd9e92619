/*
 * Spawns the player at a start point chosen by the selected level index and points the game camera
 * at the new instance. Awake must set the coordinates before it instantiates the player, because
 * the spawn reads x and y.
 */
using UnityEngine;

[System.Serializable]
public class GameManager : MonoBehaviour
{
    public GameObject player;
    public GameCamera cam;
    [HideInInspector]
    public float x;
    [HideInInspector]
    public float y;

    /// <summary>
    /// Position must run first, since SpawnPlayer places the player at the x and y it sets.
    /// </summary>
    public virtual void Awake()
    {
        Position();
        SpawnPlayer();
    }
    public virtual void SpawnPlayer()
    {
        // The field is replaced by the new instance. Unity names the instance with a "(Clone)"
        // suffix, and other scripts look it up by "Player(Clone)".
        player = (GameObject)Instantiate
                (player, new Vector2(x, y), Quaternion.identity);
        Vector3 angles = player.transform.localEulerAngles;
        // Turns the player 90 degrees about y after spawning.
        angles.y = 90;
        player.transform.localEulerAngles = angles;
        
        // The camera follows the spawned instance, not the prefab.
        cam.SetTarget(player.transform);
    }

    // Use this for initialization
    public virtual void Start()
    {

    }
    /// <summary>
    /// Maps LevelMenu.index 0 to 20 to spawn coordinates; for example, index 2 gives (-392.9137,
    /// 245.3356). Any other index leaves x and y as they were.
    /// </summary>
    public virtual void Position()
    {
        //x = coordinates, y = coordinates
        var indx = LevelMenu.index;
	    if( indx == 0){x = -310.8257f ; y = 268.1487f; }
	
	    else if( indx == 1){x = -363.5323f; y = 207.6075f; }
	
	    else if( indx == 2){x = -392.9137f; y = 245.3356f; }
	
	    else if( indx == 3){x = -395.6091f; y = 245.0419f; }

	    else if( indx == 4){x = -380.8456f; y = 245.2444f; }

	    else if( indx == 5){x = -392.9084f; y = 245.305f; }

	    else if( indx == 6){x = -394.9941f; y = 244.9912f; }

	    else if( indx == 7){x = -394.4898f; y = 244.9912f; }

	    else if( indx == 8){x = -383.9598f; y = 244.9912f; }

	    else if( indx == 9){x = -391.5461f; y = 244.9912f; }

	    else if( indx == 10){x = -395.1845f; y = 244.9912f; }

	    else if( indx == 11){x = -390.1559f; y = 244.9912f; }

	    else if( indx == 12){x = -395.0119f; y = 244.9912f; }

	    else if( indx == 13){x = -335.357f; y = 244.9912f; }

	    else if( indx == 14){x = -393.9677f; y = 244.99f; }

	    else if( indx == 15){x = -394.6623f; y = 244.9912f; }

	    else if( indx == 16){x = -394.8452f; y = 244.9912f; }

	    else if( indx == 17){x = -392.754f; y = 244.9912f; }

	    else if( indx == 18){x = -395.3422f; y = 244.9912f; }

	    else if( indx == 19){x = -395.5251f; y = 244.9912f; }

	    else if( indx == 20){x = -394.3024f; y = 244.9912f; }
    }
}
