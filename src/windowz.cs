/*
 * Draws the IMGUI window contents for a period-based business game: an industry report with bar
 * charts, a market-share disc and a rating list, a per-firm report split into tabs, a checklist of
 * the decisions still needed before a turn can be sent, three short message boxes and a paged
 * rules screen. Each DoMyWindow method is a window callback. It reads report data through the UI
 * object given to TakeUI and writes navigation state (disp, nextdisp, nperiod, fase) back to it.
 * The two report windows call InitStyle first, because they draw with the styles it builds.
 * GetRaiting and GetDolya rebuild this class's output table, sorted largest first, on every call.
 * The report tables in ui.output come from ui.GetRepIndus and ui.GetRepPers. Changes to GUI.skin
 * persist from one window to the next, so each window sets the button and label sizes it needs
 * before it draws.
 */
using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Keeps little state of its own: the selected tabs, the rules page, the StartSet flag and the
/// scratch Rects. Every figure it shows comes from the UI reference set by TakeUI, so TakeUI must
/// run before any window callback does.
/// </summary>
public class windowz : MonoBehaviour
{
    /// <summary>
    /// Scratch slot that InitStyle reuses for each Resources.Load result. After InitStyle it holds
    /// whichever texture was loaded last.
    /// </summary>
    public Texture2D img;
    public GUIStyle mystyle;
    public GUIStyle sm_label;
    public GUIStyle btn_lr;
    public GUIStyle col_name;
    public GUIStyle rt_firm;
    public GUIStyle rt_rt;
    public GUIStyle circle_st;
    public GUIStyle bl1;
    public GUIStyle gr1;
    public GUIStyle or1;
    public GUIStyle ye1;
    public GUIStyle lbl1;
    public GUIStyle lgr1;
    public GUIStyle lye1;
    public GUIStyle lor1;
    public GUIStyle pers_st;
    public GUIStyle pers_st2;
    /// <summary>
    /// Nine styles indexed by a firm's position, 0 to 7, plus a white one at index 8. Bars, pie
    /// slices, legend boxes and rating bars all use index i - 1 for firm row i. Index 8 marks slice
    /// edges in the market-share disc.
    /// </summary>
    public GUIStyle[] clr;
    /// <summary>
    /// Second nine-style palette, built from the root-folder textures in the same index order as
    /// clr. The windows in this class draw with clr.
    /// </summary>
    public GUIStyle[] clr2;
    /// <summary>
    /// Selected industry-report tab, which decides the one chart block DoMyWindowRepIndus draws
    /// each frame. It starts at price, the enum's first member.
    /// </summary>
    public crit cr;
    /// <summary>
    /// Selected personal-report tab, which decides the row and column block of ui.output that
    /// DoMyWindowRepPers prints.
    /// </summary>
    public crit2 cr2 = crit2.chp;
    public Material mat;
    /// <summary>
    /// Layout cursor shared by every drawing step. Blocks move it along instead of starting from
    /// fixed positions, so the tab row's last position feeds the chart title below it.
    /// </summary>
    private Rect rect;
    /// <summary>
    /// After a bar loop, rect2 still holds the last firm's name position. The horizontal baseline
    /// line is placed just below that position.
    /// </summary>
    private Rect rect2;
    private Rect rect3;
    private float outz;
    /// <summary>
    /// Table rebuilt either by GetRaiting (a header row plus one row per firm, five columns) or by
    /// GetDolya (one row per firm, two columns). Whichever ran last decides the shape, so a reader
    /// must call the matching builder in the same frame before indexing it.
    /// </summary>
    public string[,] output;
    private UI ui;
    /// <summary>
    /// False until the first frame of a report window. That frame sets nperiod to the latest
    /// finished period, activeperiod - 1. Every close button clears the flag, so the next opening
    /// jumps to the latest period again.
    /// </summary>
    public bool StartSet;
    public bool diag;
    private string msg;
    private float theta;
    private int size;
    private float radius;
    private float sizeValue;
    /// <summary>
    /// Texture drawn in place of the point-by-point market-share disc when the "opl" preference is
    /// non-zero.
    /// </summary>
    public Texture2D screenShot;
    private int sz;
    /// <summary>
    /// Rules page shown by DoMyWindowHowTo, from 0 to 2, chosen with its page buttons. The value is
    /// kept between openings of that window.
    /// </summary>
    private int cpage = 0;
    /// <summary>
    /// The three window sizes are fractions of the screen, computed once when the component is
    /// created, so they do not follow later resolution changes. Inside a window, controls are
    /// placed as fractions of these widths and heights. At 1920x1080, wndBig is 1632x864 at (134.4,
    /// 108).
    /// </summary>
    private Rect wndSmall = new Rect(UnityEngine.Screen.width * 0.25f, UnityEngine.Screen.height * 0.25f, UnityEngine.Screen.width * 0.5f, UnityEngine.Screen.height * 0.3f);
    private Rect wndMedium = new Rect(UnityEngine.Screen.width * 0.15f, UnityEngine.Screen.height * 0.15f, UnityEngine.Screen.width * 0.65f, UnityEngine.Screen.height * 0.65f);
    private Rect wndBig = new Rect(UnityEngine.Screen.width * 0.07f, UnityEngine.Screen.height * 0.1f, UnityEngine.Screen.width * 0.85f, UnityEngine.Screen.height * 0.8f);
    /// <summary>
    /// Divisor for font sizes, used as Screen.height / fz. At 1080 pixels, 1080 / 35 gives 30 with
    /// integer division. A smaller multiplier of fz gives larger text: the cast of 1080 / (35 *
    /// 0.8) gives 38.
    /// </summary>
    private int fz = 35;
    private float theta_scale = 0.003f;
    
    /// <summary>
    /// Stores the UI object that every window reads from and writes to. Each window dereferences ui
    /// on its first lines, so this must run before the first callback.
    /// </summary>
    public void TakeUI(UI uii)
    {
        ui = uii;
    }

    /// <summary>
    /// Builds the GUIStyles the first time it is called; the mystyle null check then makes every
    /// later call return at once. It copies GUI.skin, which is only usable during an OnGUI pass, so
    /// it runs from inside the window callbacks. If a texture fails to load, that style keeps the
    /// plain skin box look.
    /// </summary>
    public void InitStyle()
    {
        if (mystyle != null) return;

        // mystyle is the shared bar and line style. The report code overwrites its fixed size and
        // background for every bar it draws.
        mystyle = new GUIStyle(GUI.skin.box);
        img = Resources.Load("b") as Texture2D;
        if (img != null)
        {
            mystyle.normal.background = img;
            mystyle.hover.background = img;
        }

        // Second early exit. If circle_st already exists, the palettes below are not rebuilt, even
        // when mystyle was just created.
        if (circle_st != null) return;
        circle_st = new GUIStyle(GUI.skin.box);
        img = Resources.Load("c") as Texture2D;
        if (img != null)
        {
            circle_st.normal.background = img;
            circle_st.hover.background = img;
        }

        // First texture set, loaded from the img folder. These style objects are the ones that end
        // up in clr.
        gr1 = new GUIStyle(GUI.skin.box);
        img = Resources.Load("img/1gr1") as Texture2D;
        if (img != null)
        {
            gr1.normal.background = img;
            gr1.hover.background = img;
        }

        bl1 = new GUIStyle(GUI.skin.box);
        img = Resources.Load("img/1bl1") as Texture2D;
        if (img != null)
        {
            bl1.normal.background = img;
            bl1.hover.background = img;
        }

        ye1 = new GUIStyle(GUI.skin.box);
        img = Resources.Load("img/1ye1") as Texture2D;
        if (img != null)
        {
            ye1.normal.background = img;
            ye1.hover.background = img;
        }

        or1 = new GUIStyle(GUI.skin.box);
        img = Resources.Load("img/1ye2") as Texture2D;
        if (img != null)
        {
            or1.normal.background = img;
            or1.hover.background = img;
        }

        lbl1 = new GUIStyle(GUI.skin.box);
        img = Resources.Load("img/1bl2") as Texture2D;
        if (img != null)
        {
            lbl1.normal.background = img;
            lbl1.hover.background = img;
        }

        lgr1 = new GUIStyle(GUI.skin.box);
        img = Resources.Load("img/1gr2") as Texture2D;
        if (img != null)
        {
            lgr1.normal.background = img;
            lgr1.hover.background = img;
        }

        lye1 = new GUIStyle(GUI.skin.box);
        img = Resources.Load("img/1re1") as Texture2D;
        if (img != null)
        {
            lye1.normal.background = img;
            lye1.hover.background = img;
        }

        lor1 = new GUIStyle(GUI.skin.box);
        img = Resources.Load("img/1re2") as Texture2D;
        if (img != null)
        {
            lor1.normal.background = img;
            lor1.hover.background = img;
        }

        // clr stores references to the current style objects. Rebinding gr1, bl1 and the rest
        // further down therefore does not change clr; those fields end up pointing at the second
        // set, which goes into clr2.
        clr = new GUIStyle[9];

        // Slot order, from firm 1 to firm 8: bl1, gr1, ye1, lye1, lbl1, or1, lor1, lgr1. The same
        // order is used for clr2.
        clr[0] = bl1;
        clr[1] = gr1;
        clr[2] = ye1;
        clr[3] = lye1;
        clr[4] = lbl1;
        clr[5] = or1;
        clr[6] = lor1;
        clr[7] = lgr1;
        // Slot 8 is a white style shared by no firm. The disc draws it on the first dot of each
        // slice.
        clr[8] = new GUIStyle(GUI.skin.box);
        img = Resources.Load("wt") as Texture2D;
        if (img != null)
        {
            clr[8].normal.background = img;
            clr[8].hover.background = img;
        }

        // From here on, the same field names are rebound to new styles loaded from the root
        // folder, for the second palette.
        gr1 = new GUIStyle(GUI.skin.box);
        img = Resources.Load("1gr") as Texture2D;
        if (img != null)
        {
            gr1.normal.background = img;
            gr1.hover.background = img;
        }

        bl1 = new GUIStyle(GUI.skin.box);
        img = Resources.Load("1bl") as Texture2D;
        if (img != null)
        {
            bl1.normal.background = img;
            bl1.hover.background = img;
        }

        ye1 = new GUIStyle(GUI.skin.box);
        img = Resources.Load("1ye") as Texture2D;
        if (img != null)
        {
            ye1.normal.background = img;
            ye1.hover.background = img;
        }

        or1 = new GUIStyle(GUI.skin.box);
        img = Resources.Load("1or") as Texture2D;
        if (img != null)
        {
            or1.normal.background = img;
            or1.hover.background = img;
        }

        lbl1 = new GUIStyle(GUI.skin.box);
        img = Resources.Load("1lbl") as Texture2D;
        if (img != null)
        {
            lbl1.normal.background = img;
            lbl1.hover.background = img;
        }

        lgr1 = new GUIStyle(GUI.skin.box);
        img = Resources.Load("1lgr") as Texture2D;
        if (img != null)
        {
            lgr1.normal.background = img;
            lgr1.hover.background = img;
        }

        lye1 = new GUIStyle(GUI.skin.box);
        img = Resources.Load("b") as Texture2D;
        if (img != null)
        {
            lye1.normal.background = img;
            lye1.hover.background = img;
        }

        lor1 = new GUIStyle(GUI.skin.box);
        img = Resources.Load("1lor") as Texture2D;
        if (img != null)
        {
            lor1.normal.background = img;
            lor1.hover.background = img;
        }

        // Filled in the same slot order as clr, so the same index means the same firm in either
        // palette.
        clr2 = new GUIStyle[9];

        clr2[0] = bl1;
        clr2[1] = gr1;
        clr2[2] = ye1;
        clr2[3] = lye1;
        clr2[4] = lbl1;
        clr2[5] = or1;
        clr2[6] = lor1;
        clr2[7] = lgr1;
        clr2[8] = new GUIStyle(GUI.skin.box);
        img = Resources.Load("wt") as Texture2D;
        if (img != null)
        {
            clr2[8].normal.background = img;
            clr2[8].hover.background = img;
        }

        // Text sizes scale with the screen height through fz. At 1080 pixels sm_label gets 30, and
        // col_name gets 38 for the value labels above bars.
        sm_label = new GUIStyle(GUI.skin.label);
        sm_label.fontSize = Screen.height / fz;

        // The period arrow buttons get a fixed size of 5% of wndBig in each direction, so they
        // stay the same whatever GUI.skin.button holds at the time.
        btn_lr = new GUIStyle(GUI.skin.button);
        btn_lr.fixedWidth = wndBig.width * 0.05f;
        btn_lr.fixedHeight = wndBig.height * 0.05f;

        col_name = new GUIStyle(GUI.skin.label);
        col_name.fontSize = (int)(Screen.height / (fz * 0.8f));
        col_name.alignment = TextAnchor.MiddleCenter;

        rt_firm = new GUIStyle(GUI.skin.label);
        rt_firm.fontSize = (int)(Screen.height / (fz * 1f));
        rt_firm.alignment = TextAnchor.MiddleLeft;

        rt_rt = new GUIStyle(GUI.skin.label);
        rt_rt.fontSize = (int)(Screen.height / (fz * 1f));
        rt_rt.alignment = TextAnchor.MiddleCenter;

        pers_st2 = new GUIStyle(GUI.skin.label);
    }

