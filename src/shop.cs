/*
 * Runs the in-game shop. It switches between four panels, fills their labels when one opens,
 * starts Google Play purchases and grants what was bought. Each buy button stores a number in the
 * product field before it calls GoogleIAB.purchaseProduct. purchaseSucceededEvent later reads that
 * field, not its purchase argument, to pick the reward, so the number must be set before the
 * purchase starts. Rewards are kept in PlayerPrefs under rating, cars and the noads_ keys, and
 * ReloadCars turns the car objects on from the cars value.
 */
using UnityEngine;
using System;
using System.Linq;

public class shop : MonoBehaviour {
	public GameObject shop1, shop2, shop3, shop4;
	public GameObject wnd01;
	public GameObject car1, car2, car3, car4;
	/// <summary>
	/// Set once a panel's labels are filled, so Update does not fill them again on the following
	/// frames.
	/// </summary>
	private bool isset;
	private int lng;
	/// <summary>
	/// Number of the purchase under way: 1–6 are rating packs, 7–14 are ad-free periods and 15–18
	/// are cars.
	/// </summary>
	private int product;
	private string key="YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	// Use this for initialization
	void Start () {
		GoogleIAB.init(key);
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		ReloadCars();
	}
	private void purchaseSucceededEvent( GooglePurchase purchase){
		// Products 1–6 add points. Each amount is both submitted to the leaderboard and added to
		// the stored rating, so product 3 adds 1001 to both.
		if (product < 7) {
			//рейтинг
			if(product==1){ PlayGameServices.submitScore (mtest.ml.leaderboardID, 201); PlayerPrefs.SetInt("rating",PlayerPrefs.GetInt("rating")+201);	ShowThanks (mtest.L.w[PlayerPrefs.GetInt("lang"),49,20]); }
			if(product==2){ PlayGameServices.submitScore (mtest.ml.leaderboardID, 501); PlayerPrefs.SetInt("rating",PlayerPrefs.GetInt("rating")+501);	ShowThanks (mtest.L.w[PlayerPrefs.GetInt("lang"),49,21]); }
			if(product==3){ PlayGameServices.submitScore (mtest.ml.leaderboardID, 1001); PlayerPrefs.SetInt("rating",PlayerPrefs.GetInt("rating")+1001); ShowThanks (mtest.L.w[PlayerPrefs.GetInt("lang"),49,22]); }
			if(product==4){ PlayGameServices.submitScore (mtest.ml.leaderboardID, 2001); PlayerPrefs.SetInt("rating",PlayerPrefs.GetInt("rating")+2001); ShowThanks (mtest.L.w[PlayerPrefs.GetInt("lang"),49,23]); }
			if(product==5){ PlayGameServices.submitScore (mtest.ml.leaderboardID, 3001); PlayerPrefs.SetInt("rating",PlayerPrefs.GetInt("rating")+3001); ShowThanks (mtest.L.w[PlayerPrefs.GetInt("lang"),49,24]); }
			if(product==6){ PlayGameServices.submitScore (mtest.ml.leaderboardID, 5001); PlayerPrefs.SetInt("rating",PlayerPrefs.GetInt("rating")+5001); ShowThanks (mtest.L.w[PlayerPrefs.GetInt("lang"),49,25]); }
			// The id is built from the prefix and the number, so product 4 consumes rating4, the
			// same id that btnRating4 bought, and the pack can be bought again.
			GoogleIAB.consumeProduct("rating"+product.ToString());
		} else {
			//без рекл
			float day=float.Parse(System.DateTime.Now.ToString("dd"));
			float mon=float.Parse(System.DateTime.Now.ToString("MM"));
			float year=float.Parse(System.DateTime.Now.ToString("yyyy"));
			// After day 28 the end date jumps to the first of the month after next, so the day is
			// valid in every month. For example, day 30 of month 11 with product 7 gives day 1 and
			// month 13, which becomes month 1 of the next year.
			if(product==7){ if(day>28){day=1;mon+=2;}else{mon+=1;}if(mon>12){year+=1;mon=mon-12;}}
			if(product==8){ if(day>28){day=1;mon+=4;}else{mon+=3;}if(mon>12){year+=1;mon=mon-12;}}
			if(product==9){ if(day>28){day=1;mon+=7;}else{mon+=6;}if(mon>12){year+=1;mon=mon-12;}}
			if(product==10)year+=1;
			if(product==11)year+=5;
			if(product==12)year+=10;
			if(product==13)year+=50;
			if(product==14)year+=100;
			// Buying any car when one is already owned sets cars to 5, which ReloadCars reads as
			// all four cars. For example, owning car 2 and buying car 3 shows cars 1–4.
			if (product>14 && product<19 && PlayerPrefs.GetInt ("cars")>0) {
				PlayerPrefs.SetInt ("cars",5);
			} else {
				if(product==15)PlayerPrefs.SetInt ("cars",1);
				if(product==16)PlayerPrefs.SetInt ("cars",2);
				if(product==17)PlayerPrefs.SetInt ("cars",3);
				if(product==18)PlayerPrefs.SetInt ("cars",4);
			}
			ReloadCars();
			// This runs for every product from 7 to 18; for a car the stored values are today's
			// date unchanged.
			PlayerPrefs.SetFloat("noads_day",day); PlayerPrefs.SetFloat("noads_month",mon); PlayerPrefs.SetFloat("noads_year",year);
			if (product > 6 && product < 15)ShowThanks (mtest.L.w[PlayerPrefs.GetInt("lang"),49,13] + "  "+Mathf.Floor(year)+"-"+Mathf.Floor(mon)+"-"+Mathf.Floor(day));
			if (product == 15)ShowThanks (mtest.L.w[PlayerPrefs.GetInt("lang"),49,11]+" sedan");
			if (product == 16)ShowThanks (mtest.L.w[PlayerPrefs.GetInt("lang"),49,11]+" business");
			if (product == 17)ShowThanks (mtest.L.w[PlayerPrefs.GetInt("lang"),49,11]+" box");
			if (product == 18)ShowThanks (mtest.L.w[PlayerPrefs.GetInt("lang"),49,11]+" sport");
			GoogleIAB.consumeProduct("ads"+product.ToString());
		}
	}
	private void consumePurchaseSucceededEvent(GooglePurchase purchase){

	}
	// Update is called once per frame
	void Update () {
		// A panel's labels are the objects tagged shop, sorted by name, and they take consecutive
		// indices into mtest.L.w. The first index is 10 for shop1, 20 for shop2 and 26 for shop3,
		// so the third label of shop2 takes index 22.
		if (shop1.activeSelf && !isset) {
			int i = 10;
			foreach (GameObject t in GameObject.FindGameObjectsWithTag("shop").OrderBy(go=>go.name).ToArray()) {
				t.GetComponent<UnityEngine.UI.Text>().text=mtest.L.w[PlayerPrefs.GetInt("lang"),49,i];
				i++;
			}
			isset=true;
		}
		if (shop2.activeSelf && !isset) {
			GameObject.Find("0ttl_shop").GetComponent<UnityEngine.UI.Text>().text=mtest.L.w[PlayerPrefs.GetInt("lang"),49,12];
			int i = 20;
			foreach (GameObject t in GameObject.FindGameObjectsWithTag("shop").OrderBy(go=>go.name).ToArray()) {
				t.GetComponent<UnityEngine.UI.Text>().text=mtest.L.w[PlayerPrefs.GetInt("lang"),49,i];
				i++;
			}
			isset=true;
		}
		if (shop3.activeSelf && !isset) {
			GameObject.Find("0ttl_shop").GetComponent<UnityEngine.UI.Text>().text=mtest.L.w[PlayerPrefs.GetInt("lang"),49,13];
			int i = 26;
			foreach (GameObject t in GameObject.FindGameObjectsWithTag("shop").OrderBy(go=>go.name).ToArray()) {
				t.GetComponent<UnityEngine.UI.Text>().text=mtest.L.w[PlayerPrefs.GetInt("lang"),49,i];
				i++;
			}
			isset=true;
		}
		if (shop4.activeSelf && !isset) {
			GameObject.Find("0ttl_shop").GetComponent<UnityEngine.UI.Text>().text=mtest.L.w[PlayerPrefs.GetInt("lang"),49,11];
			isset=true;
		}
		// isset is cleared whenever at least one of the four panels is inactive, and the label
		// filling above then runs again on the next frame.
		if (!shop1.activeSelf || !shop2.activeSelf || !shop3.activeSelf || !shop4.activeSelf)isset=false;
	}
	
