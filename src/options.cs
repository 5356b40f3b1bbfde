/*
 * Runs the options window. The first frame the window is visible, the stored language, sound and
 * four graphics settings are copied from PlayerPrefs into fields. After that, each frame redraws
 * the paired on/off buttons and localized labels from those fields. The toggle handlers only flip
 * the cached fields, and onOptionsSubmit alone writes them back, so closing without submitting
 * drops the edits. onOptionsShow clears startset so that each opening rereads PlayerPrefs.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public class options : MonoBehaviour 
{

	public GameObject bLng1;
	public GameObject bLng2;
	public GameObject bSound1;
	public GameObject bSound2;
	public GameObject wndOptions;
	public GameObject graf1;public GameObject graf2;
	public GameObject graf11;public GameObject graf22;
	public GameObject graf111;public GameObject graf222;
	public GameObject graf1111;public GameObject graf2222;
	int pref_lang;
	int pref_graf1;int pref_graf2;
	int pref_graf3;int pref_graf4;
	int pref_Snd;
	float t;
	bool startset;

	void StartSet()
	{
		// GetInt yields 0 for a missing key, so on a first run every cached setting starts at 0.
		pref_lang=PlayerPrefs.GetInt("lang");
		pref_graf1=PlayerPrefs.GetInt("Graf1");
		pref_graf2=PlayerPrefs.GetInt("Graf2");
		pref_graf3=PlayerPrefs.GetInt("Graf3");
		pref_graf4=PlayerPrefs.GetInt("Graf4");
		pref_Snd=PlayerPrefs.GetInt("Snd");
		startset=true;
	}

	void Update()
	{
		if (wndOptions.activeSelf)
		{			
			if (!startset)
			{
				StartSet();
			}	
			GameObject.Find("ttl_options").GetComponent<Text>().text = mtest.L.w[pref_lang,38,0];
			GameObject.Find("ttl_options2").GetComponent<Text>().text=mtest.L.w[pref_lang,38,10];
			// Language 2 shows bLng2 and any other value shows bLng1; each pair below shows
			// exactly one of its two objects.
			if (pref_lang==2)
			{
				bLng1.SetActive(false);
				bLng2.SetActive(true);
			} else {
				bLng1.SetActive(true);
				bLng2.SetActive(false);
			}
			if (pref_Snd==0)
			{
				bSound1.SetActive(false);
				bSound2.SetActive(true);
			} else {
				bSound1.SetActive(true);
				bSound2.SetActive(false);
			}
			if (pref_graf1==0)
			{
				graf1.SetActive(false);
				graf2.SetActive(true);				
			} else {
				graf1.SetActive(true);
				graf2.SetActive(false);				
			}
			if (pref_graf2==0)
			{
				graf11.SetActive(false);
				graf22.SetActive(true);				
			} else {
				graf11.SetActive(true);
				graf22.SetActive(false);				
			}
			if (pref_graf3==0)
			{
				graf111.SetActive(false);
				graf222.SetActive(true);				
			} else {
				graf111.SetActive(true);
				graf222.SetActive(false);				
			}
			if (pref_graf4==0)
			{
				graf1111.SetActive(false);
				graf2222.SetActive(true);				
			} else {
				graf1111.SetActive(true);
				graf2222.SetActive(false);				
			}
			// Labels tagged settings_txt are sorted by object name and get texts 1, 2, 3 and so on
			// of row 38, so renaming a label changes its text; texts 0 and 10 go to the two titles
			// above.
			int m = 1;
			foreach (GameObject gobj in GameObject.FindGameObjectsWithTag ("settings_txt").OrderBy((go) => go.name).ToArray()) 
			{
				gobj.GetComponent<Text > ().text=mtest.L.w[pref_lang,38,m];
				m=m+1;
			}
			GameObject.Find("btn_optclose").GetComponent<Text>().text=mtest.L.w[pref_lang,48,1];
		}
	}

	public void onBLng1()
	{
		// The click plays when the saved Snd is 0, not the pending pref_Snd, so a sound toggle
		// affects clicks only after submit.
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			mtest.ui.click5.GetComponent<AudioSource>().Play();
		}
		// Toggles between 1 and 2; any other value, such as 0 from a missing key, becomes 1.
		if (pref_lang==1)
		{
			pref_lang=2;
		} else {
			pref_lang=1;
		}
	}

	public void onSound1()
	{
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			mtest.ui.click5.GetComponent<AudioSource>().Play();
		}
		if (pref_Snd==1)
		{
			pref_Snd=0;
		} else {
			pref_Snd=1;
		}
	}

	public void onGraf1()
	{
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			mtest.ui.click5.GetComponent<AudioSource>().Play();
		}
		if (pref_graf1==1)
		{
			pref_graf1=0;
		} else {
			pref_graf1=1;
		}
	}

	public void onGraf2()
	{
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			mtest.ui.click5.GetComponent<AudioSource>().Play();
		}
		if (pref_graf2==1)
		{
			pref_graf2=0;
		} else {
			pref_graf2=1;
		}
	}

	public void onGraf3()
	{
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			mtest.ui.click5.GetComponent<AudioSource>().Play();
		}
		if (pref_graf3==1)
		{
			pref_graf3=0;
		} else {
			pref_graf3=1;
		}
	}

	public void onGraf4()
	{
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			mtest.ui.click5.GetComponent<AudioSource>().Play();
		}
		if (pref_graf4==1)
		{
			pref_graf4=0;
		} else {
			pref_graf4=1;
		}
	}

	public void onOptionsSubmit()
	{
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			mtest.ui.click5.GetComponent<AudioSource>().Play();
		}
		// The firm name is stored as typed in the input field, followed by every cached setting.
		PlayerPrefs.SetString("firmname",GameObject.Find("InputFieldText").GetComponent<Text>().text);
		PlayerPrefs.SetInt("lang",pref_lang);
		PlayerPrefs.SetInt("Snd",pref_Snd);
		PlayerPrefs.SetInt("Graf1",pref_graf1);
		PlayerPrefs.SetInt("Graf2",pref_graf2);
		PlayerPrefs.SetInt("Graf3",pref_graf3);
		PlayerPrefs.SetInt("Graf4",pref_graf4);
		wndOptions.SetActive(false);
		// gp enabled with bgPanel hidden is the state onOptionsShow creates when opened from the
		// menu; in that case the panel and menu are restored and the phase set to main.
		if (mtest.ui.gp.enabled)
		{	
			if (!mtest.ui.bgPanel.activeSelf)
			{
				mtest.ui.bgPanel.SetActive(true);
				mtest.ui.gp.enabled = false;
				mtest.ui.menu.enabled = true;
				mtest.ui.fase = UI.faze.main;				
			}	
		}	
	}

	public void onOptionsClose()
	{
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			mtest.ui.click5.GetComponent<AudioSource>().Play();
		}
		// Every window tagged wnd is hidden and the screen kept in nextdisp becomes current again;
		// nothing is written to PlayerPrefs.
		foreach (GameObject wnd2 in GameObject.FindGameObjectsWithTag("wnd"))
		{
			wnd2.SetActive(false);
		}
		if (mtest.ui.disp!=mtest.ui.nextdisp)
		{			
			mtest.ui.disp=mtest.ui.nextdisp;
		}
		if (mtest.ui.gp.enabled && !mtest.ui.bgPanel.activeSelf)
		{	
			mtest.ui.bgPanel.SetActive(true);
			mtest.ui.gp.enabled = false;
			mtest.ui.fase = UI.faze.main;				
		} else {
			wndOptions.SetActive(false);
			mtest.ui.disp=mtest.ui.nextdisp;
		}
	}

	public void onOptionsShow()
	{
		startset=false;
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			mtest.ui.click5.GetComponent<AudioSource>().Play();
		}
		// nextdisp is overwritten only while some screen is showing, so reopening from a cleared
		// state keeps the earlier screen to return to.
		if (mtest.ui.disp!=UI.dis.no)
		{
			mtest.ui.nextdisp=mtest.ui.disp;
		}
		mtest.ui.disp=UI.dis.no;
		mtest.ui.onWndDisable(mtest.ui.fase,mtest.ui.disp);
		// When gp is off, options is being opened from the menu: gp is switched on and bgPanel
		// hidden, the pair that submit and close test.
		if (mtest.ui.gp.enabled)
		{
			wndOptions.SetActive(true);
		} else {
			mtest.ui.fase = UI.faze.no;  
			mtest.ui.menu.enabled = false;
			mtest.ui.gp.enabled = true;
			mtest.ui.bgPanel.SetActive(false);
			wndOptions.SetActive(true);
		}
		// An empty saved name leaves whatever the input field already shows.
		if (PlayerPrefs.GetString("firmname") != string.Empty)
		{
			GameObject.Find("InputFieldText").GetComponent<Text>().text=PlayerPrefs.GetString("firmname");
		}
	}

	public void onHelp1()
	{		
		if (PlayerPrefs.GetInt("Snd") == 0)
		{
			mtest.ui.click5.GetComponent<AudioSource>().Play();
		}
		// disp is set directly here, so nextdisp keeps the screen recorded when options opened.
		wndOptions.SetActive(false);
		mtest.ui.disp=UI.dis.howto;
		mtest.ui.wndHowto2.SetActive(true);		
	}
}
