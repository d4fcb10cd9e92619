/*
 * Two-bullet version of the attack button. One press spawns bullets one and two units ahead of the
 * shooter. Both move 0.7 units per frame in the direction captured at firing. Both are destroyed
 * together once the farther bullet, gun1, is 30 units from the firing x. The static fireOn2 flag
 * then re-enables the button.
 */
using UnityEngine;

[System.Serializable]
public class Bullet2 : MonoBehaviour
{
	public static GameObject gun;
	public static GameObject gun1;
	public static bool fireOn2 = true;
	private int distance;
	public int bulletDir;
	public GUIStyle gunGUI = new GUIStyle();
	public PlayerMove playerMove;
	public AudioClip bullet1Audio;
	public AudioSource audioSource;
	
	public virtual void  Start ()
	{
		gunGUI.normal.background = (Texture2D) Resources.Load("Texture/Buttons/Normal Mode/Attack");
		gunGUI.active.background = (Texture2D) Resources.Load("Texture/Buttons/Active Mode/Attack");
		playerMove = (PlayerMove) GameObject.Find("Player(Clone)").GetComponent("PlayerMove");
		bullet1Audio = (AudioClip) Resources.Load("Audio/Laser Gun");
		audioSource = (AudioSource) GameObject.Find("Directional light").GetComponent("AudioSource");
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{
		if (fireOn2 == false)
		{
			Vector3 position = gun.transform.position;
			position.x += 0.7f * bulletDir;
			gun.transform.position = position;
			position = gun1.transform.position;
			position.x += 0.7f * bulletDir;
			gun1.transform.position = position;
			// distance was truncated to an int, toward zero. Firing at x = 12.7 stores 12, so
			// removal happens at x >= 42 or x <= -18.
			if (gun1.transform.position.x >= distance + 30 || gun1.transform.position.x <= distance - 30)
			{
				Destroy(gun);
				Destroy(gun1);
				fireOn2 = true;
			}
		}
	}
	
	public virtual void  OnGUI ()
	{	
			GUI.matrix =  Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((float)Screen.width / 1024, (float)Screen.height / 600, 1));
			if(PauseMenu.isPaused == false){
				if(fireOn2 == true)
				{
					if( GUI.Button(new Rect(600, 440, 100, 80), "", gunGUI)) 
					{
						// gun1, spawned at twice the offset, leads gun, so its position alone
						// decides when both are removed.
						gun = (GameObject) GameObject.Instantiate(Resources.Load("Prefabs/Bullet"), new Vector3(transform.position.x + (1*PlayerMove.fireDir), transform.position.y - 0.5f, 0), Quaternion.identity);
						gun1 = (GameObject) GameObject.Instantiate(Resources.Load("Prefabs/Bullet"), new Vector3(transform.position.x + (2*PlayerMove.fireDir), transform.position.y - 0.5f, 0), Quaternion.identity);
						audioSource.clip = bullet1Audio;
						audioSource.Play();
						playerMove.state = "shoot";
						bulletDir = PlayerMove.fireDir;
						distance = (int)transform.position.x;
						fireOn2 = false;
					}
				}
			}
	}
	
	public virtual void Main () {}
}