	/// <summary>
	/// Each panel button hides shop1 and shows one sub-panel, and Update then fills that panel's
	/// labels.
	/// </summary>
	public void btnShop1(){
		shop1.SetActive (false);
		shop4.SetActive (true);
	}
	public void btnShop2(){
		shop1.SetActive (false);
		shop2.SetActive (true);
	}
	public void btnShop3(){
		shop1.SetActive (false);
		shop3.SetActive (true);
	}
	public void btnRating1(){
		// product is set first because purchaseSucceededEvent reads it to choose the reward;
		// GoogleIAB.init also runs again before every purchase.
		product = 1;
		GoogleIAB.init(key);
		GoogleIAB.purchaseProduct("rating1");
	}
	public void btnRating2(){
		product = 2;
		GoogleIAB.init(key);
		GoogleIAB.purchaseProduct("rating2");
	}
	public void btnRating3(){
		product = 3;
		GoogleIAB.init(key);
		GoogleIAB.purchaseProduct("rating3");
	}
	public void btnRating4(){
		product = 4;
		GoogleIAB.init(key);
		GoogleIAB.purchaseProduct("rating4");
	}
	public void btnRating5(){
		product = 5;
		GoogleIAB.init(key);
		GoogleIAB.purchaseProduct("rating5");
	}
	public void btnRating6(){
		product = 6;
		GoogleIAB.init(key);
		GoogleIAB.purchaseProduct("rating6");
	}
	public void btnAds1(){
		product = 7;
		GoogleIAB.init(key);
		GoogleIAB.purchaseProduct("ads1");
	}
	public void btnAds2(){
		product = 8;
		GoogleIAB.init(key);
		GoogleIAB.purchaseProduct("ads2");
	}
	public void btnAds3(){
		product = 9;
		GoogleIAB.init(key);
		GoogleIAB.purchaseProduct("ads3");
	}
	public void btnAds4(){
		product = 10;
		GoogleIAB.init(key);
		GoogleIAB.purchaseProduct("ads4");
	}
	public void btnAds5(){
		product = 11;
		GoogleIAB.init(key);
		GoogleIAB.purchaseProduct("ads5");
	}
	public void btnAds6(){
		product = 12;
		GoogleIAB.init(key);
		GoogleIAB.purchaseProduct("ads6");
	}
	public void btnAds7(){
		product = 13;
		GoogleIAB.init(key);
		GoogleIAB.purchaseProduct("ads7");
	}
	public void btnAds8(){
		product = 14;
		GoogleIAB.init(key);
		GoogleIAB.purchaseProduct("ads8");
	}
	public void btnCar1(){
		product = 15;
		GoogleIAB.init(key);
		GoogleIAB.purchaseProduct("car1");
	}
	public void btnCar2(){
		product = 16;
		GoogleIAB.init(key);
		GoogleIAB.purchaseProduct("car2");
	}
	public void btnCar3(){
		product = 17;
		GoogleIAB.init(key);
		GoogleIAB.purchaseProduct("car3");
	}
	public void btnCar4(){
		product = 18;
		GoogleIAB.init(key);
		GoogleIAB.purchaseProduct("car4");
	}
	public void btnClose(){
		// From a sub-panel, closing returns to shop1. From shop1 it hides every wnd-tagged object
		// and restores the menu state that ShowShop switched off.
		if(shop2.activeSelf || shop3.activeSelf || shop4.activeSelf){
			foreach(GameObject a in GameObject.FindGameObjectsWithTag("wnd")){	a.SetActive(false);	}
			shop1.SetActive(true);
		}
		else{
			foreach(GameObject a in GameObject.FindGameObjectsWithTag("wnd")){	a.SetActive(false);	}
			mtest.ui.gp.enabled=false;
			mtest.ui.menu.enabled=true;
			mtest.ui.submenu.enabled=false;
			mtest.ui.fase=UI.faze.main;
			mtest.ui.bgPanel.SetActive(true);
		}
	}
	public void btnCloseWnd01(){
		wnd01.SetActive (false);
	}
	public void ShowShop(){
		mtest.ui.menu.enabled = false;
		mtest.ui.submenu.enabled = false;
		mtest.ui.gp.enabled = true;
		mtest.ui.bgPanel.SetActive (false);
		mtest.ui.fase = UI.faze.no;
		foreach(GameObject a in GameObject.FindGameObjectsWithTag("wnd")){	a.SetActive(false);	}
		shop1.SetActive (true);
	}
	/// <summary>
	/// Shows wnd01 with the title at index 34, then a line made of index 35 followed by str, and
	/// clears the middle text.
	/// </summary>
	private void ShowThanks(string str){
		wnd01.SetActive (true);
		GameObject.Find ("ttl_wnd0").GetComponent<UnityEngine.UI.Text> ().text=mtest.L.w[PlayerPrefs.GetInt("lang"),49,34];
		GameObject.Find ("wnd0_txt").GetComponent<UnityEngine.UI.Text> ().text=string.Empty;
		GameObject.Find ("wnd0_txt2").GetComponent<UnityEngine.UI.Text> ().text=mtest.L.w[PlayerPrefs.GetInt("lang"),49,35]+str;
	}
	/// <summary>
	/// Only turns cars on, never off. A value of 1–4 shows that one car, any value above 4 shows
	/// all four, and 0 leaves them as they are.
	/// </summary>
	public void ReloadCars(){
		if (PlayerPrefs.GetInt ("cars") == 1) car1.SetActive(true);
		if (PlayerPrefs.GetInt ("cars") == 2) car2.SetActive(true);
		if (PlayerPrefs.GetInt ("cars") == 3) car3.SetActive(true);
		if (PlayerPrefs.GetInt ("cars") == 4) car4.SetActive(true);
		if (PlayerPrefs.GetInt ("cars") > 4) {
			car1.SetActive (true); car2.SetActive (true); car3.SetActive (true); car4.SetActive (true);
		}
	}
}
