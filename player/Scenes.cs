// The two scenes that the game's code names, built as the Unity editor's scenes would hold them:
// "start" (the language choice and the loading bar) and "test1" (the game over the town). Each
// component's unset public object fields get an object named after the field, as the inspector's
// references would; windows carry the tag "wnd" or "wnd_multi" and start hidden.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code when SceneManager loads it by name, so Register has to run before the
/// first LoadScene, as Program.Start does.
/// </summary>
static class Scenes
{
    public static void Register()
    {
        SceneManager.Register("start", BuildStart);
        SceneManager.Register("test1", BuildGame);
    }

    static void BuildStart()
    {
        Place<start>("start");
        // GameObject.Find looks up by name, so this relies on Place having already made an object
        // called Image; its Image component starts disabled.
        GameObject.Find("Image").GetComponent<Image>().enabled = false;
    }

    static void BuildGame()
    {
        // ScreenLog finds the camera by the name Cam2 and reports its position, so renaming this
        // object silences the camera lines.
        GameObject cam = new GameObject("Cam2") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        cam.AddComponent<SSAOEffect>();
        CameraBehaviors1 cb = cam.AddComponent<CameraBehaviors1>();
        cb.BoundLeft = 300; cb.BoundRight = 200; cb.BoundTop = 300; cb.BoundBottom = 150; cb.BoundYTop = 60; cb.BoundYBottom = 12;
        new GameObject("target");
        // The camera's views, read in name order: price, mark, nir, proiz1, invest, indus, pers,
        // storage, then the seven competitors.
        for (int i = 1; i <= 15; i++)
        {
            // The two-digit numbers keep name order equal to number order (camz01 … camz15);
            // unpadded, camz10 would sort before camz2.
            GameObject spot = new GameObject("camz" + i.ToString("D2")) { tag = "camz" };
            // The spots step outward and turn: i = 1 stands at (206, 8, 164) facing yaw 174, and i
            // = 15 stands at (290, 8, 220) facing yaw 90.
            spot.transform.position = new Vector3(200 + 6 * i, 8, 160 + 4 * i);
            spot.transform.eulerAngles = new Vector3(20, 180 - 6 * i, 0);
        }

        UI ui = Place<UI>("UI");
        ui.C2.SetActive(false);
        ui.C3.SetActive(false);
        // IsWindow counts every GameObject field of multigame as a window, so Place has already
        // tagged wndMultiErr "wnd" and hidden it; this switches only its tag.
        Place<multigame>("multigame").wndMultiErr.tag = "wnd_multi";
        Place<XML_lang>("XML_lang");
        options opt = Place<options>("options");
        shop sh = Place<shop>("shop");
        // ScreenLog watches car1 to car4 by name, so hiding them here makes it print them only
        // once the game shows one.
        foreach (GameObject car in new[] { sh.car1, sh.car2, sh.car3, sh.car4 }) car.SetActive(false);
        Place<HUDFPS>("HUDFPS");
        Place<audioplay>("audioplay");
        Place<SwarmCenter>("SwarmCenter").speed = 10;
        for (int i = 1; i <= 14; i++) Tagged("town_sound", "town_sound" + i.ToString("D2"), null).AddComponent<AudioSource>();

        // The scrollbars whose OnValueChanged the scene wires to UI's handlers.
        Wire("PriceScrollbar", ui.PriceScrollCh);
        // Find works by name, so each scrollbar must already exist when wired, which is why the
        // wiring follows the Place calls.
        Wire("ProizScrollbar", ui.ProizScrollCh);
        Wire("MarkScrollbar", ui.MarkScrollCh);
        Wire("NirScrollbar", ui.NirScrollCh);
        Wire("InvestScrollbar", ui.InvestScrollCh);

        // The labels that the code fills through tags, as many as each loop fills.
        string[] menu1 = { "1btn_single_txt", "2btn_howto_txt", "3btn_multi_txt", "4btn_login_txt", "5btn_shop_txt", "6btn_settings_txt" };
        foreach (string n in menu1) Label("menu1", n, null);
        string[] menu2 = { "1btn_short_txt", "2btn_long_txt", "3btn_settings_txt", "4btn_rating_txt", "5btn_back_txt" };
        foreach (string n in menu2) Label("menu2", n, null);
        // With no parent the names carry no prefix, giving "5wnd_txt 01" to "5wnd_txt 05".
        Labels("5wnd_txt", 5, null);
        foreach (string t in new[] { "ind_col", "ind_txt", "ind_dolya" }) Labels(t, 8, null);
        for (int i = 1; i <= 8; i++) Tagged("ind_price", "ind_price" + i, null).AddComponent<Image>();
        Labels("Chp1", 12, ui.Chp); Labels("Chp2", 12, ui.Chp);
        Labels("SvSr1", 12, ui.SvSr); Labels("SvSr2", 12, ui.SvSr); Labels("SvSr3", 12, ui.SvSr);
        Labels("Sol1", 10, ui.Sol); Labels("Sol2", 10, ui.Sol);
        Labels("howto", 8, null);
        for (int i = 1; i <= 8; i++) Tagged("howto_img", "howto_img" + i, null).AddComponent<Image>();
        for (int i = 1; i <= 4; i++) Tagged("img_car", "img_car" + i, null).AddComponent<Image>();
        for (int i = 1; i <= 8; i++) Tagged("ip", "ip" + i, null).AddComponent<Image>();
        // All three sets share the tag "shop"; only the parent's name in front keeps their names
        // apart (for example "shop1 shop 01" and "shop2 shop 01").
        Labels("shop", 4, sh.shop1); Labels("shop", 6, sh.shop2); Labels("shop", 8, sh.shop3);
        Labels("settings_txt", 9, opt.wndOptions);
        // Program's set command finds objects by name and types into their Text, so this label is
        // reached as InputFieldText.
        Label("Untagged", "InputFieldText", opt.wndOptions);
        // Each button tag gets one label named after it with "_txt", for example btn_send_txt.
        foreach (string t in new[] { "btn_send", "btn_close", "btn_cancel", "btn_chp", "btn_svsr", "btn_sol", "btn_vir", "btn_price", "btn_np", "btn_dolya", "btn_raiting", "btn_send_sol", "btn_multi_repeat", "btn_back_multi" })
            Label(t, t + "_txt", null);
        // Twelve selection buttons, btnMarkRekl1 to btnInvest4, each under its window, carrying
        // both a Text and an Image.
        foreach (var w in new[] { Tuple.Create("btnMarkRekl", ui.wndMark), Tuple.Create("btnnirRekl", ui.wndNir), Tuple.Create("btnInvest", ui.wndInvest) })
            for (int i = 1; i <= 4; i++) Label("btn_selection", w.Item1 + i, w.Item2).AddComponent<Image>();
    }

