// Stand-in for the Audio Toolkit's AudioController: logs what would sound.
using UnityEngine;

public static class AudioController
{
	public static void Play(string audioID) { Debug.Log("Sound " + audioID); }
	public static void PlayMusic(string audioID) { Debug.Log("Music " + audioID); }
}
