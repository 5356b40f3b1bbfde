/*
 * Runs the game's screen-level state for a Unity GUI component: phase, display mode and error
 * enums, scaled window rectangles, text buffers and references to the camera and helper objects.
 * Start is the setup path. It applies the Graf1 to Graf4 graphics settings by destroying tagged
 * scene objects or spawning prefabs, picks the language or main phase, builds GameData and the
 * helper objects, allocates the buffers and sizes the capture texture. Each frame, Update keeps
 * crowd animations running and caches shared references from mtest once they all exist. After that
 * it reacts to display changes by saving the camera pose. When the "op" preference is set, Update
 * starts UploadPNG, which copies a square of the finished frame into screenShot.
 */
using UnityEngine;
using System.Collections;
using Prime31;
using System.Collections.Generic;
using UnityEngine.UI;



public partial class UI : MonoBehaviourGUI
{

    public GameObject click5, click_slide2, ring, gudok, win1, win2, win2_short, win_hlop, win_one_hlop, win_wuu, wrong, wrong2, wrong_lose;
    public Canvas menu, submenu, gp, multi;

   
  

    public bool nnr = true;
    public bool isDead, StartSet, isXMLLoaded;
    public bool bexz, ml, deadw;
    private bool notset;

    public GameObject C1;
    public GameObject C2;
    public GameObject C3;

    public GameObject bgPanel, wndMainMenu, wndLang, wndMark, wndProiz, wndNir, wndPrice, wndInvest, wndStartGame, wndEndGame, wnd0, wndPers, wndIndus, SvSr, Chp, Sol, wndHelp1,
    wndHowto, wndHowto2, indPanel1, indPanel2, indPanel3, dataPer1, dataPer2;

    private Scrollbar gsc, ysc;

 
    public Button btnmoney, btn_newsico, btn_newsStr, btn_sklad, btn_proiz, btn_proizMain, btn_markMain, btn_investMain, btn_nirMain, btn_priceMain;

    int raiting_place = 0;

    private int fz = 35;
    private Rect windowRect;

    public float disp_anim = 3;
    public float disp_anim_n = 72f;
    public float disp_timer = 0;

    private int cpage = 1;
    public int nperiodc = 1;
    bool notbuild = false;



    public GameData GD;

    public GameObject cam;

    public windowz w;

    public multigame m;

    /// <summary>
    /// Field initializers run when the component is created, so these rectangles use the screen
    /// size at that moment; at 1920x1080 wndMedium is x 288, y 162, 1248 wide and 702 high.
    /// </summary>
    private Rect wndMedium = new Rect(Screen.width * 0.15f, Screen.height * 0.15f, Screen.width * 0.65f, Screen.height * 0.65f);
    private Rect wndSmall = new Rect(Screen.width * 0.25f, Screen.height * 0.25f, Screen.width * 0.5f, Screen.height * 0.3f);
    private Rect wndSmall3 = new Rect(Screen.width * 0.25f, Screen.height * 0.25f, Screen.width * 0.5f, Screen.height * 0.5f);
    private Rect wndBig = new Rect(Screen.width * 0.07f, Screen.height * 0.1f, Screen.width * 0.9f, Screen.height * 1f);

    public Texture2D screenShot;

    private int prev_block_sdvig = -1;

    private style st;

    public enum crit
    {
        price, ok, deficit, proizvodstvo, sklad, invest, nir, mark, p2, pers, ind, noset, chp, sv, vir, ch, np, dr, rt
    };

    public enum crit2
    {
        chp, sv, svsr, sklad
    }

    private int wset;

    public crit cr;
    public crit2 cr2;
    public enum faze {
        stop, name, main, game, end, lang, register, invest, nir, mark, price, proiz, marketingstrategy, airlineticket, airlineobj, busticket, busobj,paperinvest, internetInvest, radioInvest, tvInvest, maginvest, outInvest,webmaster, deficit, sklad_shortage, substage3, choosejob_stage, choosejob_submit, no, store_proiz_part1, store_proiz_part2, store_sbyt_part1, store_sbyt_part2, store_price_part1, store_price_part2, store_nir, store_invest, payoff, m_menu, m_menu2, m_lobby, m_select, m_game, m_win, main2, single, multi
    };

