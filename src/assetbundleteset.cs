/*
 * Tests loading a prefab from an asset bundle file, triggered either by holding D, S or A or by
 * the matching on-screen buttons. CreateBundle and RestoreBundle open the bundle file from disk
 * and unload it afterwards. RestoreBundle also instantiates the bundle's main asset at the origin,
 * at most once per component. SerializeBundle reads the same file through Resources as raw bytes.
 */
using UnityEngine;

public class assetbundleteset : MonoBehaviour {

	bool isRestored;

	void CreateBundle(string name)
	{       
		AssetBundle loadedAssetBundle = AssetBundle.LoadFromFile("Assets/Resources/Firm1q.bytes");

		// The WWW handle is built from an empty URL, so it holds no asset bundle and no bytes.
		WWW cubeWWW = new WWW("");
		if (loadedAssetBundle == null || loadedAssetBundle.mainAsset == null) {
			Debug.Log ("===Nope, sending isn't working");
		} else {
			AssetBundle.LoadFromMemoryAsync(cubeWWW.bytes);
		
			Debug.Log ("===YAY! sending: " + loadedAssetBundle.mainAsset.name);					
		}
		// Unloaded so that the next call can load the same bundle again.
		if (loadedAssetBundle != null) loadedAssetBundle.Unload(false);
	}
	
	void SerializeBundle(string name)
	{
		
		// A .bytes file under Resources loads as a TextAsset, so "Firm1q" resolves to the same
		// file that the other methods open by path.
		TextAsset fileAsText = Resources.Load (name + "q") as TextAsset;
	
		if (fileAsText != null)
		{
			
		byte[] bytes = fileAsText.bytes.Clone() as byte[];
	

		
		Debug.Log ("===Byte[] ready");
		}
		else
		{
			Debug.Log ("===fileAsText is null");		
		}
		
	}
	
	void RestoreBundle(string name)
	{
		if (isRestored == false)
		{

			AssetBundle deSerializedAsset = AssetBundle.LoadFromFile("Assets/Resources/"+name+"q.bytes");
			
			
			if (deSerializedAsset == null || deSerializedAsset.mainAsset == null) {
				Debug.Log ("===Nope, this isn't working");
			} else {	
			

				Instantiate (deSerializedAsset.mainAsset, new Vector3(0,0,0), Quaternion.identity);
				Debug.Log ("===YAY! Found the gameobject: " + deSerializedAsset.mainAsset.name);
			
	
			}
			if (deSerializedAsset != null) deSerializedAsset.Unload(false);
	
			// This is set even when loading failed, so holding A or pressing the button again does
			// not retry.
			isRestored = true;
		}

	}

	// Update is called once per frame
	void Update ()
	{
		// GetKey is true on every frame the key is held, so these calls repeat each frame for as
		// long as the key stays down.
		if (Input.GetKey (KeyCode.D)) 
		{
			CreateBundle("Firm1");
		}
		

		if (Input.GetKey (KeyCode.S)) 
		{
			SerializeBundle("Firm1");
		}

		
		if (Input.GetKey (KeyCode.A)) 
		{
			RestoreBundle("Firm1");
		}
	}
   
	void OnGUI()
	{
		GUI.skin.label.alignment = TextAnchor.MiddleCenter;
		if (GUILayout.Button("CreateBundle"))
		{
			CreateBundle("Firm1");
		}
		
		if (GUILayout.Button("SerializeBundle"))
		{
			SerializeBundle("Firm1");
		}
		
		if (GUILayout.Button("RestoreBundle"))
		{
			RestoreBundle("Firm1");
		}
	}

	void Start()
	{

	}



}
