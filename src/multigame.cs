/*
 * Runs the online match as a per-frame state machine on the field f: sign-in, a menu, waiting for
 * a room, then a repeating cycle of the hello, getnews, isdataload and calc phases until the game
 * ends or a timeout or a departure moves it to an error phase. In each exchange phase a player
 * broadcasts its payload through SendMessage, and every peer replies with an "…ans" tag through
 * SendAMessage. onRealTimeMessageReceivedEvent sets the msg and ans flags at the sender's position
 * from GetSenderId, and the phase advances once isMsg and isAns find every other player done;
 * unanswered messages are resent every dtime seconds. GetId orders the participants, and the
 * player at position 0 is the master, whose game length, news and computed firm data the others
 * adopt. State is shared with the UI object reached through mtest, and onWndDisable hides the old
 * windows when the phase changes.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Prime31;
using System.IO;


/// <summary>
/// Room, message and sign-in events are only delivered while this component is enabled, because the
/// handlers are subscribed in OnEnable and removed in OnDisable.
/// </summary>
public class multigame : MonoBehaviour
{

    //===============UNITY=======//
    public GameObject auth;
    public GameObject autherr;
    public GameObject menu;
    public GameObject wroom;
    public GameObject wroomerr;
    public GameObject hello;
    public GameObject getnewserr;
    public GameObject isdataload;
    public GameObject ierr;
    public GameObject wndMultiErr;
    //===============UNITY=======//

    private string _lastReceivedMessage = string.Empty;
    
    /// <summary>
    /// Label font size is Screen.height / fz, so a 1050-pixel-high screen gives 30-pixel text.
    /// </summary>
    private int fz = 35; // размер шрифта
    private string msg1 = "asdfasdf";
    private string msg2 = "asdfasdf";

    private bool _isGameInProgress;
    /// <summary>
    /// Seconds between resends of an unanswered message; wtime2 holds the time of the next resend.
    /// </summary>
    private float dtime = 5;


    private Rect wndMedium = new Rect(Screen.width * 0.15f, Screen.height * 0.15f, Screen.width * 0.65f, Screen.height * 0.65f);
    private Rect wndSmall = new Rect(Screen.width * 0.25f, Screen.height * 0.6f, Screen.width * 0.5f, Screen.height * 0.3f);
    private Rect wndSmall3 = new Rect(Screen.width * 0.25f, Screen.height * 0.25f, Screen.width * 0.5f, Screen.height * 0.5f);
	private Rect wndBig = new Rect(Screen.width * 0.07f, Screen.height * 0.1f, Screen.width * 0.85f, Screen.height * 0.8f);

    public string leaderboardID = "YOUR_LEADERBOARD_ID";
    public bool isMaster;
    private float gtime = 120;
    /// <summary>
    /// These limits are in seconds and are compared against Time.time minus wtime, which each phase
    /// resets when it starts.
    /// </summary>
    private float max_wait_auth = 120; 		// максимальное время ожидания авторизации
    private float max_wait_wroom = 200;      // максимальное время ожидания комнаты на вход
    private float max_wait_isdataload = 300; 		// максимальное время ожидания конец раунда
    private float max_wait_hello = 30;       // максимальное время ожидания игроков для приветствия
    private float max_wait_getnews = 30;      // максимальное время ожидания игроков для новостей
    private float max_wait_calc = 30;

    public bool HelloEnd;
    /// <summary>
    /// Set once this player's own payload has gone out in the current phase. The getnews phase
    /// reuses it for the same purpose, and the hello handler answers a peer only after it is set.
    /// </summary>
    public bool sendmyname;
    /// <summary>
    /// In isdataload, this player's FirmData is resent only while this is true; ClearPlayers sets
    /// it back to false.
    /// </summary>
    public bool isSolsended;
    /// <summary>
    /// Set when the isdataload deadline first passes; it keeps the timeout notice up until
    /// btn_back_multi clears it.
    /// </summary>
    public bool isSendSolExpire;
    /// <summary>
    /// Set when a peer leaves a room of more than two players; Update then names that peer's firm
    /// in the error window.
    /// </summary>
    public bool isPeerLeft;
    public bool isRoomLeft;


    /// <summary>
    /// Participant id of the peer that left, later mapped back to a firm position through
    /// GetSenderId.
    /// </summary>
    private string PeerLeftID;

    // PARAMETERS
    private string[,] players;
    /// <summary>
    /// Per player position: true once that peer has acknowledged this player's message for the
    /// current phase.
    /// </summary>
    private bool[] ans;
    /// <summary>
    /// Per player position: true once that peer's own message for the current phase has arrived.
    /// </summary>
    private bool[] msg;
    /// <summary>
    /// Sorted by GetId, so a participant's index here is also its firm number and its index into
    /// ans, msg, leftpl and players.
    /// </summary>
    private string[] ids;
    /// <summary>
    /// Numeric sort keys that run parallel to ids and are built from the ids' trailing characters.
    /// </summary>
    private System.Numerics.BigInteger[] keys;
    /// <summary>
    /// Per player position: true once that player has left the room. SetLeftPl then treats that
    /// player as having answered.
    /// </summary>
    private bool[] leftpl;

    private UI ui;
    private Lang L;
    public int lngN; // номер языка линии перевода
    private float wtime; //тайм-аут
    private float wtime2; //тайм-аут2
    private int quit_cnt; //счетчик выходов по тайм-аут

    private float max_wait0; //предельно допустимое время ожидания

    /// <summary>
    /// Current phase, read by Update every frame. chfase and chdisp hold the pair last passed to
    /// onWndDisable.
    /// </summary>
    public fase f;
    public fase chfase;
    public disp d;
    public disp chdisp;

    private Rect rect;
    private int numpl; // количество игроков с учетом пользователя
    private int numpl_usr; // количество игроков в комнате
    private int send_sinh;
    private int send_sinh2;

    /// <summary>
    /// The first member, no, is the default value of f, so OnGUI and the phase blocks in Update
    /// stay idle until StartM sets auth.
    /// </summary>
    public enum fase
    {
        no, auth, autherr, menu,
        wroom, wroomerr, hello, helloerr, getnews, getnewserr,
        isdataload, ierr, calc, calcerr, sinht, wdata, sendsol, senddata
    } //фаза цикла

    public enum disp
    {
        no, auth, hello, w
    } //режим отображения

    /// <summary>
    /// Becomes true once Update has copied L and lngN from mtest, so that copy is done only once.
    /// </summary>
    private bool classch;
    /// <summary>
    /// Participants returned for the room, captured when hello starts and used only to fill ids.
    /// </summary>
    private GPGMultiplayerParticipant[] MP;

    //==============================================================//
    public void Start()
    {
        // Registers this instance on mtest.ml, which the first check in Update waits for before it
        // caches L.
        mtest.ml = this;
        PlayGameServices.enableDebugLog(true);
        
    }

    /// <summary>
    /// Entry point for multiplayer. It borrows ui from mtest if ui is not set yet, and it starts
    /// sign-in and resets wtime only when the player is not signed in. The auth branch of Update
    /// measures its max_wait_auth limit from that wtime, then clears the match flags and enters
    /// auth.
    /// </summary>
    public void StartM()
    {
        if (ui == null && mtest.ui != null)
            ui = mtest.ui;
        if (!PlayGameServices.isSignedIn())
        {
            wtime = Time.time;//тайм-аут
            PlayGameServices.authenticate();
        }

        MultiReset();
        f = fase.auth;
        d = disp.w;
        // Hides every "wnd" window once for the new auth phase.
        onWndDisable(f, d);
    }

    /// <summary>
    /// Calls wndStatus whenever a phase is active. wndStatus reads ui.nfirm, so ui must already be
    /// set by StartM before f leaves no.
    /// </summary>
    void OnGUI()
    {
        GUI.skin = null;
        //=================================STATUS================
        if (f != fase.no)
        {
            wndStatus(0);
        }
    }

    void wndStatus(int windowID)
    {
        string st = string.Empty;

        GUI.skin.label.normal.textColor = new UnityEngine.Color(255, 255, 255);
        GUI.skin.label.fontSize = Screen.height / fz;
        GUI.skin.label.alignment = TextAnchor.UpperLeft;

        // Status text is picked by phase; phases that are not listed leave st empty.
        if (f == fase.auth) { st = "AUTH: Идет аутентификация"; }
        if (f == fase.autherr) { st = "AUTHERR: Не успел авторизоваться"; }
        if (f == fase.menu) { st = "MENU: Аутентификация прошла успешно"; }

        if (f == fase.wroom) { st = "WROOM: Ожидание комнаты"; }
        if (f == fase.wroomerr) { st = "WROOMERR: Ошибка ожидания комнаты"; }
        if (f == fase.hello) { st = "HELLO: Отправка и прием приветствий"; }
        if (f == fase.helloerr) { st = "HELLOERR: приветствие не принято"; }

        if (f == fase.getnews) { st = "getnews: Отправка и прием приветствий"; }
        if (f == fase.getnewserr) { st = "getnewserr: Ошибка получения новостей"; }

        if (f == fase.isdataload) { st = "isdataload: Ожидание решений"; }
        if (f == fase.ierr) { st = "ierr: ?Ошибка ожидания решений"; }
        if (f == fase.calc) { st = "calc: Калькуляция"; }


        if (f == fase.sinht) { st = "sinht"; }
        if (f == fase.wdata) { st = "wdata"; }

        if (f == fase.sendsol) { st = "sendsol"; }
        if (f == fase.senddata) { st = "senddata"; }

        //===============================================================
        string s = st
            + "_isGameInProgress: " + _isGameInProgress
            + "; nfirm: " + ui.nfirm
            + "; isMaster: " + isMaster + ";\n Time: " + Mathf.Floor(wtime - Time.time);

        s = s + "\nreceive: " + msg1;
        s = s + "\nsend : " + msg2;
    }

    //======================================================================
    //======================================================================
    //======================================================================
    //======================================================================


    public void Update()
    {
        // Waits until mtest has published its references, then caches L and the saved language
        // index once.
        if (!classch)
        {
            if (mtest.ml != null && mtest.cb1 != null && mtest.L.w != null)
            {
                L = mtest.L;
                lngN = PlayerPrefs.GetInt("lang");
                classch = true;
            }
        }

        // A peer has left a room of three or more players. While a round is running and the game
        // is not over, the error window names the departed firm for the active period, found
        // through the peer's position in ids.
        if (isPeerLeft && !isRoomLeft && mtest.ui.disp != UI.dis.endg && mtest.ui.disp != UI.dis.dead)
        {

            if (f == fase.isdataload || f == fase.calc || f == fase.getnews)
            {

                mtest.ui.multi.enabled = true;
                wndMultiErr.SetActive(true);

                GameObject.Find("ttl_multierr_txt").GetComponent<Text>().text = L.w[lngN, 35, 8] + ui.GD.Gamez._Period[ui.activeperiod]._Firm[GetSenderId(PeerLeftID)].usrdata.name + L.w[lngN, 35, 9];
                GameObject.Find("multierr_txt").GetComponent<Text>().text = L.w[lngN, 36, 0];
            }
        }



        //==================================
        if (f == fase.auth)
        {
            if (PlayGameServices.isSignedIn())
            {
                f = fase.menu;
            }
            else
            {
                onWndDisable(f, d);
                auth.SetActive(true);

                GameObject.Find("ttl_login_txt").GetComponent<Text>().text = L.w[lngN, 33, 5];
                GameObject.Find("login_txt").GetComponent<Text>().text = L.w[lngN, 33, 6];

                // The offsets scale with the screen's width-minus-height: a 1920 by 1080 screen
                // gives 0.02 × 840 = 16.8.
                GameObject.Find("img_loading").GetComponent<RectTransform>().offsetMax = new Vector2(0f, (Screen.width - Screen.height) * 0.02f);
                GameObject.Find("img_loading").GetComponent<RectTransform>().offsetMin = new Vector2(0f, -(Screen.width - Screen.height) * 0.02f);
                // The image turns 5 degrees each frame, so the spin speed follows the frame rate.
                GameObject.Find("img_loading").transform.eulerAngles = new Vector3(GameObject.Find("img_loading").transform.eulerAngles.x, GameObject.Find("img_loading").transform.eulerAngles.y, GameObject.Find("img_loading").transform.eulerAngles.z - 5);

                if (wtime + max_wait_auth < Time.time)
                {
                    f = fase.autherr;

                }
            }
        }
        //===========================================================================
        //===========   ОШИБКА АВТОРИЗАЦИИ================
        //===========================================================================
        if (f == fase.autherr)
        {
            onWndDisable(f, d);
            // wtime is reset on every frame this phase lasts, so the timer starts fresh when the
            // player chooses to retry.
            wtime = Time.time;
            autherr.SetActive(true);

            GameObject.Find("ttl_login_err_txt").GetComponent<Text>().text = L.w[lngN, 33, 7];
            GameObject.Find("login_err_txt").GetComponent<Text>().text = L.w[lngN, 33, 8];
        }
        //==================================
        if (f == fase.menu)
        {
            MultiReset();
            mtest.ui.multi.enabled = true;
            onWndDisable(f, d);
            menu.SetActive(true);
            wtime = Time.time;

            GameObject.Find("2vs6_txt").GetComponent<Text>().text = L.w[lngN, 33, 0];
            GameObject.Find("btn_8players_txt").GetComponent<Text>().text = L.w[lngN, 33, 1];
            GameObject.Find("btn_invitations_txt").GetComponent<Text>().text = L.w[lngN, 33, 2];
            GameObject.Find("btn_chplayers_txt").GetComponent<Text>().text = L.w[lngN, 33, 3];

            GameObject.Find("btn_leaderboard_txt").GetComponent<Text>().text = L.w[lngN, 32, 9];
            GameObject.Find("btn_back_multi_txt").GetComponent<Text>().text = L.w[lngN, 32, 10];



        }
        //===========================================================
        //=================    ОЖИДАНИЕ ВРЕМЕНИ ВХОДА В КОМНАТУ ==========
        //===========================================================
        if (f == fase.wroom)
        {
            // MultiReset also repeats each frame while waiting, which keeps the match flags
            // cleared until the room connects.
            MultiReset();
            onWndDisable(f, d);
            wroom.SetActive(true);

            GameObject.Find("ttl_waiting_txt").GetComponent<Text>().text = L.w[lngN, 33, 9];
            GameObject.Find("waiting_txt").GetComponent<Text>().text = L.w[lngN, 34, 0];

            GameObject.Find("img_loading").GetComponent<RectTransform>().offsetMax = new Vector2(0f, (Screen.width - Screen.height) * 0.02f);
            GameObject.Find("img_loading").GetComponent<RectTransform>().offsetMin = new Vector2(0f, -(Screen.width - Screen.height) * 0.02f);
            GameObject.Find("img_loading").transform.eulerAngles = new Vector3(GameObject.Find("img_loading").transform.eulerAngles.x, GameObject.Find("img_loading").transform.eulerAngles.y, GameObject.Find("img_loading").transform.eulerAngles.z - 5);
            // The room must connect within max_wait_wroom seconds of the button press that set
            // wtime; onRoomConnectedEvent moves f to hello.
            if (Time.time > wtime + max_wait_wroom)
            {
                f = fase.wroomerr;

            }
        }
        if (f == fase.wroomerr)
        {
            wtime = Time.time;
            onWndDisable(f, d);

            mtest.ui.multi.enabled = true;
            menu.SetActive(false);
            // isRoomLeft means the room was lost during a game, either from
            // onDisconnectedOrLeftRoom or because the last opponent left. In that case the game is
            // marked dead and the end screen comes next, instead of offering another room.
            if (isRoomLeft)
            {
                ui.isDead = true;
                mtest.ui.nextdisp = UI.dis.endg;
                wndMultiErr.SetActive(true);

                GameObject.Find("ttl_multierr_txt").GetComponent<Text>().text = L.w[lngN, 35, 6];
                GameObject.Find("multierr_txt").GetComponent<Text>().text = L.w[lngN, 35, 7];
            }
            else
            {
                wroomerr.SetActive(true);

                GameObject.Find("ttl_wait_err_txt").GetComponent<Text>().text = L.w[lngN, 34, 1];
                GameObject.Find("wait_err_txt").GetComponent<Text>().text = L.w[lngN, 34, 2];
            }
        }
        //=============================================================
        //=================    ТЕСТИРОВАНИЕ КОМНАТЫ================
        //=============================================================
        if (f == fase.hello)
        {

            onWndDisable(f, d);

            wroom.SetActive(true);

            GameObject.Find("ttl_waiting_txt").GetComponent<Text>().text = L.w[lngN, 34, 3];
            GameObject.Find("waiting_txt").GetComponent<Text>().text = L.w[lngN, 34, 4];

            GameObject.Find("img_loading").GetComponent<RectTransform>().offsetMax = new Vector2(0f, (Screen.width - Screen.height) * 0.02f);
            GameObject.Find("img_loading").GetComponent<RectTransform>().offsetMin = new Vector2(0f, -(Screen.width - Screen.height) * 0.02f);
            GameObject.Find("img_loading").transform.eulerAngles = new Vector3(GameObject.Find("img_loading").transform.eulerAngles.x, GameObject.Find("img_loading").transform.eulerAngles.y, GameObject.Find("img_loading").transform.eulerAngles.z - 5);

            // One-time setup on entering hello, while sendmyname is still false. It picks a game
            // length of 7 to 11, because Random.Range with ints excludes the upper bound. It then
            // resets the game, sizes the per-player arrays, orders the players, fills in this
            // player's data and the computer firms' names, and broadcasts this player's data.
            if (!sendmyname)
            {
                ui.gamelength = UnityEngine.Random.Range(7, 12);
                ui.GameReset();
                ui.LvlPreSet();

                isSolsended = false;

                // numpl counts the participants returned plus one slot for the local player. One
                // returned participant gives numpl = 2.
                numpl = GPGMultiplayer.getParticipants().ToArray().Length + 1;
                MP = GPGMultiplayer.getParticipants().ToArray();


                // Every per-player array gets numpl entries, and ClearPlayers must come after they
                // exist, because it indexes them through ids.
                players = new string[numpl, 999];
                ids = new string[numpl];
                keys = new System.Numerics.BigInteger[numpl];
                ans = new bool[numpl];
                msg = new bool[numpl];
                leftpl = new bool[numpl];
                ClearPlayers();


                // fill ids from MP and mine
                for (int i = 0; i < numpl - 1; i++)
                { ids[i] = MP[i].participantId; }
                // The local id takes the last slot, and GetId then re-sorts all slots.
                ids[numpl - 1] = GPGMultiplayer.getCurrentPlayerParticipantId();
                // GetId must run after ids is filled and before the master test below, because it
                // sets ui.nfirm to this player's sorted position.
                GetId();

                // Only the player sorted to position 0 acts as master.
                if (ui.nfirm == 0) isMaster = true; else isMaster = false;

                firmnames fn = new firmnames();

                // With no saved firm name, the entry L.w[lngN, 37, 0] is used; the hello handler
                // later recognises that entry from languages 1 and 2 and renames the firm.
                if (PlayerPrefs.GetString("firmname") == string.Empty) ui.GD.Gamez._Period[0]._Firm[ui.nfirm].usrdata.name = L.w[lngN, 37, 0];
                else ui.GD.Gamez._Period[0]._Firm[ui.nfirm].usrdata.name = PlayerPrefs.GetString("firmname");

                ui.GD.Gamez._Period[0]._Firm[ui.nfirm].usrdata.rating = PlayerPrefs.GetInt("rating");
                ui.GD.Gamez._Period[0]._Firm[ui.nfirm].usrdata.cars = PlayerPrefs.GetInt("cars");

                // Firms past the human players, from index numpl upward, take names from fn.cars.
                // With numpl = 2 and 8 firms, that is indices 2 to 7.
                for (int i = numpl; i < ui.GD.Gamez._Period[0]._Firm.Length; i++)
                {
                    ui.GD.Gamez._Period[0]._Firm[i].usrdata.name = fn.cars[i];
                }

                sendmyname = true;
                // n carries this player's game length. Receivers adopt it only from position 0,
                // which is how everyone ends up playing the master's length.
                ui.GD.Gamez._Period[0]._Firm[ui.nfirm].usrdata.n = ui.gamelength;

                // SendMessage takes the tag "hello" from f. A non-string argument binds to this
                // class's object overload rather than to Component.SendMessage(string).
                SendMessage(ui.GD.Gamez._Period[0]._Firm[ui.nfirm].usrdata);
            }

            // Departed players are marked as answered, so the wait below does not hang on them.
            SetLeftPl();

            // The phase advances only when every other player has both sent its hello and
            // acknowledged this player's. Timers restart, and sendmyname is cleared so that
            // getnews sends its own message once.
            if (isAns() && isMsg())
            {
                ClearPlayers();
                wtime = Time.time;
                wtime2 = Time.time + dtime;

                sendmyname = false;
                f = fase.getnews;

            }
            else if (!isAns() && wtime2 < Time.time)
            {

                SendMessage(ui.GD.Gamez._Period[0]._Firm[ui.nfirm].usrdata);
                wtime2 = Time.time + dtime;

                if (Time.time > wtime + max_wait_hello)
                {
                    f = fase.helloerr;
                }
            }
        }
        //===========================================================
        //=================    ОШИБКА ВХОДА В КОМНАТУ ===============
        //===========================================================
        if (f == fase.helloerr)
        {
            // Both timers are reset on every frame of the error phase, so a retry starts with
            // fresh limits.
            wtime = Time.time;
            wtime2 = Time.time;
            onWndDisable(f, d);

            wroomerr.SetActive(true);

            GameObject.Find("ttl_wait_err_txt").GetComponent<Text>().text = L.w[lngN, 34, 5];
            GameObject.Find("wait_err_txt").GetComponent<Text>().text = L.w[lngN, 34, 6];
        }

        //=============================================================
        //===========   ПИК НОВОСТЕЙ==============
        //=============================================================
        if (f == fase.getnews)
        {
            onWndDisable(f, d);



            if (ui.activeperiod == 1)
            {
                wroom.SetActive(true);

                GameObject.Find("ttl_waiting_txt").GetComponent<Text>().text = L.w[lngN, 34, 7];
                GameObject.Find("waiting_txt").GetComponent<Text>().text = L.w[lngN, 34, 8];

                GameObject.Find("img_loading").GetComponent<RectTransform>().offsetMax = new Vector2(0f, (Screen.width - Screen.height) * 0.02f);
                GameObject.Find("img_loading").GetComponent<RectTransform>().offsetMin = new Vector2(0f, -(Screen.width - Screen.height) * 0.02f);
                GameObject.Find("img_loading").transform.eulerAngles = new Vector3(GameObject.Find("img_loading").transform.eulerAngles.x, GameObject.Find("img_loading").transform.eulerAngles.y, GameObject.Find("img_loading").transform.eulerAngles.z - 5);

            }


            // The report is sent once on entry, with a resend scheduled dtime seconds later.
            if (!sendmyname)
            {
                if (ui.activeperiod == 1)
                {
                    ui.fase = UI.faze.multi;
                    ui.disp = UI.dis.chistpribil;
                }

                // The "getnews" tag comes from f, so the payload must be a Rep_indus.
                SendMessage(ui.GD.Gamez._Period[ui.activeperiod]._Rep_indus);
                wtime2 = Time.time + dtime;
                sendmyname = true;
            }

            SetLeftPl();

            // Once every peer has reported and acknowledged, the per-period flags and quit_cnt are
            // reset through ClearPlayers and the waiting windows are hidden at once for
            // isdataload.
            if (isAns() && isMsg())
            {
                ClearPlayers();
                wtime2 = Time.time + dtime;
                wtime = Time.time;
                f = fase.isdataload;
                onWndDisable(f, d);

            }
            else if (!isAns() && wtime2 < Time.time)
            {
                SendMessage(ui.GD.Gamez._Period[ui.activeperiod]._Rep_indus);


                wtime2 = Time.time + dtime;

            }
            // The limit counts from the phase start in wtime, whether or not acknowledgements are
            // still missing.
            if (wtime + max_wait_getnews < Time.time)
            {
                f = fase.getnewserr;
            }
        }
        //===========================================================
        //===========   ОШИБКА ПИКА НОВОСТЕЙ==============
        //===========================================================
        if (f == fase.getnewserr)
        {
            onWndDisable(f, d);
            mtest.ui.multi.enabled = true;
            wndMultiErr.SetActive(true);

            GameObject.Find("ttl_multierr_txt").GetComponent<Text>().text = L.w[lngN, 35, 0];
            GameObject.Find("multierr_txt").GetComponent<Text>().text = L.w[lngN, 35, 1];
        }

        //===========================================================
        //===========   ПИК ДАННЫХ ПОЛЬЗОВАТЕЛЯ==============
        //===========================================================
        if (f == fase.isdataload)
        {
            // Resends happen only after isSolsended has been set true and while some peer has not
            // acknowledged.
            if (isSolsended && !isAns() && wtime2 < Time.time)
            {
                SendMessage(ui.GD.Gamez._Period[ui.activeperiod]._Firm[ui.nfirm]._FirmData);
                wtime2 = Time.time + dtime;
            }

            SetLeftPl();

            // isDataLoad checks every position, including this player's, whose cell SendMessage
            // marks when it sends. isAns checks the acknowledgements.
            if (isDataLoad() && isAns())
            {
                ClearPlayers();
                wtime = Time.time;
                wtime2 = Time.time + dtime;
                // f becomes calc before the master's SendMessage below, so the firm array goes out
                // through the "calc" branch.
                f = fase.calc;

                // The master fills in data for firms that no human controls and then computes the
                // period for everyone.
                if (isMaster)
                {
                    // Perform Calc for them
                    robot ro = new robot();
                    ro.GD = ui.GD;
                    Game G2 = ui.GD.Gamez;
                    ro.nperiod = ui.activeperiod;
                    for (int j = 0; j < ui.GD.Gamez._Period[ui.activeperiod]._Firm.Length; j++)
                    {
                        // Robot data is set for any human position whose player has left, and for
                        // every firm past the human players. With 3 players and 8 firms, firms 3
                        // to 7 always get robot data, plus any of 0 to 2 that left.
                        if (j < ids.Length && leftpl[j])
                        {
                            ro.nfirm = j;
                            ro.SetData();
                        }
                        if (j >= ids.Length)
                        {
                            ro.nfirm = j;
                            ro.SetData();
                        }
                    }
                    ui.GD.Gamez = G2;
                    // Every player computes the period from the same data, so the sales' random
                    // factor is drawn from the same seed in each.
                    UnityEngine.Random.seed = ui.gamelength * 100 + ui.activeperiod;
                    ui.CalcInd();

                    // Send to them
                    FirmData[] fd_a = new FirmData[ui.GD.Gamez._Period[ui.activeperiod]._Firm.Length];
                    for (int j = 0; j < ui.GD.Gamez._Period[ui.activeperiod]._Firm.Length; j++)
                    {
                        fd_a[j] = ui.GD.Gamez._Period[ui.activeperiod]._Firm[j]._FirmData;
                    }


                    SendMessage(fd_a);

                }
            }
        }

        // The warning ring plays while the deadline is between 10 and 9 seconds away, and only
        // when Snd is 0. The isPlaying test keeps it from restarting during that one-second
        // window.
        if (f == fase.isdataload && wtime + max_wait_isdataload < Time.time + 10 && wtime + max_wait_isdataload > Time.time + 9 && PlayerPrefs.GetInt("Snd") == 0 && !mtest.ui.ring.GetComponent<AudioSource>().isPlaying) { mtest.ui.ring.GetComponent<AudioSource>().Play(); }

        // The isdataload deadline has two stages, tracked by quit_cnt.
        if (f == fase.isdataload && wtime + max_wait_isdataload < Time.time)
        {

            // A second expiry, with quit_cnt already 1, ends in ierr.
            if (quit_cnt == 1) f = fase.ierr;

            else
            {

                // On the first expiry, the solution is submitted through ui.SendSol if it has not
                // been sent yet. The expiry notice is then raised through isSendSolExpire, and
                // another max_wait_isdataload seconds are granted from now.
                if (!isSolsended) ui.SendSol();
                if (PlayerPrefs.GetInt("Snd") == 0) mtest.ui.wrong.GetComponent<AudioSource>().Play();
                isSendSolExpire = true;
                wtime = Time.time;
                quit_cnt = 1;
            }
        }

        // Shows the timeout notice during a round, unless the peer-left notice is already being
        // handled.
        if (!isPeerLeft && isSendSolExpire)
        {
            if (ui.disp != UI.dis.endg && ui.disp != UI.dis.dead)
            {
                if (f == fase.isdataload || f == fase.calc || f == fase.getnews)
                {
                    mtest.ui.multi.enabled = true;
                    menu.SetActive(false);
                    wndMultiErr.SetActive(true);

                    GameObject.Find("ttl_multierr_txt").GetComponent<Text>().text = L.w[lngN, 35, 2];
                    GameObject.Find("multierr_txt").GetComponent<Text>().text = L.w[lngN, 35, 3];
                }
            }

        }

        // While the player is still deciding, dataPer2 shows the remaining seconds, floored and
        // never below 0.
        if (f == fase.isdataload && !mtest.ui.isDead && quit_cnt == 0)
        {
            mtest.ui.dataPer1.SetActive(false);
            mtest.ui.dataPer2.SetActive(true);
            // With wtime = 100, a 300-second limit and Time.time = 250.4, this shows "149".
            if (wtime + max_wait_isdataload - Time.time > 0)
                mtest.ui.dataPer2.GetComponentInChildren<Text>().text = Mathf.Floor(wtime + max_wait_isdataload - Time.time).ToString();
            else
                mtest.ui.dataPer2.GetComponentInChildren<Text>().text = "0";
        }
        else if (f == fase.calc || f == fase.getnews || mtest.ui.isDead || quit_cnt == 1)
        {

            mtest.ui.dataPer2.SetActive(false);
            mtest.ui.dataPer1.SetActive(true);

            // The current month plus activeperiod − 1, so month 3 in period 12 gives 14.
            float num_mes_all = float.Parse(System.DateTime.Now.ToString("MM")) + (mtest.ui.activeperiod - 1);

            float year;
            // Months over 12 roll into later years: 14 adds floor(13 / 12) = 1 year, and the month
            // becomes 14 − 12 = 2.
            if (num_mes_all > 12f)
                year = float.Parse(System.DateTime.Now.ToString("yyyy")) + Mathf.Floor((num_mes_all - 1f) / 12f);
            else
                year = float.Parse(System.DateTime.Now.ToString("yyyy"));

            if (num_mes_all > 12f)
                num_mes_all = num_mes_all - Mathf.Floor((num_mes_all - 1f) / 12f) * 12;

            float day;
            // The day is capped at 28 so that it exists in every month.
            if (float.Parse(System.DateTime.Now.ToString("dd")) > 28f)
                day = 28f;
            else
                day = float.Parse(System.DateTime.Now.ToString("dd"));

            // The format is dd-MM-yyyy, with a leading zero on one-digit days and months, so day 5
            // of month 2 starts "05-02-".
            mtest.ui.dataPer1.GetComponentInChildren<Text>().text = (day < 10 ? "0" + day.ToString() : day.ToString())
                + (num_mes_all < 10 ? "-0" : "-") + num_mes_all.ToString() + "-" + year.ToString();
        }
        //===========================================================
        //=================    ОШИБКА ОЖИДАНИЯ РЕШЕНИЙ ======
        //===========================================================
        if (f == fase.ierr)
        {
            onWndDisable(f, d);

            mtest.ui.multi.enabled = true;
            menu.SetActive(false);
            wndMultiErr.SetActive(true);

            GameObject.Find("ttl_multierr_txt").GetComponent<Text>().text = L.w[lngN, 35, 0];
            GameObject.Find("multierr_txt").GetComponent<Text>().text = L.w[lngN, 35, 4];
        }
        //===========================================================
        //=============   CALC =====================================
        //===========================================================
        if (f == fase.calc)
        {
            SetLeftPl();
            // This needs a "calc" message from every other position for msg and a "calcans" from
            // each for ans. The master therefore also waits for the non-masters' calc broadcasts.
            if (isAns() && isMsg())
            {
                ClearPlayers();
                wtime = Time.time;
                wtime2 = Time.time + dtime;
                sendmyname = false;

                // A non-master computes the period itself, from the firm data copied from the
                // master in the message handler.
                if (!isMaster)
                {
                    // This uses the same seed formula as the master, so a length of 9 in period 3
                    // gives 903 on every device.
                    UnityEngine.Random.seed = ui.gamelength * 100 + ui.activeperiod;
                    ui.CalcInd();
                }
                // After the period is set, the cycle returns to getnews for the next period.
                ui.PeriodSet();
                f = fase.getnews;
            }
            else if (!isAns() || !isMsg())
            {
                if (wtime2 < Time.time)
                {
                    FirmData[] fd_a = new FirmData[ui.GD.Gamez._Period[ui.activeperiod]._Firm.Length];
                    for (int j = 0; j < fd_a.Length; j++)
                    {
                        fd_a[j] = ui.GD.Gamez._Period[ui.activeperiod]._Firm[j]._FirmData;
                    }
                    SendMessage(fd_a);
                    wtime2 = Time.time + dtime;
                }
            }
        }
        //===========================================================
        //===========   ОШИБКА КАЛЬКУЛЯЦИИ==============
        //===========================================================
        if (f == fase.calcerr)
        {
            onWndDisable(f, d);
            mtest.ui.multi.enabled = true;
            menu.SetActive(false);
            wndMultiErr.SetActive(true);

            GameObject.Find("ttl_multierr_txt").GetComponent<Text>().text = L.w[lngN, 35, 0];
            GameObject.Find("multierr_txt").GetComponent<Text>().text = L.w[lngN, 35, 5];
        }
    }
    //======================================================================
    //======================================================================
    private void onRealTimeMessageReceivedEvent(string senderParticipantId, byte[] bytes)
    {
        //================ ПРИЕМ СООБЩЕНИЙ ИГРОКОВ////
        pFirmData XD;

        //our own messages may come back, so we need to ignore them
        if (senderParticipantId == GPGMultiplayer.getCurrentPlayerParticipantId())
            return;

        // Every message is read as pFirmData; the calc array is sent with its root name changed to
        // match. DTD processing is prohibited and no resolver is set, so a document carrying a DTD
        // throws instead of being expanded.
        XmlSerializer serializer = new XmlSerializer(typeof(pFirmData));
        MemoryStream memoryStream = new MemoryStream(bytes);
        XmlReaderSettings readerSettings = new XmlReaderSettings();
        readerSettings.ProhibitDtd = true;
        readerSettings.XmlResolver = null;
        XD = (pFirmData)serializer.Deserialize(XmlReader.Create(memoryStream, readerSettings));

        // A message counts only if its tag belongs to the current phase, so late resends from an
        // earlier phase are ignored. A plain tag marks the peer's message as received, and an
        // "ans" tag marks this player's message as acknowledged.
        if (f == multigame.fase.hello && XD.f == "hello")
        {
            msg[GetSenderId(senderParticipantId)] = true;
        }
        if (f == multigame.fase.hello && XD.f == "helloans")
        {
            ans[GetSenderId(senderParticipantId)] = true;
        }
        if (f == multigame.fase.getnews && XD.f == "getnews")
        {
            msg[GetSenderId(senderParticipantId)] = true;
        }
        if (f == multigame.fase.getnews && XD.f == "getnewsans")
        {
            ans[GetSenderId(senderParticipantId)] = true;
        }
        if (f == multigame.fase.isdataload && XD.f == "isdataload")
        {
            msg[GetSenderId(senderParticipantId)] = true;
        }
        if (f == multigame.fase.isdataload && XD.f == "isdataloadans")
        {
            ans[GetSenderId(senderParticipantId)] = true;
        }
        if (f == multigame.fase.calc && XD.f == "calc")
        {
            msg[GetSenderId(senderParticipantId)] = true;
        }
        if (f == multigame.fase.calc && XD.f == "calcans")
        {
            ans[GetSenderId(senderParticipantId)] = true;
        }


        // Status text for the last message received: time, tag and byte count.
        msg1 = "r: " + Mathf.Floor(Time.time) + XD.f + "  " + bytes.Length;



        print("==================== RECEIVE MSG: "+msg1+"\n isAns(): "+isAns()+" isMsg(): "+isMsg());

        // A peer's hello is answered only after this player has sent its own, so a peer that is
        // early keeps resending until then.
        if (XD.f == "hello" && sendmyname)
        {
            // Position 0 is the master, so its game length replaces the one picked locally, and
            // the level setup is run again with it.
            if (GetSenderId(senderParticipantId) == 0)
            {
                ui.gamelength = XD.usrdata.n;
                ui.isXMLLoaded = false;
                ui.LvlPreSet();
            }
            firmnames fn = new firmnames();
            ui.GD.Gamez._Period[0]._Firm[GetSenderId(senderParticipantId)].usrdata = XD.usrdata;
            print("=========RATING==============\n\n" + XD.usrdata.rating);
            print("=======CARS================\n\n" + XD.usrdata.cars);



            // An empty name, or the default name in language 1 or 2, is replaced with a numbered
            // one.
            if (ui.GD.Gamez._Period[0]._Firm[GetSenderId(senderParticipantId)].usrdata.name == string.Empty || ui.GD.Gamez._Period[0]._Firm[GetSenderId(senderParticipantId)].usrdata.name == L.w[1, 37, 0] || ui.GD.Gamez._Period[0]._Firm[GetSenderId(senderParticipantId)].usrdata.name == L.w[2, 37, 0])
            {
                // Position 2, for example, becomes "Player 3".
                ui.GD.Gamez._Period[0]._Firm[GetSenderId(senderParticipantId)].usrdata.name = "Player " + (GetSenderId(senderParticipantId) + 1);
            }


            // The received object itself goes back with only its tag changed, so the reply carries
            // the sender's own data rather than this player's.
            XD.f = "helloans";

            // This player's own name, rating and cars, and the computer firms' names, are written
            // again after the sender's data has been stored.
            if (PlayerPrefs.GetString("firmname") == string.Empty) ui.GD.Gamez._Period[0]._Firm[ui.nfirm].usrdata.name = L.w[lngN, 37, 0];
            else ui.GD.Gamez._Period[0]._Firm[ui.nfirm].usrdata.name = PlayerPrefs.GetString("firmname");

            ui.GD.Gamez._Period[0]._Firm[ui.nfirm].usrdata.rating = PlayerPrefs.GetInt("rating");
            ui.GD.Gamez._Period[0]._Firm[ui.nfirm].usrdata.cars = PlayerPrefs.GetInt("cars");

            for (int i = numpl; i < ui.GD.Gamez._Period[0]._Firm.Length; i++)
                ui.GD.Gamez._Period[0]._Firm[i].usrdata.name = fn.cars[i];



            SendAMessage(senderParticipantId, XD);
        }

        if (f == fase.getnews && XD.f == "getnews")
        {
            XD.f = "getnewsans";
            SendAMessage(senderParticipantId, XD);

            // Every player broadcasts its report, but only a non-master adopts one, and only the
            // master's, before showing the news.
            if (GetSenderId(senderParticipantId) == 0 && !isMaster)
            {
                ui.GD.Gamez._Period[ui.activeperiod]._Rep_indus = XD.period._Rep_indus;
                ui.ShowNews();
            }
        }

        // The sender's data is stored once per period, guarded by the "1" flag, so resends do not
        // overwrite it. The reply is sent every time so that the sender stops resending.
        if (f == fase.isdataload && XD.f == "isdataload")
        {
            if (players[GetSenderId(senderParticipantId), ui.activeperiod] != "1")
            {

                ui.GD.Gamez._Period[ui.activeperiod]._Firm[GetSenderId(senderParticipantId)]._FirmData = XD.firm;
                players[GetSenderId(senderParticipantId), ui.activeperiod] = "1";
            }
            XD.f = "isdataloadans";
            SendAMessage(senderParticipantId, XD);
        }

        if (f == multigame.fase.calc && XD.f == "calc")
        {
            // The acknowledgement is an empty object tagged "calcans" instead of an echo of the
            // large firm array.
            var nilXD = new pFirmData();
            nilXD.f = "calcans";
            SendAMessage(senderParticipantId, nilXD);
            if (GetSenderId(senderParticipantId) == 0)
            {
                // Only the master's array is used; a missing array counts as empty.
                FirmData[] fd_a = XD.firmdata ?? new FirmData[0];
                // Copying stops at the shorter of the two lengths, so 8 entries for 8 firms copies
                // all 8 and never indexes past either array.
                int fdCount = Math.Min(fd_a.Length, ui.GD.Gamez._Period[ui.activeperiod]._Firm.Length);

                for (int j = 0; j < fdCount; j++)
                {
                    ui.GD.Gamez._Period[ui.activeperiod]._Firm[j]._FirmData = fd_a[j];
                }
            }
        }
    }

    /// <summary>
    /// Serialises pObject, which must be a pFirmData or the cast throws. It is sent reliably to one
    /// participant, or to everyone when participantId is empty. The message handler uses it for
    /// acknowledgements.
    /// </summary>
    public void SendAMessage(string participantId, object pObject)
    {
        MemoryStream memoryStream = new MemoryStream();

        XmlSerializer serializer = new XmlSerializer(typeof(pFirmData));
        XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, System.Text.Encoding.UTF8);

        var XD = (pFirmData)pObject;
        serializer.Serialize(xmlTextWriter, XD);
        // The BaseStream is the same memoryStream the writer was created on, so this reassignment
        // keeps the serialised bytes.
        memoryStream = (MemoryStream)xmlTextWriter.BaseStream;

        if (participantId != string.Empty) GPGMultiplayer.sendReliableRealtimeMessage(participantId, memoryStream.ToArray());
        else GPGMultiplayer.sendReliableRealtimeMessageToAll(memoryStream.ToArray());

        // Status text for the last message sent: time, tag and byte count.
        msg2 = " " + Mathf.Floor(Time.time) + " " + XD.f + " " + memoryStream.ToArray().Length;


        print("==============================SEND ANS MESSAGE \n\n\n" + msg2);

    }

    /// <summary>
    /// Broadcasts this player's payload for the current phase. The tag, and the type that pObject
    /// must have, come from f: UsrData for hello, Rep_indus for getnews, FirmData for isdataload
    /// and FirmData[] for calc. So f must be set before the call.
    /// </summary>
    public void SendMessage(object pObject)
    {

        MemoryStream memoryStream = new MemoryStream();

        XmlSerializer serializer = new XmlSerializer(typeof(pFirmData));
        XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, System.Text.Encoding.UTF8);

        var XD = new pFirmData();

        if (f == multigame.fase.hello)
        {
            XD.f = "hello";
            XD.usrdata = (UsrData)pObject;
            serializer.Serialize(xmlTextWriter, XD);
            memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
        }

        if (f == multigame.fase.getnews)
        {
            XD.f = "getnews";
            XD.period._Rep_indus = (Rep_indus)pObject;
            serializer.Serialize(xmlTextWriter, XD);
            memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
        }


        if (f == multigame.fase.isdataload)
        {
            XD.f = "isdataload";
            XD.firm = (FirmData)pObject;
            serializer.Serialize(xmlTextWriter, XD);
            memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
            // Sending this player's own data also marks it as loaded for the period, which
            // isDataLoad requires.
            players[ui.nfirm, ui.activeperiod] = "1";
        }

        // The array is serialised as pFirmData2, and then every occurrence of that name, opening
        // and closing tags alike, becomes pFirmData. This is so that receivers, which always
        // deserialise pFirmData, can read it.
        if (f == multigame.fase.calc)
        {
            var XD2 = new pFirmData2();
            XD2.f = "calc";
            XD2.firmdata = (FirmData[])pObject;
            var serializer2 = new XmlSerializer(typeof(pFirmData2));
            serializer2.Serialize(xmlTextWriter, XD2);
            memoryStream = (MemoryStream)xmlTextWriter.BaseStream;


            var utf8 = new System.Text.UTF8Encoding();
            var result = utf8.GetString(memoryStream.ToArray());
            result = result.Replace("pFirmData2", "pFirmData");

            GPGMultiplayer.sendReliableRealtimeMessageToAll(utf8.GetBytes(result));
        }
        else
            GPGMultiplayer.sendReliableRealtimeMessageToAll(memoryStream.ToArray());

        msg2 = " " + Mathf.Floor(Time.time) + "" + XD.f + " " + memoryStream.ToArray().Length;



        print("==============================SENDMESSAGE \n\n\n" + msg2);

    }

    //=============================

    public void GetId()
    {

        string tmp_id = string.Empty;
        string tmp_sum = string.Empty;
        System.Numerics.BigInteger tmp_key;

        // fill keys from ids: whole numbers of any length, so keys of different suffixes differ
        for (int i = 0; i < ids.Length; i++)
        {
            // Each key is built from the hash codes of the id's trailing characters, written one
            // after another as decimal digits, starting with the last character only. j moves one
            // character left for each clash with an earlier key, and the clashing earlier key is
            // rebuilt one character longer. If two ids end in different characters, both keep
            // one-character keys; if they share the last character, both get two-character keys.
            // BigInteger holds digit strings longer than a long allows.
            int j = ids[i].Length - 1;
            bool clash = true;
            while (clash)
            {
                j--;
                clash = false;
                tmp_sum = string.Empty;
                for (int k = ids[i].Length - 1; k > j; k--)
                { tmp_sum = tmp_sum + ids[i][k].GetHashCode() + string.Empty; }
                keys[i] = System.Numerics.BigInteger.Parse(tmp_sum);
                for (int l = 0; l < i; l++)
                {
                    if (keys[i] == keys[l])
                    {
                        tmp_sum = string.Empty;
                        for (int k = ids[i].Length - 1; k > j - 1; k--)
                        { tmp_sum = tmp_sum + ids[l][k].GetHashCode() + string.Empty; }
                        keys[l] = System.Numerics.BigInteger.Parse(tmp_sum);
                        clash = true;
                    }
                }
            }
        }
        // sort ids and keys
        for (int i = 0; i < ids.Length; i++)
        {
            for (int j = 0; j < ids.Length - i - 1; j++)
            {
                if (keys[j] > keys[j + 1])
                {
                    tmp_key = keys[j];
                    keys[j] = keys[j + 1];
                    keys[j + 1] = tmp_key;
                    tmp_id = ids[j];
                    ids[j] = ids[j + 1];
                    ids[j + 1] = tmp_id;
                }
            }
        }
        // Sorted ids go into column 0 of players, and the local participant's sorted position
        // becomes ui.nfirm.
        for (int i = 0; i < ids.Length; i++)
        {
            players[i, 0] = ids[i];
            if (ids[i] == GPGMultiplayer.getCurrentPlayerParticipantId())
                ui.nfirm = i;
        }

    }

    /// <summary>
    /// Linear search of ids. An unknown id returns ids.Length, one past the last valid position;
    /// onPeerLeftEvent compares the result with leftpl.Length before using it.
    /// </summary>
    public int GetSenderId(string senderParticipantId)
    {

        for (int i = 0; i < ids.Length; i++)
        { if (ids[i] == senderParticipantId) return i; }

        return ids.Length;
    }


    /// <summary>
    /// True only when every position, this player's included, holds "1" for the active period. An
    /// empty ids returns true.
    /// </summary>
    public bool isDataLoad()
    {
        for (int i = 0; i < ids.Length; i++)
        {
            if (players[i, ui.activeperiod] != "1") return false;
        }
        return true;
    }

    /// <summary>
    /// Skips this player's own position, ui.nfirm. The result is true when every other flag is set,
    /// and so also when msg has only one slot.
    /// </summary>
    public bool isMsg()
    {
        for (int i = 0; i < msg.Length; i++)
        {
            if (i != ui.nfirm && msg[i] != true) return false;
        }
        return true;
    }

    /// <summary>
    /// Same rule as isMsg, applied to the acknowledgement flags.
    /// </summary>
    public bool isAns()
    {
        for (int i = 0; i < ans.Length; i++)
        {
            if (i != ui.nfirm && ans[i] != true) return false;
        }
        return true;
    }

    /// <summary>
    /// Called every frame in the exchange phases so that departed players never hold up isMsg,
    /// isAns or isDataLoad. The length checks make it do nothing for empty arrays.
    /// </summary>
    public void SetLeftPl()
    {
        if (leftpl.Length > 0 && msg.Length > 0 && ans.Length > 0 && ids.Length > 0)
        {
            for (int i = 0; i < leftpl.Length; i++)
            {
                if (leftpl[i])
                {
                    msg[i] = true;
                    ans[i] = true;
                    players[i, ui.activeperiod] = "1";
                }
            }
        }
    }

    /// <summary>
    /// Resets the per-phase state: the active period's "1" cells, the ack and message flags, the
    /// solution-sent flag and the timeout stage. leftpl is not touched, so departed players stay
    /// departed. Before hello has created ids, only the scalar fields are reset.
    /// </summary>
    public void ClearPlayers()
    {
        isSolsended = false;
        send_sinh = 0;
        send_sinh2 = 0;
        quit_cnt = 0;
        if (ids != null)
            for (int i = 0; i < ids.Length; i++)
            {
                players[i, ui.activeperiod] = string.Empty;
                ans[i] = false;
                msg[i] = false;
            }
    }

    /// <summary>
    /// Clears the match-level flags. The per-player arrays stay as they are until the next hello
    /// allocates new ones.
    /// </summary>
    public void MultiReset()
    {
        isPeerLeft = false;
        isRoomLeft = false;
        isSendSolExpire = false;
        sendmyname = false;
        isMaster = false;
        PeerLeftID = string.Empty;
        quit_cnt = 0;
        send_sinh = 0;
        send_sinh2 = 0;

    }

    //==========Rooms================
    private void onPeerConnectedEvent(string id)
    {
    }

    /// <summary>
    /// Starts hello with both timers at now, so the first resend check is already due.
    /// </summary>
    private void onRoomConnectedEvent(GPGRoom room, GPGRoomUpdateStatus status)
    {
        if (PlayerPrefs.GetInt("Snd") == 0) mtest.ui.gudok.GetComponent<AudioSource>().Play();
        _isGameInProgress = true;
        wtime2 = Time.time;
        wtime = Time.time;
        f = fase.hello;
    }


    /// <summary>
    /// Counts as a lost match only during a round, outside the end screens, and before the last
    /// period. With gamelength 9, periods 0 to 7 qualify and period 8 does not.
    /// </summary>
    private void onDisconnectedOrLeftRoom()
    {
        if (PlayerPrefs.GetInt("Snd") == 0) mtest.ui.wrong.GetComponent<AudioSource>().Play();

        if (ui.disp != UI.dis.endg && ui.disp != UI.dis.dead)
        {
            if (f == fase.isdataload || f == fase.calc || f == fase.getnews)
            {
                if (ui.activeperiod < ui.gamelength - 1)
                {
                    isRoomLeft = true;
                    f = fase.wroomerr;

                }
            }
        }

    }


    private void onPeerLeftEvent(string participantId)
    {

        if (PlayerPrefs.GetInt("Snd") == 0) mtest.ui.wrong.GetComponent<AudioSource>().Play();

        if (ui.disp != UI.dis.endg && ui.disp != UI.dis.dead)
            if (f != fase.menu && f != multigame.fase.auth)
            {   //---------CONNECTION LOST AND CLOSE THIS WND
                // Any open game display is cleared before the departure is recorded.
                ui.disp = UI.dis.no;

                // Before the hello phase there are no players to mark.
                if (leftpl != null && GetSenderId(participantId) < leftpl.Length) leftpl[GetSenderId(participantId)] = true;

                // With numpl = 2 no opponent remains, so this is handled like losing the room.
                if (numpl == 2)
                {
                    isRoomLeft = true;
                    f = fase.wroomerr;
                }
                else
                {
                    isPeerLeft = true;
                    PeerLeftID = participantId;

                }
            }
    }

    //=============WINDOWS CLOSE==============
    public void onWndDisable(fase f, disp d)
    {
        // Windows tagged "wnd" are hidden only when the phase or display differs from the last
        // call. Update can call this every frame and then show its own window without that window
        // being hidden again. The parameters shadow the fields f and d.
        if (chfase != f || chdisp != d)
        {
            GameObject[] gos = GameObject.FindGameObjectsWithTag("wnd"); foreach (GameObject go in gos) { go.SetActive(false); }
            chfase = f;
            chdisp = d;
        }
    }
    //==========LEADERBOARD==================

    public void GetRating()
    {
        // Requests all-time scores for leaderboardID.
        PlayGameServices.loadScoresForLeaderboard(leaderboardID, GPGLeaderboardTimeScope.AllTime, false, false);
    }


    //============= button handlers =================

    public void btn_back_multi()
    {
        if (PlayerPrefs.GetInt("Snd") == 0) mtest.ui.click5.GetComponent<AudioSource>().Play();
        // The outcomes are checked in this order. A peer-left or timeout notice is dismissed and
        // the match goes on. From sign-in or the menu, multiplayer is left for the main screen.
        // After a fatal error the game ends. Otherwise the room is left, the game is reset and
        // sign-in restarts through StartM.
        if (isPeerLeft || isSendSolExpire)
        {
            if (isPeerLeft) isPeerLeft = false;
            if (isSendSolExpire) isSendSolExpire = false;

            // Hides the multiplayer error overlay, which is tagged "wnd_multi" and not "wnd".
            GameObject[] gos = GameObject.FindGameObjectsWithTag("wnd_multi"); foreach (GameObject go in gos) { go.SetActive(false); }
        }
        else
         if (f == fase.auth || f == fase.autherr || f == fase.menu)
        {
            onWndDisable(f, d);
            GPGMultiplayer.leaveRoom();
            ui.gp.enabled = false;
            ui.multi.enabled = false;

            ui.fase = UI.faze.main;
            f = fase.no;
        }
        else if ((f == fase.wroomerr && isRoomLeft) || (f == fase.getnewserr) || (f == fase.ierr) || (f == fase.calcerr))
        {

            GameObject[] gos = GameObject.FindGameObjectsWithTag("wnd_multi"); foreach (GameObject go in gos) { go.SetActive(false); }
            // The game is ended by marking the player dead and switching the display to the end
            // screen.
            ui.isDead = true;

            isRoomLeft = false;
            f = fase.no;

            mtest.ui.disp = UI.dis.endg;
        }
        else
        {
            onWndDisable(f, d);
            GPGMultiplayer.leaveRoom();
            ui.GameReset();
            ui.multi.enabled = true;
            ui.gp.enabled = false;
            ui.fase = UI.faze.no;
            StartM();
        }
    }

    public void btn_2vs6()
    {
        if (PlayerPrefs.GetInt("Snd") == 0) mtest.ui.click5.GetComponent<AudioSource>().Play();
        // numpl_usr is remembered so btn_repeat_wroom can repeat the same kind of request: values
        // under 3 repeat the quick match, others the eight-player room.
        numpl_usr = 2;
        GPGMultiplayer.startQuickMatch(numpl_usr - 1, 7, 0, 1);
        // wtime starts the max_wait_wroom limit checked in the wroom phase.
        wtime = Time.time;
        f = fase.wroom;
    }

    public void btn_8()
    {
        if (PlayerPrefs.GetInt("Snd") == 0) mtest.ui.click5.GetComponent<AudioSource>().Play();
        numpl_usr = 8;
        wtime = Time.time;
        GPGMultiplayer.createRoomProgrammatically(numpl_usr - 1, numpl_usr - 1, 0, 1);
        f = fase.wroom;
    }

    public void btn_invitation()
    {
        if (PlayerPrefs.GetInt("Snd") == 0) mtest.ui.click5.GetComponent<AudioSource>().Play();
        GPGMultiplayer.showInvitationInbox();
    }
    public void btn_chpl()
    {
        if (PlayerPrefs.GetInt("Snd") == 0) mtest.ui.click5.GetComponent<AudioSource>().Play();
        GPGMultiplayer.showPlayerSelector(1, 1, 1);
    }


    public void btn_repeat()
    {
        if (PlayerPrefs.GetInt("Snd") == 0) mtest.ui.click5.GetComponent<AudioSource>().Play();
        // Returns to auth with a fresh timer; sign-in is then checked again on every frame.
        f = fase.auth;
        wtime = Time.time;
    }

    public void btn_repeat_wroom()
    {
        if (PlayerPrefs.GetInt("Snd") == 0) mtest.ui.click5.GetComponent<AudioSource>().Play();

        // After a news error, only the news exchange is retried, with fresh timers. After losing
        // the room, multiplayer restarts from sign-in. Any other case leaves the room and asks for
        // the same kind of match again.
        if (f == fase.getnewserr)
        {
            f = fase.getnews;
            sendmyname = false;
            wtime = Time.time;
            wtime2 = Time.time + dtime;
        }
        else if (f == fase.wroomerr && isRoomLeft)
        {
            isRoomLeft = false;
            mtest.ui.GameReset();
            mtest.ui.gp.enabled = false;
            mtest.ui.multi.enabled = true;
            StartM();
        }
        else
        {

            GPGMultiplayer.leaveRoom();

            // btn_2vs6 and btn_8 already set wtime and f, and the next two lines set them again.
            if (numpl_usr < 3) btn_2vs6(); else btn_8();

            wtime = Time.time;
            f = fase.wroom;
        }
    }

    public void btn_leaderboard()
    {
        if (PlayerPrefs.GetInt("Snd") == 0) mtest.ui.click5.GetComponent<AudioSource>().Play();
        // A player who is not signed in is sent to sign-in instead of the leaderboard.
        if (!PlayGameServices.isSignedIn())
        {
            PlayGameServices.authenticate();
        }
        else
        {
            PlayGameServices.showLeaderboard(leaderboardID);
        }
    }


    #region RECEIVING METHODS
    /// <summary>
    /// Each subscription here is matched by a removal in OnDisable, so a disabled object gets no
    /// events and re-enabling does not double the handlers.
    /// </summary>
    void OnEnable()
    {
        // Listen for GPGMultiplayer events
        GPGMultiplayerManager.onRoomConnectedEvent += onRoomConnectedEvent;	// room joined
        GPGMultiplayerManager.onPeerLeftEvent += onPeerLeftEvent;			// other player left
        GPGMultiplayerManager.onRealTimeMessageReceivedEvent += onRealTimeMessageReceivedEvent;		// real-time message recieved
        GPGMultiplayerManager.onLeftRoomEvent += onDisconnectedOrLeftRoom;		// room left

        GPGMultiplayerManager.onPeerConnectedEvent += onPeerConnectedEvent;	// other player joined

        GPGManager.submitScoreFailedEvent += submitScoreFailedEvent;
        GPGManager.submitScoreSucceededEvent += submitScoreSucceededEvent;
        GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
    }


    void OnDisable()
    {
        // Stop listening for GPGMultiplayer events
        GPGMultiplayerManager.onRoomConnectedEvent -= onRoomConnectedEvent;                 // room joined
        GPGMultiplayerManager.onRealTimeMessageReceivedEvent -= onRealTimeMessageReceivedEvent;     // real-time message recieved
        GPGMultiplayerManager.onLeftRoomEvent -= onDisconnectedOrLeftRoom;      // room left
        GPGMultiplayerManager.onPeerLeftEvent -= onPeerLeftEvent;           // other player left

        GPGMultiplayerManager.onPeerConnectedEvent -= onPeerConnectedEvent;                 // other player joined
        GPGManager.submitScoreFailedEvent -= submitScoreFailedEvent;
        GPGManager.submitScoreSucceededEvent -= submitScoreSucceededEvent;
        GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
    }

    void authenticationSucceededEvent(string param)
    {
        // The login button text is updated only when an object tagged "menu1" is present.
        if (GameObject.FindGameObjectsWithTag("menu1").Length > 0)
            GameObject.Find("4btn_login_txt").GetComponent<Text>().text = L.w[lngN, 32, 9];
    }


    void onWaitingRoomCompletedEvent(bool didSucceed)
    {
        _isGameInProgress = didSucceed;
    }
    #endregion

    //======================SCORE======================   
    public void submitScoreFailedEvent( string leaderboardId, string error )
	{
		Debug.Log( "submitScoreFailedEvent. leaderboardId: " + leaderboardId + ", error: " + error );
	}
	
	
	public void submitScoreSucceededEvent( string leaderboardId, Dictionary<string,object> scoreReport )
	{
		Debug.Log( "submitScoreSucceededEvent" );
		Utils.logObject( scoreReport );
	}
}