    public enum dis { no,nadpis,report,prdata,manual,offline,yesno,yesnodist,price,price2,price3,price4,end,cena1,cena1_2,cena1_3,cena1_4,cena1_5,cena1_6,cena1_7,sku,sku_q,sku_r,sku_3,pnews,price5,price5_2,price5_3,personal,zp,invest,@event,nir,mark,mark2,mark3,mark4,mark5,nir2,nir3,nir4,nirsebestnoe,nirocenka,finans, marketing2,ok,ss,chp,win, fin, pf, ya, op, fo, pf_nir, realfix, concur1 ,chel1, chel2,no_m,startgame, metka, choosejob, choosejob_next, neopl, schedule, chistpribil, dead, endg, ewxz, help1, howto, ml, news, npc, proiz, rblock_ceh, rblock_sklad, rep_indus, rep_pers }

    public enum err { no, deficit, sklad, proizvodstvo, pricevsplusysl, width, poterya, nirdeficit,invflows};

    public faze fase;
    public faze chfase;
    public dis disp;
    public dis nextdisp;
    public dis prevdisp;
    public dis chdisp;
    public dis ndisp2;

    public dis last_sound_disp;
    public err errr;

    public int nfirm;
    public int nperiod;
    public int activeperiod;

    public float proiz, sr, exz, zaym, outz;



    public string[,] output;
    public string _data;

    private Color[] col;
    public bool[] isset;
    private bool[] col1, col2, col3, shownews;
    private Rect rect;
    private int sz;
    private int nnum = 0;
    private float radius;
    private string[] news, repz;
    private float new_time;
    // When Escape was last taken, so that it is taken once a frame.
    private float esc_time = -1;
    public float cht;
    public float hSliderValue;
    public bool di;
    


    private GUIStyle slider, sliderThumb;


    private int sspos = 1;
    private int lngN = 0;
    private Lang L ;

    private float dolya_load_time;

    /// <summary>
    /// Stays false until Update has cached m, cb1 and L, and gates the display-change handling.
    /// </summary>
    private bool classch;
    private bool trueend;

    public int gamelength;
    /// <summary>
    /// Compared with prev_sdvig in Update, so a change while the concur1 display is shown counts as
    /// a display change.
    /// </summary>
    public int sdvig;
    public int prev_sdvig;

    private CameraBehaviors1 cb1;
    private CameraBehaviors1 prev_cb1;
    private CameraBehaviors1 cb2;

    private string firmname = "Player";
    private string pr1 = string.Empty;
    private int spos = 1;

    //-----------------------------------------------------------------------------





    public void GameReset()
    {
        // Resets the per-game flags and reallocates the colour, flag, news, report and output
        // buffers, repeating the allocation Start does for the first game.
        activeperiod = 1;

        nnum = 0;
        isDead = false;
        isXMLLoaded = false;
        
        bexz = false;
        ml = false;
        deadw = false;
        nnr = true;
        StartSet = false;
        trueend = false;
        nextdisp = dis.no;



        col = new Color[4];
        col1 = new bool[4];
        col2 = new bool[4];
        col3 = new bool[4];
        for (int i = 0; i < 4; i++)
        {
            // 155 / 255f divides in floating point and gives about 0.608; without the f suffix
            // integer division would give 0 and the colour would be black.
            col[i] = new Color(0, 155 / 255f, 155 / 255f);
            col1[i] = false;
            col2[i] = false;
            col3[i] = false;

        }

        isset = new bool[6];
        news = new string[1005];
        repz = new string[2000];
        shownews = new bool[2000];
        for (int i = 0; i < 2000; i++)
        {
            shownews[i] = false;
        }



        output = new string[40, 40];
        for (int i = 0; i < 39; i++)
        {
            for (int j = 0; j < 39; j++)
            {
                output[i, j] = "";
            }
        }




    }



    //-----------------------------------------------------------------------------


