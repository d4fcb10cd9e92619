using System;
using UnityEngine;

/// <summary>
/// Goal object for a level; its texture depends on the chosen level and it disappears when touched.
/// </summary>
[Serializable]
public class Objective : MonoBehaviour
{
	/* Cached Variables ================================================================ */
	public Texture[] texObjective; /* objective textures, one per level */

	public virtual void Awake() {}

	public virtual void Start() /* if the object is called has been enable and active */
	{
		// LevelMenu.index is 1-based, so level 1 uses the first texture; the array needs an entry
		// for every level.
		renderer.material.SetTexture("_MainTex", texObjective[LevelMenu.index - 1]);
	}

	public virtual void Update()
	{
		// Left Control moves the player onto this goal.
		if ( Input.GetKeyDown ( KeyCode.LeftControl ) ) /* key board key DEV USE CHEAT */
		{
			GameObject.Find("Player(Clone)").transform.position = this.gameObject.transform.position;
			print ( "Goal Cheat Activated!" );
		}
	}
	
	public virtual void OnTriggerEnter(Collider col) /* when a collider enters the trigger of this object */
	{
		// Any collider entering the trigger removes the goal, not only the player.
		Destroy(this.gameObject); /* destroy the objective object */
	}
}
