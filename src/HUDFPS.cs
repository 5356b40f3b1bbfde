/*
 * Measures the frame rate over short intervals and uses the results to decide which graphics
 * extras stay in the scene. Update adds up per-frame rates and, at the end of each interval,
 * checks the average against fixed thresholds. Once ten seconds have passed, a one-time pass
 * spawns tagged prefabs and enables SSAO for each threshold that most intervals beat, and records
 * flags in PlayerPrefs. A recurring check then removes all tagged extras when too many intervals
 * fell below 10 fps. Start reads the saved isgraf0 flag, so the one-time pass is skipped on later
 * launches.
 */
using UnityEngine;


public class HUDFPS : MonoBehaviour
{
	
	private float accum = 0; // FPS accumulated over the interval
	private int frames = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	private int sumcnt=0;
	private int cnt=0;
	private bool GroundDisabled = false;
	private bool isgraf0 = false;
	private int m20=0;
	private int m30=0;
	private int m40=0;
	private int m50=0;
	
	public float updateInterval = 0.5f; 
	private int lev=1;
	private int interval=1000; 	
	/// <summary>
	/// Time.time in seconds after which the next check runs; it starts at 10 and is then moved
	/// interval seconds ahead.
	/// </summary>
	private float deltatime=10;
	private string msg=string.Empty;


	// Use this for initialization
	void Start ()
	{
		if (PlayerPrefs.GetInt("isgraf0")==1)
		{
			isgraf0=true;	
		}
		timeleft = updateInterval;
	}

	// Update is called once per frame
	void Update()
	{

			
			this.timeleft -= Time.deltaTime;
			// Adds the rate of this single frame, so a 0.02 s frame at timeScale 1 adds 50; the
			// interval average is this sum divided by frames.
			this.accum += Time.timeScale / Time.deltaTime;
			this.frames ++;

			// Interval ended - start new interval
			if (this.timeleft <= 0.0)
			{
				// display two fractional digits (f2 format)
				float fps = this.accum / this.frames;
				this.timeleft = this.updateInterval;				

				// The thresholds nest, so an interval averaging 45 fps counts toward m20, m30 and
				// m40 but not m50.
				if (fps<10) {cnt++;}
				if (fps>20) {m20++;}
				if (fps>30) {m30++;}
				if (fps>40) {m40++;}
				if (fps>50) {m50++;} 
				sumcnt++;

				if (Time.time>deltatime && isgraf0==false)
				{
					isgraf0=true;
					// The float casts avoid integer division; for example, 17 of 20 intervals
					// above 20 fps gives 0.85, which passes 0.8.
					if((float)m20/(float)sumcnt>0.8)
					{
						PlayerPrefs.SetInt("Graf1",1);
						

						// Nothing is spawned when an object with this tag already exists, so
						// repeated flags do not duplicate the prefabs.
						if(GameObject.FindGameObjectsWithTag("graf1").Length==0)
						{	
							Instantiate(Resources.Load("2",typeof(GameObject)));
						}
					}
					if((float)m30/(float)sumcnt>0.8)
					{
						PlayerPrefs.SetInt("Graf2",1);
						

						if(GameObject.FindGameObjectsWithTag("graf2").Length==0)
						{	
							Instantiate(Resources.Load("3",typeof(GameObject)));
						}
					}
					if((float)m40/(float)sumcnt>0.8)
					{
						PlayerPrefs.SetInt("Graf3",1);
						
						if(GameObject.FindGameObjectsWithTag("graf3").Length==0)
						{	
							Instantiate(Resources.Load("8",typeof(GameObject)));
						}
					}
					if((float)m50/(float)sumcnt>0.8)
					{
						PlayerPrefs.SetInt("Graf4",1);
						
						if(GameObject.FindGameObjectsWithTag("graf4").Length==0)
						{	
							Instantiate(Resources.Load("4",typeof(GameObject)));
							Instantiate(Resources.Load("5",typeof(GameObject)));
							Instantiate(Resources.Load("6",typeof(GameObject)));
							
							Instantiate(Resources.Load("0",typeof(GameObject)));
							Instantiate(Resources.Load("1",typeof(GameObject)));
							mtest.ui.cam.GetComponent<SSAOEffect>().enabled=true;
						}
					}							
					PlayerPrefs.SetInt("isgraf0",1);
				}




				// This runs after the upgrade pass in the same tick, so anything spawned just
				// above is destroyed at once if over 40% of intervals averaged below 10 fps.
				if (Time.time>deltatime)
				{
					print("clean");
					float clean=(float)cnt/(float)sumcnt;
					if (clean>0.4f)
					{	
					
						msg="Destroy";
						PlayerPrefs.SetInt("Graf1",0);
						
						if(GameObject.FindGameObjectsWithTag("graf1").Length>0)
						{
							foreach (GameObject ob in GameObject.FindGameObjectsWithTag("graf1"))
							{
								Destroy (ob);
							}
						}
						
						PlayerPrefs.SetInt("Graf2",0);
						
						if(GameObject.FindGameObjectsWithTag("graf2").Length>0)
						{
							foreach (GameObject ob in GameObject.FindGameObjectsWithTag("graf2"))
							{
								Destroy (ob);
							}
						}
						
						PlayerPrefs.SetInt("Graf3",0);
						
						if(GameObject.FindGameObjectsWithTag("graf3").Length>0)
						{
							foreach (GameObject ob in GameObject.FindGameObjectsWithTag("graf3"))
							{
								Destroy (ob);
							}						
						}
						
						PlayerPrefs.SetInt("Graf4",0);
						
						if(GameObject.FindGameObjectsWithTag("graf4").Length>0)
						{
							foreach (GameObject ob in GameObject.FindGameObjectsWithTag("graf4"))
							{
								Destroy (ob);
							}
						}								
						mtest.ui.cam.GetComponent<SSAOEffect>().enabled=false;				
					}
					else
					{
						PlayerPrefs.SetInt("Overload",0);
					}
					// The next check comes interval seconds later; cnt and sumcnt restart, but the
					// m20 to m50 tallies carry on.
					deltatime=Time.time+interval;
					cnt=0;
					sumcnt=0;
				}
				
				// Reset here so that each average covers exactly one interval.
				accum = 0.0f;
				frames = 0;
			}
			if (cnt>10000) {cnt=0;}
			

	}
}
