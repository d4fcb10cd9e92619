using UnityEngine;

[System.Serializable]
public class Bullet : MonoBehaviour
{
	private int healthDec= 50;
	public Enemy enemy;
	public GameObject emptyEnemy;
	public AudioSource audioSource;
	public AudioClip enemyHit;
	
	public virtual void  Start ()
	{
		emptyEnemy = new GameObject();
		// The hit sound plays from a separate object created for each bullet and removed with it.
		emptyEnemy.transform.parent = transform;
		audioSource = (AudioSource)  emptyEnemy.AddComponent("AudioSource");
		enemyHit = (AudioClip) Resources.Load("Audio/Enemy getting hit");
		audioSource.clip = enemyHit;
	}
	
	public virtual void  OnTriggerEnter (Collider colli)
	{
		if(colli.gameObject.tag=="EnemiesSmall")
		{
			audioSource.Play();
			enemy = (Enemy) colli.gameObject.GetComponent("Enemy");
			// Each hit takes 50 health off; the same enemy can be hit more than once.
			enemy.enemyHealth = enemy.enemyHealth - healthDec;
		}
	}
	
	public virtual void Main () {}
}
