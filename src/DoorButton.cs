/*
 * Floor button that opens the level's door. When the player enters its trigger, it sinks 0.1 units
 * per frame until it reaches ydistance, and it keeps setting Door.doorOpen while moving. Before it
 * is pressed, a prompt is shown whenever the player is within 20 units. The Z key moves the player
 * 5 units left of the button and shifts the main camera to match.
 */
using UnityEngine;

[System.Serializable]
public class DoorButton : MonoBehaviour
{
	public float ydistance; //height at which the pressed button stops
	private Door door;
	public bool buttonMove;
	public bool nearButton;
	public GUIStyle customKeyMsg; 
	private Transform playerPos;
	private bool buttonPressed;
	
	// Use this for initialization
	public virtual void  Start ()
	{
		playerPos = GameObject.Find("Player(Clone)").transform;
		customKeyMsg.normal.textColor = Color.white;
		door = (Door) GameObject.Find("Door").GetComponent("Door");
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{
		if (buttonMove==true)
		{
			Vector3 buttonPosition = transform.position;
			// Starting at y = 5 with ydistance 4, the button stops after about ten frames.
			buttonPosition.y = transform.position.y - 0.1f;
			transform.position = buttonPosition;
			door.doorOpen = true;
			if (transform.position.y<= ydistance)
			{
				buttonMove = false;
				nearButton = false;
			}
		}
		else
		{
			// The distance uses the Transform cached in Start. The Find call only skips the check
			// while no object named "Player(Clone)" exists.
			if(GameObject.Find("Player(Clone)"))
			{
				float distance = Vector3.Distance(transform.position, playerPos.position);
				// The test distance > 0 leaves out an exact overlap. Once buttonPressed is set,
				// nearButton stays false and the prompt is not shown again.
				if(buttonPressed == false &&  distance>0 && distance<20)
				{	
					nearButton = true;
				}
				else{
					nearButton = false;
				}	
			}
		}
		
		// Only works while the button is not sinking.
		if (Input.GetKeyDown(KeyCode.Z) && buttonMove==false)
		{
			playerPos.position = transform.position + new Vector3(-5, 0, 0);
			print("Key Cheat Activated!");
			Vector3 cameraPos = GameObject.Find("Main Camera").transform.position;
			// Places the camera 30 units left of and below the moved player.
			cameraPos.x = playerPos.position.x-30;
			GameObject.Find("Main Camera").transform.position = cameraPos;
			cameraPos = GameObject.Find("Main Camera").transform.position;
			cameraPos.y = playerPos.position.y-30;
			GameObject.Find("Main Camera").transform.position = cameraPos;
			
		}
	}
	
	public virtual void  OnTriggerEnter (Collider hit)
	{
		if(hit.gameObject.name == "Player(Clone)")
		{
			buttonMove = true;
			// buttonPressed is only ever set to true, so a second touch changes nothing except
			// restarting the sink.
			buttonPressed = true;
		}
	}

	public virtual void  OnGUI ()
	{
		GUI.matrix =  Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 1024, (float)Screen.height / 600, 1));
		if(buttonPressed == false && nearButton==true)
		{
				GUI.Label(new Rect(500, 300, 300, 60), "Push the Red Button to turn the key ON", customKeyMsg);
		}
	}
	
	public virtual void Main () {}
}
