/*
 * Keeps a single music player alive across scene loads. It plays a list of clips in turn, wrapping
 * back to the first, while the pitch eases toward the target set by TweenPitch.
 */
using UnityEngine;

public class Music_Player : MonoBehaviour {

	private static Music_Player playingMusicPlayer;
	
	private AudioClip[] tracks;
	private int trackIndex;
	private float targetPitch = 1f;
	private float pitchSpeed;
	
	void Awake () {
		// A second player that wakes while one is recorded deactivates and destroys itself, so the
		// first one keeps playing.
		if(playingMusicPlayer != null && playingMusicPlayer != this){
			gameObject.SetActive(false);
			Destroy(gameObject);
			return;
		}
		playingMusicPlayer = this;
		DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
		audio.pitch = Mathf.MoveTowards(audio.pitch, targetPitch, pitchSpeed * Time.deltaTime);
		// Tracks play without looping, so isPlaying turns false at each track's end; with three
		// tracks the index goes 0, 1, 2, 0.
		if(tracks == null || tracks.Length == 0 || audio.isPlaying){return;}
		trackIndex = (trackIndex + 1) % tracks.Length;
		PlayTrack();
	}
	
	public void StartTrack(AudioClip[] newTracks){
		if(PlayerPrefs.HasKey("MusicVolume")){
			SetMusicVolume(PlayerPrefs.GetFloat("MusicVolume"));
		}
		else{
			SetMusicVolume(1f);
		}
		tracks = newTracks;
		trackIndex = 0;
		PlayTrack();
	}
	
	public void SetNewTracks(AudioClip[] newTracks){
		// Leaves the music alone when the same clips are already set in the same order. Unlike
		// StartTrack, it does not reapply the saved volume.
		if(IsPlaying(newTracks)){return;}
		tracks = newTracks;
		trackIndex = 0;
		PlayTrack();
	}
	
	public void SetMusicVolume(float volume){
		audio.volume = volume;
	}
	
	public void TweenPitch(float pitch, float seconds){
		targetPitch = pitch;
		if(seconds <= 0){
			audio.pitch = pitch;
			return;
		}
		pitchSpeed = Mathf.Abs(pitch - audio.pitch) / seconds;
	}
	
	private bool IsPlaying(AudioClip[] newTracks){
		if(tracks == null || newTracks == null){return tracks == newTracks;}
		if(tracks.Length != newTracks.Length){return false;}
		for(int i = 0; i < tracks.Length; i++){
			if(tracks[i] != newTracks[i]){return false;}
		}
		return true;
	}
	
	private void PlayTrack(){
		audio.Stop();
		if(tracks == null || tracks.Length == 0){return;}
		audio.clip = tracks[trackIndex];
		audio.loop = false;
		audio.Play();
	}
}
