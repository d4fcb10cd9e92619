/*
 * Acts as a kill zone: when the player enters this trigger while playerMoveUnlock is set, the
 * shared health meter drops by 100.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerFall : MonoBehaviour
{
	public PlayerMove playerMove;

	public virtual void Start()
	{
		playerMove = (PlayerMove) GameObject.Find("Player(Clone)").GetComponent("PlayerMove");
	}

	public virtual void OnTriggerEnter(Collider hit)
	{
		if (hit.gameObject.name == "Player(Clone)" && playerMove.playerMoveUnlock) HealthMeter.healthMeter -= 100;
	}
}