    /// <summary>
    /// Window callback for the industry report. Each frame it refreshes ui.output through
    /// ui.GetRepIndus, then draws the six tab buttons, the period arrows and one block chosen by
    /// cr, followed by the close buttons. The blocks share rect as a moving cursor, so each one
    /// starts from where the tab row and the lines before it left that cursor.
    /// </summary>
    public void DoMyWindowRepIndus(int windowID)
    {

        InitStyle();

        // Changing GUI.skin here also affects later windows, which is why the other windows reset
        // the label alignment themselves.
        GUI.skin.label.alignment = TextAnchor.LowerLeft;
        rect = new Rect(wndBig.width * 0.03f, wndBig.height * 0.07f, wndBig.width * 0.6f, wndBig.height * 0.06f);
        // The title and the GetRepIndus call both read nperiod before the StartSet reset further
        // down. On the first frame after opening they show the period left over from earlier; the
        // reset takes effect on the next frame.
        GUI.Label(rect, "Отчет по индустрии за " + ui.nperiod.ToString() + " период.");

        // Fills ui.output for the chosen period. The bar blocks read rows 1 to 5 of it, one column
        // per firm starting at column 1, and parse each cell as a float.
        ui.GetRepIndus(ui.nperiod);
        // Tab buttons are 0.14 of the window wide, with gaps of 0.01 of the width between them.
        // The skin's fixed size is set to match so the buttons keep that size.
        rect = new Rect(wndBig.width * 0.03f, wndBig.height * 0.13f, wndBig.width * 0.14f, wndSmall.height * 0.15f);
        GUI.skin.button.fixedHeight = rect.height;
        GUI.skin.button.fixedWidth = rect.width;
        // The active tab is tinted through GUI.color before its button is drawn. After the last
        // tab the colour is set back so the controls below are not tinted.
        if (cr == crit.price) GUI.color = new Color(0, 155, 155); else GUI.color = new Color(200f, 200f, 200f);
        if (GUI.Button(rect, "Цена")) cr = crit.price;
        rect.x += rect.width + wndBig.width * 0.01f;
        if (cr == crit.vir) GUI.color = new Color(0, 155, 155); else GUI.color = new Color(200f, 200f, 200f);
        if (GUI.Button(rect, "Выручка")) cr = crit.vir;
        rect.x += rect.width + wndBig.width * 0.01f;
        if (cr == crit.ch) GUI.color = new Color(0, 155, 155); else GUI.color = new Color(200f, 200f, 200f);
        if (GUI.Button(rect, "Чистая прибыль")) cr = crit.ch;
        rect.x += rect.width + wndBig.width * 0.01f;
        if (cr == crit.np) GUI.color = new Color(0, 155, 155); else GUI.color = new Color(200f, 200f, 200f);
        if (GUI.Button(rect, "Накопленная прибыль")) cr = crit.np;
        rect.x += rect.width + wndBig.width * 0.01f;
        if (cr == crit.dr) GUI.color = new Color(0, 155, 155); else GUI.color = new Color(200f, 200f, 200f);
        if (GUI.Button(rect, "Доля рынка")) cr = crit.dr;
        rect.x += rect.width + wndBig.width * 0.01f;
        if (cr == crit.rt) GUI.color = new Color(0, 155, 155); else GUI.color = new Color(200f, 200f, 200f);
        if (GUI.Button(rect, "Рейтинг")) cr = crit.rt;
        GUI.color = new Color(200f, 200f, 200f);

        // Runs once per opening. It moves the view to the latest finished period, which is one
        // below activeperiod.
        if (!StartSet) { ui.nperiod = ui.activeperiod - 1; StartSet = true; }

        // Each arrow appears only when a move in its direction is possible, and the click checks
        // the bound again. nperiod therefore stays within 0 to activeperiod - 1.
        if (ui.nperiod > 0)
        {
            rect2 = new Rect(wndBig.width * 0.88f, rect.y * 1.8f, wndBig.width * 0.05f, wndBig.height * 0.05f);
            if (GUI.Button(rect2, "<", btn_lr) && ui.nperiod > 0)
            {
                ui.nperiod--;
                // Clearing the preference flags makes the market-share disc be drawn again, point
                // by point, for the new period.
                RstOp();
            }
        }
        if (ui.nperiod < ui.activeperiod - 1)
        {
            rect2 = new Rect(wndBig.width * 0.94f, rect.y * 1.8f, wndBig.width * 0.05f, wndBig.height * 0.05f);
            if (GUI.Button(rect2, ">", btn_lr) && ui.nperiod < ui.activeperiod - 1)
            {
                ui.nperiod++;
                RstOp();
            }
        }

        // Running maximum of the selected row. Bars are scaled so that the largest value reaches
        // the full bar height.
        float max = 0;
        // Moves the cursor under the tab row. Each block's title label is drawn at this position
        // before the bars.
        rect.x = wndBig.width * 0.05f;
        rect.y += wndBig.height * 0.08f;
        rect.width = wndBig.width * 0.5f;
        rect.height = wndBig.height * 0.07f;



        if (cr == crit.price)
        {
            GUI.Label(rect, "Цена");

            rect.y += wndBig.height * 0.03f;
            // The loop bound uses the firm count of period 0. Column i of ui.output belongs to
            // firm i - 1, and firm names are always taken from period 0.
            for (int i = 1; i < ui.GD.Gamez._Period[0]._Firm.Length + 1; i++)
            {
                if (float.Parse(ui.output[1, i]) > max) max = float.Parse(ui.output[1, i]);
            }
            rect.y = rect.y + rect.height * 1.2f;
            float myy; float myh;
            // Draws one bar per firm. The cursor's y and height are saved first, because each bar
            // changes them.
            for (int i = 1; i < ui.GD.Gamez._Period[0]._Firm.Length + 1; i++)
            {
                myy = rect.y;
                myh = rect.height;
                // Bars are placed 0.1 of the window width apart, starting at 0.13. Firm 1 sits at
                // 0.13W, firm 2 at 0.23W, and so on.
                rect.x = wndBig.width * 0.13f + (i - 1) * wndBig.width * 0.1f;
                // Each bar is pushed down by the unused part of the full height, so all bar
                // bottoms line up. Example: with max 200 and a value of 50, the ratio is 0.25, the
                // offset 0.375H and the height 0.125H; offset plus height is always 0.5H.
                rect.y += (1f - (float.Parse(ui.output[1, i]) / max)) * wndBig.height * 0.5f;
                rect.width = 0.05f * wndBig.width;
                rect.height = wndBig.height * 0.5f - (1f - (float.Parse(ui.output[1, i]) / max)) * wndBig.height * 0.5f;
                mystyle.fixedWidth = rect.width;
                mystyle.fixedHeight = rect.height;
                // The firm's colour is copied into the shared mystyle instead of drawing with clr
                // directly. mystyle keeps the last colour until the next bar sets it again.
                mystyle.normal.background = clr[i - 1].normal.background;
                GUI.Box(rect, string.Empty, mystyle);
                rect2 = rect;
                rect2.x += wndBig.width * 0.002f;
                // The name anchor sits just inside the bottom of the bar, slightly right of its
                // left edge.
                rect2.y = rect.y + rect.height - wndBig.height * 0.01f;
                rect2.width = wndBig.width * 0.1f;
                rect2.height = wndBig.height * 0.08f;
                // Rotating the GUI matrix by -90 degrees about the label corner writes the firm
                // name vertically, reading upward from the bar bottom. The +90 rotation afterwards
                // restores the matrix so later controls are not rotated.
                GUIUtility.RotateAroundPivot(-90f, new Vector2(rect2.x, rect2.y));
                GUI.Label(rect2, ui.GD.Gamez._Period[0]._Firm[i-1].usrdata.name);
                GUIUtility.RotateAroundPivot(90f, new Vector2(rect2.x, rect2.y));
                // The price label shows the ui.output cell text as it is, with a dollar sign
                // added.
                msg = ui.output[1, i] + "$";
                rect3 = rect;
                // The value label sits 0.05 of the window height above the bar top. The next line
                // pulls it up when the bar is short, so the label stays at least 0.1 of the window
                // width above the bar bottom and clear of the vertical name.
                rect3.y -= wndBig.height * 0.05f;
                if (rect3.y > rect.y + rect.height - wndBig.width * 0.1f) rect3.y = rect.y + rect.height - wndBig.width * 0.1f;

                rect3.x -= wndBig.width * 0.02f;
                rect3.width = wndBig.width * 0.08f;
                rect3.height = wndBig.height * 0.05f;
                GUI.Label(rect3, msg, col_name);
                // Restores the saved cursor, so every bar is measured from the same top line.
                rect.y = myy;
                rect.height = myh;
            }
            mystyle.fixedWidth = wndBig.width * 0.85f;
            mystyle.fixedHeight = wndBig.height * 0.0002f;
            // A thin full-width line drawn just below the last firm's name anchor, serving as the
            // chart baseline.
            GUI.Box(new Rect(wndBig.width * 0.07f, rect2.y + wndBig.height * 0.03f, wndBig.width * 0.85f, wndBig.height * 0.0002f), string.Empty, mystyle);
        }

        // max is reset between blocks. Only one block runs per frame, so this reset covers the
        // vir, ch and dr blocks; the np block resets it again itself.
        max = 0;
        // Revenue bars are scaled by row 2 of ui.output. The text above each bar is read directly
        // from that period's firm report and formatted with group separators ("n0").
        if (cr == crit.vir)
        {
            GUI.Label(rect, "Выручка");

            rect.y += wndBig.height * 0.03f;
            for (int i = 1; i < ui.GD.Gamez._Period[0]._Firm.Length + 1; i++)
            {
                if (float.Parse(ui.output[2, i]) > max) max = float.Parse(ui.output[2, i]);
            }
            rect.y = rect.y + rect.height * 1.2f;
            float myy; float myh;
            for (int i = 1; i < ui.GD.Gamez._Period[0]._Firm.Length + 1; i++)
            {
                myy = rect.y;
                myh = rect.height;
                rect.x = wndBig.width * 0.13f + (i - 1) * wndBig.width * 0.1f;
                rect.y += (1f - (float.Parse(ui.output[2, i]) / max)) * wndBig.height * 0.5f;
                rect.width = 0.05f * wndBig.width;
                rect.height = wndBig.height * 0.5f - (1f - (float.Parse(ui.output[2, i]) / max)) * wndBig.height * 0.5f;
                mystyle.fixedWidth = rect.width;
                mystyle.fixedHeight = rect.height;
                mystyle.alignment = TextAnchor.UpperCenter;
                // Black content colour for the text. The setting persists after this window
                // returns.
                GUI.contentColor = new Color(0f, 0f, 0f);
                mystyle.normal.background = clr[i-1].normal.background;
                GUI.Box(rect, string.Empty, mystyle);
                rect2 = rect;
                rect2.x += wndBig.width * 0.002f;
                rect2.y = rect.y + rect.height - wndBig.height * 0.01f;
                rect2.width = wndBig.width * 0.1f;
                rect2.height = wndBig.height * 0.08f;

                msg = ui.GD.Gamez._Period[0]._Firm[i-1].usrdata.name;

                GUIUtility.RotateAroundPivot(-90f, new Vector2(rect2.x, rect2.y));
                GUI.Label(rect2, msg);
                GUIUtility.RotateAroundPivot(90f, new Vector2(rect2.x, rect2.y));
                // The value comes from the viewed period, ui.nperiod, while the name above it
                // comes from period 0.
                msg = ui.GD.Gamez._Period[ui.nperiod]._Firm[i - 1]._Rep_pers.viruchka.ToString("n0") + "$";
                rect3 = rect;
                rect3.y -= wndBig.height * 0.05f;
                if (rect3.y > rect.y + rect.height - wndBig.width * 0.1f) rect3.y = rect.y + rect.height - wndBig.width * 0.1f;
                rect3.x -= wndBig.width * 0.02f;
                rect3.width = wndBig.width * 0.08f;
                rect3.height = wndBig.height * 0.05f;
                GUI.Label(rect3, msg, col_name);
                rect.y = myy;
                rect.height = myh;

            }
            mystyle.fixedWidth = wndBig.width * 0.85f;
            mystyle.fixedHeight = wndBig.height * 0.0002f;
            GUI.Box(new Rect(wndBig.width * 0.07f, rect2.y + wndBig.height * 0.01f, wndBig.width * 0.85f, wndBig.height * 0.0002f), string.Empty, mystyle);
        }

        // Net profit uses row 3. Unlike revenue and price, it can be zero or negative, which the
        // branch below handles.
        if (cr == crit.ch)
        {
            GUI.Label(rect, "Чистая прибыль");

            rect.y += wndBig.height * 0.03f;
            for (int i = 1; i < ui.GD.Gamez._Period[0]._Firm.Length + 1; i++)
            {
                if (float.Parse(ui.output[3, i]) > max) max = float.Parse(ui.output[3, i]);
            }
            rect.y = rect.y + rect.height * 1.2f;
            float myy; float myh;
            for (int i = 1; i < ui.GD.Gamez._Period[0]._Firm.Length + 1; i++)
            {
                myy = rect.y;
                myh = rect.height;
                rect.x = wndBig.width * 0.13f + (i - 1) * wndBig.width * 0.1f;
                rect.width = 0.05f * wndBig.width;
                // Zero and negative values, losses included, become a zero-height bar at the
                // baseline: y moves down the full 0.5H and the height is 0, so only the name and
                // the value label show. If every value is zero or negative, max stays 0, and this
                // branch keeps the code from dividing by it.
                if (float.Parse(ui.output[3, i]) > 0)
                {
                    rect.y += (1f - (float.Parse(ui.output[3, i]) / max)) * wndBig.height * 0.5f;
                    rect.height = wndBig.height * 0.5f - (1f - (float.Parse(ui.output[3, i]) / max)) * wndBig.height * 0.5f;
                }
                else
                {
                    rect.y += wndBig.height * 0.5f;
                    rect.height = 0f;
                }
                mystyle.fixedWidth = rect.width;
                mystyle.fixedHeight = rect.height;
                mystyle.alignment = TextAnchor.UpperCenter;
                GUI.contentColor = new Color(0f, 0f, 0f);
                mystyle.normal.background = clr[i-1].normal.background;
                GUI.Box(rect, string.Empty, mystyle);
                rect2 = rect;
                rect2.x += wndBig.width * 0.002f;
                rect2.y = rect.y + rect.height - wndBig.height * 0.01f;
                rect2.width = wndBig.width * 0.1f;
                rect2.height = wndBig.height * 0.08f;

                msg = ui.GD.Gamez._Period[0]._Firm[i-1].usrdata.name;

                GUIUtility.RotateAroundPivot(-90f, new Vector2(rect2.x, rect2.y));
                GUI.Label(rect2, msg);
                GUIUtility.RotateAroundPivot(90f, new Vector2(rect2.x, rect2.y));
                // The label always shows the signed net profit from the period data, even when the
                // bar is flat.
                msg = ui.GD.Gamez._Period[ui.nperiod]._Firm[i - 1]._Rep_pers.chist_prib.ToString("n0") + "$";

                rect3 = rect;
                rect3.y -= wndBig.height * 0.05f;
                if (rect3.y > rect.y + rect.height - wndBig.width * 0.1f) rect3.y = rect.y + rect.height - wndBig.width * 0.1f;
                rect3.x -= wndBig.width * 0.02f;
                rect3.width = wndBig.width * 0.08f;
                rect3.height = wndBig.height * 0.05f;
                GUI.Label(rect3, msg, col_name);
                rect.y = myy;
                rect.height = myh;

            }
            mystyle.fixedWidth = wndBig.width * 0.85f;
            mystyle.fixedHeight = wndBig.height * 0.0002f;
            GUI.Box(new Rect(wndBig.width * 0.07f, rect2.y + wndBig.height * 0.01f, wndBig.width * 0.85f, wndBig.height * 0.0002f), string.Empty, mystyle);

        }


        // Accumulated profit uses row 4 and the same flat-bar rule for values that are zero or
        // less.
        if (cr == crit.np)
        {
            GUI.Label(rect, "Накопленная прибыль");
            max = 0;

            rect.y += wndBig.height * 0.03f;
            for (int i = 1; i < ui.GD.Gamez._Period[0]._Firm.Length + 1; i++)
            {
                if (float.Parse(ui.output[4, i]) > max) max = float.Parse(ui.output[4, i]);
            }
            rect.y = rect.y + rect.height * 1.2f;
            float myy; float myh;
            for (int i = 1; i < ui.GD.Gamez._Period[0]._Firm.Length + 1; i++)
            {
                myy = rect.y;
                myh = rect.height;
                rect.x = wndBig.width * 0.13f + (i - 1) * wndBig.width * 0.1f;
                rect.width = 0.05f * wndBig.width;
                if (float.Parse(ui.output[4, i]) > 0)
                {
                    rect.y += (1f - (float.Parse(ui.output[4, i]) / max)) * wndBig.height * 0.5f;
                    rect.height = wndBig.height * 0.5f - (1f - (float.Parse(ui.output[4, i]) / max)) * wndBig.height * 0.5f;
                }
                else
                {
                    rect.y += wndBig.height * 0.5f;
                    rect.height = 0f;
                }
                mystyle.fixedWidth = rect.width;
                mystyle.fixedHeight = rect.height;
                mystyle.alignment = TextAnchor.UpperCenter;
                GUI.contentColor = new Color(0f, 0f, 0f);
                mystyle.normal.background = clr[i-1].normal.background;
                GUI.Box(rect, string.Empty, mystyle);
                rect2 = rect;
                rect2.x += wndBig.width * 0.002f;
                rect2.y = rect.y + rect.height - wndBig.height * 0.01f;
                rect2.width = wndBig.width * 0.1f;
                rect2.height = wndBig.height * 0.08f;

                msg = ui.GD.Gamez._Period[0]._Firm[i-1].usrdata.name;

                GUIUtility.RotateAroundPivot(-90f, new Vector2(rect2.x, rect2.y));
                GUI.Label(rect2, msg);
                GUIUtility.RotateAroundPivot(90f, new Vector2(rect2.x, rect2.y));

                // nakprib of the viewed period, rounded to whole units by the "n0" format.
                msg = ui.GD.Gamez._Period[ui.nperiod]._Firm[i - 1]._Rep_pers.nakprib.ToString("n0") + "$";

                rect3 = rect;
                rect3.y -= wndBig.height * 0.05f;
                if (rect3.y > rect.y + rect.height - wndBig.width * 0.1f) rect3.y = rect.y + rect.height - wndBig.width * 0.1f;
                rect3.x -= wndBig.width * 0.02f;
                rect3.width = wndBig.width * 0.08f;
                rect3.height = wndBig.height * 0.05f;
                GUI.Label(rect3, msg, col_name);
                rect.y = myy;
                rect.height = myh;

            }
            mystyle.fixedWidth = wndBig.width * 0.85f;
            mystyle.fixedHeight = wndBig.height * 0.0002f;
            GUI.Box(new Rect(wndBig.width * 0.07f, rect2.y + wndBig.height * 0.01f, wndBig.width * 0.85f, wndBig.height * 0.0002f), string.Empty, mystyle);


        }

        // Market-share block: a coloured disc built from dots in the window centre, a sorted
        // legend at the cursor, and industry totals in a column on the right.
        if (cr == crit.dr)
        {
            GUI.Label(rect, "Доля рынка");

            rect.y += wndBig.height * 0.03f;
            for (int i = 1; i < ui.GD.Gamez._Period[0]._Firm.Length + 1; i++)
            {
                if (float.Parse(ui.output[5, i]) > max) max = float.Parse(ui.output[5, i]);
            }
            // The legend starts 0.8 of a row height below the title.
            rect.y = rect.y + rect.height * 0.8f;
            // Replaces this class's output with firm names and shares sorted from largest to
            // smallest. The disc and the legend both read this table, so slice k and legend entry
            // k share the colour clr[k].
            GetDolya(ui.nperiod);
            float stpy;
            float stpx;
            float ugol = 0;
            // Each unit of share takes step of the 400 points on a ring, so a share of 25 covers
            // 100 points, a quarter turn.
            int step = 4;
            // The disc radius is a quarter of the window height, centred on the window's middle.
            radius = 0.25f * wndBig.height;
            // When the "opl" preference is 0 the disc is drawn point by point; otherwise the
            // stored screenShot is drawn instead.
            if (PlayerPrefs.GetInt("opl") == 0)
            {
                // Any exception thrown while drawing the rings ends the disc for this frame. The
                // empty catch swallows it, and the legend and totals below still draw.
                try
                {
                    // Concentric rings of 2-pixel dots, from the full radius inward in steps of 2
                    // pixels, fill the disc. The angle restarts at 0 for each ring, so every
                    // ring's slices line up.
                    while (radius > 0)
                    {
                        float f = 0;
                        // 400 steps of 0.01570796 radians add up to about 6.283 radians, one full
                        // turn per ring.
                        for (int i = 0; i < 400; i += 1)
                        {
                            ugol += 0.01570796f;
                            // Offsets from the window centre. The centre is added when each dot's
                            // Rect is built.
                            stpx = radius * Mathf.Cos(ugol);
                            stpy = radius * Mathf.Sin(ugol);
                            circle_st.fixedWidth = 2;
                            circle_st.fixedHeight = 2;
                            // The else-if chain finds the slice that point i belongs to by
                            // subtracting the widths of the earlier slices. With shares 50, 30 and
                            // 20 and a step of 4, points 0 to 199 use clr[0], 200 to 319 use
                            // clr[1] and 320 to 399 use clr[2]. The chain covers at most eight
                            // rows of output.
                            if (i < float.Parse(output[0, 1]) * step)
                            {
                                GUI.DrawTexture(new Rect(stpx + 0.5f * wndBig.width, stpy + 0.5f * wndBig.height, circle_st.fixedWidth, circle_st.fixedHeight), (Texture)(clr[0]).normal.background, ScaleMode.ScaleToFit, true, 0f);

                                // f records which slice edge has been marked. The first dot of
                                // each slice is drawn over with the white clr[8] texture, leaving
                                // a white edge line across all rings. f starts at 0 for every
                                // ring.
                                if (f == 0)
                                {
                                    GUI.DrawTexture(new Rect(stpx + 0.5f * wndBig.width, stpy + 0.5f * wndBig.height, circle_st.fixedWidth, circle_st.fixedHeight), (Texture)(clr[8]).normal.background, ScaleMode.ScaleToFit, true, 0f);
                                    f = 1;
                                }
                            }
                            else if (i - float.Parse(output[0, 1]) * step < float.Parse(output[1, 1]) * step)
                            {
                                GUI.DrawTexture(new Rect(stpx + 0.5f * wndBig.width, stpy + 0.5f * wndBig.height, circle_st.fixedWidth, circle_st.fixedHeight), (Texture)(clr[1]).normal.background, ScaleMode.ScaleToFit, true, 0f);
                                if (f == 1)
                                {
                                    GUI.DrawTexture(new Rect(stpx + 0.5f * wndBig.width, stpy + 0.5f * wndBig.height, circle_st.fixedWidth, circle_st.fixedHeight), (Texture)(clr[8]).normal.background, ScaleMode.ScaleToFit, true, 0f);
                                    f = 2;
                                }
                            }
                            else if (i - float.Parse(output[0, 1]) * step - float.Parse(output[1, 1]) * step < float.Parse(output[2, 1]) * step)
                            {
                                GUI.DrawTexture(new Rect(stpx + 0.5f * wndBig.width, stpy + 0.5f * wndBig.height, circle_st.fixedWidth, circle_st.fixedHeight), (Texture)(clr[2]).normal.background, ScaleMode.ScaleToFit, true, 0f);
                                if (f == 2)
                                {
                                    GUI.DrawTexture(new Rect(stpx + 0.5f * wndBig.width, stpy + 0.5f * wndBig.height, circle_st.fixedWidth, circle_st.fixedHeight), (Texture)(clr[8]).normal.background, ScaleMode.ScaleToFit, true, 0f);
                                    f = 3;
                                }
                            }
                            else if (i - float.Parse(output[0, 1]) * step - float.Parse(output[1, 1]) * step - float.Parse(output[2, 1]) * step < float.Parse(output[3, 1]) * step)
                            {
                                GUI.DrawTexture(new Rect(stpx + 0.5f * wndBig.width, stpy + 0.5f * wndBig.height, circle_st.fixedWidth, circle_st.fixedHeight), (Texture)(clr[3]).normal.background, ScaleMode.ScaleToFit, true, 0f);
                                if (f == 3)
                                {
                                    GUI.DrawTexture(new Rect(stpx + 0.5f * wndBig.width, stpy + 0.5f * wndBig.height, circle_st.fixedWidth, circle_st.fixedHeight), (Texture)(clr[8]).normal.background, ScaleMode.ScaleToFit, true, 0f);
                                    f = 4;
                                }
                            }
                            else if (i - float.Parse(output[0, 1]) * step - float.Parse(output[1, 1]) * step - float.Parse(output[2, 1]) * step - float.Parse(output[3, 1]) * step < float.Parse(output[4, 1]) * step)
                            {
                                GUI.DrawTexture(new Rect(stpx + 0.5f * wndBig.width, stpy + 0.5f * wndBig.height, circle_st.fixedWidth, circle_st.fixedHeight), (Texture)(clr[4]).normal.background, ScaleMode.ScaleToFit, true, 0f);
                                if (f == 4)
                                {
                                    GUI.DrawTexture(new Rect(stpx + 0.5f * wndBig.width, stpy + 0.5f * wndBig.height, circle_st.fixedWidth, circle_st.fixedHeight), (Texture)(clr[8]).normal.background, ScaleMode.ScaleToFit, true, 0f);
                                    f = 5;
                                }
                            }
                            else if (i - float.Parse(output[0, 1]) * step - float.Parse(output[1, 1]) * step - float.Parse(output[2, 1]) * step - float.Parse(output[3, 1]) * step - float.Parse(output[4, 1]) * step < float.Parse(output[5, 1]) * step)
                            {
                                GUI.DrawTexture(new Rect(stpx + 0.5f * wndBig.width, stpy + 0.5f * wndBig.height, circle_st.fixedWidth, circle_st.fixedHeight), (Texture)(clr[5]).normal.background, ScaleMode.ScaleToFit, true, 0f);
                                if (f == 5)
                                {
                                    GUI.DrawTexture(new Rect(stpx + 0.5f * wndBig.width, stpy + 0.5f * wndBig.height, circle_st.fixedWidth, circle_st.fixedHeight), (Texture)(clr[8]).normal.background, ScaleMode.ScaleToFit, true, 0f);
                                    f = 6;
                                }
                            }
                            else if (i - float.Parse(output[0, 1]) * step - float.Parse(output[1, 1]) * step - float.Parse(output[2, 1]) * step - float.Parse(output[3, 1]) * step - float.Parse(output[4, 1]) * step - float.Parse(output[5, 1]) * step < float.Parse(output[6, 1]) * step)
                            {
                                GUI.DrawTexture(new Rect(stpx + 0.5f * wndBig.width, stpy + 0.5f * wndBig.height, circle_st.fixedWidth, circle_st.fixedHeight), (Texture)(clr[6]).normal.background, ScaleMode.ScaleToFit, true, 0f);
                                if (f == 6)
                                {
                                    GUI.DrawTexture(new Rect(stpx + 0.5f * wndBig.width, stpy + 0.5f * wndBig.height, circle_st.fixedWidth, circle_st.fixedHeight), (Texture)(clr[8]).normal.background, ScaleMode.ScaleToFit, true, 0f);
                                    f = 7;
                                }
                            }
                            else if (i - float.Parse(output[0, 1]) * step - float.Parse(output[1, 1]) * step - float.Parse(output[2, 1]) * step - float.Parse(output[3, 1]) * step - float.Parse(output[4, 1]) * step - float.Parse(output[5, 1]) * step - float.Parse(output[6, 1]) * step < float.Parse(output[7, 1]) * step)
                            {
                                GUI.DrawTexture(new Rect(stpx + 0.5f * wndBig.width, stpy + 0.5f * wndBig.height, circle_st.fixedWidth, circle_st.fixedHeight), (Texture)(clr[7]).normal.background, ScaleMode.ScaleToFit, true, 0f);
                                if (f == 7)
                                {
                                    GUI.DrawTexture(new Rect(stpx + 0.5f * wndBig.width, stpy + 0.5f * wndBig.height, circle_st.fixedWidth, circle_st.fixedHeight), (Texture)(clr[8]).normal.background, ScaleMode.ScaleToFit, true, 0f);
                                    // After the eighth slice's edge, f returns to 0.
                                    f = 0;
                                }
                            }
                        }

                        // Shrinks the ring by one dot size. The loop stops once the radius reaches
                        // 0.
                        radius -= 2;
                        ugol = 0;
                    }

                }
                catch
                { }
                // "op" is set to 1 only while "op2" is 0. RstOp sets all three keys back to 0
                // whenever the period changes.
                if (PlayerPrefs.GetInt("op2") == 0)
                {
                    PlayerPrefs.SetInt("op", 1);
                }

            }
            else
            {
                try
                {
                    // The texture is drawn at its own pixel size with its top-left at the disc's
                    // bounding corner. A null screenShot throws on .width, and the empty catch
                    // swallows that.
                    GUI.DrawTexture(new Rect(0.5f * wndBig.width - radius, 0.5f * wndBig.height - radius, screenShot.width, screenShot.height), (Texture)screenShot, ScaleMode.ScaleToFit, true, 0f);
                }
                catch
                { }
            }
            // Each legend entry is a colour box followed by the firm name and its share. x moves
            // right by 1.2 box widths (0.036W) for the text and back again; y goes up 0.01H and
            // then down 0.07H. Entries therefore stack 0.06H apart in one column.
            for (int i = 1; i < ui.GD.Gamez._Period[0]._Firm.Length + 1; i++)
            {
                rect.width = 0.03f * wndBig.width;
                rect.height = 0.04f * wndBig.height;

                // Setting a fixed size on the clr style itself also affects the later uses of that
                // style in the rating block.
                clr[i - 1].fixedWidth = rect.width;
                clr[i - 1].fixedHeight = rect.height;
                GUI.Box(rect, string.Empty, clr[i - 1]);
                rect.x += rect.width * 1.2f;
                rect.width = 0.15f * wndBig.width;
                rect.height = 0.07f * wndBig.height;
                rect.y -= 0.01f * wndBig.height;
                GUI.skin.label.alignment = TextAnchor.UpperLeft;
                // The share is rounded down for display, so 33.7 shows as "33%".
                GUI.Label(rect, output[i - 1, 0] + " " + Mathf.Floor(float.Parse(output[i - 1, 1])).ToString() + "%");
                rect.x -= 0.036f * wndBig.width;
                rect.y += 0.07f * wndBig.height;

            }

            // Enlarges the skin label font for the totals. The change stays in GUI.skin after this
            // window.
            GUI.skin.label.fontSize = (int)(Screen.height / (fz * 1f));
            // Industry totals for the viewed period, in a column starting at 0.65W. Each line is
            // placed 1.1 label heights below the one before it.
            rect = new Rect(wndBig.width * 0.65f, wndBig.height * 0.23f, wndBig.width * 0.38f, wndBig.height * 0.05f);
            // Counts are rounded down with Mathf.Floor. Loan limits are formatted with group
            // separators, and rates are printed as stored, followed by a percent sign.
            msg = "Всего заказов: " + Mathf.Floor(ui.GD.Gamez._Period[ui.nperiod]._Rep_indus.allzakaz) + " шт.";
            GUI.Label(rect, msg);

            rect.y += rect.height * 1.1f;

            msg = "Всего произведено: " + Mathf.Floor(ui.GD.Gamez._Period[ui.nperiod]._Rep_indus.allproiz) + " шт.";
            GUI.Label(rect, msg);

            rect.y += rect.height * 1.1f;

            msg = "Всего складировано: " + Mathf.Floor(ui.GD.Gamez._Period[ui.nperiod]._Rep_indus.allsklad) + " шт.";
            GUI.Label(rect, msg);

            rect.y += rect.height * 1.1f;

            msg = "Суммарная мощность: " + Mathf.Floor(ui.GD.Gamez._Period[ui.nperiod]._Rep_indus.allmosh) + " шт.";
            GUI.Label(rect, msg);

            rect.y += rect.height * 1.1f;

            msg = "Банковская ставка: " + ui.GD.Gamez._Period[ui.nperiod]._Rep_indus.bank_st + "%";
            GUI.Label(rect, msg);

            rect.y += rect.height * 1.1f;

            msg = "Предел займа: " + ui.GD.Gamez._Period[ui.nperiod]._Rep_indus.bank_predel.ToString("n0") + "$";
            GUI.Label(rect, msg);

            rect.y += rect.height * 1.1f;

            msg = "Банковская ставка доп.: " + ui.GD.Gamez._Period[ui.nperiod]._Rep_indus.bank_st_ex + "%";
            GUI.Label(rect, msg);

            rect.y += rect.height * 1.1f;

            msg = "Предел займа доп.: " + ui.GD.Gamez._Period[ui.nperiod]._Rep_indus.bank_ex_predel.ToString("n0") + "$";
            GUI.Label(rect, msg);

            rect.y += rect.height * 1.1f;

            msg = "Ставка налога: " + ui.GD.Gamez._Period[ui.nperiod]._Rep_indus.nalog_st + "%";
            GUI.Label(rect, msg);
        }

        // Rating block: a horizontal bar per firm, in rank order, with the firm's index printed
        // inside the bar.
        if (cr == crit.rt)
        {
            GUI.Label(rect, "Рейтинг");

            rect.y += wndBig.height * 0.03f;

            // Rebuilds output with a header row and firms ranked by index, so output[1, 1] holds
            // the highest index.
            GetRaiting(ui.nperiod);

            // Here the firm count comes from the viewed period rather than period 0, matching the
            // rows GetRaiting just built.
            for (int i = 1; i < ui.GD.Gamez._Period[ui.nperiod]._Firm.Length + 1; i++)
            {
                // Each row starts one row height below the previous row's rect. Because rect is
                // replaced here, that height is the 0.07H set in the previous iteration.
                rect = new Rect(wndBig.width * 0.07f, rect.y + rect.height, wndBig.width * 0.2f, wndBig.height * 0.07f);
                mystyle.fixedWidth = rect.width;
                mystyle.fixedHeight = rect.height * 0.9f;
                GUI.skin.label.alignment = TextAnchor.MiddleRight;
                GUI.Label(rect, output[i, 0]);
                rect.x += rect.width + wndBig.width * 0.02f;
                // Bar width is proportional to the leader's index. If the top index is 80, an
                // index of 40 gets 0.6W * 40 / 80 = 0.3W.
                if (float.Parse(output[i, 1]) > 0)
                {
                    rect.width = wndBig.width * 0.6f * float.Parse(output[i, 1]) / float.Parse(output[1, 1]);
                }
                else
                {
                    // Zero and negative indexes get a sliver 1% of the screen width wide, so the
                    // firm still shows a coloured box.
                    rect.width = Screen.width * 0.01f;
                }

                clr[i-1].fixedWidth = rect.width;
                clr[i-1].fixedHeight = rect.height * 0.9f;
                GUI.contentColor = new Color(0f, 0f, 0f);
                GUI.Box(rect, output[i, 1],clr[i-1]);
            }
        }

        // Resets the button size for the close buttons. GUI.skin is shared, so the tab-row size
        // set earlier would otherwise still apply.
        GUI.skin.button.fixedWidth = Screen.width * 0.15f;
        GUI.skin.button.fixedHeight = Screen.height * 0.05f;
        GUI.skin.button.fontSize = Screen.height / fz;
        // Both close buttons act the same way: they hide the window, clear StartSet so the next
        // opening jumps to the latest period again, and reset the camera through ui.ResCamPos.
        if (GUI.Button(new Rect(wndBig.width * 0.8f, wndBig.height * 0.9f, wndBig.width * 0.1f, wndBig.height * 0.1f), "Закрыть"))
        {
            ui.disp = UI.dis.no;
            StartSet = false;
            ui.ResCamPos();
        }

        if (GUI.Button(new Rect(wndBig.width * 0.95f, wndBig.height * 0f, wndBig.width * 0.1f, wndBig.height * 0.1f), "X"))
        {
            ui.disp = UI.dis.no; 
            StartSet = false;
            ui.ResCamPos();
        }
    }

