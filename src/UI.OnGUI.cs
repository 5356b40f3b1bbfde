/*
 * Runs on every GUI pass to keep the uGUI screens in step with the game state. It relabels tagged
 * buttons and menus from L.w[lngN, row, slot], sets the IMGUI skin, and then, keyed on the window
 * value disp, fills the open window and the right-hand block; the crit.dr tab draws its ring chart
 * through IMGUI. A window is shown by calling onWndDisable and then activating the target before
 * its labels are found by name. Most report blocks call GetRepPers, GetRepIndus, GetDolya or
 * w.GetRaiting just before reading the shared output grid, so each block reads only what its own
 * call left there. In the single and multi phases the sebes value and the money figure sr are
 * recomputed from the pending decisions, and running past the credit lines can switch disp to the
 * ewxz, ml or dead windows, with the interrupted window kept in nextdisp.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class UI : Prime31.MonoBehaviourGUI
{
    /// <summary>
    /// Unity can call OnGUI several times per frame, once for each GUI event, so every statement
    /// below runs repeatedly; one-shot effects such as sounds, rating updates and the credit
    /// warning are held back by last_sound_disp, trueend, bexz and deadw. GameObject.Find and
    /// FindGameObjectsWithTag return only active objects, so a label is found only while its window
    /// is active. A name that is not found makes the GetComponent call after it throw.
    /// </summary>
    private void OnGUI()
    {
        // Relabelling of fixed buttons and menus happens only once mtest.L.w is set and classch is
        // true; otherwise the whole block is skipped and the labels keep whatever text they had.
        if (mtest.L.w != null&&classch)
        {
            // Every object carrying the tag gets the same cell of L.w. Each must have a Text
            // component, because GetComponent returns null otherwise and the assignment throws.
            // The tags that follow repeat this pattern, each with its own row and slot.
            if (GameObject.FindGameObjectsWithTag("btn_send").Length > 0)
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("btn_send"))
                {
                    go.GetComponent<Text>().text = L.w[lngN, 48, 0];
                }

            }
            if (GameObject.FindGameObjectsWithTag("btn_close").Length > 0)
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("btn_close"))
                {
                    go.GetComponent<Text>().text = L.w[lngN, 48, 1];
                }

            }
            if (GameObject.FindGameObjectsWithTag("btn_cancel").Length > 0)
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("btn_cancel"))
                {
                    go.GetComponent<Text>().text = L.w[lngN, 49, 0];
                }

            }
            if (GameObject.FindGameObjectsWithTag("btn_chp").Length > 0)
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("btn_chp"))
                {
                    go.GetComponent<Text>().text = L.w[lngN, 49, 1];
                }

            }
            if (GameObject.FindGameObjectsWithTag("btn_svsr").Length > 0)
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("btn_svsr"))
                {
                    go.GetComponent<Text>().text = L.w[lngN, 49, 2];
                }

            }
            if (GameObject.FindGameObjectsWithTag("btn_sol").Length > 0)
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("btn_sol"))
                {
                    go.GetComponent<Text>().text = L.w[lngN, 49, 3];
                }

            }
            if (GameObject.FindGameObjectsWithTag("btn_vir").Length > 0)
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("btn_vir"))
                {
                    go.GetComponent<Text>().text = L.w[lngN, 49, 4];
                }

            }
            if (GameObject.FindGameObjectsWithTag("btn_price").Length > 0)
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("btn_price"))
                {
                    go.GetComponent<Text>().text = L.w[lngN, 49, 5];
                }

            }
            if (GameObject.FindGameObjectsWithTag("btn_np").Length > 0)
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("btn_np"))
                {
                    go.GetComponent<Text>().text = L.w[lngN, 49, 6];
                }

            }
            if (GameObject.FindGameObjectsWithTag("btn_dolya").Length > 0)
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("btn_dolya"))
                {
                    go.GetComponent<Text>().text = L.w[lngN, 49, 7];
                }

            }
            if (GameObject.FindGameObjectsWithTag("btn_raiting").Length > 0)
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("btn_raiting"))
                {
                    go.GetComponent<Text>().text = L.w[lngN, 49, 8];
                }

            }
            if (GameObject.FindGameObjectsWithTag("btn_send_sol").Length > 0)
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("btn_send_sol"))
                {
                    go.GetComponent<Text>().text = L.w[lngN, 49, 9];
                }

            }
            if (GameObject.FindGameObjectsWithTag("btn_multi_repeat").Length > 0)
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("btn_multi_repeat"))
                {
                    // This tag takes slot 8 of row 48, and btn_back_multi below takes slot 10 of
                    // row 32, outside the run of row 49 slots used by the tags before them.
                    go.GetComponent<Text>().text = L.w[lngN, 48 ,8];
                }

            }
            if (GameObject.FindGameObjectsWithTag("btn_back_multi").Length > 0)
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("btn_back_multi"))
                {
                    go.GetComponent<Text>().text = L.w[lngN, 32, 10];
                }

            }
          
            // Menu labels are filled by position. z counts through the name-sorted menu1 objects
            // and picks slot z of row 32, so the first object gets slot 0 and the second slot 1.
            // The fourth object, at z 3, is then set to slot 3 when PlayGameServices reports no
            // signed-in user and to slot 9 when a user is signed in.
            int z = 0;
            if (GameObject.FindGameObjectsWithTag("menu1").Length > 0)
            {
                GameObject[] fn = GameObject.FindGameObjectsWithTag("menu1");
                // FindGameObjectsWithTag gives no dependable order, so sorting by name ties each
                // label to a fixed slot. The sort compares strings, so an object named item10
                // comes before item2.
                foreach (GameObject gob in fn.OrderBy(go => go.name).ToArray ())
                {
                    gob.GetComponent<Text>().text = L.w[lngN, 32, z];
                    if (z == 3)
                    {
                        if (!PlayGameServices.isSignedIn())
                        {
                            gob.GetComponent<Text>().text = L.w[lngN, 32, 3];
                        }
                        else
                        {
                            gob.GetComponent<Text>().text = L.w[lngN, 32, 9];
                        }
                    }
                        z ++;
                }
            }

            // menu2 continues in the same row 32 from slot 6, so its first sorted object gets slot
            // 6 and its second slot 7, while menu1 starts at slot 0.
            z = 6;
            if (GameObject.FindGameObjectsWithTag("menu2").Length > 0)
            {
                GameObject[] fn = GameObject.FindGameObjectsWithTag("menu2");

                foreach (GameObject gob in fn.OrderBy(go => go.name).ToArray())
                {
                    gob.GetComponent<Text>().text = L.w[lngN, 32, z];
                    z ++;
                }
            }
        }
        // The IMGUI skin is set again on every pass, so these values hold for any IMGUI drawing
        // later in the same pass, such as the ring chart and legend boxes.
        slider = GUI.skin.horizontalScrollbar;
        sliderThumb = GUI.skin.horizontalScrollbarThumb;
        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        GUI.skin.button.fixedWidth = 150f;
        GUI.skin.label.normal.textColor = new Color(155 / 255f, 155 / 255f, 155 / 255f);
        // fontSize and Screen.height are both ints, so this is integer division before the
        // doubling. With a height of 1080 and fz 50 the size is 21 × 2 = 42, not 43.2, and fz must
        // be nonzero.
        GUI.skin.label.fontSize = Screen.height / fz * 2;
        GUI.skin.textArea.alignment = TextAnchor.UpperLeft;
        // The division is still integer and the float factor applies afterwards: 1080 / 50 gives
        // 21, then 21 × 1.1 = 23.1, which the cast cuts to 23.
        GUI.skin.window.fontSize = (int)(Screen.height / fz*1.1f);

        // A queued window is dropped from nextdisp once it has become the one on screen, so
        // nextdisp holds only a window that is still waiting.
        if (nextdisp == disp)
        {
            nextdisp = dis.no;
        }

            if (disp == dis.startgame)
        {        
          // Each window block follows the same order: onWndDisable first, then the target window
          // is activated, and only then are its labels found by name, because Find would not see
          // them while the window is inactive.
          onWndDisable(fase,disp);
            wnd0.SetActive(true);
            GameObject.Find("ttl_wnd0").GetComponent<Text>().text =  L.w[lngN, 1, 0 ];
            GameObject.Find("wnd0_txt2").GetComponent<Text>().text = string.Empty;
            GameObject.Find("wnd0_txt").GetComponent<Text>().text = L.w[lngN, 2, 0];
        }
    
        if (disp == dis.news)
        {
            // The slide sound plays once on entering the news window rather than on every pass,
            // because last_sound_disp records that it has played. It is skipped in the first
            // period. PlayerPrefs.GetInt returns 0 for a missing key, so the sound is on until Snd
            // is stored as nonzero.
            if ( PlayerPrefs.GetInt("Snd") == 0 && last_sound_disp != dis.news &&  activeperiod > 1 )
            {
                click_slide2.GetComponent<AudioSource>().Play();
                last_sound_disp = dis.news;
            }
            // ShowNews runs only while shownews[activeperiod] is false. This block does not set
            // that flag itself, and the right-hand news block further down repeats the same guard.
            if (!shownews[activeperiod])
            {
                 ShowNews();
            }
            onWndDisable(fase, disp);
            wnd0.SetActive(true);
            // The news title and text run one ahead of nnum: with nnum 0 the title ends in 1 and
            // the text is news[1], trimmed of surrounding whitespace.
            GameObject.Find("ttl_wnd0").GetComponent<Text>().text = L.w[lngN,3,0]+(nnum+1);
            GameObject.Find("wnd0_txt").GetComponent<Text>().text = news[nnum + 1].Trim();
        
            GameObject.Find("wnd0_txt2").GetComponent<Text>().text = string.Empty;
        }
    
        if (disp == dis.chistpribil)
        {
            onWndDisable(fase, disp);
            wnd0.SetActive(true);
            // The chistpribil report uses nnum unchanged, both in its title and as the index into
            // repz.
            GameObject.Find("ttl_wnd0").GetComponent<Text>().text = L.w[lngN, 4, 0] + nnum + L.w[lngN, 4, 1];
            GameObject.Find("wnd0_txt").GetComponent<Text>().text = repz[nnum];
        
            GameObject.Find("wnd0_txt2").GetComponent<Text>().text = string.Empty;
        }
    
    
        if (disp == dis.proiz)
        {
            // Setting cb1.c here, and in the other decision windows, picks the camera value that
            // goes with the open window on every pass.
            cb1.c = CameraBehaviors1.cam.proiz1;
            onWndDisable(fase, disp);
            wndProiz.SetActive(true);
            GameObject.Find("ttl_wnd_proiz").GetComponent<Text>().text = L.w[lngN, 6, 5];
            GameObject.Find("ProizScrlRght").GetComponent<Text>().text = Mathf.Floor(GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.moshsled)+L.w[lngN,5,0];
            // The slider shows proiz as a fraction of the previous period's moshsled: proiz 600
            // against moshsled 1000 gives 0.6.
            GameObject.Find("ProizScrollbar").GetComponent<Scrollbar>().value = proiz/ GD.Gamez._Period[activeperiod-1]._Firm[nfirm]._Rep_pers.moshsled; 
            GameObject.Find("ProizTXT").GetComponent<Text>().text = Mathf.Floor(proiz)+" шт.";
            // The text mixes periods. The two capacity figures come from the previous period's
            // moshsled (80 % of it and all of it), while sebes comes from the period being
            // decided. With moshsled 1000, sebes 15.4 and proiz 600 it shows 800, 1000, 15 and
            // 9,240, the last being the floor of 15.4 × 600.
            GameObject.Find("Proiztext").GetComponent<Text>().text = 
                L.w[lngN, 6, 0] +
                 Mathf.Floor(GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.moshsled*0.8f).ToString("n0") +
                 L.w[lngN, 6, 1] +
                 Mathf.Floor(GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.moshsled)  +
                 L.w[lngN, 6, 2] +
                 Mathf.Floor(GD.Gamez._Period[activeperiod]._Firm[nfirm]._Rep_pers.sebes) +
                 L.w[lngN, 6, 3] +
                 Mathf.Floor(GD.Gamez._Period[activeperiod]._Firm[nfirm]._Rep_pers.sebes*proiz).ToString("n0")+
                 L.w[lngN, 6, 4];
        }
    
        if (disp == dis.mark)
        {
            cb1.c = CameraBehaviors1.cam.mark;
            onWndDisable(fase, disp);
            wndMark.SetActive(true);
            // The mark, invest and nir windows all label their rows through the shared tag
            // 5wnd_txt, each starting at its own slot of row 38 (11, 23 and 18). Because
            // FindGameObjectsWithTag skips inactive objects, only the rows of the window just
            // activated are found and renamed.
            int rj = 11;
            foreach (GameObject go in GameObject.FindGameObjectsWithTag("5wnd_txt").OrderBy(go => go.name).ToArray())
            {
                go.GetComponent<Text>().text = L.w[lngN, 38, rj];
                
                    rj++;
            }
            GameObject.Find("ttl_wnd_mark").GetComponent<Text>().text = L.w[lngN, 7, 0];
            // float.TryParse sets outz to 0 when mark is not a number, so a blank or malformed
            // entry puts the slider at its left end, while the text still shows the raw string
            // followed by $.
            float.TryParse(mark, out outz);
            // The slider spans 0 to 20000, so an entry of 5000 gives 0.25.
            GameObject.Find("MarkScrollbar").GetComponent<Scrollbar>().value = outz / 20000; 
            GameObject.Find("MarkTXT").GetComponent<Text>().text = mark+"$";
        }
    
        if (disp == dis.invest)
        {
            cb1.c = CameraBehaviors1.cam.invest;
            onWndDisable(fase, disp);
            wndInvest.SetActive(true); int rj = 23;
            foreach (GameObject go in GameObject.FindGameObjectsWithTag("5wnd_txt").OrderBy(go => go.name).ToArray())
            {
                go.GetComponent<Text>().text = L.w[lngN, 38, rj];
                
                    rj++;
            }
            GameObject.Find("ttl_wnd_invest").GetComponent<Text>().text = L.w[lngN, 8, 0];
            // The invest window works like the mark window: the same 20000 slider span and the
            // same fallback to 0 for text that does not parse.
            float.TryParse(invest, out outz);
            GameObject.Find("InvestScrollbar").GetComponent<Scrollbar>().value = outz / 20000  ; 
            GameObject.Find("InvestTXT").GetComponent<Text>().text = invest+"$";
        }
    
        if (disp == dis.nir)
        {
            cb1.c = CameraBehaviors1.cam.nir;
            onWndDisable(fase, disp);
            wndNir.SetActive(true); int rj = 18;
            foreach (GameObject go in GameObject.FindGameObjectsWithTag("5wnd_txt").OrderBy(go => go.name).ToArray())
            {
                go.GetComponent<Text>().text = L.w[lngN, 38, rj];
                
                    rj++;
            }
            GameObject.Find("ttl_wnd_nir").GetComponent<Text>().text = L.w[lngN, 9, 0];
            float.TryParse(nir, out outz);
            // The nir slider uses the same 20000 span, so 20000 or more fills it.
            GameObject.Find("NirScrollbar").GetComponent<Scrollbar>().value = outz / 20000  ;
            GameObject.Find("NirTXT").GetComponent<Text>().text =  nir +"$";
        }
    
        if (disp == dis.price)
        {
            cb1.c = CameraBehaviors1.cam.price;
            onWndDisable(fase, disp);
            wndPrice.SetActive(true);
            GameObject.Find("ttl_wnd_price").GetComponent<Text>().text = L.w[lngN, 10, 0];
            float.TryParse(price, out outz);
            // Price uses a much narrower slider span of 200, so a price of 50 gives 0.25; this
            // matches the 5 to 200 range the estimate below accepts.
            GameObject.Find("PriceScrollbar").GetComponent<Scrollbar>().value = outz / 200;
                GameObject.Find("PriceTXT").GetComponent<Text>().text = price+"$";
            // The fixed part of the text shows the floored sebes of the period being decided and
            // pr1. The estimate lines below are appended with +=, and because the whole text is
            // reassigned here on every pass, those lines do not pile up from one pass to the next.
            GameObject.Find("Pricetext").GetComponent<Text>().text =
                L.w[lngN, 10, 1] +
                Mathf.Floor(GD.Gamez._Period[activeperiod]._Firm[nfirm]._Rep_pers.sebes)+
                L.w[lngN, 10, 2] +
                pr1 +
                 "$.\n";
            // The estimate is offered only while sr stays above minus bank_ex_predel. With
            // bank_ex_predel 5000, an sr of −4999 still gets it and −5000 gets the message at slot
            // 6. sr is recomputed only in the play-phase block near the end, so this test uses the
            // value left by the previous pass.
            if (sr > -GD.Gamez._Period[activeperiod]._Rep_indus.bank_ex_predel )
            {
                // The parse is repeated so its success can gate the estimate. A price that does
                // not parse, or lies outside 5 to 200 inclusive, gets the message at slot 5
                // instead.
                if (float.TryParse(price, out outz) && outz >= 5 && outz <= 200)
                {
                    // Revenue is price times proiz, floored: a price of 30 and proiz 600 give
                    // 18000.
                    float vir = Mathf.Floor(outz * proiz);
                    float bankz = 0;
                    // Interest estimate. Drawing extended credit (exz past the ordinary line): the
                    // extended rate on exz plus the full ordinary line at bank_st + 1%, divided by 4.
                    // In funds: only the used part of the line is charged. For example, predel
                    // 10000, sr 4000, bank_st 10 gives 6000 × 0.11 / 4 = 165.
                    if (exz > 0)
                    {
                        bankz = exz*GD.Gamez._Period[activeperiod]._Rep_indus.bank_st_ex/400+GD.Gamez._Period[activeperiod]._Rep_indus.bank_predel* (GD.Gamez._Period[activeperiod]._Rep_indus.bank_st/100+0.01f)/4;
                    }
                    else
                    {
                        bankz = (GD.Gamez._Period[activeperiod]._Rep_indus.bank_predel - sr) * (GD.Gamez._Period[activeperiod]._Rep_indus.bank_st/100+0.01f) / 4;
                    }
                    GameObject.Find("Pricetext").GetComponent<Text>().text += 
                        L.w[lngN, 10, 3] +
                         vir.ToString("n0") +
                        "$ \n";
                    rect.y += rect.height + Screen.height * 0.01f;
                    // The costs taken off revenue are proiz times the floored sebes, the mark and
                    // nir amounts already stored in FirmData for this period, 5 % of the previous
                    // period's moshsl, and bankz. Continuing the example with sebes 15.4, mark
                    // 2000, nir 1000, moshsl 10000 and bankz 165: 18000 − (9000 + 2000 + 1000 +
                    // 500 + 165) = 5335.
                    vir -= proiz * Mathf.Floor(GD.Gamez._Period[activeperiod]._Firm[nfirm]._Rep_pers.sebes) +GD.Gamez._Period[activeperiod]._Firm[nfirm]._FirmData.mark+ GD.Gamez._Period[activeperiod]._Firm[nfirm]._FirmData.nir + GD.Gamez._Period[activeperiod-1]._Firm[nfirm]._Rep_pers.moshsl*0.05f+bankz;
                    // Tax is (nalog_st + 1) percent divided by 4, applied to the pre-tax result.
                    // With nalog_st 20 the example pays 5335 × 21 / 400 ≈ 280.09, leaving 5054.91,
                    // which is shown floored as 5,054.
                    float nalog = vir * (GD.Gamez._Period[activeperiod]._Rep_indus.nalog_st + 1f) / 400;
                    // A negative result gives a negative tax, which is cut to 0 so that the tax
                    // step never makes a loss smaller.
                    if (nalog < 0)
                    {
                        nalog = 0;
                    }
                    vir -= nalog;
                    GameObject.Find("Pricetext").GetComponent<Text>().text +=
                        L.w[lngN, 10, 4] +
                        Mathf.Floor(vir).ToString("n0") +
                        "$ \n";
                }
                else
                {
                    GameObject.Find("Pricetext").GetComponent<Text>().text +=
                        L.w[lngN, 10, 5]; 
                }
            }
            else
            {
                GameObject.Find("Pricetext").GetComponent<Text>().text +=
                   L.w[lngN, 10, 6];
            }
        }
    
        if (disp == dis.rep_indus)
        {
            // The industry report calls w.InitStyle and GetRepIndus for nperiod on every pass, so
            // the tabs below read output as GetRepIndus left it, except the crit.dr tab, which
            // calls GetDolya first.
            w.InitStyle();
            GetRepIndus(nperiod);
            cb1.c = CameraBehaviors1.cam.indus;
            onWndDisable(fase, disp);
            wndIndus.SetActive(true);
            GameObject.Find("ttl_rep_indus").GetComponent<Text>().text = L.w[lngN, 10, 7] +nperiod+ ".";
            // The back button is off at period 0 and the forward button off at activeperiod − 1,
            // which limits browsing to periods 0 through activeperiod − 1.
            if(nperiod == 0)
            {
                GameObject.Find("btn_indus_pback").GetComponent<Button>().interactable = false;
            }
            else
            {
                GameObject.Find("btn_indus_pback").GetComponent<Button>().interactable = true;
            }
            if (nperiod == activeperiod -1)
            {
                GameObject.Find("btn_indus_pfw").GetComponent<Button>().interactable = false;
            }
            else
            {
                GameObject.Find("btn_indus_pfw").GetComponent<Button>().interactable = true;
            }
            // On the first visit nperiod is moved to activeperiod − 1 and StartSet is set. The
            // report and buttons above have already used the old nperiod in this pass, so the new
            // value takes effect from the next pass.
            if (!StartSet)
            {
                nperiod = activeperiod - 1;
                StartSet = true;
            }
            float te = 0;

            // The layout rectangles are rebuilt from the screen size on every pass. At 1920 ×
            // 1080, wndBig is 134.4, 108, 1632 by 756, and rect ends at x 81.6 and y 173.88 (15 %
            // plus 8 % of 756), with width 816 and height 52.92; the assignments that follow
            // replace the height taken from wndSmall.
            wndBig = new Rect(Screen.width * 0.07f, Screen.height * 0.1f, Screen.width * 0.85f, Screen.height * 0.7f);
            rect = new Rect(wndBig.width * 0.05f, wndBig.height * 0.15f, wndBig.width * 0.14f, wndSmall.height * 0.15f);
            rect.x = wndBig.width * 0.05f;
            rect.y += wndBig.height * 0.08f;
            rect.width = wndBig.width * 0.5f;
            rect.height = wndBig.height * 0.07f;
            w.sm_label.alignment = TextAnchor.MiddleLeft;
            w.sm_label.normal.textColor = Color.white;
            w.sm_label.font = Resources.Load("sserifer") as Font;
            // Integer division again: 1080 / 20 gives a font size of 54.
            w.sm_label.fontSize = Screen.height / 20;
            // Each criterion branch below shows its own panels and lit tab sprite, and every tab
            // that does not match cr gets the plain sprite, so after a pass only the tab for cr is
            // lit. crit.price is the only tab that shows indPanel1.
            if (cr == crit.price)
            {
                indPanel2.SetActive(false);
                indPanel1.SetActive(true);
                indPanel3.SetActive(false);
                GameObject.Find("btn_indus2").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_vkladka_on");
                GameObject.Find("subttl_rep_indus").GetComponent<Text>().text = L.w[lngN, 49, 5];

                // te becomes the largest parsed value in output row 1 over columns 1 up to the
                // firm count of period 0; column c belongs to firm c − 1, and column 0 is skipped.
                // float.Parse throws on text that is not a number, so these cells must hold plain
                // numbers without a currency sign.
                for  (int i = 1; i < GD.Gamez._Period[0]._Firm.Length + 1; i++)
                {
                    if (float.Parse( output[1, i]) > te)
                    {
                        te = float.Parse(output[1, i]);
                    }
                }
                int gf = 1;
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("ind_col").OrderBy(go => go.name).ToArray())
                {
                    // These are vertical bars: each ind_col's top edge is pulled down by the part
                    // of half the screen height that its value falls short of te. With te 50 on a
                    // 1080-high screen, a value of 25 gives (1 − 0.5) × 540 = 270 pixels down, and
                    // the largest value keeps full height.
                    float tre = (1- float.Parse(output[1, gf]) / te) * Screen.height * 0.5f;
                    go.GetComponent<RectTransform>().offsetMax = new Vector2(-0.55f, -tre);
                    gf++;
                }
                gf = 1;
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("ind_txt").OrderBy(go => go.name).ToArray())
                {
                    // Name labels are turned 90 degrees and given a fixed box of ±10 % of screen
                    // width and ±17 % of screen height around their anchors. gf starts at 1, so
                    // label k names firm k − 1, the same firm as the output column its bar reads.
                    go.transform.eulerAngles = new Vector3(0, 0, 90);

                    go.GetComponent<RectTransform>().offsetMax = new Vector2((int)(Screen.width * 0.1f), -(int)(Screen.height * 0.17f));
                    go.GetComponent<RectTransform>().offsetMin = new Vector2(-(int)(Screen.width * 0.1f), (int)(Screen.height * 0.17f));
                    go.GetComponent<Text>().text = GD.Gamez._Period[0]._Firm[gf - 1].usrdata.name;
                    gf++;
                }
                gf = 1;
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("ind_price").OrderBy(go => go.name).ToArray())
                {
                    // Price tags are switched on for this tab, and each sorted ind_price object
                    // shows one value of output row 1 followed by $.
                    go.GetComponent<Image>().enabled = true;
                    go.GetComponentInChildren<Text>().enabled = true;
                    go.GetComponentInChildren<Text>().text = output[1, gf] + "$";
                    gf++;
                }
            }
            else
            {
                GameObject.Find("btn_indus2").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_vkladka");
            }

            // te still holds the price maximum, so it is cleared before the next tab takes its
            // own.
            te = 0;
            // The revenue, chist_prib and nakprib tabs share one layout: name labels from
            // ind_dolya, horizontal bars scaled against the row maximum te, and value labels from
            // ind_txt. This tab reads output row 2 for its bars.
            if (cr == crit.vir)
            {
                indPanel2.SetActive(false);
                indPanel1.SetActive(false);
                indPanel3.SetActive(true);
                GameObject.Find("btn_indus1").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_vkladka_on");
                GameObject.Find("subttl_rep_indus").GetComponent<Text>().text = L.w[lngN, 49, 4];
                for (int i = 1; i < GD.Gamez._Period[0]._Firm.Length + 1; i++)
                {
                    if (float.Parse(output[2, i]) > te)
                    {
                        te = float.Parse(output[2, i]);
                    }
                }
                int nki = 1;
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("ind_dolya").OrderBy(go => go.name).ToArray())
                {

                    go.GetComponent<Text>().text = GD.Gamez._Period[0]._Firm[nki-1].usrdata.name;
                    nki++;
                }
                nki = 1;

                foreach (GameObject go in GameObject.FindGameObjectsWithTag("ind_col").OrderBy(go => go.name).ToArray())
                {
                    float tre;
                    // These bars shrink from the right by up to half the screen width. At 1920
                    // wide, a value equal to te gives 0, half of te gives 480, and a value of 0 or
                    // below is pinned to 960, so a negative value never gives a longer cut than an
                    // empty bar and te is never divided into when all values are at or below 0.
                    if (float.Parse(output[2, nki]) > 0)
                    {
                        tre = (1 - float.Parse(output[2, nki]) / te) * Screen.width * 0.5f;
                    }
                    else
                    {
                        tre = Screen.width * 0.5f;
                    }
                    go.GetComponent<RectTransform>().offsetMax = new Vector2(-tre, 0);
                    go.GetComponent<RectTransform>().offsetMin = new Vector2(-0.56f, 0);
                    nki++;
                }
                nki = 1;
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("ind_txt").OrderBy(go => go.name).ToArray())
                {
                    // The value text comes straight from _Rep_pers.viruchka of nperiod, not from
                    // output row 2, formatted with group separators and no decimals.
                    go.GetComponent<Text>().text = GD.Gamez._Period[nperiod]._Firm[nki - 1]._Rep_pers.viruchka.ToString("n0") + "$";
                    nki++;
                }
            }
            else
            {
                GameObject.Find("btn_indus1").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_vkladka");
            }
            // This tab uses the same layout with output row 3 for the bars and chist_prib for the
            // text. te was cleared before the revenue tab and not again here, but cr matches only
            // one branch, so te is still 0 whenever this one runs.
            if (cr == crit.ch)
            {
                indPanel2.SetActive(false);
                indPanel1.SetActive(false);
                indPanel3.SetActive(true);
                GameObject.Find("btn_indus3").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_vkladka_on");
                GameObject.Find("subttl_rep_indus").GetComponent<Text>().text = L.w[lngN, 49, 1];
                for (int i = 1; i < GD.Gamez._Period[0]._Firm.Length + 1; i++)
                {
                    if (float.Parse(output[3, i]) > te)
                    {
                        te = float.Parse(output[3, i]);
                    }
                }
                int nki = 1;
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("ind_dolya").OrderBy(go => go.name).ToArray())
                {

                    go.GetComponent<Text>().text = GD.Gamez._Period[0]._Firm[nki - 1].usrdata.name;
                    nki++;
                }
                nki = 1;
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("ind_col").OrderBy(go => go.name).ToArray())
                {
                    float tre;
                    if (float.Parse(output[3, nki]) > 0)
                    {
                        tre = (1 - float.Parse(output[3, nki]) / te) * Screen.width * 0.5f;
                    }
                    else
                    {
                        tre = Screen.width * 0.5f;
                    }
                    go.GetComponent<RectTransform>().offsetMax = new Vector2(-tre, 0);
                    go.GetComponent<RectTransform>().offsetMin = new Vector2(-0.56f, 0);
                    nki++;
                }
                nki = 1;
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("ind_txt").OrderBy(go => go.name).ToArray())
                {
                    go.GetComponent<Text>().text = GD.Gamez._Period[nperiod]._Firm[nki - 1]._Rep_pers.chist_prib.ToString("n0") + "$";
                    nki++;
                }
            }
            else
            {
                GameObject.Find("btn_indus3").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_vkladka");
            }
            // This tab uses the same layout with output row 4 and nakprib, and clears te again
            // before its scan.
            if (cr == crit.np)
            {
                indPanel2.SetActive(false);
                indPanel1.SetActive(false);
                indPanel3.SetActive(true);
                GameObject.Find("subttl_rep_indus").GetComponent<Text>().text = L.w[lngN, 48, 2];
                GameObject.Find("btn_indus4").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_vkladka_on");
               
                te = 0;
                    rect.y += wndBig.height * 0.03f;
                for (int i = 1; i < GD.Gamez._Period[0]._Firm.Length + 1; i++)
                {
                    if (float.Parse(output[4, i]) > te)
                    {
                        te = float.Parse(output[4, i]);
                    }
                }
                int nki = 1;
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("ind_dolya").OrderBy(go => go.name).ToArray())
                {

                    go.GetComponent<Text>().text = GD.Gamez._Period[0]._Firm[nki - 1].usrdata.name;
                    nki++;
                }

                nki = 1;

                foreach (GameObject go in GameObject.FindGameObjectsWithTag("ind_col").OrderBy(go => go.name).ToArray())
                {
                    float tre;
                    if(float.Parse(output[4, nki]) > 0)
                    {
                        tre = (1 - float.Parse(output[4, nki]) / te) * Screen.width * 0.5f;
                    }
                    else
                    {
                        tre = Screen.width * 0.5f;
                    }
                 
                    go.GetComponent<RectTransform>().offsetMax = new Vector2(-tre, 0);
                    go.GetComponent<RectTransform>().offsetMin = new Vector2(-0.56f, 0);
                    nki++;
                }
                nki = 1;
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("ind_txt").OrderBy(go => go.name).ToArray())
                {
                    go.GetComponent<Text>().text = GD.Gamez._Period[nperiod]._Firm[nki - 1]._Rep_pers.nakprib.ToString("n0") + "$";
                    nki++;
                }
                
            }
            else
            {
                GameObject.Find("btn_indus4").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_vkladka");
            }
            // wndBig is widened to 1.2 times the screen width and the full height before the share
            // chart, whose centre is half of wndBig: at 1920 × 1080 that is x 1152, y 540. The
            // field keeps this size after the report is drawn.
            wndBig = new Rect(Screen.width * 0.07f, Screen.height * 0.1f, Screen.width * 1.2f, Screen.height * 1f);
            if (cr == crit.dr)
            {
                indPanel1.SetActive(false);
                indPanel2.SetActive(true);
                indPanel3.SetActive(false);
                GameObject.Find("dolya_txt").GetComponent<Text>().enabled = true;
                // indPanel1 has just been deactivated, so this branch is taken whenever crit.dr is
                // chosen.
                if (!indPanel1.activeSelf)
                {
                    GameObject.Find("subttl_rep_indus").GetComponent<Text>().text = L.w[lngN, 49, 7];
                    te = 0;
                    rect.y += wndBig.height * 0.03f;
                    GameObject.Find("btn_indus5").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_vkladka_on");
                    for (int i = 1; i < GD.Gamez._Period[0]._Firm.Length + 1; i++)
                    {
                        if (float.Parse(output[5, i]) > te)
                        {
                            te = float.Parse(output[5, i]);
                        }
                    }

                    rect.y = rect.y + rect.height * 0.8f;
                    // GetDolya runs after the row 5 maximum is taken. From here on output is read
                    // with one row per firm: output[j, 0] is a label and output[j, 1] a
                    // percentage, for the chart, the ind_dolya labels and their legend.
                    GetDolya(nperiod);

                    // The ring chart is drawn with IMGUI DrawTexture as dots on concentric
                    // circles. stage 4 turns a percentage into a dot count, so 100 % fills the 400
                    // dots of one ring: shares of 50, 30 and 20 give dots 0–199 to the first firm,
                    // 200–319 to the second and 320–399 to the third.
                    float angl = 0;
                    int stage = 4;
                    radius = sz / 2;
                    // The dots are drawn when the opl key reads 0, which is also its value when
                    // the key is missing; otherwise the stored screenShot texture is drawn in
                    // their place.
                    if (PlayerPrefs.GetInt("opl") == 0)
                    {
                        // dolya_load_time records when dot drawing first began; the other branch
                        // prints the elapsed time once and sets it back to 0.
                        if (dolya_load_time == 0)
                        {
                            dolya_load_time = Time.time;
                        }
                        // The empty catch silently ends drawing for this pass on any exception,
                        // for example when float.Parse meets a cell that is null or not a number;
                        // dots issued before that point are kept.
                        try {
                            while (radius > 0)
                            {
                                float stgn = 0;
                                // Each ring has 400 dots with an angle step of π/200, which covers
                                // exactly one full turn, and the angle is reset after each ring so
                                // all rings start at the same point. The loop runs on every GUI
                                // pass, but only the repaint pass shows the dots.
                                for (int i = 0; i < 400; i++)
                                {
                                    angl += Mathf.PI / 4 / 50;
                                    float x = radius * Mathf.Cos(angl);
                                    float y = radius * Mathf.Sin(angl);
                                    w.circle_st.fixedWidth = Screen.width * 0.02f;
                                    w.circle_st.fixedHeight = Screen.height * 0.02f;
                                    int tsk = -1;
                                    float tsg = 0;
                                    // The firm for dot i is found by walking cumulative dot
                                    // counts, stopping at the first firm whose range holds i or
                                    // after 8 firms. With the 50/30/20 split, dot 250 fails the
                                    // first range (250 ≥ 200) and then falls in the second, since
                                    // 250 − 200 < 120. Dots past the sum of all shares keep tsk −1
                                    // and are not drawn.
                                    for (int j = 0; (tsk == -1 && j < 8); j++)
                                    {
                                        if (i - tsg < float.Parse(output[j, 1]) * stage)
                                        {
                                            tsk = j;
                                        }
                                        tsg += float.Parse(output[j, 1]) * stage;
                                    }
                                    if (tsk >= 0)
                                    {
                                        GUI.DrawTexture(new Rect(x + 0.5f * wndBig.width, y + 0.5f * wndBig.height, w.circle_st.fixedWidth, w.circle_st.fixedHeight), w.clr2[tsk].normal.background, ScaleMode.StretchToFill, true, 0);
                                        // stgn marks the first dot of each firm's run on a ring by
                                        // drawing clr2[8] over it, then waits for the next firm.
                                        // Every ring starts at the same angle with the same split,
                                        // so these marks line up into radial boundary lines. After
                                        // firm 7, stgn wraps to 0.
                                        if (stgn == tsk)
                                        {
                                            GUI.DrawTexture(new Rect(x + 0.5f * wndBig.width, y + 0.5f * wndBig.height, w.circle_st.fixedWidth, w.circle_st.fixedHeight), w.clr2[8].normal.background, ScaleMode.StretchToFill, true, 0);
                                            if (stgn < 7)
                                            {
                                                stgn = tsk + 1;
                                            }
                                            else
                                            {
                                                stgn = 0;
                                            }
                                        }
                                    }
                                }
                                // Rings step inward by 1.2 % of the screen width until radius
                                // reaches 0 or below. At 1920 wide the step is 23.04, so a start
                                // radius of 200 (sz 400) gives 9 rings and 3600 DrawTexture calls
                                // per pass.
                                radius -= Screen.width * 0.012f;
                                angl = 0;
                            }
                        }
                        catch{
                        }
                        // When the op2 key reads 0, the key op is written as 1.
                        if (PlayerPrefs.GetInt("op2") == 0 )
                        {
                            PlayerPrefs.SetInt("op", 1);
                        }
                    }
                    else
                    {
                        // With opl nonzero, the loading image is hidden and screenShot is drawn
                        // with its top-left corner offset by radius (sz / 2) from the centre of
                        // wndBig and its size taken from the texture itself. Any exception there,
                        // such as a missing texture, is swallowed.
                        if (dolya_load_time < Time.time&& dolya_load_time >0)
                        {
                            print("dolya_load_time: " + (Time.time - dolya_load_time));
                            dolya_load_time = 0;
                        }
                        GameObject.Find("img_loading").GetComponent<Image>().enabled = false;
                        try {
                            radius = sz / 2;
                            GUI.DrawTexture(new Rect(0.5f * wndBig.width - radius, 0.5f * wndBig.height - radius, screenShot.width, screenShot.height), screenShot, ScaleMode.StretchToFill, true, 0);
                        }
                        catch{
                        }
                    }
                    // One legend box is drawn per firm of period 0, in the same clr2 style as that
                    // firm's dots. The boxes sit at 13 % of the screen width, starting at a third
                    // of wndBig's height and stepping by 6 % of it: with wndBig 1080 high they sit
                    // at 356.4, 421.2, 486 and so on.
                    rect.y = 0.33f * wndBig.height;
                    for (int i = 1; i < GD.Gamez._Period[0]._Firm.Length + 1; i++)
                    {
                        rect.x = 0.13f * Screen.width;
                        rect.width = 0.03f * wndBig.width;
                        rect.height = 0.04f * wndBig.height;
                        w.clr2[i - 1].fixedWidth = rect.width;
                        w.clr2[i - 1].fixedHeight = rect.height;
                        GUI.Box(rect, "", w.clr2[i - 1]);
                        rect.y += 0.06f * wndBig.height;
                    }
                    int nki = 1;
                    foreach (GameObject go in GameObject.FindGameObjectsWithTag("ind_dolya").OrderBy(go => go.name).ToArray())
                    {

                      // Label k shows output row k − 1 as its label followed by the share floored
                      // to a whole number, so a share of 33.7 reads 33%.
                      go.GetComponent<Text>().text = output[nki - 1, 0]+" "+ Mathf.Floor(float.Parse( output[nki - 1, 1]))+"%";
                        nki++;
                    }
                    // msg is rebuilt from scratch with four industry totals for nperiod, each
                    // floored and followed by the unit text at row 5 slot 0, and is shown in
                    // dolya_txt.
                    msg =  L.w[lngN, 10, 9] + Mathf.Floor(GD.Gamez._Period[nperiod]._Rep_indus.allzakaz) + L.w[lngN, 5, 0] + "\n";
                    msg += L.w[lngN, 11, 0] + Mathf.Floor (GD.Gamez._Period[nperiod]._Rep_indus.allproiz)+L.w[lngN, 5, 0] + "\n";
                    msg += L.w[lngN, 11, 1] +Mathf.Floor( GD.Gamez._Period[nperiod]._Rep_indus.allsklad)+L.w[lngN, 5, 0] + "\n";
                    msg += L.w[lngN, 11, 2] +Mathf.Floor( GD.Gamez._Period[nperiod]._Rep_indus.allmosh)+L.w[lngN, 5, 0];
                    GameObject.Find("dolya_txt").GetComponent<Text>().text = msg;
                }
            }
            else
            {
                GameObject.Find("btn_indus5").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_vkladka");
            }
            // The rating tab reads w.output, not this class's output, right after
            // w.GetRaiting(nperiod). Column 0 gives the names and column 1 the values, starting at
            // row 1.
            if (cr == crit.rt)
            {
                
                indPanel1.SetActive(false);
                indPanel2.SetActive(false);
                indPanel3.SetActive(true);
                GameObject.Find("btn_indus6").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_vkladka_on");
                GameObject.Find("subttl_rep_indus").GetComponent<Text>().text = L.w[lngN, 49, 8];
                rect.y = wndBig.height * 0.23f;
                w.GetRaiting(nperiod);

                int nki = 1;
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("ind_dolya").OrderBy(go => go.name).ToArray())
                {

                    go.GetComponent<Text>().text = w.output[nki, 0];
                    nki++;
                }
                nki = 1;

                foreach (GameObject go in GameObject.FindGameObjectsWithTag("ind_col").OrderBy(go => go.name).ToArray())
                {
                    float tre;
                    if (float.Parse(w.output[nki, 1]) > 0)
                    {
                        // Bars are scaled against the value in row 1 rather than a scanned
                        // maximum, so row 1's bar is full length. With row 1 at 80 and another row
                        // at 20, the second bar is cut by 0.75 of half the screen width.
                        tre = (1 - float.Parse(w.output[nki, 1]) / float.Parse(w.output[1, 1])) * Screen.width * 0.5f;
                    }
                    else
                    {
                        tre = Screen.width * 0.5f;
                    }

                    go.GetComponent<RectTransform>().offsetMax = new Vector2(-tre, 0);
                    go.GetComponent<RectTransform>().offsetMin = new Vector2(-0.56f, 0);
                    nki++;
                }
                nki = 1;
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("ind_txt").OrderBy(go => go.name).ToArray())
                {
                    go.GetComponent<Text>().text = w.output[nki, 1];
                    nki++;
                }
            }
            else
            {
                GameObject.Find("btn_indus6").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_vkladka");
            }
        }
    
    
    
        // The firm report uses crit2 tabs the way the industry report uses crit: each tab calls
        // GetRepPers(nperiod, nfirm) itself, shows its panel and lights its tab sprite, while the
        // other tabs are reset.
        if (disp == dis.rep_pers)
        {
            cb1.c = CameraBehaviors1.cam.pers;
            onWndDisable(fase, disp);
            wndPers.SetActive(true);
            GameObject.Find("ttl_rep_pers").GetComponent<Text>().text = L.w[lngN, 12, 0] + nperiod + L.w[lngN, 12, 1]+ GD.Gamez._Period[0]._Firm[nfirm].usrdata.name + ".";
            // Period navigation has the same limits as the industry report: back is off at 0 and
            // forward is off at activeperiod − 1.
            if (nperiod == 0)
            {
                GameObject.Find("btn_pers_rep_pback").GetComponent<Button>().interactable = false;
            }
            else
            {
                GameObject.Find("btn_pers_rep_pback").GetComponent<Button>().interactable = true;
            }
            if (nperiod == activeperiod - 1)
            {
                GameObject.Find("btn_pers_rep_pfw").GetComponent<Button>().interactable = false;
            }
            else
            {
                GameObject.Find("btn_pers_rep_pfw").GetComponent<Button>().interactable = true;
            }
            if (cr2 == crit2.chp)
            {
                GetRepPers(nperiod,nfirm );
                Chp.SetActive(true);
                SvSr.SetActive(false);
                Sol.SetActive(false);
                GameObject.Find("img_svsr").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/bg_pers_sv_sr");
                GameObject.Find("ttl1_rep_pers_chp").GetComponent<Text>().text = L.w[lngN, 12, 2];
                GameObject.Find("ttl2_rep_pers_chp").GetComponent<Text>().text = L.w[lngN, 12, 3];
                GameObject[] chp1 = GameObject.FindGameObjectsWithTag("Chp1");
                GameObject[] chp2 = GameObject.FindGameObjectsWithTag("Chp2");
                GameObject.Find("btn_chist").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_vkladka_on");
                // This fills two columns of twelve rows: column j of output goes to the Chp1 or
                // Chp2 objects, the k-th object getting output[k, j]. The objects are not sorted,
                // so the pairing follows the order FindGameObjectsWithTag returns, and objects
                // past the twelfth keep their old text.
                for (int j = 0; j < 2; j++)
                {
                    for (int i = 0; i < 12; i++)
                    {
                        int nki = 0;
                        if (j == 0)
                        {
                            foreach (GameObject go in chp1)
                            {
                                if (nki == i)
                                {
                                    go.GetComponent<Text>().text = output[i, j];
                                }
                                nki++;
                            }
                        }
                        else
                        {
                            foreach (GameObject go in chp2)
                            {
                                if (nki == i)
                                {
                                    go.GetComponent<Text>().text = output[i, j];
                                }
                                nki++;
                            }
                        }
                    }
                }
            }
            else
            {
                GameObject.Find("btn_chist").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_vkladka");
            }
            if (cr2 == crit2.svsr)
            {
                GetRepPers(nperiod,nfirm);
                Chp.SetActive(false);
                Sol.SetActive(false);
                SvSr.SetActive(true);
                GameObject.Find("img_svsr").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/bg_svsr");
                GameObject.Find("ttl1_rep_pers_svsr").GetComponent<Text>().text = L.w[lngN, 12, 4];
                GameObject.Find("ttl2_rep_pers_svsr").GetComponent<Text>().text = L.w[lngN, 12, 3];
                GameObject.Find("ttl3_rep_pers_svsr").GetComponent<Text>().text = L.w[lngN, 12, 3];
                GameObject.Find("ttl3_2_rep_pers_svsr").GetComponent<Text>().text = L.w[lngN, 12, 5];
                GameObject.Find("ttl3_4_rep_pers_svsr").GetComponent<Text>().text = L.w[lngN, 12, 5];
                GameObject[] acc = GameObject.FindGameObjectsWithTag("SvSr1");
                GameObject[] acc2 = GameObject.FindGameObjectsWithTag("SvSr2");
                GameObject[] acc3 = GameObject.FindGameObjectsWithTag("SvSr3");
                GameObject.Find("btn_sv_sr").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_vkladka_on");
                // Rows 2 to 13 of output columns 2, 3 and 4 go to the SvSr1, SvSr2 and SvSr3
                // objects, the k-th object receiving output[k + 2, j], again in unsorted tag
                // order.
                for (int j = 2; j < 5; j++)
                {
                    for (int i = 2; i < 14; i++)
                    {
                        // A cell reading exactly -0$ is rewritten as 0$ inside output itself, not
                        // only on screen.
                        if (output[i, j] == "-0$")
                        {
                            output[i, j] = "0$";
                        }
                        int nki = 0;
                        if (j == 2)
                        {
                            foreach (GameObject go in acc)
                            {
                                if (nki == i - 2)
                                {
                                    go.GetComponent<Text>().text = output[i, j];
                                }
                                nki++;
                            }
                        }
                        if (j == 3)
                        {
                            foreach (GameObject go in acc2)
                            {
                                if (nki == i - 2)
                                {
                                    go.GetComponent<Text>().text = output[i, j];
                                }
                                nki++;
                            }
                        }
                        if (j == 4)
                        {
                            foreach (GameObject go in acc3)
                            {
                                if (nki == i - 2)
                                {
                                    go.GetComponent<Text>().text = output[i, j];
                                }
                                nki++;
                            }
                        }
                    }
                }
            }
            else
            {
                GameObject.Find("btn_sv_sr").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_vkladka");
            }
            if (cr2 == crit2.sklad)
            {
                GetRepPers(nperiod, nfirm);
                Chp.SetActive(false);
                SvSr.SetActive(false);
                Sol.SetActive(true);
                GameObject.Find("img_svsr").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/bg_pers_rep_sol");
                GameObject.Find("ttl1_rep_pers_sol").GetComponent<Text>().text = L.w[lngN, 12, 6]+ L.w[lngN, 4, 1]+" #"+nperiod+".";
                GameObject.Find("ttl2_rep_pers_sol").GetComponent<Text>().text = L.w[lngN, 12, 8];
                GameObject[] acc = GameObject.FindGameObjectsWithTag("Sol1");
                GameObject[] acc2 = GameObject.FindGameObjectsWithTag("Sol2");
                GameObject.Find("btn_sol").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_vkladka_on");
                // Rows 24 to 33 of columns 2 and 3 go to the Sol1 and Sol2 objects, the k-th
                // object receiving output[k + 24, j].
                for (int j = 2; j < 4; j++)
                {
                    for (int i = 24; i < 34; i++)
                    {
                        int nki = 0;
                        if (j == 2)
                        {
                            foreach (GameObject go in acc)
                            {
                                if (nki == i - 24)
                                {
                                    go.GetComponent<Text>().text = output[i, j];
                                }
                                nki++;
                            }
                        }
                        else
                        {
                            foreach (GameObject go in acc2)
                            {
                                if (nki == i - 24)
                                {
                                    go.GetComponent<Text>().text = output[i, j];
                                }
                                nki++;
                            }
                        }
                    }
                }
            }
            else
            {
                GameObject.Find("btn_sol").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_vkladka");
            }
        }

        // The help window sums up the five decisions from isset: slot 1 goes with FirmData.proiz,
        // 2 with mark, 3 with invest, 4 with nir and 0 with price. An unset decision shows a
        // prompt and the plain button sprite; a set one shows its stored value for the period
        // being decided and the H sprite.
        if (disp == dis.help1)
        {
            onWndDisable(fase, disp);
            wndHelp1.SetActive(true);
            GameObject.Find("ttl_help1").GetComponent<Text>().text =L.w[lngN, 13, 0]+activeperiod
                +L.w[lngN, 13, 1];
            GameObject.Find("wndhelp1_txt1").GetComponent<Text>().text = L.w[lngN, 13, 2];
            if (!isset[1])
            {
                GameObject.Find("wndhelp1_txt2").GetComponent<Text>().text = L.w[lngN, 13, 3];
                GameObject.Find("btn_wndhelp1").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_wndhelp1");
            }
            else
            {
                GameObject.Find("wndhelp1_txt2").GetComponent<Text>().text = L.w[lngN, 13, 4]
                    + GD.Gamez._Period[activeperiod]._Firm[nfirm]._FirmData.proiz +
                    L.w[lngN, 13, 5];
                GameObject.Find("btn_wndhelp1").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_wndhelp1H");
            }
            GameObject.Find("wndhelp2_txt1").GetComponent<Text>().text = L.w[lngN, 48, 6];
            if (!isset[2])
            {
                GameObject.Find("wndhelp2_txt2").GetComponent<Text>().text = L.w[lngN, 13, 6];
                GameObject.Find("btn_wndhelp2").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_wndhelp1");
            }
            else
            {
                GameObject.Find("wndhelp2_txt2").GetComponent<Text>().text = L.w[lngN, 13, 7] + GD.Gamez._Period[activeperiod]._Firm[nfirm]._FirmData.mark +"$";
                GameObject.Find("btn_wndhelp2").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_wndhelp1H");
            }
            GameObject.Find("wndhelp4_txt1").GetComponent<Text>().text = L.w[lngN, 13, 8];
            if (!isset[3])
            {
                GameObject.Find("wndhelp4_txt2").GetComponent<Text>().text = L.w[lngN, 13, 9];
                GameObject.Find("btn_wndhelp4").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_wndhelp1");
            }
            else
            {
                GameObject.Find("wndhelp4_txt2").GetComponent<Text>().text = L.w[lngN, 14, 0] + GD.Gamez._Period[activeperiod]._Firm[nfirm]._FirmData.invest+"$";
                GameObject.Find("btn_wndhelp4").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_wndhelp1H");
            }
            GameObject.Find("wndhelp3_txt1").GetComponent<Text>().text = L.w[lngN, 14, 1];
            if (!isset[4])
            {
                GameObject.Find("wndhelp3_txt2").GetComponent<Text>().text = L.w[lngN, 14, 2];
                GameObject.Find("btn_wndhelp3").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_wndhelp1");
            }
            else
            {
                GameObject.Find("wndhelp3_txt2").GetComponent<Text>().text = L.w[lngN, 14, 3] + GD.Gamez._Period[activeperiod]._Firm[nfirm]._FirmData.nir + "$";
                GameObject.Find("btn_wndhelp3").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_wndhelp1H");
            }
            GameObject.Find("wndhelp5_txt1").GetComponent<Text>().text = L.w[lngN, 14, 4];
            if (!isset[0])
            {
                GameObject.Find("wndhelp5_txt2").GetComponent<Text>().text = L.w[lngN, 14, 5] + activeperiod+ L.w[lngN, 14, 6];
                GameObject.Find("btn_wndhelp5").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_wndhelp1");
            }
            else
            {
                GameObject.Find("wndhelp5_txt2").GetComponent<Text>().text =   L.w[lngN, 14, 7] + GD.Gamez._Period[activeperiod]._Firm[nfirm]._FirmData.price +"$";
                GameObject.Find("btn_wndhelp5").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_wndhelp1H");
            }
            // isset[5] is recomputed as true when any of slots 0–4 is still false. For example,
            // flags T, T, F, T, T set it true and the send button stays off. The button is enabled
            // only with all five set and the firm not dead.
            isset[5] = false;
            
            for (int i = 0; i < 5; i++)
            {
                if (!isset[i])
                {
                    isset[5] = true;
                }
            }
            if (!isset[5] && !isDead)
            {
                GameObject.Find("btn_wndHelp1Send").GetComponent<Button>().interactable = true;
            }
            else
            {
                GameObject.Find("btn_wndHelp1Send").GetComponent<Button>().interactable = false;
            }
        }
    
        // The ewxz warning (sr went below zero and exz was set) and the ml warning (exz went past
        // bank_ex_predel) each play their sound once per entry through last_sound_disp, and both
        // clear w.StartSet on every pass.
        if (disp == dis.ewxz)
        {
            ///////////////////sound/////////
            if (PlayerPrefs.GetInt("Snd") == 0 && last_sound_disp != dis.ewxz)
            {
                wrong2.GetComponent<AudioSource>().Play();
                last_sound_disp = dis.ewxz;
            }
            onWndDisable(fase, disp);
            wnd0.SetActive(true);
            GameObject.Find("ttl_wnd0").GetComponent<Text>().text = L.w[lngN, 15, 0];
            GameObject.Find("wnd0_txt2").GetComponent<Text>().text = L.w[lngN, 15, 1] + GD.Gamez._Period[activeperiod]._Rep_indus.bank_st_ex + L.w[lngN, 15, 2];
            GameObject.Find("wnd0_txt").GetComponent<Text>().text = string.Empty;
        
            w.StartSet = false;
        }
    
        if (disp == dis.ml)
        {
            ///////////////////sound/////////
            if (PlayerPrefs.GetInt("Snd") == 0 && last_sound_disp != dis.ml)
            {
                wrong2.GetComponent<AudioSource>().Play();
                last_sound_disp = dis.ml;
            }
            onWndDisable(fase, disp);
            wnd0.SetActive(true);
            GameObject.Find("ttl_wnd0").GetComponent<Text>().text = L.w[lngN, 15, 3];
            GameObject.Find("wnd0_txt2").GetComponent<Text>().text = L.w[lngN, 15, 4];
            GameObject.Find("wnd0_txt").GetComponent<Text>().text = string.Empty;       
            w.StartSet = false;
            // During data loading in the first period, the ml window is closed as soon as it
            // opens: disp returns to dis.no and wnd0 is hidden in the same pass.
            if (mtest.ml.f == multigame.fase.isdataload &&activeperiod == 1)
            {
                disp = dis.no;
                wnd0.SetActive(false);
            }
        }
    
        // For dis.endg, the player's place is found by matching names in w.output after
        // w.GetRaiting on the last period; dis.dead uses fixed texts instead. Both then share the
        // endgame window.
        if (disp == dis.endg || disp == dis.dead)
        {
            string str;
            if (disp == dis.endg)
            {
                str = L.w[lngN, 15, 7];
                w.GetRaiting(activeperiod - 1);
                // msg is emptied first because this block runs on every pass; without that, the
                // result text would grow each time.
                msg = string.Empty;

                // The row i whose name equals the player's firm name decides the message: i 1 is a
                // win, the last row (i equal to the firm count) a loss, and anything in between a
                // placed finish. If two firms share that name, each matching row appends its own
                // text, but the rating changes only once because trueend is cleared.
                for (int i = 1; i < GD.Gamez._Period[activeperiod - 1]._Firm.Length + 1; i++)
                {
                    if (w.output[i, 0] == GD.Gamez._Period[0]._Firm[nfirm].usrdata.name)
                    {
                        if (i == 1)
                        {
                            msg += L.w[lngN, 15, 8] +GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.rifs+ L.w[lngN, 15, 9];
                            msg += L.w[lngN, 16, 0] + Mathf.Floor(GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.nakprib).ToString("n0") + "$.";
                            // In multiplayer the stored rating is raised and submitted once per
                            // game, latched by trueend: +15 for first place, 11 − i for place i in
                            // between, +2 for last. With 4 firms that gives 15, 9, 8 and 2.
                            if (fase == faze.multi && trueend)
                            {
                                PlayerPrefs.SetInt("rating", PlayerPrefs.GetInt("rating") + 15);
                                PlayGameServices.submitScore(mtest.ml.leaderboardID, PlayerPrefs.GetInt("rating"));
                                trueend = false;
                            }
                        ///////////////////sound/////////
                        if (PlayerPrefs.GetInt("Snd") == 0 && last_sound_disp != dis.endg)
                            {
                                    // Random.Range with int bounds excludes the upper bound, so
                                    // snd is 0, 1 or 2 and each of the three win sounds has a
                                    // one-in-three chance.
                                    int snd = UnityEngine.Random.Range(0, 3);
                                    if( snd ==0 )
                                {
                                    win_hlop.GetComponent<AudioSource>().Play();
                                }
                                    if (snd == 1)
                                {
                                    win_wuu.GetComponent<AudioSource>().Play();
                                }
                                    if (snd ==2)
                                {
                                    win2.GetComponent<AudioSource>().Play();
                                }
                            
                                last_sound_disp = dis.endg;
                            }
                        }
                        else if (i != GD.Gamez._Period[activeperiod - 1]._Firm.Length)
                        {
                            ///////////////////sound/////////
                            if (PlayerPrefs.GetInt("Snd") == 0 && last_sound_disp != dis.endg)
                            {
                                // Range(0, 3) > 1 is true only for 2, so win1 plays one time in
                                // three and win2_short two times in three.
                                if (UnityEngine.Random.Range(0, 3) > 1)
                                {
                                    win1.GetComponent<AudioSource>().Play();
                                }
                                else
                                {
                                    win2_short.GetComponent<AudioSource>().Play();
                                }
                                last_sound_disp = dis.endg;
                            }
                            msg += L.w[lngN, 16, 1] + i.ToString() +L.w[lngN, 16, 2]+ GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.rifs + L.w[lngN, 16, 3];
                            if (GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.nakprib > 0)
                            {
                               
                             msg += L.w[lngN, 16, 4] + Mathf.Floor(GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.nakprib).ToString("n0") + "$";
                            }
                            if (fase == faze.multi && trueend)
                            {
                                // The amount added is 11 − i, so it turns negative for places
                                // above 11 and the rating then drops.
                                PlayerPrefs.SetInt("rating", PlayerPrefs.GetInt("rating") + 11 - i);
                                PlayGameServices.submitScore(mtest.ml.leaderboardID, PlayerPrefs.GetInt("rating"));
                                trueend = false;
                            }
                        }
                        else
                        {
                            ///////////////////sound/////////
                            if (PlayerPrefs.GetInt("Snd") == 0 && last_sound_disp != dis.endg)
                            {
                                wrong_lose.GetComponent<AudioSource>().Play();
                                last_sound_disp = dis.endg;
                            }
                            msg += L.w[lngN, 16, 5] + GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.rifs + L.w[lngN, 16, 3];
                            if (GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.nakprib > 0)
                            {
                                msg += L.w[lngN, 16, 6] +Mathf.Floor( GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.nakprib).ToString("n0") + "$";
                            }
                            if (fase == faze.multi && trueend)
                            {
                                PlayerPrefs.SetInt("rating", PlayerPrefs.GetInt("rating") + 2);
                                PlayGameServices.submitScore(mtest.ml.leaderboardID, PlayerPrefs.GetInt("rating"));
                                trueend = false;
                            }
                        }
                    }
                }
            }
            else
            {
                ///////////////////sound/////////
                if (PlayerPrefs.GetInt("Snd") == 0 && last_sound_disp != dis.endg)
                {
                    wrong_lose.GetComponent<AudioSource>().Play();
                    last_sound_disp = dis.endg;
                }
                // The dead ending uses fixed title and message texts, and its losing sound is held
                // back by the same last_sound_disp check as the others.
                str = L.w[lngN, 15, 5];
                msg = L.w[lngN, 15, 6];
            }

            onWndDisable(fase, disp);
            wndEndGame.SetActive(true);
            GameObject.Find("ttl_endgame").GetComponent<Text>().text = str;
            GameObject.Find("endgame_txt").GetComponent<Text>().text = msg;
        }

        if (disp == dis.howto)
        {
            onWndDisable(fase, disp);
            // There are two how-to windows: wndHowto2 while gp is enabled and wndHowto otherwise;
            // both are looked up through the same ttl_help1 label name that the help window uses.
            if (gp.enabled)
            {
                wndHowto2.SetActive(true);
            }
            else
            {
                wndHowto.SetActive(true);
            }
            GameObject.Find("ttl_help1").GetComponent<Text>().text = L.w[lngN, 32, 1];
            // ssz is indexed [row, page]: rows 0–7 of pages 0–2 are filled from rows 17 and 18 of
            // L.w, and cpage picks the page. Pages 3–9 exist but stay null, and a cpage outside
            // 0–9 throws.
            string[,] ssz = new string[10, 10];


            ssz[0, 0] = L.w[lngN, 17, 0];
            ssz[1, 0] = L.w[lngN, 17, 1];
            ssz[2, 0] = L.w[lngN, 17, 2];
            ssz[3, 0] = L.w[lngN, 17, 3];
            ssz[4, 0] = L.w[lngN, 17, 4];
            ssz[5, 0] = L.w[lngN, 17, 5];
            ssz[6, 0] = L.w[lngN, 17, 6];
            ssz[7, 0] = L.w[lngN, 17, 7];

            ssz[0, 1] = L.w[lngN, 17, 8];
            ssz[1, 1] = L.w[lngN, 17, 9];
            ssz[2, 1] = L.w[lngN, 18, 0];
            ssz[3, 1] = L.w[lngN, 18, 1];
            ssz[4, 1] = L.w[lngN, 18, 2];
            ssz[5, 1] = L.w[lngN, 18, 3];
            ssz[6, 1] = L.w[lngN, 18, 4];
            ssz[7, 1] = L.w[lngN, 18, 5];

            ssz[0, 2] = L.w[lngN, 18, 6];
            ssz[1, 2] = L.w[lngN, 18, 7];
            ssz[2, 2] = L.w[lngN, 18, 8];
            ssz[3, 2] = L.w[lngN, 18, 9];
            ssz[4, 2] = L.w[lngN, 18, 10];
            ssz[5, 2] = L.w[lngN, 18, 11];
            ssz[6, 2] = L.w[lngN, 18, 12];
            ssz[7, 2] = L.w[lngN, 18, 13];
            int no = 0;
            // The k-th howto label by name gets ssz[k, cpage], so there must be no more than ten
            // such labels.
            foreach (GameObject go in GameObject.FindGameObjectsWithTag("howto").OrderBy(go => go.name).ToArray())
            {
                go.GetComponent<Text>().text = ssz[no, cpage];
                no++;
            }
            no = 0;
            foreach (GameObject go in GameObject.FindGameObjectsWithTag("howto_img").OrderBy(go => go.name).ToArray())
            {
                // Icons load by page and position: the third icon on page index 1 loads
                // img/howto/ico_howto2-3.
                go.GetComponent<Image>().sprite = Resources.Load<Sprite>("img/howto/ico_howto"+(cpage+1).ToString()+"-"+(no+1).ToString());
                no++;
            }
            // Only the tab for page 0, 1 or 2 is lit; for any other cpage all three get the plain
            // sprite.
            if (cpage == 0)
            {
                GameObject.Find("btn_howto1").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_howtoH");
            }
            else
            {
                GameObject.Find("btn_howto1").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_howto");
            }
            if (cpage == 1)
            {
                GameObject.Find("btn_howto2").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_howtoH");
            }
            else
            {
                GameObject.Find("btn_howto2").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_howto");
            }
            if (cpage == 2)
            {
                GameObject.Find("btn_howto3").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_howtoH");
            }
            else
            {
                GameObject.Find("btn_howto3").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/btn_howto");
            }
        }

        // From here on, the right-hand block (ttl_block_right and txt_block_right) is filled for
        // the same disp values, mostly as label: value pairs from output columns 2 and 3 after
        // GetRepPers. Each block picks its own rows, here rows 18 to 23.
        if (disp == dis.rblock_ceh)
        {
            cb1.c = CameraBehaviors1.cam.proiz1;
            GetRepPers(nperiod, nfirm);
            string str = String.Empty;
            GameObject.Find("ttl_block_right").GetComponent<Text>().text = L.w[lngN, 19, 0];
            str = output[18, 2] + ": " + output[18, 3] + "\n";
            str += output[19, 2] + ": " + output[19, 3] + "\n";
            str += output[20, 2] + ": " + output[20, 3] + "\n";
            str += output[21, 2] + ": " + output[21, 3] + "\n";
            str += output[22, 2] + ": " + output[22, 3] + "\n";
            str += output[23, 2] + ": " + output[23, 3];
            GameObject.Find("txt_block_right").GetComponent<Text>().text = str;
        }

        // The storage view shows only rows 0 and 1 and sets cb1.c to the storage camera value.
        if (disp == dis.rblock_sklad)
        {

            cb1.c = CameraBehaviors1.cam.storage;
            GetRepPers(nperiod, nfirm);
            string str = String.Empty;
            GameObject.Find("ttl_block_right").GetComponent<Text>().text = L.w[lngN, 19, 1];
            str = output[0, 2] + ": " + output[0, 3] + "\n";
            str +=output[1, 2]+": "+output[1,3];
            GameObject.Find("txt_block_right").GetComponent<Text>().text = str;
        }

        if (disp == dis.startgame)
        {
            GameObject.Find("ttl_block_right").GetComponent<Text>().text = L.w[lngN, 1, 0];
            GameObject.Find("txt_block_right").GetComponent<Text>().text = L.w[lngN, 2, 0];
        }

        // The guard repeats the one in the news window, so ShowNews is reached from whichever of
        // the two runs first while the flag is still false.
        if (disp == dis.news)
        {
            if (!shownews[activeperiod])
            {
                ShowNews();
            }
        GameObject.Find("ttl_block_right").GetComponent<Text>().text = L.w[lngN, 3, 0] + (nnum + 1);
        GameObject.Find("txt_block_right").GetComponent<Text>().text = news[nnum+1].Trim();
        }
    
        if (disp == dis.chistpribil)
        {
        GameObject.Find("ttl_block_right").GetComponent<Text>().text = L.w[lngN, 4, 0] + nnum + L.w[lngN, 4, 1];
        GameObject.Find("txt_block_right").GetComponent<Text>().text = repz[nnum];
        }

        // The decision blocks pick different output rows: proiz shows rows 18, 21, 1 and 0; invest
        // shows 18, 19, 22, 20 and 23; nir and mark add bank figures for nperiod to rows 0 and 1.
        if (disp == dis.proiz)
        {
            GetRepPers(nperiod, nfirm);
            string str = String.Empty;
            GameObject.Find("ttl_block_right").GetComponent<Text>().text = L.w[lngN, 19, 2];
            str = output[18, 2] + ": " + output[18, 3] + "\n";
            str += output[21, 2] + ": " + output[21, 3] + "\n";
            str += output[1, 2] + ": " + output[1, 3] + "\n";
            str += output[0, 2] + ": " + output[0, 3];
            GameObject.Find("txt_block_right").GetComponent<Text>().text = str;
        }

        if (disp == dis.invest)
        {
            GetRepPers(nperiod, nfirm);
            string str = String.Empty;
            GameObject.Find("ttl_block_right").GetComponent<Text>().text = L.w[lngN, 19, 3];
            str = output[18, 2] + ": " + output[18, 3] + "\n";
            str += output[19, 2] + ": " + output[19, 3] + "\n";
            str += output[22, 2] + ": " + output[22, 3] + "\n";
            str += output[20, 2] + ": " + output[20, 3] + "\n";
            str += output[23, 2] + ": " + output[23, 3];
            GameObject.Find("txt_block_right").GetComponent<Text>().text = str;
        }

        if (disp == dis.nir)
        {
            GetRepPers(nperiod, nfirm);
            string str = String.Empty;
            GameObject.Find("ttl_block_right").GetComponent<Text>().text = L.w[lngN, 19, 4];
            str = output[0, 2] + ": " + output[0, 3] + "\n";
            str += output[1, 2] + ": " + output[1, 3] + "\n";
            str += L.w[lngN, 19, 5] + GD.Gamez._Period[nperiod]._Rep_indus.bank_st + "%\n";
            str += L.w[lngN, 19, 6] + GD.Gamez._Period[nperiod]._Rep_indus.bank_predel.ToString("n0") + "$";
            GameObject.Find("txt_block_right").GetComponent<Text>().text = str;
        }


        // Besides the bank figures, mark adds the player's dolyar for nperiod, printed without
        // rounding.
        if (disp == dis.mark)
        {
            GetRepPers(nperiod, nfirm);
            string str = String.Empty;
            GameObject.Find("ttl_block_right").GetComponent<Text>().text = L.w[lngN, 19, 7];
            str = output[0, 2] + ": " + output[0, 3] + "\n";
            str += output[1, 2] + ": " + output[1, 3] + "\n";
            str += L.w[lngN, 19, 8] + GD.Gamez._Period[nperiod]._Rep_indus.bank_st + "%\n";
            str += L.w[lngN, 19, 9] + GD.Gamez._Period[nperiod]._Rep_indus.bank_predel.ToString("n0") + "$\n";
            str += L.w[lngN, 20, 0] + GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.dolyar.ToString()+"%";
            GameObject.Find("txt_block_right").GetComponent<Text>().text = str;
        }

        if (disp == dis.price)
        {
            // These right-block figures come from nperiod, while the price window's estimate above
            // uses activeperiod, so the two differ whenever an earlier period is being browsed.
            GetRepPers(nperiod, nfirm);
            string str = String.Empty;
            GameObject.Find("ttl_block_right").GetComponent<Text>().text = L.w[lngN, 20, 1];
            str = output[18, 2] + ": " + output[18, 3] + "\n";
            str += output[1, 2] + ": " + output[1, 3] + "\n";
            str += output[0, 2] + ": " + output[0, 3] + "\n";
            str += L.w[lngN, 20, 2] + GD.Gamez._Period[nperiod]._Rep_indus.bank_st + "%\n";
            str += L.w[lngN, 20, 3] + GD.Gamez._Period[nperiod]._Rep_indus.nalog_st + "%";
            GameObject.Find("txt_block_right").GetComponent<Text>().text = str;
        }

        // onSetRBlock(nfirm) runs first, and this block sets no title. The text lists six figures
        // of the player's firm and the industry for nperiod, with dolyar floored.
        if (disp == dis.rep_pers)
        {
            onSetRBlock(nfirm);
            GetRepPers(nperiod,nfirm);
            string str = String.Empty;
            str += L.w[lngN, 20, 5] +GD.Gamez._Period[nperiod]._Rep_indus.bank_predel.ToString("n0") + "$\n";
            str += L.w[lngN, 20, 6] + GD.Gamez._Period[nperiod]._Rep_indus.bank_st  + "%\n";
            str += L.w[lngN, 20, 7] + GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.nakprib.ToString("n0") + "$\n";
            str += L.w[lngN, 20, 8] + GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.chist_prib.ToString("n0")+ "$\n";
            str += L.w[lngN, 20, 9] + GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.rifs.ToString("n0")+ "\n";
            str += L.w[lngN, 21, 0] + Mathf.Floor(GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.dolyar) + "%\n";
            GameObject.Find("txt_block_right").GetComponent<Text>().text = str;
        }

        // This repeats the four totals from the share tab, plus nalog_st, each followed by the
        // unit text at row 21 slot 3. GetRepPers runs here after GetRepIndus ran earlier in the
        // same pass, so output ends the pass as GetRepPers left it.
        if (disp == dis.rep_indus)
        {
            GetRepPers(nperiod, nfirm);
            string str = String.Empty;
            GameObject.Find("ttl_block_right").GetComponent<Text>().text = L.w[lngN, 21, 1];
            str += L.w[lngN, 21, 2] + Mathf.Floor(GD.Gamez._Period[nperiod]._Rep_indus.allzakaz)+L.w[lngN, 21, 3];
            str += L.w[lngN, 21, 4] + Mathf.Floor(GD.Gamez._Period[nperiod]._Rep_indus.allproiz)+L.w[lngN, 21, 3];
            str += L.w[lngN, 21, 5] + Mathf.Floor(GD.Gamez._Period[nperiod]._Rep_indus.allsklad)+L.w[lngN, 21, 3];
            str += L.w[lngN, 21, 6] + Mathf.Floor(GD.Gamez._Period[nperiod]._Rep_indus.allmosh)+L.w[lngN, 21, 3];
            str += L.w[lngN, 21, 7] + GD.Gamez._Period[nperiod]._Rep_indus.nalog_st+"%";
            GameObject.Find("txt_block_right").GetComponent<Text>().text = str;
        }
        // While gp is enabled, any view other than concur1, rep_pers or no sets every img_car
        // image and img_rating to the img/x sprite and empties both short titles, so only those
        // three views keep what was set there.
        if (gp.enabled)
        {
            if (disp != dis.concur1 && disp != dis.no && disp != dis.rep_pers)
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("img_car").OrderBy(go => go.name).ToArray())
                {
                    go.GetComponent<Image>().sprite = Resources.Load<Sprite>("img/x");
                }
                GameObject.Find("img_rating").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/x");
                GameObject.Find("ttl_block_right_short").GetComponent<Text>().text = string.Empty;
                GameObject.Find("ttl_block_right_short2").GetComponent<Text>().text = string.Empty;
            }
        }
        // In the concur1 view, GetRepIndus is called for nperiod and its columns from 1 up are
        // read as firms, column c being firm c − 1, with row labels from column 0. Rows 1–4 get $,
        // row 5 gets %, and row 6 gets no suffix.
        if (disp == dis.concur1)
        {
            cb1.c = CameraBehaviors1.cam.c1;
            GetRepIndus(nperiod);
            string str = String.Empty;
            if (fase == faze.multi)
            {
                // In multiplayer, sdvig counts the other firms and skips the player's own column.
                // With nfirm 2, sdvig 0 reads column 1, sdvig 1 reads column 2, and sdvig 2 jumps
                // to column 4, passing over column 3. onSetRBlock gets the firm index that the
                // column belongs to.
                if (sdvig < nfirm)
                {
                    onSetRBlock(sdvig);
                    str += output[1, 0] + ": " + output[1, sdvig+1] + "$\n";
                    str += output[2, 0] + ": " + output[2, sdvig+1] + "$\n";
                    str += output[3, 0] + ": " + output[3, sdvig+1] + "$\n";
                    str += output[4, 0] + ": " + output[4, sdvig+1] + "$\n";
                    str += output[5, 0] + ": " + output[5, sdvig+1] + "%\n";
                    str += output[6, 0] + ": " + output[6, sdvig+1] + "\n";
                }
                else if (sdvig >= nfirm)
                {
                    onSetRBlock(sdvig+1);
                    str += output[1, 0] + ": " + output[1, sdvig+2] + "$\n";
                    str += output[2, 0] + ": " + output[2, sdvig+2] + "$\n";
                    str += output[3, 0] + ": " + output[3, sdvig+2] + "$\n";
                    str += output[4, 0] + ": " + output[4, sdvig+2] + "$\n";
                    str += output[5, 0] + ": " + output[5, sdvig+2] + "%\n";
                    str += output[6, 0] + ": " + output[6, sdvig+2] + "\n";
                }

            }
            else
            {
                // In single play the column is always sdvig + 2, so column 1 is never shown here,
                // and the title comes from row 0 of the same column.
                GameObject.Find("ttl_block_right").GetComponent<Text>().text = output[0, sdvig + 2];
                str += output[1, 0] + ": " + output[1, sdvig + 2] + "$\n";
                str += output[2, 0] + ": " + output[2, sdvig + 2] + "$\n";
                str += output[3, 0] + ": " + output[3, sdvig + 2] + "$\n";
                str += output[4, 0] + ": " + output[4, sdvig + 2] + "$\n";
                str += output[5, 0] + ": " + output[5, sdvig + 2] + "%\n";
                str += output[6, 0] + ": " + output[6, sdvig + 2] + "\n";
            }
     
            GameObject.Find("txt_block_right").GetComponent<Text>().text = str;
        }

        if (fase == faze.lang)
        {
            menu.enabled = true;
            wndLang.SetActive(true);
        }
        // While the phase is main, GameReset and onWndDisable run on every pass, not only on
        // entry.
        if (fase == faze.main)
        {
            GameReset();
            onWndDisable(fase, disp);
            menu.enabled = true;
            wndMainMenu.SetActive(true);
        }
        if (fase == faze.main2)
        {
            onWndDisable(fase, disp);
                submenu.enabled = true;
        }

        // During play this block runs on every pass: sebes and sr first, then the ticker, date and
        // status bars; LvlPreSet runs on every pass in single play only.
        if (fase == faze.single || fase == faze.multi)
        {
            

            onWndDisable(fase, disp);
            gp.enabled = true;
            
            if (fase == faze.single)
            {
                LvlPreSet();
            }
            // pokaz falls as the previous period's moshsled rises: moshsled 1000 gives 18450 /
            // (750 + 500) = 14.76, and moshsled 0 gives 24.6.
            float pokaz = 18450/(750 + GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.moshsled*0.5f);
            
            
            // A zero sebes for the period being decided is set to pokaz once proiz is above 0, and
            // period 0 is set to 18 so it no longer shows zero.
            if (GD.Gamez._Period[activeperiod]._Firm[nfirm]._Rep_pers.sebes == 0 && proiz > 0)
            {
                GD.Gamez._Period[activeperiod]._Firm[nfirm]._Rep_pers.sebes = pokaz;
            }
            if (GD.Gamez._Period[0]._Firm[nfirm]._Rep_pers.sebes == 0)
            {
                GD.Gamez._Period[0]._Firm[nfirm]._Rep_pers.sebes = 18;
            }
            // sebes rises with the distance from the 75–85 % band of the previous period's
            // moshsled, by 10 times the gap. With pokaz 14.76, 50 % use gives 14.76 × 3.5 = 51.66
            // and 95 % gives 14.76 × 2 = 29.52. proiz 0 sets sebes to 0, and inside the band sebes
            // is left as it stands.
            if (proiz < GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.moshsled*0.75f )
            {
                GD.Gamez._Period[activeperiod]._Firm[nfirm]._Rep_pers.sebes = pokaz * (1+ ((0.75f- proiz /GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.moshsled )*10 ));
                if( proiz == 0)
                {
                    GD.Gamez._Period[activeperiod]._Firm[nfirm]._Rep_pers.sebes = 0;
                }
            }
            else if (proiz > GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.moshsled* 0.85f)
            {
                GD.Gamez._Period[activeperiod]._Firm[nfirm]._Rep_pers.sebes = pokaz * (1 + ((proiz / GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.moshsled-0.85f )*10));

            }
        

            // sr is what remains after this period's plan: the previous period's nalichka minus
            // zaymi and zaymiex, minus proiz times the unfloored sebes, minus each of the three
            // typed amounts that parses, plus bank_predel. Example: 20000 − 5000 − 0 − 600 × 15 −
            // 3000 − 2000 − 1000 + 10000 = 10000.
            sr = -proiz * GD.Gamez._Period[activeperiod]._Firm[nfirm]._Rep_pers.sebes 
                + GD.Gamez._Period[activeperiod-1]._Firm[nfirm]._Rep_pers.nalichka
                - GD.Gamez._Period[activeperiod-1]._Firm[nfirm]._Rep_pers.zaymi
                - GD.Gamez._Period[activeperiod-1]._Firm[nfirm]._Rep_pers.zaymiex;
            // Typed amounts that do not parse are not subtracted, so a cleared field counts as 0.
            if (float.TryParse(invest, out outz))
            {
                sr -= outz;
            }
            if (float.TryParse(mark, out outz))
            {
                sr -= outz;
            }
            if (float.TryParse(nir, out outz))
            {
                sr -= outz;
            }

            sr += GD.Gamez._Period[activeperiod]._Rep_indus.bank_predel;
            // Below zero, the plan reaches past the ordinary line: exz records the overrun, zaym
            // is set to the whole ordinary line, and sr is shifted by the extended line. With sr
            // −3000 and bank_ex_predel 5000, exz becomes 3000 and sr 2000.
            if (sr < 0)
            {
                exz = -sr;
                zaym = GD.Gamez._Period[activeperiod]._Rep_indus.bank_predel;
                sr += GD.Gamez._Period[activeperiod]._Rep_indus.bank_ex_predel;

                // The ewxz warning is raised once, latched by bexz. It opens at once, saving the
                // current window in nextdisp, unless the firm is dead, the chistpribil report is
                // showing, or no more than 2 seconds have passed since new_time; in that case it
                // is queued in nextdisp, without replacing a queued endg.
                if (!bexz)
                {
                    if (!isDead && disp != dis.chistpribil && new_time+2 < Time.time)
                    {
                        nextdisp = disp;
                        disp = dis.ewxz;
                        bexz = true;
                    }
                    else
                    {
                        if( nextdisp != dis.endg)
                        {
                            nextdisp = dis.ewxz;
                        }
                        bexz = true;
                    }
                }
                // An overrun larger than the extended line opens or queues ml under the same
                // conditions, with no latch. It also clears all four decisions, both as typed
                // strings and in FirmData, so the next pass recomputes sr without that spending.
                if (exz > GD.Gamez._Period[activeperiod]._Rep_indus.bank_ex_predel)
                {
                    if (!isDead && disp != dis.chistpribil && new_time + 2 < Time.time)
                    {
                        nextdisp = disp;
                        disp = dis.ml;
                    }
                    else if (nextdisp != dis.endg)
                    {
                        nextdisp = dis.ml;
                    }
                    mark = "0";
                    nir = "0";
                    invest = "0";
                    proiz = 0;
                    
                    GD.Gamez._Period[activeperiod]._Firm[nfirm]._FirmData.mark = 0;
                    GD.Gamez._Period[activeperiod]._Firm[nfirm]._FirmData.nir =0;
                    GD.Gamez._Period[activeperiod]._Firm[nfirm]._FirmData.invest = 0;
                    GD.Gamez._Period[activeperiod]._Firm[nfirm]._FirmData.proiz = 0;
                    // With nothing spent, sr is the previous period's nalichka minus zaymi and
                    // zaymiex, and zaym adds both credit lines to it; if that is still negative
                    // the firm is dead. Example: 2000 − 15000 − 3000 = −16000, plus 5000 and 10000
                    // gives −1000, so isDead is set and, the first time only through deadw, disp
                    // switches to dead.
                    sr = GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.nalichka
                    - GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.zaymi
                    - GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.zaymiex;
                    zaym =GD.Gamez._Period[activeperiod]._Rep_indus.bank_ex_predel+ GD.Gamez._Period[activeperiod]._Rep_indus.bank_predel + sr;
                    if (zaym < 0)
                    {
                        isDead = true;

                        if (!deadw)
                        {
                            deadw = true;
                            disp = dis.dead;
                        }
                    }
                }
            }
            else
            {
                exz = 0;
            }
          // The money button shows sr after these adjustments, floored with group separators, so
          // once the ordinary line is exceeded it shows what remains of the extended line.
          btnmoney.GetComponentInChildren<Text>().text = Mathf.Floor(sr).ToString("n0")+" $";

            // The ticker moves one character every dtime seconds, with ltime as the next due time.
            // Its wrap point is the length of news[activeperiod], while the text shown may be a
            // different string, so each display branch below also resets spos to 1 when the window
            // would run past its own text.
            if (ltime < Time.time)
            {
                ltime = Time.time + dtime;
                if (sspos < news[activeperiod].Length)
                {
                    spos ++;
                    sspos =spos + slen;
                }
                else
                {
                    sspos = 0;
                    spos = 1;
                }
            }
            if (nnr)
            {
                if (spos + slen > news[nnum + 1].Length)
                {
                    spos = 1;
                }
                // The text gets ten leading spaces so it scrolls in from blank. Substring needs
                // spos + slen to fit the padded length; the reset ensures this only when the news
                // text has at least slen − 9 characters, and a shorter text throws.
                btn_newsStr.GetComponentInChildren<Text>().text = ("          " + news[nnum + 1]).Substring(spos, slen);
            }
            else
            {
                if (spos + slen > repz[nnum].Length)
                {
                    spos = 1;
                }
                // repz gets nine spaces of padding, so here the text must have at least slen − 8
                // characters.
                btn_newsStr.GetComponentInChildren<Text>().text = ("         "+repz[nnum]).Substring(spos, slen);
            }
            // The two side buttons show the previous period's naskladeed and moshsled, floored,
            // with the unit text at row 5 slot 0.
            msg = Mathf.Floor(GD.Gamez._Period[activeperiod-1]._Firm[nfirm]._Rep_pers.naskladeed).ToString("n0")+L.w[lngN,5,0];
            btn_sklad.GetComponentInChildren<Text>().text = msg;
            msg = Mathf.Floor(GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.moshsled).ToString("n0") + L.w[lngN, 5, 0];
            btn_proiz.GetComponentInChildren<Text>().text = msg;
            // The in-game date is shown outside multiplayer only, counting one month per period
            // from the device's current month and day.
            if (fase != faze.multi)
            {
                rect = new Rect(rect.x + rect.width + Screen.width * 0.002f, Screen.height * 0.025f, Screen.width * 0.095f, Screen.height * 0.05f);
               
                // Months roll over into years. Current month 11 at activeperiod 4 gives 14, so the
                // year goes up by floor(13 / 12) = 1 and the month becomes 2. A total of exactly
                // 12 is left as it is, since 12 / 12 is not greater than 1, and 24 becomes month
                // 12 of the next year.
                float num_mes_all = float.Parse(System.DateTime.Now.ToString("MM")) + (activeperiod - 1);
                float year;
                 if (num_mes_all / 12 > 1)
                {
                    year = float.Parse(System.DateTime.Now.ToString("yyyy")) + Mathf.Floor((num_mes_all - 1) / 12);
                }
                else
                {
                    year = float.Parse(System.DateTime.Now.ToString("yyyy"));
                }
                if (num_mes_all / 12 > 1)
                {
                    num_mes_all = num_mes_all - Mathf.Floor((num_mes_all - 1) / 12) * 12;
                }
                float day;
                // Days above 28 are shown as 28, so the day exists in every month; days and months
                // below 10 get a leading zero, giving the form dd-mm-yyyy.
                if (float.Parse(System.DateTime.Now.ToString("dd")) > 28)
                {
                    day = 28;
                }
                else
                {
                    day = float.Parse(System.DateTime.Now.ToString("dd"));
                }
                msg =  (day < 10 ? "0" + day.ToString() : day.ToString()) + (num_mes_all < 10 ? "-0" : "-") + num_mes_all.ToString() + "-" + year.ToString();
                dataPer1.SetActive(true);
                dataPer2.SetActive(false);
                dataPer1.GetComponentInChildren<Text>().text = msg;
            }
            int ng = 0;
            int ki = 0;
            // ki is the position of activeperiod in a cycle of 8, and the first ki − 1 ip markers
            // by name are lit. activeperiod 5 lights 4; activeperiod 8 gives ki 1 and lights none;
            // activeperiod 10 gives ki 3 and lights 2.
            if (Mathf.Floor(activeperiod / 8)  >0)
            {
                ki = (int)(1+activeperiod - 8*Mathf.Floor(activeperiod / 8));
            }
            else
            {
                ki = activeperiod;
            }
            foreach (GameObject go in GameObject.FindGameObjectsWithTag("ip").OrderBy(go => go.name).ToArray())
            {
               
                if (ng <= ki - 2)
                {
                    go.GetComponent<Image>().enabled = true;
                }
                else
                {
                    go.GetComponent<Image>().enabled = false;
                }
                ng++;
            }
            // A rating place of 0 is treated as 1 before it is used in the bar size below.
            if (raiting_place == 0)
            {
                raiting_place = 1;
            }
            // The cast makes this a float division. The size is the firm count over the firm count
            // plus place minus 1, so with 4 firms first place fills the bar and fourth place gives
            // 4 / 7 ≈ 0.57.
            gsc.GetComponent<Scrollbar>().size = (float)GD.Gamez._Period[activeperiod - 1]._Firm.Length / (GD.Gamez._Period[activeperiod - 1]._Firm.Length + raiting_place - 1);
            GameObject.Find("RIFText").GetComponent<Text>().text = GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.rifs.ToString()+" "+L.w[lngN,22,6]+" ("+raiting_place.ToString()+L.w[lngN, 21, 8];
            // zanyato is set against allmosh / 6.25, both from the previous period. With allmosh
            // 5000 the limit is 800, so zanyato 200 gives a quarter bar and the text 200 / 800.
            ysc.GetComponent<Scrollbar>().size = GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.zanyato / (GD.Gamez._Period[activeperiod - 1]._Rep_indus.allmosh / 6.25f);
            GameObject.Find("PersonalTXT").GetComponent<Text>().text = GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.zanyato.ToString() + " / " + Mathf.Floor(GD.Gamez._Period[activeperiod - 1]._Rep_indus.allmosh / 6.25f);
            // With wset 0, C2 and C3 are deactivated whenever either one is active.
            if (wset == 0)
            {
                if (C2.active || C3.active)
                {
                    C2.SetActive(false);
                    C3.SetActive(false);
                }
            }
        if ( !isDead &&wset == 1)
            {
                // ColorBlock is a struct, so the edited copy has to be assigned back to each
                // button. The one copy taken from btn_proizMain is reused, so all five buttons get
                // its other colours and differ only in normalColor, which depends on whether their
                // decision is set in isset.
                ColorBlock cb = btn_proizMain.colors;
                if (isset[1])
                {
                    cb.normalColor = new Color(0, 255, 255);
                    btn_proizMain.colors = cb;
                }
                else
                {
                    cb.normalColor = new Color(255, 255, 255);
                    btn_proizMain.colors = cb;
                }
                if (isset[2])
                {
                    cb.normalColor = new Color(0, 255, 255);
                    btn_markMain.colors = cb;
                }
                else
                {
                    cb.normalColor = new Color(255, 255, 255);
                    btn_markMain.colors = cb;
                }
                if (isset[4])
                {
                    cb.normalColor = new Color(0, 255, 255);
                    btn_nirMain.colors = cb;
                }
                else
                {
                    cb.normalColor = new Color(255, 255, 255);
                    btn_nirMain.colors = cb;
                }
                if (isset[3])
                {
                    cb.normalColor = new Color(0, 255, 255);
                    btn_investMain.colors = cb;
                }
                else
                {
                    cb.normalColor = new Color(255, 255, 255);
                    btn_investMain.colors = cb;
                }
                if (isset[0])
                {
                    cb.normalColor = new Color(0, 255, 255);
                    btn_priceMain.colors = cb;
                }
                else
                {
                    cb.normalColor = new Color(255, 255, 255);
                    btn_priceMain.colors = cb;
                }
            }
            // The send button follows the same all-five rule as the help window, and in
            // multiplayer it also needs m.isSolsended to be false. If all five are set in
            // multiplayer but that flag is true, neither branch touches the button and it keeps
            // its current state.
            if (!isDead)
            {
                isset[5] = false;
                for (int i = 0; i < 5; i++)
                {
                    if (!isset[i])
                    {
                        isset[5] = true;
                    }
                }
                Button btnSend = GameObject.Find("btn_send").GetComponent<Button>();
                if (!isset[5])
                {
                    if (fase == faze.multi && ! m.isSolsended)
                    {
                        btnSend.interactable = true;
                    }
                    if (fase == faze.single)
                    {
                        btnSend.interactable = true;
                    }
                }
                else
                {
                    btnSend.interactable = false;
                }
            }
            else
            {
                GameObject.Find("btn_send").GetComponent<Button>().interactable = false;
            }
        }
        // Escape quits only from the main menu; in every other phase it resets the game and steps
        // back as below. It is taken in the frame's first pass only, or a later pass would quit.
        bool esc = Input.GetKeyDown(KeyCode.Escape) && esc_time != Time.time;
        if (esc) esc_time = Time.time;
        // Application.Quit does not end this pass, so the rest of the Escape handling below still
        // runs after it.
        if (esc && fase == faze.main)
        {
            Application.Quit();
        }
        // Every Escape first clears the window and calls GameReset. In multiplayer it then takes
        // one of two routes: from the multiplayer menu straight back to main, or from a game back
        // into the multiplayer screens through mtest.ml.StartM, with fase set to no.
        if (esc)
        {
            disp = dis.no;
            GameReset();
            if (fase == faze.multi)
            {
                if(mtest.ml.f == multigame.fase.menu)
                {
                    onWndDisable(fase, disp);
                    foreach (GameObject go in GameObject.FindGameObjectsWithTag("wnd_multi"))
                    {
                        go.SetActive(false);
                    }

                    // leaveRoom is called on both multiplayer routes before the phase changes.
                    GPGMultiplayer.leaveRoom();
                    multi.enabled = false;
                    fase = faze.main;
                }
                else
                {

                    foreach (GameObject go in GameObject.FindGameObjectsWithTag("wnd_multi"))
                    {
                        go.SetActive(false);
                    }
                    onWndDisable(fase, disp);
                    gp.enabled = false;
                    multi.enabled = true; 
                    mtest.ml.StartM();
                    GPGMultiplayer.leaveRoom();
                    fase = faze.no;
                }
            }
            else
            {
                // Outside a multiplayer game, an enabled multi component sends everything back to
                // the main menu, single play returns to main, and with none of menu, gp, multi or
                // submenu enabled the phase also returns to main.
                if (multi.enabled)
                {
                    foreach (GameObject go in GameObject.FindGameObjectsWithTag("wnd_multi"))
                    {
                        go.SetActive(false);
                    }
                    onWndDisable(fase, disp);
                    menu.enabled = true;
                    fase = faze.main;
                    multi.enabled = false;
                    gp.enabled = false;
                    
                }
                else if (fase == faze.single)
                {
                    fase = faze.main;
                }
                else if (!menu.enabled && ! gp.enabled && !multi.enabled && ! submenu.enabled)
                {
                    fase = faze.main;
                }
                else if (! menu.enabled && ! gp.enabled && ! submenu.enabled)
                {
                    bool wndOpen = false;
                    foreach (GameObject go in GameObject.FindGameObjectsWithTag("wnd"))
                    {
                        if (go.activeSelf)
                        {
                            wndOpen = true;
                        }
                    }
                    if(! wndOpen)
                    {
                        fase = faze.main;
                    }
                }
            }
        }
    }
}
