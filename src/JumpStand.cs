/*
 * Moves a platform back and forth along one axis and carries the player on it. When a grounded
 * player lands on it, OnCollisionEnter sets objMove, locks the player's own movement and records
 * the player's x offset. Update then steps the platform by xPos/yPos times direction until it is
 * more than moveDistance from source. At that point it stops, unlocks the player, reverses
 * direction and mirrors its scale.
 */
using System;
using UnityEngine;

[Serializable]
public class JumpStand : MonoBehaviour
{
	public float xPos;
	public float yPos;
	private bool objMove;
	public bool yDirection;
	public bool xDirection;
	public float source;
	public float movePosition;
	public float distance;
	public float direction;
	public float moveDistance;
	public float standWidth;
	public PlayerMove playerMove;
	public Texture jumpStandTexture;
	public float scalingFactorY;
	public float scalingFactorX;

	public virtual void Start()
	{
		// A negative yPos makes the y scale positive, so scalingFactorY is read below as an
		// unsigned size, e.g. scale y -4 becomes 4.
		if (!(yPos >= 0))
		{
			Vector3 vectorY = transform.localScale;
			vectorY.y = Mathf.Abs(transform.localScale.y);
			transform.localScale = vectorY;
		}
		if (!(xPos >= 0))
		{
			Vector3 vectorX = transform.localScale;
			vectorX.x = Mathf.Abs(transform.localScale.x);
			transform.localScale = vectorX;
		}
		if (yDirection) jumpStandTexture = (Texture) Resources.Load("Texture/Door/lift up");
		else jumpStandTexture = (Texture) Resources.Load("Texture/Door/lift left");
		renderer.material.mainTexture = jumpStandTexture;
		// Captured once; the end-of-travel flip multiplies these by direction to mirror the stand.
		scalingFactorY = transform.localScale.y;
		scalingFactorX = transform.localScale.x;
	}

	public virtual void Update()
	{
		// The player reference is refreshed every frame and keeps its old value when no player
		// exists.
		if (GameObject.Find("Player(Clone)")) playerMove = (PlayerMove) GameObject.Find("Player(Clone)").GetComponent("PlayerMove");
		
		if (objMove)
		{
			/*=============PLAYER POS===============*/
			Vector3 pos = GameObject.Find("Player(Clone)").transform.position;
			// Keeps the player 2 units inside each edge of the stand, e.g. stand at x 0 with scale
			// x 10 holds the player within -3 to 3.
			pos.x = Mathf.Clamp(GameObject.Find("Player(Clone)").transform.position.x, transform.position.x - transform.localScale.x / 2 + 2, transform.position.x + transform.localScale.x / 2 - 2);
			GameObject.Find("Player(Clone)").transform.position = pos;
			/*=============PLAYER POS==============*/

			if (xDirection) movePosition = transform.position.x;
			if (yDirection) movePosition = transform.position.y;

			// This is the signed travel from the trip's start, e.g. with source 0 and moveDistance
			// 10 the stand keeps stepping until distance passes 10.
			distance = movePosition - source;
			/*     object move direction     */
			if (!(distance > moveDistance || distance < -moveDistance)) transform.Translate(xPos * direction, yPos * direction, 0);
			// While the player is unlocked or out of health, the stand still moves but no longer
			// holds the player.
			if (playerMove.playerMoveUnlock) return;
			if (HealthMeter.healthMeter <= 0) return;
			/*     player move direction     */
			if (xDirection && objMove) /* x move */
			{
				Vector3 playerVelocity = GameObject.Find("Player(Clone)").rigidbody.velocity;
				playerVelocity.x = 0;
				GameObject.Find("Player(Clone)").rigidbody.velocity = playerVelocity;

				Vector3 playerPos = GameObject.Find("Player(Clone)").transform.position;
				// standWidth is the x offset captured on landing, so the player keeps its place on
				// the stand as it slides.
				playerPos.x = transform.position.x + standWidth;
				GameObject.Find("Player(Clone)").transform.position = playerPos;

				playerMove.state = "Normal";
			}
			if (yDirection && objMove) /* y move */
			{
				Vector3 playerVelocity = GameObject.Find("Player(Clone)").rigidbody.velocity;
				playerVelocity.y = 0;
				GameObject.Find("Player(Clone)").rigidbody.velocity = playerVelocity;

				Vector3 playerPos = GameObject.Find("Player(Clone)").transform.position;
				// Vertical velocity is zeroed and the player is pinned 2.7 units above the stand's
				// centre for the whole ride.
				playerPos.y = transform.position.y + 2.7f;
				GameObject.Find("Player(Clone)").transform.position = playerPos;

				playerMove.state = "Normal";
			}

			/*   object max/min position   */
			if (distance > moveDistance || !(distance >= -moveDistance))
			{
				// Past the limit the trip ends and the player regains control. Direction is
				// negated for the return trip, e.g. 1 becomes -1 and scale x becomes
				// -scalingFactorX.
				playerMove.playerMoveUnlock = true;
				objMove = false;
				direction = -direction;
				if (xDirection) /* x direction */
				{
					Vector3 vectorX = transform.localScale;
					vectorX.x = direction*scalingFactorX;
					transform.localScale = vectorX;
				}
				if (yDirection) /* y direction */
				{
					Vector3 vectorY = transform.localScale;
					vectorY.y = direction*scalingFactorY;
					transform.localScale = vectorY;
				}
			}
		}
	}

	public virtual void OnCollisionEnter(Collision hit)
	{
		GameObject player = GameObject.Find("Player(Clone)");
		/*==========player walk/jump/fall==========*/
		if (hit.collider.gameObject.name == player.name && ((PlayerMove) player.GetComponent(typeof (PlayerMove))).IsGrounded())
		{
			objMove = true;
			playerMove.playerMoveUnlock = false;
			standWidth = GameObject.Find("Player(Clone)").transform.position.x - transform.position.x;
			/*=============object move position==============*/
			if (xDirection)
				if (distance > moveDistance || !(distance >= -moveDistance)) source = transform.position.x;
			// source is reset only when the last trip ended past its limit; e.g. stopped at 10.5
			// from source 0, the next trip measures from 10.5 until distance drops below
			// -moveDistance.
			if (yDirection)
				if (distance > moveDistance || !(distance >= -moveDistance)) source = transform.position.y;
		}
	}
}