    void Start()
    {


        // Runs first in Start, before any other setup.
        mtest.TakeUI(this);



        // The camera is found by object name; the SSAO toggles below call GetComponent on it, so a
        // scene without an object named this way fails here.
        cam = GameObject.Find("Cam2");

        // PlayerPrefs.GetInt returns 0 for a missing key, so an unset graphics option counts as
        // off and its tagged objects are destroyed; any other value spawns the numbered prefabs
        // from Resources instead.
        if (PlayerPrefs.GetInt("Graf1") == 0)
        {
            if (GameObject.FindGameObjectsWithTag("graf1").Length > 0)
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("graf1"))
                {
                    Destroy(g);
                }
            }



        }
        else
        {
            Instantiate(Resources.Load("2", typeof(GameObject)));
        }

        if (PlayerPrefs.GetInt("Graf2") == 0)
        {
            if (GameObject.FindGameObjectsWithTag("graf2").Length > 0)
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("graf2"))
                {
                    Destroy(g);
                }
            }
        }
        else
        {
            Instantiate(Resources.Load("3", typeof(GameObject)));
        }

        if (PlayerPrefs.GetInt("Graf3") == 0)
        {
            if (GameObject.FindGameObjectsWithTag("graf3").Length > 0)
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("graf3"))
                {
                    Destroy(g);
                }
            }
        }
        else
        {
            Instantiate(Resources.Load("8", typeof(GameObject)));

        }

       
        if (PlayerPrefs.GetInt("Graf4") == 0)
        {
            if (GameObject.FindGameObjectsWithTag("graf4").Length > 0)
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("graf4"))
                {
                    Destroy(g);
                }

            }
            // Turning Graf4 off also disables SSAO on the camera, reached here through mtest.ui
            // rather than the local cam field used in the else branch.
            mtest.ui.cam.GetComponent<SSAOEffect>().enabled = false;
        }
        else
        {
            Instantiate(Resources.Load("4", typeof(GameObject)));
            Instantiate(Resources.Load("5", typeof(GameObject)));
            Instantiate(Resources.Load("6", typeof(GameObject)));
            Instantiate(Resources.Load("0", typeof(GameObject)));
            Instantiate(Resources.Load("1", typeof(GameObject)));
            cam.GetComponent<SSAOEffect>().enabled = true ;

        }



        // A stored language of 0, which includes no stored value, sends the player to language
        // selection first.
        if (PlayerPrefs.GetInt("lang") == 0)
        {
            fase = faze.lang;
        }
        else
        {
            fase = faze.main;
        }


        disp = dis.no;
        nextdisp = dis.no;
        errr = err.no;
        // GameData is created with new, and its Start is called by hand straight after.
        GD = new GameData();
        GD.Start();
        st = new style();
        mark = "0";
        nir = "0";
        nperiod = 0;
        w = new windowz();
        w.TakeUI(this);




        // Start does not call GameReset, so it allocates the same buffers itself.
        col = new Color[4];
        col1 = new bool[4];
        col2 = new bool[4];
        col3 = new bool[4];
        for (int i = 0; i < 4; i++)
        {
            col[i] = new Color(0, 155 / 255f, 155 / 255f);
            col1[i] = false;
            col2[i] = false;
            col3[i] = false;

        }
        
        isset = new bool[6];
        news = new string[1005];
        repz = new string[2000];
        shownews = new bool[2000];
        for (int i = 0; i < 2000; i++)
        {
            shownews[i] = false;
        }



        output = new string[40, 40];
        for (int i = 0; i < 39; i++)
        {
            for (int j = 0; j < 39; j++)
            {
                output[i, j] = "";
            }
        }

        // At a screen height of 1080, radius is 216 and the texture is floor(2.2 * 216) = 475
        // pixels square; sz is then set to 432, and UploadPNG reads 1.1 * sz = 475.2 pixels, which
        // matches the texture.
        radius = Mathf.Floor(0.2f * Screen.height);

        sz = (int)Mathf.Floor(2.2f * radius);
        screenShot = new Texture2D(sz, sz, TextureFormat.RGB24, false);

        sz = (int)Mathf.Floor(2.0f * radius);
        w.RstOp();



        // Both scrollbars are looked up by object name; if either is missing, GameObject.Find
        // returns null and GetComponent throws.
        gsc = GameObject.Find("GScrollbar").GetComponent<Scrollbar>();
        ysc = GameObject.Find("YScrollbar").GetComponent<Scrollbar>();


        // The font scales with the screen, for example 1080 / 18 = 60 points.
        btn_newsStr.GetComponentInChildren<Text>().fontSize = Screen.height / 18;

        cr2 = crit2.chp;
    }

    public string sol = string.Empty, price = string.Empty, mark = string.Empty, nir = string.Empty, invest = string.Empty;

   
    private float ltime = -1;
    private float dtime = 0.05f;
    private int slen = 25;

    public string msg = string.Empty;

    void Update()
    {

        // Restarts any stopped Animation on objects tagged "people" every frame, so their clips
        // repeat.
        if (GameObject.FindGameObjectsWithTag("people").Length > 0)
        {
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("people"))
            {
                if (!((Animation) g.GetComponent("Animation")).isPlaying)
                {
                    ((Animation)g.GetComponent("Animation")).Play();
                }
            }
        }

        // Language 0 means unset, and it is mapped to index 2 for use in this class.
        lngN = PlayerPrefs.GetInt("lang");
        if (lngN == 0) { lngN = 2; }

        // The flag is cleared and "op2" is set before the coroutine starts, so each time "op" is
        // set to 1 yields one capture.
        if (PlayerPrefs.GetInt("op") == 1)
        {
            PlayerPrefs.SetInt("op", 0);
            PlayerPrefs.SetInt("op2", 1);


            StartCoroutine("UploadPNG");
        }

 
        if (!classch)
        {
            // Polls each frame until all three mtest references exist, then caches them once.
            if (mtest.ml != null && mtest.cb1 != null && mtest.L.w != null)
            {
                m = mtest.ml;
                cb1 = mtest.cb1;
                L = mtest.L;
                classch = true;

            }
        }


        if (classch)
        {
            // A new display is handled only after the previous transition's hold time has passed.
            // Until then prevdisp keeps the old value, so a change made during the hold is picked
            // up when it ends.
            if ((prevdisp != disp && disp_timer < Time.time) || (disp == dis.concur1 && sdvig != prev_sdvig))
            {


                // Time 10.4 with disp_anim 3 gives FloorToInt(13.4) = 13, so the next display
                // change is taken after 13 seconds of game time.
                disp_timer = Mathf.FloorToInt(Time.time + disp_anim);
                // Saves the camera's current position and rotation as the starting pose for the
                // new display.
                cb1.prev_pos = cam.transform.position;
                cb1.prev_euler = cam.transform.eulerAngles;
                    
               
                    if (disp == dis.no)
                {
                    cb1.c = CameraBehaviors1.cam.no;
                }

               
                
                // Recording both values stops the same change from being handled again next frame.
                prevdisp = disp;
                prev_sdvig = sdvig;
            }

        }

    }

    //-----------------------------------------------------------------------------


    IEnumerator UploadPNG()
    {
        // We should only read the screen buffer after rendering is complete
        yield return new WaitForEndOfFrame();


        // sz is an int, so sz / 2 uses integer division; 432 gives 216 and an odd sz would drop
        // the half.
        radius = sz / 2;

        // wndBig is replaced for good with a width of 1.2 times the screen. At 1920x1080 the read
        // starts at x = 1152 - 216 = 936 and y = 498.96 - 216 = 282.96.
        wndBig = new Rect(Screen.width * 0.07f, Screen.height * 0.1f, Screen.width * 1.2f, Screen.height * 1f);
        screenShot.ReadPixels(new Rect( 0.5f * wndBig.width - radius, 0.462f * wndBig.height - radius, sz * 1.1f, sz * 1.1f), 0, 0);


        // Apply uploads the pixels that ReadPixels copied; without it the texture would not show
        // the capture.
        screenShot.Apply();

        // Sets "opl" to 1 once the capture is stored in screenShot.
        PlayerPrefs.SetInt("opl", 1);
     
        
   
    }

}
