using UnityEngine;

[System.Serializable]
public class extras : MonoBehaviour
{
	/// <summary>
	/// Plays the button click sound from an object of its own, removed once the sound is done.
	/// </summary>
	public static void ClickAudio()
	{
		AudioSource audioSource = (AudioSource) new GameObject("Click Audio").AddComponent("AudioSource");
		audioSource.clip = (AudioClip) Resources.Load("Audio/Button Click");
		audioSource.Play();
		Destroy(audioSource.gameObject, 1);
	}
}
