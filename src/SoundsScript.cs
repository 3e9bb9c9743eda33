/*
 * Audio singleton kept across scene loads; later copies destroy themselves. Start plays a looping
 * song chosen by scene index when music is on. Each sound-effect method plays its clip and stops
 * the music only when sound effects are on.
 */
using UnityEngine;

public class SoundsScript : MonoBehaviour {
	public static SoundsScript instance;
	public AudioClip levelComplete;
	public AudioClip death;
	public AudioSource sfxPlayer;
	public AudioSource musicPlayer;
	public AudioClip[] songs;

	void Awake () {
		if(instance == null) {
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else if(this != instance) {
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start () {
		if (PlayerStats.getInstance().musicOn) {
			musicPlayer.loop = true;
			// Songs cycle by build index modulo the song count; with 3 songs, level 4 plays
			// songs[1].
			musicPlayer.clip = songs[Application.loadedLevel % (songs.Length)];
			musicPlayer.Play();
		}
	}
	
	public void playLevelComplete() {
		if (PlayerStats.getInstance().soundFxOn) {
			sfxPlayer.PlayOneShot(levelComplete);
			musicPlayer.Stop();
		}
	}
	
	public void playDeath() {
		if (PlayerStats.getInstance().soundFxOn) {
			sfxPlayer.PlayOneShot(death);
			musicPlayer.Stop();
		}
	}
	
	public void stopMusic() {
		musicPlayer.Stop();
	}
	
	public void startMusic() {
		musicPlayer.loop = true;
		musicPlayer.clip = songs[Application.loadedLevel % (songs.Length)];
		musicPlayer.Play();
	}
}
