using System;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class UI : MonoBehaviourGUI {
	//окно маркетинга:
	public void btnMarkRekl1()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		if (!col1 [0]) {
			GameObject.Find ("btnMarkRekl1").GetComponent<Image> ().sprite =Resources.Load<Sprite> ("img/bg_wndChBtnC"); 
			GameObject.Find ("btnMarkRekl1").GetComponentInChildren<Text> ().color=Color.yellow;			
			col1 [0] = true;
			if (float.TryParse (mark, out outz) && outz < 19300) {
				outz += 700;
				mark = outz.ToString ();					
			}else 
			{
				mark = "700";
			}
		} else {
			GameObject.Find ("btnMarkRekl1").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("img/bg_wndChBtn"); 
			GameObject.Find ("btnMarkRekl1").GetComponentInChildren<Text> ().color=Color.black;
			col1 [0] = false;
			if (float.TryParse (mark, out outz)) {
				if (outz >= 700) {
					outz -= 700;
				}
				mark = outz.ToString ();
			} else {
				mark = "0";
			}
		}
	}
	public void btnMarkRekl2()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		if (!col1 [1]) {
			GameObject.Find ("btnMarkRekl2").GetComponent<Image> ().sprite =Resources.Load<Sprite> ("img/bg_wndChBtnC"); 
			GameObject.Find ("btnMarkRekl2").GetComponentInChildren<Text> ().color=Color.yellow;			
			col1 [1] = true;
			if (float.TryParse (mark, out outz) && outz < 18500) {
				outz += 1500;
				mark = outz.ToString ();					
			}else 
			{
				mark = "1500";
			}
		}
		else
		{
			GameObject.Find ("btnMarkRekl2").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("img/bg_wndChBtn"); 
			GameObject.Find ("btnMarkRekl2").GetComponentInChildren<Text> ().color=Color.black;
			col1 [1] = false;
			if (float.TryParse (mark, out outz)) {
				if (outz >= 1500) {
					outz -= 1500;
				}
				mark = outz.ToString ();
			} else {
				mark = "0";
			}
		}
	}
	public void btnMarkRekl3()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		if (!col1 [2]) {
			GameObject.Find ("btnMarkRekl3").GetComponent<Image> ().sprite =Resources.Load<Sprite> ("img/bg_wndChBtnC"); 
			GameObject.Find ("btnMarkRekl3").GetComponentInChildren<Text> ().color=Color.yellow;			
			col1 [2] = true;
			if (float.TryParse (mark, out outz) && outz < 15500) {
				outz += 4500;
				mark = outz.ToString ();					
			}else 
			{
				mark = "4500";
			}
		} else {
			GameObject.Find ("btnMarkRekl3").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("img/bg_wndChBtn"); 
			GameObject.Find ("btnMarkRekl3").GetComponentInChildren<Text> ().color=Color.black;
			col1 [2] = false;
			if (float.TryParse (mark, out outz)) {
				if (outz >= 4500) {
					outz -= 4500;
				}
				mark = outz.ToString ();
			} else {
				mark = "0";
			}
		}
	}
	public void btnMarkRekl4()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		if (!col1 [3]) {
			GameObject.Find ("btnMarkRekl4").GetComponent<Image> ().sprite =Resources.Load<Sprite> ("img/bg_wndChBtnC"); 
			GameObject.Find ("btnMarkRekl4").GetComponentInChildren<Text> ().color=Color.yellow;			
			col1 [3] = true;
			if (float.TryParse (mark, out outz) && outz < 19200) {
				outz += 800;
				mark = outz.ToString ();					
			}else 
			{
				mark = "800";
			}
		} else {
			GameObject.Find ("btnMarkRekl4").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("img/bg_wndChBtn"); 
			GameObject.Find ("btnMarkRekl4").GetComponentInChildren<Text> ().color=Color.black;
			col1 [3] = false;
			if (float.TryParse (mark, out outz)) {
				if (outz >= 800) {
					outz -= 800;
				}
				mark = outz.ToString ();
			} else {
				mark = "0";
			}
		}
	}
	public void MarkScrollCh()
	{	
		Scrollbar sc; 
		sc = GameObject.Find ("MarkScrollbar").GetComponent<Scrollbar> ();
		mark = Mathf.Floor (sc.value * 20000).ToString ();		
	}	
	//окно зсимости производства:
	public void btnnirSend()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		ResCamPos ();
		GD.Gamez._Period [activeperiod]._Firm [nfirm]._FirmData.nir = float.Parse (nir);
		isset [4] = true;
		if (nextdisp != disp) {
			disp = nextdisp;
		} else {
			disp = dis.no;
		}
		onWndDisable (fase, disp);
	}
	public void btnnirRekl1()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		if (!col2 [0]) {
			GameObject.Find ("btnnirRekl1").GetComponent<Image> ().sprite =Resources.Load<Sprite> ("img/bg_wndChBtnC"); 
			GameObject.Find ("btnnirRekl1").GetComponentInChildren<Text> ().color=Color.yellow;			
			col2 [0] = true;
			if (float.TryParse (nir, out outz) && outz < 19000) {
				outz += 1000;
				nir = outz.ToString ();					
			}else 
			{
				nir = "1000";
			}
		} else {
			GameObject.Find ("btnnirRekl1").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("img/bg_wndChBtn"); 
			GameObject.Find ("btnnirRekl1").GetComponentInChildren<Text> ().color=Color.black;
			col2 [0] = false;
			if (float.TryParse (nir, out outz)) {
				if (outz >= 1000) {
					outz -= 1000;
				}
				nir = outz.ToString ();
			} else {
				nir = "0";
			}
		}
	}
	public void btnnirRekl2()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		if (!col2 [1]) {
			GameObject.Find ("btnnirRekl2").GetComponent<Image> ().sprite =Resources.Load<Sprite> ("img/bg_wndChBtnC"); 
			GameObject.Find ("btnnirRekl2").GetComponentInChildren<Text> ().color=Color.yellow;			
			col2 [1] = true;
			if (float.TryParse (nir, out outz) && outz < 17500) {
				outz += 2500;
				nir = outz.ToString ();					
			}else 
			{
				nir = "2500";
			}
		} else {
			GameObject.Find ("btnnirRekl2").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("img/bg_wndChBtn"); 
			GameObject.Find ("btnnirRekl2").GetComponentInChildren<Text> ().color=Color.black;
			col2 [1] = false;
			if (float.TryParse (nir, out outz)) {
				if (outz >= 2500) {
					outz -= 2500;
				}
				nir = outz.ToString ();
			} else {
				nir = "0";
			}
		}
	}
	public void btnnirRekl3()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		if (!col2 [2]) {
			GameObject.Find ("btnnirRekl3").GetComponent<Image> ().sprite =Resources.Load<Sprite> ("img/bg_wndChBtnC"); 
			GameObject.Find ("btnnirRekl3").GetComponentInChildren<Text> ().color=Color.yellow;			
			col2 [2] = true;
			if (float.TryParse (nir, out outz) && outz < 15000) {
				outz += 5000;
				nir = outz.ToString ();					
			}else 
			{
				nir = "5000";
			}
		} else {
			GameObject.Find ("btnnirRekl3").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("img/bg_wndChBtn"); 
			GameObject.Find ("btnnirRekl3").GetComponentInChildren<Text> ().color=Color.black;
			col2 [2] = false;
			if (float.TryParse (nir, out outz)) {
				if (outz >= 5000) {
					outz -= 5000;
				}
				nir = outz.ToString ();
			} else {
				nir = "0";
			}
		}
	}
	public void btnnirRekl4()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		if (!col2 [3]) {
			GameObject.Find ("btnnirRekl4").GetComponent<Image> ().sprite =Resources.Load<Sprite> ("img/bg_wndChBtnC"); 
			GameObject.Find ("btnnirRekl4").GetComponentInChildren<Text> ().color=Color.yellow;			
			col2 [3] = true;
			if (float.TryParse (nir, out outz) && outz < 10000) {
				outz += 10000;
				nir = outz.ToString ();					
			}else 
			{
				nir = "10000";
			}
		} else {
			GameObject.Find ("btnnirRekl4").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("img/bg_wndChBtn"); 
			GameObject.Find ("btnnirRekl4").GetComponentInChildren<Text> ().color=Color.black;
			col2 [3] = false;
			if (float.TryParse (nir, out outz)) {
				if (outz >= 10000) {
					outz -= 10000;
				}
				nir = outz.ToString ();
			} else {
				nir = "0";
			}
		}
	}
	public void NirScrollCh()
	{
		Scrollbar sc; 
		sc = GameObject.Find ("NirScrollbar").GetComponent<Scrollbar> ();
		nir = Mathf.Floor (sc.value * 20000).ToString ();
	}
	//окно инвестиций:
	public void btnInvestSend()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		ResCamPos ();
		GD.Gamez._Period [activeperiod]._Firm [nfirm]._FirmData.invest = float.Parse (invest);
		isset [3] = true;

		if (nextdisp != disp) {
			disp = nextdisp;
		} else {
			disp = dis.no;
		}
		onWndDisable (fase, disp);
	}
	public void btnInvest1()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		if (!col3 [0]) {
			GameObject.Find ("btnInvest1").GetComponent<Image> ().sprite =Resources.Load<Sprite> ("img/bg_wndChBtnC"); 
			GameObject.Find ("btnInvest1").GetComponentInChildren<Text> ().color=Color.yellow;			
			col3 [0] = true;
			if (float.TryParse (invest, out outz) && outz < 19000) {
				outz += 1000;
				invest = outz.ToString ();					
			}else 
			{
				invest = "1000";
			}
		} else {
			GameObject.Find ("btnInvest1").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("img/bg_wndChBtn"); 
			GameObject.Find ("btnInvest1").GetComponentInChildren<Text> ().color=Color.black;
			col3 [0] = false;
			if (float.TryParse (invest, out outz)) {
				if (outz >= 1000) {
					outz -= 1000;
				}
				invest = outz.ToString ();
			} else {
				invest = "0";
			}
		}
	}
	public void btnInvest2()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		if (!col3 [1]) {
			GameObject.Find ("btnInvest2").GetComponent<Image> ().sprite =Resources.Load<Sprite> ("img/bg_wndChBtnC"); 
			GameObject.Find ("btnInvest2").GetComponentInChildren<Text> ().color=Color.yellow;			
			col3 [1] = true;
			if (float.TryParse (invest, out outz) && outz < 17500) {
				outz += 2500;
				invest = outz.ToString ();					
			}else 
			{
				invest = "2500";
			}
		} else {
			GameObject.Find ("btnInvest2").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("img/bg_wndChBtn"); 
			GameObject.Find ("btnInvest2").GetComponentInChildren<Text> ().color=Color.black;
			col3 [1] = false;
			if (float.TryParse (invest, out outz)) {
				if (outz >= 2500) {
					outz -= 2500;
				}
				invest = outz.ToString ();
			} else {
				invest = "0";
			}
		}
	}
	public void btnInvest3()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		if (!col3 [2]) {
			GameObject.Find ("btnInvest3").GetComponent<Image> ().sprite =Resources.Load<Sprite> ("img/bg_wndChBtnC"); 
			GameObject.Find ("btnInvest3").GetComponentInChildren<Text> ().color=Color.yellow;			
			col3 [2] = true;
			if (float.TryParse (invest, out outz) && outz < 15000) {
				outz += 5000;
				invest = outz.ToString ();					
			}else 
			{
				invest = "5000";
			}
		} else {
			GameObject.Find ("btnInvest3").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("img/bg_wndChBtn"); 
			GameObject.Find ("btnInvest3").GetComponentInChildren<Text> ().color=Color.black;
			col3 [2] = false;
			if (float.TryParse (invest, out outz)) {
				if (outz >= 5000) {
					outz -= 5000;
				}
				invest = outz.ToString ();
			} else {
				invest = "0";
			}
		}
	}
	public void btnInvest4()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		if (!col3 [3]) {
			GameObject.Find ("btnInvest4").GetComponent<Image> ().sprite =Resources.Load<Sprite> ("img/bg_wndChBtnC"); 
			GameObject.Find ("btnInvest4").GetComponentInChildren<Text> ().color=Color.yellow;			
			col3 [3] = true;
			if (float.TryParse (invest, out outz) && outz < 10000) {
				outz += 10000;
				invest = outz.ToString ();					
			}else 
			{
				invest = "10000";
			}
		} else {
			GameObject.Find ("btnInvest4").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("img/bg_wndChBtn"); 
			GameObject.Find ("btnInvest4").GetComponentInChildren<Text> ().color=Color.black;
			col3 [3] = false;
			if (float.TryParse (invest, out outz)) {
				if (outz >= 10000) {
					outz -= 10000;
				}
				invest = outz.ToString ();
			} else {
				invest = "0";
			}
		}
	}
	public void InvestScrollCh()
	{
		Scrollbar sc; 
		sc = GameObject.Find ("InvestScrollbar").GetComponent<Scrollbar> ();  
		invest = Mathf.Floor (sc.value * 20000).ToString ();
	}
	//старт игры:
	public void btnStartGameNext()
	{	
		if (PlayerPrefs.GetInt ("Snd") == 0) {
			click5.GetComponent<AudioSource> ().Play ();  
		}
		disp = dis.chistpribil;
	}
	public void btnEndGameClose()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		
		disp = dis.no;
		if (fase == faze.multi) 
		{
			mtest.ml.f = multigame.fase.no;	
			mtest.ml.onWndDisable (mtest.ml.f, mtest.ml.d);
			GPGMultiplayer.leaveRoom ();
			GameObject[] gt;
			gt = GameObject.FindGameObjectsWithTag ("wnd_multi");	
			foreach (GameObject g in gt) 
			{
				g.SetActive (false);
			}
		}
		onWndDisable (fase, disp);
		fase = faze.single;
	}
	//основная навигация по кнопкам:
	public void btnChist()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		cr2 = crit2.chp;
	}
	public void btnSvSr()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		cr2 = crit2.svsr;
	}
	public void btnSol()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		cr2 = crit2.sklad;
	}
	public void btn_per_rep_pback()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		PlayerPrefs.SetInt ("opl", 0);
		PlayerPrefs.SetInt ("op2", 0);
		if (nperiod > 0) {
			nperiod--;
		}
	}
	public void btn_per_rep_pfw()
	{
		PlayerPrefs.SetInt ("opl", 0);
		PlayerPrefs.SetInt ("op2", 0);
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		if (nperiod < activeperiod-1) {
			nperiod++;
		}
	}
	public void btnIndus2()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		cr = crit.price;
	}
	public void btnIndus1()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		cr = crit.vir;
	}
	public void btnIndus3()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		cr = crit.ch;
	}
	public void btnIndus4()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		cr = crit.np;
	}
	public void btnIndus5()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		cr = crit.dr;
	}
	public void btnIndus6()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		cr = crit.rt;
	}
	public void help1()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		disp = dis.help1;
	}
	public void btnProiz()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		cb1.c = CameraBehaviors1.cam.proiz1;
		disp = dis.proiz;
	}
	public void btnMark()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		cb1.c = CameraBehaviors1.cam.mark;
		disp = dis.mark;
	}
	public void btnNir()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		cb1.c = CameraBehaviors1.cam.nir;
		disp = dis.nir;
	}
	public void btnInvest()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		cb1.c = CameraBehaviors1.cam.invest;
		disp = dis.invest;
	}
	public void btnPrice()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		cb1.c = CameraBehaviors1.cam.price;
		disp = dis.price;
	}
	public void btnPers()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		disp = dis.rep_pers;
	}
	public void btnIndus()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		disp = dis.rep_indus;
	}
	public void btnKonkur()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		wset = 2;
		C1.SetActive (false);
		C2.SetActive (false);
		C3.SetActive (true);
	}
	public void btnKonkurFirm(int n)
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		sdvig = n;
		disp = dis.concur1;
	}
	public void btnHome()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		if (!isDead) {
			if (wset == 1) {
				C1.SetActive (true);
				C2.SetActive (false);
				C3.SetActive (false);
				wset = 0;
			} else if (wset == 0) {
				C1.SetActive (false);
				C3.SetActive (false);
				C2.SetActive (true);
				wset = 1;
			}
			if (wset == 2) {
				C2.SetActive (false);
				C3.SetActive (false);
				C1.SetActive (true);
				wset = 0;
			}
		} else {
			if (wset == 1) {
				C1.SetActive (true);
				C2.SetActive (false);
				C3.SetActive (false);
				wset = 0;
			} 
			if (wset == 2) {
				C2.SetActive (false);
				C3.SetActive (false);
				C1.SetActive (true);
				wset = 0;
			}
		}
	}
	public void btnSklad()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		onWndDisable (fase, disp);
		GetRepPers (nperiod, nfirm);
		disp = dis.rblock_sklad;
	}
	public void btnProizTop()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		onWndDisable (fase, disp);
		GetRepPers (nperiod, nfirm);
		disp = dis.rblock_ceh;
	}
	public void btnNewsIco()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		if (nnr) {
			disp = dis.chistpribil;

			btn_newsico.image.sprite = Resources.Load<Sprite> ("ico_rep");
			nnr = false;
		} else {
			disp = dis.news;
			btn_newsico.image.sprite = Resources.Load<Sprite> ("ico_news");
			nnr = true;
		}

			
	}
	public void btnNews()
	{
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		if (isDead) {
			if (!deadw) {
				disp = dis.endg;
			} else {
				disp = dis.dead;
			}
		} else {
			if (nnr) {				
					disp = dis.news;			
			} else {
				disp = dis.chistpribil;
			}
		}
	}
	public void btnBack2()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		fase = faze.main;
		disp = dis.no;
	}
	public void btnMoney()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		disp = dis.rep_pers;
		cr2 = crit2.svsr;
	}
	//основные кнопки:
	public void btnSingle()
	{		
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
			GameReset ();
			fase = faze.main2;
	}
	public void btnHowto()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		disp = dis.howto;
	}
	public void btnHowtoPage(int page)
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		cpage = page;
	}
	public void btnMulti()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		onWndDisable (fase, disp);
		multi.enabled = true;
		fase = faze.no;
		disp = dis.no;
		if (mtest.ml!=null) 
		{
			mtest.ml.StartM ();
		}
	}
	public void btnQuit()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		Application.Quit();
	}
	public void btnSignIn()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		#if UNITY_ANDROID
		if(PlayGameServices.isSignedIn())
		{
			FindObjectOfType<multigame>().btn_leaderboard();
		}
		else{
			PlayGameServices.authenticate();
		}
		#endif
		
	}
	public void btnShort()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
			GameReset ();	
			isXMLLoaded = false;
			nextdisp = dis.no;
			for (int i = 0; i < 2000; i++) 
			{
				shownews [i] = false;
			}
			fase = faze.single;
			gamelength = UnityEngine.Random.Range (7, 12);
			disp = dis.startgame;
			isDead = false;
			activeperiod = 1;
			nfirm = 0;
			nperiod = 0;
		
	}
	public void btnLong()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		isXMLLoaded = false;
		nextdisp = dis.no;
		for (int i = 0; i < 2000; i++) 
		{
			shownews [i] = false;
		}
		fase = faze.single;
		gamelength = UnityEngine.Random.Range (30, 49);
		disp = dis.startgame;
		isDead = false;
		activeperiod = 1;
		nfirm = 0;
		nperiod = 0;		
	}
	public void btnBack()
	{ 
		if (PlayerPrefs.GetInt ("Snd") == 0) 
		{
			click5.GetComponent<AudioSource> ().Play ();  
		}
		fase = faze.main;
	}

}
