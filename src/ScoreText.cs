using UnityEngine;

[System.Serializable]
public class ScoreText : MonoBehaviour
{
	public float riseSpeed = 2;
	public float lifeTime = 1;
	
	// Shows "+score" where the pickup was and removes itself after lifeTime seconds.
	public virtual void  Value (int score)
	{
		((TextMesh) GetComponent("TextMesh")).text = "+" + score;
		Destroy(gameObject, lifeTime);
	}
	
	public virtual void  Update ()
	{
		transform.Translate(0, riseSpeed * Time.deltaTime, 0);
	}
}