    /// <summary>An object with the component, whose unset public object fields the inspector fills.</summary>
    static T Place<T>(string name) where T : MonoBehaviour
    {
        T c = new GameObject(name).AddComponent<T>();
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // A field that already has a value is kept; only null fields get a new object.
            if (f.GetValue(c) != null) continue;
            if (f.FieldType == typeof(GameObject))
            {
                GameObject go = new GameObject(f.Name);
                // The window is tagged and hidden before it is assigned, so the component's code
                // never sees it open.
                if (IsWindow(typeof(T), f.Name)) { go.tag = "wnd"; go.SetActive(false); }
                f.SetValue(c, go);
            }
            else if (f.FieldType == typeof(Canvas) || f.FieldType == typeof(Button))
            {
                // Canvases start disabled, which ScreenLog treats as plain and so does not print
                // until one opens. Fields of other types, such as Text or Scrollbar, are left
                // null.
                Component comp = new GameObject(f.Name).GetComponent(f.FieldType);
                if (comp is Canvas canvas) canvas.enabled = false;
                f.SetValue(c, comp);
            }
        }
        return c;
    }

    /// <summary>
    /// Rules per owner type: for UI, fields beginning "wnd"; for options, only wndOptions; for
    /// shop, fields beginning "shop" plus wnd01; for multigame, every field. Any other owner has no
    /// windows.
    /// </summary>
    static bool IsWindow(Type owner, string field)
    {
        if (owner == typeof(UI)) return field.StartsWith("wnd");
        if (owner == typeof(options)) return field == "wndOptions";
        if (owner == typeof(shop)) return field.StartsWith("shop") || field == "wnd01";
        return owner == typeof(multigame);
    }

    static GameObject Tagged(string tag, string name, GameObject parent)
    {
        GameObject go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    static GameObject Label(string tag, string name, GameObject parent)
    {
        GameObject go = Tagged(tag, name, parent);
        go.AddComponent<Text>();
        return go;
    }

    static void Labels(string tag, int count, GameObject parent)
    {
        // The parent's name goes in front: Labels("Sol1", 10, p) with p named Sol gives "Sol Sol1
        // 01" to "Sol Sol1 10".
        string owner = parent == null ? string.Empty : parent.name + " ";
        for (int i = 1; i <= count; i++) Label(tag, owner + tag + " " + i.ToString("D2"), parent);
    }

    static void Wire(string name, Action handler)
    {
        // Assignment replaces any handler set before; it does not add to it.
        GameObject.Find(name).GetComponent<Scrollbar>().onValueChanged = handler;
    }
}