    /// <summary>
    /// Window callback for one firm's personal report, for firm ui.nfirm. ui.GetRepPers fills
    /// ui.output with label and value columns, and each of the five tabs prints a different block
    /// of rows and columns from it. Unlike the industry report, this window calls GetRepPers before
    /// drawing the title, and its period arrows do not call RstOp.
    /// </summary>
    public void DoMyWindowRepPers(int windowID)
    {
        InitStyle();

        ui.GetRepPers(ui.nperiod, ui.nfirm);
        GUI.skin.label.alignment = TextAnchor.LowerLeft;
        rect = new Rect(wndBig.width * 0.03f, wndBig.height * 0.07f, wndBig.width * 0.6f, wndBig.height * 0.06f);
        // The firm name comes from period 0, like every other firm name in this class.
        GUI.Label(rect, "Персональный отчет за " + ui.nperiod.ToString() + " период. Фирма " + ui.GD.Gamez._Period[0]._Firm[ui.nfirm].usrdata.name + ".");
        // Five tab buttons, each 0.17 of the window wide, are laid out like the industry tabs. The
        // cr2 value each button sets is listed in crit2.
        rect = new Rect(wndBig.width * 0.03f, wndBig.height * 0.13f, wndBig.width * 0.17f, wndSmall.height * 0.15f);
        GUI.skin.button.fixedHeight = rect.height;
        GUI.skin.button.fixedWidth = rect.width;
        if (cr2 == crit2.chp) GUI.color = new Color(0, 155, 155); else GUI.color = new Color(200f, 200f, 200f);
        if (GUI.Button(rect, "Чистая прибыль")) cr2 = crit2.chp;
        rect.x += rect.width + wndBig.width * 0.01f;
        if (cr2 == crit2.zakaz) GUI.color = new Color(0, 155, 155); else GUI.color = new Color(200f, 200f, 200f);
        if (GUI.Button(rect, "Склад")) cr2 = crit2.zakaz;
        rect.x += rect.width + wndBig.width * 0.01f;
        if (cr2 == crit2.svsr) GUI.color = new Color(0, 155, 155); else GUI.color = new Color(200f, 200f, 200f);
        if (GUI.Button(rect, "Свободные средства")) cr2 = crit2.svsr;
        rect.x += rect.width + wndBig.width * 0.01f;
        if (cr2 == crit2.ceh) GUI.color = new Color(0, 155, 155); else GUI.color = new Color(200f, 200f, 200f);
        if (GUI.Button(rect, "Цех")) cr2 = crit2.ceh;
        rect.x += rect.width + wndBig.width * 0.01f;
        if (cr2 == crit2.sklad) GUI.color = new Color(0, 155, 155); else GUI.color = new Color(200f, 200f, 200f);
        if (GUI.Button(rect, "Решение")) cr2 = crit2.sklad;

        // Same first-frame jump to the latest finished period as in the industry report.
        if (!StartSet) { ui.nperiod = ui.activeperiod - 1; StartSet = true; }

        // Arrows keep nperiod within 0 to activeperiod - 1. The new period is read on the next
        // frame, when GetRepPers runs again.
        if (ui.nperiod > 0)
        {
            rect2 = new Rect(wndBig.width * 0.88f, rect.y * 1.8f, wndBig.width * 0.05f, wndBig.height * 0.05f);
            if (GUI.Button(rect2, "<", btn_lr) && ui.nperiod > 0)
            {
                ui.nperiod--;
            }
        }
        if (ui.nperiod < ui.activeperiod - 1)
        {
            rect2 = new Rect(wndBig.width * 0.94f, rect.y * 1.8f, wndBig.width * 0.05f, wndBig.height * 0.05f);
            if (GUI.Button(rect2, ">", btn_lr) && ui.nperiod < ui.activeperiod - 1)
            {
                ui.nperiod++;
            }
        }

        if (cr2 == crit2.chp)
        {
            rect.x = wndBig.width * 0.03f;
            rect.width = wndBig.width * 0.4f;
            rect.y += wndBig.height * 0.05f;
            GUI.Label(rect, "Чистая прибыль");
            rect.y += wndBig.height * 0.03f;

            GetRaiting(ui.nperiod);
            // A new style is created every frame. It has no background and its font is sized from
            // the screen height; alignment is set per column below.
            pers_st = new GUIStyle();
            pers_st.fontSize = Screen.height / fz;

            // Column 0, the labels, is right-aligned 0.4W wide at 0.02W. Column 1, the values, is
            // centred at 0.4W + 0.065W = 0.465W. Both cover rows 0 to 13, each row 0.04H below the
            // last, starting at 0.25H.
            for (int j = 0; j < 2; j++)
                for (int i = 0; i < 14; i++)
                {
                    if (j == 0)
                    {
                        pers_st.alignment = TextAnchor.MiddleRight;
                        rect = new Rect(wndBig.width * 0.02f, wndBig.height * 0.25f + i * wndBig.height * 0.04f, wndBig.width * 0.4f, wndBig.height * 0.03f);
                    }
                    if (j == 1)
                    {
                        rect = new Rect(wndBig.width * 0.4f + j * wndBig.width * 0.065f, wndBig.height * 0.25f + i * wndBig.height * 0.04f, wndBig.width * 0.08f, wndBig.height * 0.03f);
                        pers_st.alignment = TextAnchor.MiddleCenter;
                    }
                    GUI.Label(rect, ui.output[i, j], pers_st);
                    // Under rows 1, 9 and 12, a 100-pixel dotted line of 2-pixel dots is drawn. It
                    // runs under the value cell when j is 1 and from 0.32W for the label column.
                    if ((i == 1) || (i == 9) || (i == 12))
                    {

                        for (int f = 0; f < 100; f++)
                        {
                            circle_st.fixedWidth = 2;
                            circle_st.fixedHeight = 2;
                            if (j == 1)
                            {
                                GUI.DrawTexture(new Rect(rect.x + f, rect.y + rect.height + 0.01f * wndBig.height, circle_st.fixedWidth, circle_st.fixedHeight), (Texture)(clr[0]).normal.background, ScaleMode.ScaleToFit, true, 0f);
                            }
                            else
                            {
                                GUI.DrawTexture(new Rect(wndBig.width * 0.32f + f, rect.y + rect.height + 0.01f * wndBig.height, circle_st.fixedWidth, circle_st.fixedHeight), (Texture)(clr[0]).normal.background, ScaleMode.ScaleToFit, true, 0f);
                            }
                        }
                    }
                }

        }

        if (cr2 == crit2.zakaz)
        {
            rect.x = wndBig.width * 0.03f;
            rect.width = wndBig.width * 0.4f;
            rect.y += wndBig.height * 0.05f;
            GUI.Label(rect, "Склад");
            rect.y += wndBig.height * 0.03f;

            GetRaiting(ui.nperiod);
            pers_st = new GUIStyle();
            pers_st.fontSize = Screen.height / fz;

            // Warehouse tab: rows 0 and 1 of columns 2 and 3. The value column sits at 0.4W + 3 *
            // 0.065W = 0.595W.
            for (int j = 2; j < 4; j++)
                for (int i = 0; i < 2; i++)
                {
                    if (j == 2)
                    {
                        pers_st.alignment = TextAnchor.MiddleRight;
                        rect = new Rect(wndBig.width * 0.02f, wndBig.height * 0.25f + i * wndBig.height * 0.04f, wndBig.width * 0.4f, wndBig.height * 0.03f);
                    }
                    if (j == 3)
                    {
                        rect = new Rect(wndBig.width * 0.4f + j * wndBig.width * 0.065f, wndBig.height * 0.25f + i * wndBig.height * 0.04f, wndBig.width * 0.08f, wndBig.height * 0.03f);
                        pers_st.alignment = TextAnchor.MiddleCenter;
                    }
                    GUI.Label(rect, ui.output[i, j], pers_st);
                }
        }

        if (cr2 == crit2.svsr)
        {
            rect.x = wndBig.width * 0.03f;
            rect.width = wndBig.width * 0.4f;
            rect.y += wndBig.height * 0.05f;
            GUI.Label(rect, "Свободные средства");
            rect.y += wndBig.height * 0.03f;

            GetRaiting(ui.nperiod);
            pers_st = new GUIStyle();
            pers_st.fontSize = Screen.height / fz;

            // Free-funds tab: rows 2 to 13 of columns 2 to 4. The value columns sit at 0.18W + j *
            // 0.1W, which is 0.48W for j = 3 and 0.58W for j = 4.
            for (int j = 2; j < 5; j++)
                for (int i = 2; i < 14; i++)
                {
                    if (j == 2)
                    {
                        pers_st.alignment = TextAnchor.MiddleRight;
                        rect = new Rect(wndBig.width * 0.02f, wndBig.height * 0.25f + (i - 2) * wndBig.height * 0.04f, wndBig.width * 0.4f, wndBig.height * 0.03f);
                    }
                    if (j > 2)
                    {
                        rect = new Rect(wndBig.width * 0.18f + j * wndBig.width * 0.1f, wndBig.height * 0.25f + (i - 2) * wndBig.height * 0.04f, wndBig.width * 0.08f, wndBig.height * 0.03f);
                        pers_st.alignment = TextAnchor.MiddleCenter;
                    }
                    // Writes back into the cell in ui.output itself, so a value formatted as "-0$"
                    // shows as "0$" until GetRepPers refills the table.
                    if (ui.output[i, j] == "-0$") ui.output[i, j] = "0$";
                    GUI.Label(rect, ui.output[i, j], pers_st);
                    // A separator is drawn after rows 6 and 12, on the j = 3 pass only. It runs
                    // from 0.3 * rect.x to 0.7W, one dot per pixel; with rect.x at 0.48W it starts
                    // at 0.144W.
                    if ((i == 6) || (i == 12))
                    {
                        circle_st.fixedWidth = 2;
                        circle_st.fixedHeight = 2;

                        int f2 = 0;
                        if (j == 3)
                        {
                            for (; (f2 + rect.x * 0.3f) < wndBig.width * 0.7f; f2++)
                            {
                                GUI.DrawTexture(new Rect(rect.x * 0.3f + f2, rect.y + rect.height + 0.01f * wndBig.height, circle_st.fixedWidth, circle_st.fixedHeight), (Texture)(clr[0]).normal.background, ScaleMode.ScaleToFit, true, 0f);
                            }
                        }

                    }
                }

        }

        if (cr2 == crit2.ceh)
        {
            rect.x = wndBig.width * 0.03f;
            rect.width = wndBig.width * 0.4f;
            rect.y += wndBig.height * 0.05f;
            GUI.Label(rect, "Цех");
            rect.y += wndBig.height * 0.03f;

            GetRaiting(ui.nperiod);
            pers_st = new GUIStyle();
            pers_st.fontSize = Screen.height / fz;

            // Workshop tab: rows 18 to 23 of columns 2 and 3, shifted so that row 18 lands at
            // 0.25H.
            for (int j = 2; j < 4; j++)
                for (int i = 18; i < 24; i++)
                {
                    if (j == 2)
                    {
                        pers_st.alignment = TextAnchor.MiddleRight;
                        rect = new Rect(wndBig.width * 0.02f, wndBig.height * 0.25f + (i - 18) * wndBig.height * 0.04f, wndBig.width * 0.4f, wndBig.height * 0.03f);
                    }
                    if (j == 3)
                    {
                        rect = new Rect(wndBig.width * 0.4f + j * wndBig.width * 0.065f, wndBig.height * 0.25f + (i - 18) * wndBig.height * 0.04f, wndBig.width * 0.08f, wndBig.height * 0.03f);
                        pers_st.alignment = TextAnchor.MiddleCenter;
                    }
                    GUI.Label(rect, ui.output[i, j], pers_st);
                }
        }

        if (cr2 == crit2.sklad)
        {
            rect.x = wndBig.width * 0.03f;
            rect.width = wndBig.width * 0.4f;
            rect.y += wndBig.height * 0.05f;
            // Decision tab: the title names the viewed period. The rows below it show that
            // period's stored decision.
            GUI.Label(rect, "Решение за " + ui.nperiod.ToString() + " период.");
            rect.y += wndBig.height * 0.03f;

            GetRaiting(ui.nperiod);
            pers_st = new GUIStyle();
            pers_st.fontSize = Screen.height / fz;

            // Rows 24 to 28 of columns 2 and 3 hold the decision of the viewed period.
            for (int j = 2; j < 4; j++)
                for (int i = 24; i < 29; i++)
                {
                    if (j == 2)
                    {
                        pers_st.alignment = TextAnchor.MiddleRight;
                        rect = new Rect(wndBig.width * 0.02f, wndBig.height * 0.25f + (i - 24) * wndBig.height * 0.04f, wndBig.width * 0.4f, wndBig.height * 0.03f);
                    }
                    if (j == 3)
                    {
                        rect = new Rect(wndBig.width * 0.4f + j * wndBig.width * 0.065f, wndBig.height * 0.25f + (i - 24) * wndBig.height * 0.04f, wndBig.width * 0.08f, wndBig.height * 0.03f);
                        pers_st.alignment = TextAnchor.MiddleCenter;
                    }
                    GUI.Label(rect, ui.output[i, j], pers_st);
                }

            // Below the five rows, at 0.25H + 5 * 0.04H = 0.45H, comes the next-period decision
            // held in ui.price, proiz, invest, mark and nir. Labels are right-aligned with pers_st
            // and values centred with pers_st2 at 0.465W.
            rect = new Rect(wndBig.width * 0.02f, wndBig.height * 0.25f + 5f * wndBig.height * 0.04f, wndBig.width * 0.4f, wndBig.height * 0.07f);
            GUI.skin.label.alignment = TextAnchor.MiddleLeft;
            GUI.Label(rect, "Решение на следующий период");
            rect.y += wndBig.height * 0.08f;
            pers_st.alignment = TextAnchor.MiddleRight;
            GUI.Label(rect, "Цена", pers_st);
            rect.x += wndBig.width * 0.4f + wndBig.width * 0.065f;
            pers_st2.fontSize = Screen.height / fz;
            pers_st2.alignment = TextAnchor.MiddleCenter;
            GUI.Label(rect, ui.price + "$", pers_st2);

            rect.x = wndBig.width * 0.02f;
            rect.y += wndBig.height * 0.04f;
            GUI.Label(rect, "Производство", pers_st);
            rect.x += wndBig.width * 0.4f + wndBig.width * 0.065f;
            GUI.Label(rect, ui.proiz.ToString() + " шт.", pers_st2);

            rect.x = wndBig.width * 0.02f;
            rect.y += wndBig.height * 0.04f;
            GUI.Label(rect, "Инвестиции", pers_st);
            rect.x += wndBig.width * 0.4f + wndBig.width * 0.065f;
            GUI.Label(rect, ui.invest + "$", pers_st2);

            rect.x = wndBig.width * 0.02f;
            rect.y += wndBig.height * 0.04f;
            GUI.Label(rect, "Маркетинг", pers_st);
            rect.x += wndBig.width * 0.4f + wndBig.width * 0.065f;
            GUI.Label(rect, ui.mark + "$", pers_st2);

            rect.x = wndBig.width * 0.02f;
            rect.y += wndBig.height * 0.04f;
            GUI.Label(rect, "НИОКР", pers_st);
            rect.x += wndBig.width * 0.4f + wndBig.width * 0.065f;
            GUI.Label(rect, ui.nir + "$", pers_st2);

            rect.x = wndBig.width * 0.02f;
        }


        // Resets the tint and sizes the close buttons from the window height rather than the
        // screen height. Both buttons close the window the same way the industry report's do.
        GUI.color = new Color(200f, 200f, 200f);
        GUI.skin.button.fixedWidth = wndBig.width * 0.15f;
        GUI.skin.button.fixedHeight = wndBig.height * 0.05f;
        GUI.skin.button.fontSize = (int)(wndBig.height / fz);
        if (GUI.Button(new Rect(wndBig.width * 0.8f, wndBig.height * 0.9f, wndBig.width * 0.1f, wndBig.height * 0.1f), "Закрыть"))
        {
            ui.disp = UI.dis.no;
            StartSet = false;
            ui.ResCamPos();
        }

        if (GUI.Button(new Rect(wndBig.width * 0.95f, wndBig.height * 0f, wndBig.width * 0.1f, wndBig.height * 0.1f), "X"))
        {
            ui.disp = UI.dis.no; 
            StartSet = false;
            ui.ResCamPos();
        }

    }




