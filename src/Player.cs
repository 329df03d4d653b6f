/*
 * Plays background music and fades the volume out and back in at 0.02 per frame whenever the clip
 * changes. Song 0 is the menu track.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour 
{
	public bool[] played;
	public AudioClip[] songs;

	// Use this for initialization
	void Start () 
	{
		played = new bool[songs.Length];
		audio.clip = songs[0];
		StartCoroutine(ChangeSong(0));
	}

	void Stop()
	{
		audio.Stop();
	}

	void Next(bool menu)
	{
		if (!GlobalVars.sound)
			return;
		bool s=false;
		if (menu)
			StartCoroutine(ChangeSong(0));
		else{
		// Random.Range excludes its upper bound, so only songs 1 to Length-1 are drawn. If the
		// drawn song was already played, the first unplayed one is used.
		int song = Random.Range(1,songs.Length);
		if (!played[song]){
			played[song] = s = true;
			StartCoroutine(ChangeSong(song));
		}else{
			for (int i =1; i<songs.Length; ++i){
				if (!played[i])
				{
					played[i] = s = true;
					StartCoroutine(ChangeSong(i));
					break;
				}
			}
		}

		// When every song has played, the flags are cleared and a fresh random song starts.
		if (!s){
			played = new bool[songs.Length];
			song = Random.Range(1,songs.Length);
			played[song] = true;
			StartCoroutine(ChangeSong(song));
		}
		}
	}

	IEnumerator ChangeSong(int song)
	{
		while (audio.volume > 0){
			audio.volume -= 0.02f;
			yield return null;
		}
		audio.volume = 0;
		audio.clip = songs[song];
		audio.Play();
		while (audio.volume < 1){
			audio.volume +=0.02f;
			yield return null;
		}
		audio.volume = 1;
	}
}
