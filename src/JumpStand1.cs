/*
 * Loads the stand texture from Resources at start and applies it to this object's material.
 */
using System;
using UnityEngine;

[Serializable]
public class JumpStand1 : MonoBehaviour
{
	public Texture myTexture;

	public virtual void Start()
	{
		myTexture = (Texture) Resources.Load("Texture/Door/stand");
		renderer.material.mainTexture = myTexture;
	}
}
