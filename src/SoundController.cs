/*
 * Plays the click sound and starts or stops menu music through two assigned sources.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	public AudioSource buttonClick, menuMusic;

	public void ButtonClickPlay ()
	{
		buttonClick.Play ();
	}

	public void StopMusicPlay ()
	{
		menuMusic.Stop ();
	}

	public void MenuMusicPlay ()
	{
		menuMusic.Play ();
	}
}
