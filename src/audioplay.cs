/*
 * Plays a random town_sound-tagged audio source at start, and in later frames by chance while none
 * is playing, only when the Snd preference is 0.
 */
using UnityEngine;

public class audioplay : MonoBehaviour {

	public string last_wnd; // предыдущее состояние окна
	
	// Use this for initialization
	void Start () {
		// i is 0 to 13; with fewer than 14 tagged objects, a high i matches none and nothing
		// plays.
		int i = Random.Range (0, 14); int j = 0; 
		if (PlayerPrefs.GetInt ("Snd") == 0 && GameObject.FindGameObjectsWithTag ("town_sound").Length > 0) { 
			foreach (GameObject cube in GameObject.FindGameObjectsWithTag("town_sound")){
				if (j == i) cube.GetComponent<AudioSource>().Play();
				j++;
			}
						}
	
	}
		
	// Update is called once per frame
	void Update () {
		// Only 998 or 999 pass, about 2 frames in 1000.
		if (PlayerPrefs.GetInt ("Snd") == 0 && Random.Range (0, 1000) > 997 && isSoundPlaying () == false){
			int i = Random.Range (0, 14); int j = 0; 
			if (GameObject.FindGameObjectsWithTag ("town_sound").Length > 0) { 
				foreach (GameObject cube in GameObject.FindGameObjectsWithTag("town_sound")){
						if (j == i) cube.GetComponent<AudioSource>().Play();
						j++;
						}
						}
				}	
	}

	bool isSoundPlaying(){//метод проверки, воспроизводится ли звук в настоящий момент
		foreach (GameObject cube in GameObject.FindGameObjectsWithTag("town_sound")){
			// One playing source is enough to block a new random track.
			if (cube.GetComponent<AudioSource>().isPlaying) return true;
						}
		return false;
	}
}
