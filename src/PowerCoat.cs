using UnityEngine;

[System.Serializable]
public class PowerCoat : MonoBehaviour
{
	public Color coatColor = new Color(1, 0.8f, 0.2f, 1);
	
	// PlayerMove sets the colour back to white when it removes the coat.
	public virtual void  Start ()
	{
		renderer.material.color = coatColor;
	}
}
