/*
 * Chooses the language on the first run, then loads the scene test1 in the background while it
 * stretches Image as a progress bar. A stored lang of 0 means no language has been chosen yet, so
 * the two language buttons stay; any other value starts loading at once.
 */
using UnityEngine;
using System.Collections;

public class start : MonoBehaviour {
	private AsyncOperation async;
	public bool isLoading = false;
	public GameObject b1;
	public GameObject b2;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt("lang") == 0) {
			return;
		} else {
			b1.SetActive(false);
			b2.SetActive(false);
			GameObject.Find ("Image").GetComponent<UnityEngine.UI.Image> ().enabled=true;
			StartCoroutine ("StartLevel");	
		}
	}
	void OnGUI () {
		GUI.color = new Color(1, 1, 1, 0.5f);
		// Image's right anchor follows async.progress from 0 to 1, and the zero offsets make the
		// bar fill its anchors exactly.
		if (isLoading) {			
			print("async.progress: "+async.progress);
			GameObject.Find("Image").GetComponent<RectTransform>().anchorMax = new Vector2(async.progress, 0.089f);
			GameObject.Find("Image").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal,0);
			GameObject.Find("Image").GetComponent<RectTransform>().offsetMax = new Vector2(0f,0f);
			GameObject.Find("Image").GetComponent<RectTransform>().offsetMin = new Vector2(0f,0f);
		}
	}
	IEnumerator StartLevel () {
		async = Application.LoadLevelAsync("test1");
		isLoading = true;
		if (async.isDone) {
			yield return async;			
		}
		yield return null;
	}
	public void btn_language1(){
		// btn_language1 stores 2 and btn_language2 stores 1; either nonzero value skips this
		// screen on later runs.
		PlayerPrefs.SetInt("lang",2);
		GameObject.Find ("Image").GetComponent<UnityEngine.UI.Image> ().enabled=true;
		StartCoroutine("StartLevel");
	}
	public void btn_language2(){
		PlayerPrefs.SetInt("lang",1);
		GameObject.Find ("Image").GetComponent<UnityEngine.UI.Image> ().enabled=true;
		StartCoroutine ("StartLevel");		
	}
}
