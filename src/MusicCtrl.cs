/*
 * Keeps one music object alive across scenes. The first instance spawns the audio prefabs, starts
 * the "mainmenu" playlist a frame later and ties master and playlist volume to the stored SFX
 * volume. Static helpers then switch playlists, mute, or unmute after half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;

public class MusicCtrl : MonoBehaviour {
	public static MusicCtrl Instance;
	public GameObject masterAudio;
	public GameObject playListCtrl;

	public static PlaylistController playlistController;
	// Use this for initialization
	IEnumerator Start () {
		// A later copy finds Instance set and destroys itself, so only the first survives.
		if (Instance) {
			GameObject.Destroy (gameObject);
			yield break;
		}
		Instance = this;

		GameObject.DontDestroyOnLoad (gameObject);

		GameObject.Instantiate (masterAudio);
		var g = GameObject.Instantiate (playListCtrl);
		playlistController = g.GetComponent<PlaylistController> ();
		playlistController.PlaylistVolume = 0.3f;
		g.transform.parent = transform;
		yield return null;
		PlaylistPlay("mainmenu");
		GlobalPersistanceData.SFXVolumeEvent.AddListener ((val) => {
			MasterAudio.MasterVolumeLevel = val;
			MasterAudio.PlaylistMasterVolume = val;
		});
		// Applies the stored value now, because the listener only reacts to later changes.
		MasterAudio.MasterVolumeLevel = GlobalPersistanceData.Instance.SFXVolume;
		MasterAudio.PlaylistMasterVolume = GlobalPersistanceData.Instance.SFXVolume;
	}

	public static void PlaylistPlay(string name){
		playlistController.StartPlaylist(name);
	}

	public static void Mute(){
		MasterAudio.MuteEverything();
	}

	public static void UnMute(){
		// Start must have set Instance first, or this throws.
		Instance.unmute ();
	}
	void unmute(){
		// Invoke finds _unmute by its name string, so renaming that method silently stops the
		// unmute.
		Invoke("_unmute" , 0.5f);
	}
	void _unmute () {
		MasterAudio.UnmuteEverything();
	}

}
