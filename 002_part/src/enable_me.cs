/*
 * Plays the assigned click clip through the GameObject's legacy audio source.
 */
using UnityEngine;

[System.Serializable]
public class enable_me : MonoBehaviour
{
	public AudioClip click_sound;

	public void Start ()
	{
	}

	public void Update ()
	{
	}

	public void Click_Sound ()
	{
		// PlayOneShot layers the clip over any sound already playing.
		audio.PlayOneShot (click_sound);
	}

	public void Main ()
	{
	}
}