    /// <summary>
    /// Rebuilds output as a rating table for period i. Row 0 holds column headers. Rows 1 to n hold
    /// the firm name (from period 0), the index rifs, and the accumulated profit and revenue, both
    /// rounded down and formatted with group separators. The rows are then sorted by index, largest
    /// first.
    /// </summary>
    public void GetRaiting(int i)
    {
        string m; int j, c;
        int sz = 0;
        // The row count is the firm count plus one for the header; with three firms, sz is 4.
        sz = ui.GD.Gamez._Period[i]._Firm.Length + 1;
        output = new string[sz, 5];
        output[0, 0] = "Фирма";
        output[0, 1] = "Индекс";
        output[0, 2] = "Нак. прибыль";
        output[0, 3] = "Выручка";

        for (j = 1; j < sz; j++)
        {
            output[j, 0] = ui.GD.Gamez._Period[0]._Firm[j - 1].usrdata.name + string.Empty;
            output[j, 1] = ui.GD.Gamez._Period[i]._Firm[j - 1]._Rep_pers.rifs + string.Empty;
            output[j, 2] = Mathf.Floor(ui.GD.Gamez._Period[i]._Firm[j - 1]._Rep_pers.nakprib).ToString("n0") + string.Empty;
            output[j, 3] = Mathf.Floor(ui.GD.Gamez._Period[i]._Firm[j - 1]._Rep_pers.viruchka).ToString("n0") + string.Empty;
        }

        // A bubble sort on the index parsed as a float, largest first. The header row is never
        // moved because c starts at 1. Example: the indexes 3, 7, 5 become 7, 3, 5 and then 7, 5,
        // 3 during the first pass, and the second pass finds nothing to swap.
        for (j = 1; j < sz; j++)
        {
            for (c = 1; c < sz - j; c++)
            {
                // float.Parse throws FormatException on text that is not a number. The four filled
                // columns are swapped together, so each row stays a single firm.
                if (float.Parse(output[c, 1]) < float.Parse(output[c + 1, 1]))
                {
                    m = output[c, 0];
                    output[c, 0] = output[c + 1, 0];
                    output[c + 1, 0] = m;

                    m = output[c, 3];
                    output[c, 3] = output[c + 1, 3];
                    output[c + 1, 3] = m;

                    m = output[c, 2];
                    output[c, 2] = output[c + 1, 2];
                    output[c + 1, 2] = m;

                    m = output[c, 1];
                    output[c, 1] = output[c + 1, 1];
                    output[c + 1, 1] = m;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds output as one row per firm, holding the name and the market share dolyar as text,
    /// with no header row. The rows are then sorted by share, largest first, using the same bubble
    /// sort as GetRaiting but starting at row 0.
    /// </summary>
    public void GetDolya(int i)
    {
        output = new string[ui.GD.Gamez._Period[i]._Firm.Length, 2];
        string m;
        for (int j = 0; j < ui.GD.Gamez._Period[i]._Firm.Length; j++)
        {
            output[j, 0] = ui.GD.Gamez._Period[0]._Firm[j].usrdata.name + string.Empty;
            output[j, 1] = ui.GD.Gamez._Period[i]._Firm[j]._Rep_pers.dolyar.ToString() + string.Empty;

        }

        // Each pass s sinks the smallest remaining share to position n - s, so later passes
        // compare fewer rows.
        for (int s = 1; s < ui.GD.Gamez._Period[i]._Firm.Length; s++)
        {
            for (int c = 0; c < ui.GD.Gamez._Period[i]._Firm.Length - s; c++)
            {
                if (float.Parse(output[c, 1]) < float.Parse(output[c + 1, 1]))
                {
                    m = output[c, 0];
                    output[c, 0] = output[c + 1, 0];
                    output[c + 1, 0] = m;
                    m = output[c, 1];
                    output[c, 1] = output[c + 1, 1];
                    output[c + 1, 1] = m;
                }
            }
        }
    }
    /// <summary>
    /// Window callback for the decision checklist of the active period. Five flags, ui.isset[0] to
    /// [4], track price, production, marketing, investment and nir. For each unset flag, a button
    /// opens the matching entry screen and sets nextdisp to help1 so that screen can return here.
    /// For each set flag, the value chosen in _Period[activeperiod] is shown in its place.
    /// </summary>
    public void DoMyWindowHelp(int windowID)
    {


        GUI.skin.button.alignment = TextAnchor.MiddleCenter;
        GUI.skin.button.fontSize = (int)(Screen.height / (fz * 1.2f));
        GUI.skin.label.fontSize = (int)(Screen.height / (fz * 1f));
        GUI.skin.label.alignment = TextAnchor.UpperLeft;
        GUI.color = new Color(0, 155, 155);
        msg = "Для работы фирмы в " + ui.activeperiod + " периоде нужно задать следующие показатели: ";
        GUI.Label(new Rect(wndMedium.width * 0.05f, wndMedium.height * 0.05f, wndMedium.width * 0.9f, wndMedium.height * 0.1f), msg);
        // Smaller text for the hints under the buttons. Each set-value label enlarges the font and
        // then restores this size.
        GUI.skin.label.fontSize = (int)(Screen.height / (fz * 1.5f));

        msg = "Определите \nпроизводственные \nмощности";
        // isset[1] controls production capacity, shown as _FirmData.proiz of the active period.
        if (!ui.isset[1])
        {
            if (GUI.Button(new Rect(wndMedium.width * 0.02f, wndMedium.height * 0.15f, wndMedium.width * 0.29f, wndMedium.height * 0.3f), msg))
            {
                // The button opens the production screen. nextdisp tells that screen where to
                // return, which here is this checklist.
                ui.disp = UI.dis.proiz;
                ui.nextdisp = UI.dis.help1;
            }
            msg = "Оптимальное значение находится между 75% и 85% от максимальной нагрузки.";
            GUI.Label(new Rect(wndMedium.width * 0.02f, wndMedium.height * 0.36f, wndMedium.width * 0.295f, wndMedium.height * 0.15f), msg);

        }
        else
        {
            GUI.skin.label.fontSize = (int)(Screen.height / (fz * 0.9f));
            msg = "Производственные мощности " + ui.GD.Gamez._Period[ui.activeperiod]._Firm[ui.nfirm]._FirmData.proiz.ToString() + " ед./период";
            GUI.Label(new Rect(wndMedium.width * 0.02f, wndMedium.height * 0.15f, wndMedium.width * 0.29f, wndMedium.height * 0.3f), msg);
            GUI.skin.label.fontSize = (int)(Screen.height / (fz * 1.5f));
        }

        msg = "Определите\n рекламные\n бюджеты";
        // isset[2] controls marketing, shown as _FirmData.mark.
        if (!ui.isset[2])
        {
            if (GUI.Button(new Rect(wndMedium.width * 0.34f, wndMedium.height * 0.15f, wndMedium.width * 0.29f, wndMedium.height * 0.3f), msg))
            {
                ui.disp = UI.dis.mark;
                ui.nextdisp = UI.dis.help1;
            }
            msg = "Не экономьте на рекламе и ваши дела пойдут в гору.";
            GUI.Label(new Rect(wndMedium.width * 0.34f, wndMedium.height * 0.36f, wndMedium.width * 0.29f, wndMedium.height * 0.15f), msg);

        }
        else
        {
            GUI.skin.label.fontSize = (int)(Screen.height / (fz * 0.9f));
            msg = "Бюджет на рекламу " + ui.GD.Gamez._Period[ui.activeperiod]._Firm[ui.nfirm]._FirmData.mark.ToString() + "$";
            GUI.Label(new Rect(wndMedium.width * 0.34f, wndMedium.height * 0.15f, wndMedium.width * 0.29f, wndMedium.height * 0.3f), msg);
            GUI.skin.label.fontSize = (int)(Screen.height / (fz * 1.5f));
        }

        msg = "Определите\n инвестиции";
        // isset[3] controls investment, shown as _FirmData.invest.
        if (!ui.isset[3])
        {
            GUI.skin.button.alignment = TextAnchor.MiddleCenter;
            if (GUI.Button(new Rect(wndMedium.width * 0.25f, wndMedium.height * 0.48f, wndMedium.width * 0.3f, wndMedium.height * 0.3f), msg))
            {
                ui.disp = UI.dis.invest;
                ui.nextdisp = UI.dis.help1;
            }
            msg = "Наращивая производственные мощности можно увеличить количество производимого товара.";
            GUI.Label(new Rect(wndMedium.width * 0.25f, wndMedium.height * 0.78f, wndMedium.width * 0.3f, wndMedium.height * 0.15f), msg);

        }
        else
        {
            GUI.skin.label.fontSize = (int)(Screen.height / (fz * 0.9f));
            msg = "Бюджет на инвестици " + ui.GD.Gamez._Period[ui.activeperiod]._Firm[ui.nfirm]._FirmData.invest.ToString() + "$";
            GUI.Label(new Rect(wndMedium.width * 0.25f, wndMedium.height * 0.48f, wndMedium.width * 0.3f, wndMedium.height * 0.3f), msg);
            GUI.skin.label.fontSize = (int)(Screen.height / (fz * 1.5f));
        }


        msg = "Определите\n затраты на\n НИОКР";
        // isset[4] controls nir, shown as _FirmData.nir.
        if (!ui.isset[4])
        {
            if (GUI.Button(new Rect(wndMedium.width * 0.67f, wndMedium.height * 0.15f, wndMedium.width * 0.3f, wndMedium.height * 0.3f), msg))
            {
                ui.disp = UI.dis.nir;
                ui.nextdisp = UI.dis.help1;
            }
            msg = "Вложения в научно-исследовательские и опытно-конструкторские разработки (НИОКР) позволяют улучшать качество производимой продукции.";
            GUI.Label(new Rect(wndMedium.width * 0.67f, wndMedium.height * 0.36f, wndMedium.width * 0.3f, wndMedium.height * 0.15f), msg);
        }
        else
        {
            GUI.skin.label.fontSize = (int)(Screen.height / (fz * 0.9f));
            msg = "Бюджет на НИОКР " + ui.GD.Gamez._Period[ui.activeperiod]._Firm[ui.nfirm]._FirmData.nir.ToString() + "$";
            GUI.Label(new Rect(wndMedium.width * 0.67f, wndMedium.height * 0.15f, wndMedium.width * 0.3f, wndMedium.height * 0.3f), msg);
            GUI.skin.label.fontSize = (int)(Screen.height / (fz * 1.5f));
        }


        msg = "Установите цену \n товара для " + ui.activeperiod + "\n периода.";
        // isset[0] controls the price, shown as _FirmData.price.
        if (!ui.isset[0])
        {
            if (GUI.Button(new Rect(wndMedium.width * 0.56f, wndMedium.height * 0.48f, wndMedium.width * 0.3f, wndMedium.height * 0.3f), msg))
            {
                ui.disp = UI.dis.price;
                ui.nextdisp = UI.dis.help1;
            }
            msg = "Вы сможете продать больше товара, если установите цену ниже, чем у конкурентов.";
            GUI.Label(new Rect(wndMedium.width * 0.6f, wndMedium.height * 0.78f, wndMedium.width * 0.3f, wndMedium.height * 0.15f), msg);
        }
        else
        {
            GUI.skin.label.fontSize = (int)(Screen.height / (fz * 0.9f));
            msg = "Цена " + ui.GD.Gamez._Period[ui.activeperiod]._Firm[ui.nfirm]._FirmData.price.ToString() + "$";
            GUI.Label(new Rect(wndMedium.width * 0.56f, wndMedium.height * 0.48f, wndMedium.width * 0.3f, wndMedium.height * 0.3f), msg);
            GUI.skin.label.fontSize = (int)(Screen.height / (fz * 1.5f));
        }
        GUI.skin.button.fixedWidth = wndMedium.width * 0.2f;
        GUI.skin.button.fixedHeight = wndMedium.height * 0.07f;

        GUI.color = new Color(200f, 200f, 200f);
        msg = "Закрыть";
        // Close only hides the window; it does not touch isset or StartSet.
        if (GUI.Button(new Rect(wndMedium.width * 0.6f, wndMedium.height * 0.9f, wndMedium.width * 0.29f, wndMedium.height * 0.07f), msg)) ui.disp = UI.dis.no;
        GUI.color = new Color(0, 155, 155);

        // isset[5] is recomputed every frame to mean "some decision is still missing". The send
        // button appears only when all five flags are set and ui.isDead is false.
        ui.isset[5] = false;

        for (int i = 0; i < 5; i++)
        {
            if (!ui.isset[i]) ui.isset[5] = true;

        }

        msg = "Отправить решение";
        // The send button calls ui.SendSol to submit the decision. It is hidden while any flag is
        // still unset.
        if (ui.isset[5] == false && ui.isDead == false)
            if (GUI.Button(new Rect(wndMedium.width * 0.05f, wndMedium.height * 0.9f, wndMedium.width * 0.29f, wndMedium.height * 0.07f), msg)) ui.SendSol();

    }

    /// <summary>
    /// Message that the decision needs an extra loan, quoting bank_st_ex of the active period. Both
    /// buttons go to nextdisp when it differs from the current display and close otherwise, and
    /// both clear StartSet.
    /// </summary>
    public void DoMyWindowExz(int windowID)
    {
        GUI.skin.button.alignment = TextAnchor.MiddleCenter;
        GUI.skin.button.fontSize = (int)(Screen.height / (fz * 1.2f));
        GUI.skin.label.fontSize = (int)(Screen.height / (fz * 1f));
        GUI.skin.label.alignment = TextAnchor.UpperLeft;
        GUI.color = new Color(0, 155, 155);
        msg = "Для Вашего решения не хватает свободных денежных средств. Будет использован дополнительный займ под " + ui.GD.Gamez._Period[ui.activeperiod]._Rep_indus.bank_st_ex + "% годовых.";
        GUI.Label(new Rect(wndSmall.width * 0.05f, wndSmall.height * 0.13f, wndSmall.width * 0.9f, wndSmall.height * 0.6f), msg);

        GUI.color = new Color(200f, 200f, 200f);
        GUI.skin.button.fixedWidth = wndSmall.width * 0.3f;
        GUI.skin.button.fixedHeight = wndSmall.height * 0.1f;
        if (GUI.Button(new Rect(wndSmall.width * 0.6f, wndSmall.height * 0.8f, wndSmall.width * 0.3f, wndSmall.height * 0.1f), "Закрыть"))
        {
            if (ui.nextdisp != ui.disp) ui.disp = ui.nextdisp;
            else ui.disp = UI.dis.no;
            StartSet = false;

        }

        GUI.skin.button.fixedWidth = wndSmall.width * 0.1f;
        GUI.skin.button.fixedHeight = wndSmall.height * 0.1f;

        if (GUI.Button(new Rect(wndSmall.width * 0.95f, wndSmall.height * 0f, wndSmall.width * 0.1f, wndSmall.height * 0.1f), "X"))
        {
            if (ui.nextdisp != ui.disp) ui.disp = ui.nextdisp;
            else ui.disp = UI.dis.no;
            StartSet = false;

        }
    }

    /// <summary>
    /// Message that every available loan has been exceeded. It uses the same layout and the same
    /// close rule as DoMyWindowExz.
    /// </summary>
    public void DoMyWindowMl(int windowID)
    {
        GUI.skin.button.alignment = TextAnchor.MiddleCenter;
        GUI.skin.button.fontSize = (int)(Screen.height / (fz * 1.2f));
        GUI.skin.label.fontSize = (int)(Screen.height / (fz * 1f));
        GUI.skin.label.alignment = TextAnchor.UpperLeft;
        GUI.color = new Color(0, 155, 155);
        msg = "К сожалению, Ваше финансовое планирование превысило все доступные займы. Коммерческий директор самостоятельно оптимизирует расходы.";
        GUI.Label(new Rect(wndSmall.width * 0.05f, wndSmall.height * 0.13f, wndSmall.width * 0.9f, wndSmall.height * 0.6f), msg);
        GUI.color = new Color(200f, 200f, 200f);
        GUI.skin.button.fixedWidth = wndSmall.width * 0.3f;
        GUI.skin.button.fixedHeight = wndSmall.height * 0.1f;
        if (GUI.Button(new Rect(wndSmall.width * 0.6f, wndSmall.height * 0.75f, wndSmall.width * 0.3f, wndSmall.height * 0.1f), "Закрыть"))
        {
            if (ui.nextdisp != ui.disp) ui.disp = ui.nextdisp;
            else ui.disp = UI.dis.no;
            StartSet = false;

        }

        GUI.skin.button.fixedWidth = wndSmall.width * 0.1f;
        GUI.skin.button.fixedHeight = wndSmall.height * 0.1f;

        if (GUI.Button(new Rect(wndSmall.width * 0.95f, wndSmall.height * 0f, wndSmall.width * 0.1f, wndSmall.height * 0.1f), "X"))
        {
            if (ui.nextdisp != ui.disp) ui.disp = ui.nextdisp;
            else ui.disp = UI.dis.no;
            StartSet = false;

        }
    }

    /// <summary>
    /// Bankruptcy message. The cancel button only hides the window, while the finish button and X
    /// also set fase to main.
    /// </summary>
    public void DoMyWindowDead(int windowID)
    {
        GUI.skin.button.alignment = TextAnchor.MiddleCenter;
        GUI.skin.button.fontSize = (int)(Screen.height / (fz * 1.2f));
        GUI.skin.label.fontSize = (int)(Screen.height / (fz * 1f));
        GUI.skin.label.alignment = TextAnchor.UpperLeft;
        GUI.color = new Color(0, 155, 155);
        msg = "Ваше руководство привело компанию к разорению! Совет директоров не в состоянии предотвратить крах фирмы. Оборудование и продукция будут распроданы банком за долги.";
        GUI.Label(new Rect(wndSmall.width * 0.05f, wndSmall.height * 0.13f, wndSmall.width * 0.9f, wndSmall.height * 0.6f), msg);

        GUI.color = new Color(200f, 200f, 200f);
        GUI.skin.button.fixedWidth = wndSmall.width * 0.3f;
        GUI.skin.button.fixedHeight = wndSmall.height * 0.1f;
        // Whichever display nextdisp selects, the last assignment leaves disp at no.
        if (GUI.Button(new Rect(wndSmall.width * 0.03f, wndSmall.height * 0.75f, wndSmall.width * 0.3f, wndSmall.height * 0.1f), "Отмена"))
        {
            if (ui.nextdisp != ui.disp) ui.disp = ui.nextdisp;
            ui.disp = UI.dis.no;

        }

        if (GUI.Button(new Rect(wndSmall.width * 0.6f, wndSmall.height * 0.75f, wndSmall.width * 0.3f, wndSmall.height * 0.1f), "Завершить"))
        {
            ui.fase = UI.faze.main;
            ui.disp = UI.dis.no;

        }
        GUI.skin.button.fontSize = (int)(Screen.height / (fz * 1f));
        GUI.skin.button.fixedWidth = wndSmall.width * 0.07f;
        GUI.skin.button.fixedHeight = wndSmall.height * 0.1f;

        if (GUI.Button(new Rect(wndSmall.width * 0.95f, wndSmall.height * 0f, wndSmall.width * 0.1f, wndSmall.height * 0.1f), "X"))
        {
            ui.fase = UI.faze.main;
            ui.disp = UI.dis.no;

        }
    }

    /// <summary>
    /// Rules screen in three pages, held as the columns of a 10x10 string table. Each frame prints
    /// eight rows of the page in cpage, 0.1 of the window height apart; page 3 fills only rows 0 to
    /// 3.
    /// </summary>
    public void DoMyWindowHowTo(int windowID)
    {
        // The table is rebuilt every frame. Only columns 0 to 2 and rows 0 to 7 receive text.
        string[,] str=new string[10,10];
        GUI.skin.label.fontSize = (int)(Screen.height / (fz * 0.9f));
        GUI.skin.label.alignment = TextAnchor.UpperCenter;
        GUI.color = new Color(0, 155, 155);
        str[0, 0] = "Игра длится 7-периодов. В конце каждого периода определяется количество продукции, которое Вы смогли продать и прибыль Вашей фабрики.";
        str[1, 0] = "Побеждает та фирма, у которой  в конце игры окажется самый высокий рейтинговый индекс.";
        str[2, 0] = "Каждый период от тебя требуется принимать несколько решений, которые необходимы для работы фирмы в этом периоде.";
        str[3, 0] = "От того, какую ты установишь цену на свою продукцию, зависят объемы твоих продаж.";
        str[4, 0] = "Вложения в маркетинг и НИОКР (научно-исследовательские и опытно-конструкторские разработки) также влияют на продажи.";
        str[5, 0] = "Рейтинговый индекс фирмы, большей частью, зависит от накопленной прибыли, также на него оказывают влияние вложение в рекламу, НИОКР, доля фирмы на рынке и другие показатели.";
        str[6, 0] = "Выбери свою стратегию развития фирмы. Наращивание производства при минимальных ценах всегда эффективно!";
        str[7, 0] = "Вложения в НИОКР и рекламу при высоких ценах верный путь к большой прибыли!";

        str[0, 1] = "Выручка. Количество проданной продукции, умноженное на ее цену.";
        str[1, 1] = "Стоимость производства проданной продукции. Общая стоимость сырья и рабочей силы, использованных при производстве проданной продукции. ";
        str[2, 1] = "СППТ рассчитывается как произведение усредненной себестоимости производства последнего периода и продукции, лежащей на складе, на количество проданной продукции.";
        str[3, 1] = "Валовый доход. Разность выручки и СППТ.";
        str[4, 1] = "Маркетинг. Расходы на маркетинг в последнем периоде.";
        str[5, 1] = "Амортизация. Амортизационные отчисления находятся из расчета 5% от полной мощности фабрики в последнем периоде.";
        str[6, 1] = "Штраф за увольнения. При сокращении производства фирма вынуждена увольнять часть рабочих. В таких случаях фирма обязана выплатить штраф $10 (выходное пособие) за каждого уволенного рабочего.";
        str[7, 1] = "Стоимость хранения. Хранение непроданного товара оплачивается из расчета $1 за единицу продукции, пролежавшую на складе в течении всего последнего периода.";


        str[0, 2] = "Банковский процент. Плата за предоставленный банком кредит.";
        str[1, 2] = "Прибыль до налога. Валовый доход минус расходы на маркетинг, НИОКР, амортизацию, хранение продукции, выплату штрафа за увольнение, банковский процент.";
        str[2, 2] = "Налог на прибыль. Произведение прибыли до налога на ставку налога на прибыль.";
        str[3, 2] = "Чистая прибыль. Разность прибыли до налога и налога на прибыль.";

        rect = new Rect(wndBig.width * 0.05f, wndBig.height * 0.07f, wndBig.width * 0.9f, wndBig.height * 0.07f);
        for (int i = 0; i < 8; i++)
        {
            GUI.Label(rect, str[i, cpage]);
            rect.y += rect.height + wndBig.height * 0.03f;
        }

        GUI.color = new Color(0, 155, 155);
        
        GUI.skin.button.fixedWidth = wndBig.width * 0.1f;
        GUI.skin.button.fixedHeight = wndBig.height * 0.1f;

        // Page buttons. The chosen page stays in cpage until another button changes it.
        if (GUI.Button(new Rect(wndBig.width * 0.25f, wndBig.height * 0.85f, wndBig.width * 0.1f, wndBig.height * 0.1f), "1"))
        {
            cpage = 0;
        }
        if (GUI.Button(new Rect(wndBig.width * 0.4f, wndBig.height * 0.85f, wndBig.width * 0.1f, wndBig.height * 0.1f), "2"))
        {
            cpage = 1;
        }
        if (GUI.Button(new Rect(wndBig.width * 0.55f, wndBig.height * 0.85f, wndBig.width * 0.1f, wndBig.height * 0.1f), "3"))
        {
            cpage = 2;
        }

        GUI.color = new Color(200f, 200f, 200f);
        GUI.skin.button.fixedWidth = wndBig.width * 0.2f;
        GUI.skin.button.fixedHeight = wndBig.height * 0.1f;

        // Both the finish button and X set fase to main and hide the window.
        if (GUI.Button(new Rect(wndBig.width * 0.7f, wndBig.height * 0.85f, wndBig.width * 0.2f, wndBig.height * 0.1f), "Завершить"))
        {
            ui.fase = UI.faze.main;
            ui.disp = UI.dis.no;

        }
        GUI.skin.button.fontSize = (int)(Screen.height / (fz * 1f));
        GUI.skin.button.fixedWidth = wndSmall.width * 0.07f;
        GUI.skin.button.fixedHeight = wndSmall.height * 0.1f;

        if (GUI.Button(new Rect(wndBig.width * 0.95f, wndBig.height * 0f, wndBig.width * 0.1f, wndBig.height * 0.1f), "X"))
        {
            ui.fase = UI.faze.main;
            ui.disp = UI.dis.no;

        }
    }


    /// <summary>
    /// Tabs of the industry report, in button order: price, revenue, net profit, accumulated
    /// profit, market share and rating. cr holds one of them.
    /// </summary>
    public enum crit { price, vir, ch, np, dr, rt };
    /// <summary>
    /// Tabs of the personal report, in button order. zakaz is set by the "Склад" button and sklad
    /// by the "Решение" button.
    /// </summary>
    public enum crit2 { chp, zakaz, svsr, ceh, sklad }

    /// <summary>
    /// Sets the "op", "opl" and "op2" preferences to 0. With "opl" at 0, the market-share disc is
    /// drawn point by point the next time the dr tab is shown. PlayerPrefs keeps these values
    /// between runs.
    /// </summary>
    public void RstOp()
    {
        PlayerPrefs.SetInt("op", 0);
        PlayerPrefs.SetInt("opl", 0);
        PlayerPrefs.SetInt("op2", 0);
    }
}
