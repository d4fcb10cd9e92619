/*
 * Fires one bullet from an on-screen attack button. The static fireOn1 flag allows only one bullet
 * at a time. OnGUI spawns the bullet and records the firing x and direction. Update then moves it
 * 0.7 units per frame and destroys it 30 units from where it was fired, which re-enables the
 * button.
 */
using UnityEngine;

[System.Serializable]
public class Bullet1 : MonoBehaviour
{
	public static GameObject gun;
	private float distance;
	public GUIStyle gunGUI = new GUIStyle();
	public static bool fireOn1 = true;
	public int bulletDir;
	public PlayerMove playerMove;
	public AudioClip bulletAudio;
	public AudioSource audioSource;
	
	public virtual void  Start ()
	{
		playerMove = (PlayerMove) GameObject.Find("Player(Clone)").GetComponent("PlayerMove");
		gunGUI.normal.background = (Texture2D) Resources.Load("Texture/Buttons/Normal Mode/Attack");
		gunGUI.active.background = (Texture2D) Resources.Load("Texture/Buttons/Active Mode/Attack");
		bulletAudio = (AudioClip) Resources.Load("Audio/Laser Gun");
		audioSource = (AudioSource) GameObject.Find("Directional light").GetComponent("AudioSource");
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{
		if (fireOn1 == false)
		{
			Vector3 position = gun.transform.position;
			position.x += 0.7f * bulletDir;
			gun.transform.position = position;
			// With the bullet fired at x = 10, it is removed once its x reaches 40 or more, or -20
			// or less.
			if (gun.transform.position.x >= distance + 30 || gun.transform.position.x <= distance - 30)
			{
				Destroy(gun);
				fireOn1 = true;
			}
		}	
	}
	
	public virtual void  OnGUI ()
	{	
					GUI.matrix =  Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 1024, (float)Screen.height / 600, 1));
			// While paused, the button is not drawn, so nothing can be fired.
			if(PauseMenu.isPaused == false)
			{
				if(fireOn1==true)
				{
					if( GUI.Button(new Rect(600, 440, 100, 80), "", gunGUI)) 
					{
						playerMove.state = "shoot";
					// The bullet spawns one unit ahead in PlayerMove.fireDir and half a unit below
					// the shooter.
					gun = (GameObject) GameObject.Instantiate(Resources.Load("Prefabs/Bullet"), new Vector3(transform.position.x + (1*PlayerMove.fireDir), transform.position.y - 0.5f, 0), Quaternion.identity);
					audioSource.clip = bulletAudio;
					audioSource.Play();
					distance = transform.position.x;
					fireOn1 = false;
					// The direction is captured when the bullet is fired, so turning afterwards
					// does not steer a bullet already in flight.
					bulletDir = PlayerMove.fireDir;
				}
			}
		}
	}
	
	public virtual void Main () {}
}
