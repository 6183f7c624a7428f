/*
 * Stops every track in songs and starts one chosen at random, doing nothing while the settings
 * component reports music as disabled.
 */
using System;
using UnityEngine;

[Serializable]
public class musicScript : MonoBehaviour
{
	public AudioSource[] songs;
	private settingsScript settings_;

	public virtual void Start()
	{
		settings_ = (settingsScript)GetComponent(typeof(settingsScript));
	}

	public virtual void RandomSong()
	{
		if (settings_.musicDisabled) return;
		for (int i = 0; i < songs.Length; i++) songs[i].Stop();
		// The int Range excludes its upper bound, so every index from 0 to Length-1 can be picked.
		songs[UnityEngine.Random.Range(0, songs.Length)].Play();
	}
}
