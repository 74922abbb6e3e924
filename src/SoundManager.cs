using UnityEngine;

/// <summary>
/// Plays the HUD buttons' click on this object's AudioSource when HUDBtnScript sends
/// Play_ButtonClick_Sound.
/// </summary>
public class SoundManager : MonoBehaviour
{
	void Play_ButtonClick_Sound ()
	{
		audio.Play ();
	}
}
