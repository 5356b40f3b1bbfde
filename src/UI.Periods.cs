/*
 * Builds the per-period tables, news and report text for the business simulation, and moves the
 * game from one period to the next. SendSol closes a period: in multiplayer it only sends the
 * player's decision, otherwise it fills in decisions for the other firms, then calls CalcInd and
 * PeriodSet. PeriodSet fills the industry table, advances activeperiod, resets the decision
 * windows and, once per period, calls GenNews and ShowNews and seeds default decisions. The table
 * builders share the output array, which they replace on each call. The btn and ScrollCh handlers
 * copy the player's inputs into the active period's FirmData and mark them in isset.
 */
using UnityEngine;
using System.Linq;
using Prime31;
using System.Xml.Serialization;

using System;
using UnityEngine.UI;

using UnityEngine.SceneManagement;




public partial class UI : MonoBehaviourGUI
{
    /// <summary>
    /// Fills output with the industry table for period i: column 0 holds row captions and column fi
    /// + 1 holds firm fi. Rows 0 to 9 take captions from group 22 items 0 to 9, and rows 10 to 13
    /// from group 23 items 0 to 3.
    /// </summary>
    public void GetRepIndus(int i) // 3 Таблица 
    {
        // The array is replaced on every call, so a table built earlier is gone once this runs.
        output = new String[30, 30];

        for (int k = 0; k < 29; k++)
        {
            for (int l = 0; l < 29; l++)
            {
                output[k, l] = string.Empty;
                
           }
        }

        // Row 14 is reached but matches no branch, so it keeps its empty cells.
        for (int j = 0; j < 15; j++)
        {
            if (j == 0)
                output[j,0] = L.w[lngN,22,0];
            if (j == 1)
                output[j, 0] = L.w[lngN, 22, 1];
            if (j == 2)
                output[j, 0] = L.w[lngN, 22, 2];
            if (j == 3)
                output[j, 0] = L.w[lngN, 22, 3];
            if (j == 4)
                output[j, 0] = L.w[lngN, 22, 4];
            if (j == 5)
                output[j, 0] = L.w[lngN, 22, 5];
            if (j == 6)
                output[j, 0] = L.w[lngN, 22, 6];
            if (j == 7)
                output[j, 0] = L.w[lngN, 22, 7];
            if (j == 8)
                output[j,0] = L.w[lngN,22,8];
            if (j == 9)
                output[j, 0] = L.w[lngN, 22, 9];

            if (j == 10)
                output[j, 0] = L.w[lngN, 23, 0];
            if (j == 11)
                output[j, 0] = L.w[lngN, 23, 1];
            if (j == 12)
                output[j, 0] = L.w[lngN, 23, 2];
            if (j == 13)
                output[j, 0] = L.w[lngN, 23, 3];    

            for (int fi = 0; fi < GD.Gamez._Period[i]._Firm.Length; fi++)
            {
                // Firm names always come from period 0, where LvlPreSet stores them; the other
                // rows read period i.
                if (j == 0)
                    output[j, fi + 1] = GD.Gamez._Period[0]._Firm[fi].usrdata.name;
                // Values are floored before formatting, so 1234.9 is shown as "1,234" with the
                // "n0" group separators; share, score and order rows use plain ToString instead.
                if (j == 1)
                    output[j, fi + 1] = Mathf.Floor(GD.Gamez._Period[i]._Firm[fi]._FirmData.price).ToString("n0");
                if (j == 2)
                    output[j, fi + 1] = Mathf.Floor(GD.Gamez._Period[i]._Firm[fi]._Rep_pers.viruchka).ToString("n0");
                if (j == 3)
                    output[j, fi + 1] = Mathf.Floor(GD.Gamez._Period[i]._Firm[fi]._Rep_pers.chist_prib).ToString("n0");
                if (j == 4)
                    output[j, fi + 1] = Mathf.Floor(GD.Gamez._Period[i]._Firm[fi]._Rep_pers.nakprib).ToString("n0");
                if (j == 5)
                    output[j, fi + 1] = Mathf.Floor(GD.Gamez._Period[i]._Firm[fi]._Rep_pers.dolyar).ToString();
                if (j == 6)
                    output[j, fi + 1] = Mathf.Floor(GD.Gamez._Period[i]._Firm[fi]._Rep_pers.rifs).ToString();
               if (j == 7)
                   output[j, fi + 1] = Mathf.Floor(GD.Gamez._Period[i]._Firm[fi]._Rep_pers.zakazov).ToString();
               if (j == 8)
                   output[j, fi + 1] = Mathf.Floor(GD.Gamez._Period[i]._Firm[fi]._Rep_pers.rif6).ToString("n0");
               if (j == 9)
                   output[j, fi + 1] = Mathf.Floor(GD.Gamez._Period[i]._Firm[fi]._Rep_pers.rif1).ToString("n0");
               if (j == 10)
                   output[j, fi + 1] = Mathf.Floor(GD.Gamez._Period[i]._Firm[fi]._Rep_pers.rif2).ToString("n0");
               if (j == 11)
                   output[j, fi + 1] = Mathf.Floor(GD.Gamez._Period[i]._Firm[fi]._Rep_pers.rif3).ToString("n0");
               if (j == 12)
                   output[j, fi + 1] = Mathf.Floor(GD.Gamez._Period[i]._Firm[fi]._Rep_pers.rif4).ToString("n0");
               if (j == 13)
                   output[j, fi + 1] = Mathf.Floor(GD.Gamez._Period[i]._Firm[fi]._Rep_pers.rif5).ToString("n0");
            }
        }
    }

    /// <summary>
    /// Fills output with the personal report for firm f in period i: profit lines in columns 0 and
    /// 1, and warehouse, finance, factory and decision blocks in columns 2 to 4. The opening
    /// finances come from period i - 1 (period 0 reads itself), while costs and decisions come from
    /// period i.
    /// </summary>
    public void GetRepPers(int i, int f) // Персональный отчет и информационные блоки
    {
        output = new String[40, 40];

        for (int k = 0; k < 39; k++)
        {
            for (int l = 0; l < 39; l++)
            {
                output[k, l] = string.Empty;
            }
        }

        // Finances at the start of period i come from the period before it; period 0 has none.
        int p = i > 0 ? i - 1 : 0;
        Rep_pers r = GD.Gamez._Period[i]._Firm[f]._Rep_pers;
        Rep_pers rp = GD.Gamez._Period[p]._Firm[f]._Rep_pers;
        FirmData d = GD.Gamez._Period[i]._Firm[f]._FirmData;
        Rep_indus ind = GD.Gamez._Period[i]._Rep_indus;

        // Rows 0 to 11: the profit calculation, captions from group 23 item 4 to group 24 item 5.
        float[] chp = { r.viruchka, r.sppt, r.val_dohod, d.mark, d.nir, r.amortiz, r.shtraf, r.stoim_hran, r.bank_proc, r.pribil_do, r.nalog, r.chist_prib };
        for (int j = 0; j < 12; j++)
        {
            // Rows 0 to 11 cross a group boundary: j = 5 gives group 23 item 9, and j = 6 gives
            // group 24 item 0.
            output[j, 0] = L.w[lngN, 23 + (j + 4) / 10, (j + 4) % 10];
            output[j, 1] = chp[j].ToString("n0") + "$";
        }

        // Rows 0 and 1, columns 2 and 3: the warehouse.
        output[0, 2] = L.w[lngN, 24, 6];
        // Unit counts take their suffix from group 5 item 0; money amounts get a "$" instead.
        output[0, 3] = Mathf.Floor(r.zakazov).ToString("n0") + L.w[lngN, 5, 0];
        output[1, 2] = L.w[lngN, 24, 7];
        output[1, 3] = Mathf.Floor(r.naskladeed).ToString("n0") + L.w[lngN, 5, 0];

        // Rows 2 to 13: the finances, column 3 without and column 4 with the additional loan.
        float free = rp.nalichka - rp.zaymi - rp.zaymiex + ind.bank_predel;
        // Spending is output times unit cost plus the marketing, research and investment budgets,
        // e.g. 800 × 15 + 2,000 + 1,000 + 3,000 = 18,000.
        float costs = d.proiz * r.sebes + d.mark + d.nir + d.invest;
        // Each pair holds the value without and with the additional loan. Only the
        // additional-limit row and the total differ, adding bank_ex_predel in the second column.
        float[,] sv = {
            { rp.nalichka, rp.nalichka }, { rp.zaymi, rp.zaymi }, { ind.bank_predel, ind.bank_predel },
            { rp.zaymiex, rp.zaymiex }, { 0, ind.bank_ex_predel }, { free, free + ind.bank_ex_predel } };
        for (int j = 0; j < 6; j++)
        {
            // Rows 2 to 7 take captions from group 24 item 8 through group 25 item 3; j = 2 rolls
            // over to group 25 item 0.
            output[j + 2, 2] = L.w[lngN, 24 + (j + 8) / 10, (j + 8) % 10];
            output[j + 2, 3] = sv[j, 0].ToString("n0") + "$";
            output[j + 2, 4] = sv[j, 1].ToString("n0") + "$";
        }
        output[8, 2] = L.w[lngN, 25, 5];
        output[8, 3] = L.w[lngN, 25, 6];
        output[8, 4] = L.w[lngN, 25, 7];
        float[] zatr = { d.proiz * r.sebes, d.mark, d.nir, d.invest };
        for (int j = 0; j < 4; j++)
        {
            output[j + 9, 2] = L.w[lngN, 25 + (j + 8) / 10, (j + 8) % 10];
            output[j + 9, 3] = zatr[j].ToString("n0") + "$";
            // Costs do not depend on the additional loan, so column 4 copies column 3.
            output[j + 9, 4] = output[j + 9, 3];
        }
        output[13, 2] = L.w[lngN, 25, 4];
        // With the figures above, the remainder is 70,000 - 18,000 = 52,000 in column 3, and
        // column 4 adds the additional limit on top.
        output[13, 3] = (free - costs).ToString("n0") + "$";
        output[13, 4] = (free + ind.bank_ex_predel - costs).ToString("n0") + "$";

        // Rows 18 to 23: the factory floor.
        output[18, 2] = L.w[lngN, 26, 2];
        output[18, 3] = Mathf.Floor(r.moshed).ToString("n0") + L.w[lngN, 5, 0];
        output[19, 2] = L.w[lngN, 26, 3];
        output[19, 3] = r.dopvloj.ToString("n0") + "$";
        output[20, 2] = L.w[lngN, 26, 4];
        output[20, 3] = Mathf.Floor(r.moshsled).ToString("n0") + L.w[lngN, 5, 0];
        output[21, 2] = L.w[lngN, 26, 5];
        // Utilisation is output as a percentage of capacity, e.g. 800 of 1,000 gives 80%. A
        // capacity of zero shows 0% rather than dividing by zero.
        output[21, 3] = (r.moshed > 0 ? d.proiz * 100 / r.moshed : 0).ToString("n0") + "%";
        output[22, 2] = L.w[lngN, 26, 6];
        output[22, 3] = Mathf.Floor(r.sebes).ToString("n0") + "$";
        output[23, 2] = L.w[lngN, 26, 7];
        output[23, 3] = r.zanyato.ToString("n0") + L.w[lngN, 27, 3];

        // Rows 24 to 28: the period's decision; rows 29 to 33: the one set for the next period.
        string[] sol = {
            d.price.ToString("n0") + "$", d.proiz.ToString("n0") + L.w[lngN, 5, 0], d.invest.ToString("n0") + "$", d.mark.ToString("n0") + "$", d.nir.ToString("n0") + "$",
            price + "$", proiz.ToString("n0") + L.w[lngN, 5, 0], invest + "$", mark + "$", nir + "$" };
        for (int j = 0; j < 10; j++)
        {
            // j % 5 makes both halves reuse the captions from group 26 item 8 to group 27 item 2.
            // Rows 24 to 28 show the stored FirmData, and rows 29 to 33 show the field values
            // being edited for the next period.
            output[j + 24, 2] = L.w[lngN, 26 + (j % 5 + 8) / 10, (j % 5 + 8) % 10];
            output[j + 24, 3] = sol[j];
        }
    }

    /// <summary>
    /// Builds a name–share table for period i, one row per firm, sorted by market share from
    /// highest to lowest.
    /// </summary>
    public void GetDolya(int i) // 4 Таблица
    {
        // Unlike the other tables, this one is sized exactly to the firm count, with two columns.
        output = new String[GD.Gamez._Period[i]._Firm.Length, 2];
        String s;

        for (int n = 0; n < GD.Gamez._Period[i]._Firm.Length; n++)
        {
            output[n, 0] = GD.Gamez._Period[0]._Firm[n].usrdata.name + string.Empty;
            output[n, 1] = GD.Gamez._Period[i]._Firm[n]._Rep_pers.dolyar.ToString() + string.Empty;
        }

       // A bubble sort done on the strings: each pass moves the smallest remaining share to the
       // end. It parses the stored text back to float on every comparison.
       for (int j = 1; j < GD.Gamez._Period[i]._Firm.Length; j++)
       {
           for (int z = 0; z < GD.Gamez._Period[i]._Firm.Length - j; z++)
           {
               // Only a strictly smaller upper share causes a swap, so firms with equal shares
               // keep their original relative order.
               if (float.Parse(output[z, 1]) < float.Parse(output[z + 1, 1]))
               {
                   s = output[z, 0];
                   output[z, 0] = output[z + 1, 0];
                   output[z + 1, 0] = s;

                   s = output[z, 1];
                   output[z, 1] = output[z + 1, 1];
                   output[z + 1, 1] = s;
               }
           }
       }
    }

    /// <summary>
    /// Rolls random market conditions into the industry report of the active period. Periods after
    /// 3 get wider ranges. The integer forms of Random.Range exclude their upper bound, so demand
    /// here is 55 to 99.
    /// </summary>
    public void GenNews() // Генератор новостей
    {
        ///////////////////////   спрос   ///////////////////////
        if (activeperiod > 3)
        {
            GD.Gamez._Period[activeperiod]._Rep_indus.spros = UnityEngine.Random.Range(55, 100);
        }
        else
        {
            GD.Gamez._Period[activeperiod]._Rep_indus.spros = UnityEngine.Random.Range(70, 90);
        }
        ///////////////////////   цена   ///////////////////////
        GD.Gamez._Period[activeperiod]._Rep_indus.price = UnityEngine.Random.Range(35,75); 

        ///////////////////////   рынок   ///////////////////////
        GD.Gamez._Period[activeperiod]._Rep_indus.market = UnityEngine.Random.Range(10f,90f - GD.Gamez._Period[activeperiod]._Rep_indus.price); 

        ///////////////////////    НИР    ///////////////////////
        GD.Gamez._Period[activeperiod]._Rep_indus.nir = 100f - GD.Gamez._Period[activeperiod]._Rep_indus.price - GD.Gamez._Period[activeperiod]._Rep_indus.market; 

        ///////////////////////   Банк  % по займам  ///////////////////////
        GD.Gamez._Period[activeperiod]._Rep_indus.bank_st = UnityEngine.Random.Range(5, 15); 

        ///////////////////////   Налог на пребыль %  ///////////////////////
        if (activeperiod > 3)
        {
            GD.Gamez._Period[activeperiod]._Rep_indus.nalog_st = UnityEngine.Random.Range(5, 25);
        }
        else
        {
            GD.Gamez._Period[activeperiod]._Rep_indus.nalog_st= UnityEngine.Random.Range(6, 15); 
        }
        

        ///////////////////////   Банк  процент в предел. займе  ///////////////////////
        if (activeperiod > 3)
        {
            GD.Gamez._Period[activeperiod]._Rep_indus.bank_st = UnityEngine.Random.Range(5, 23);
        }
        else
        {
            GD.Gamez._Period[activeperiod]._Rep_indus.bank_st = UnityEngine.Random.Range(7, 15);
        }

        ///////////////////////   Банк  предельная сумма кредита  ///////////////////////
        if (activeperiod > 3)
        {
            // The loan limit is a whole multiple of 10,000: 30,000 to 60,000 after period 3,
            // otherwise 40,000 or 50,000.
            GD.Gamez._Period[activeperiod]._Rep_indus.bank_predel = UnityEngine.Random.Range(3, 7) * 10000;
        }
        else
        {
            GD.Gamez._Period[activeperiod]._Rep_indus.bank_predel = UnityEngine.Random.Range(4, 6) * 10000;
        }
        


        ///////////////////////   Банк  страховка для кредита  ///////////////////////
        GD.Gamez._Period[activeperiod]._Rep_indus.bank_st_ex = UnityEngine.Random.Range(35, 75); 
                                                                                            

        ///////////////////////   Банк  предельная сумма кредита страхованого  ///////////////////////
        GD.Gamez._Period[activeperiod]._Rep_indus.bank_ex_predel = UnityEngine.Random.Range(3, 7) * 10000; 
                                                                                            

    }
    /// <summary>
    /// Builds two texts. The news for the active period goes into news and shownews, and a summary
    /// of the player's result in the previous period goes into repz. Because it reads activeperiod
    /// - 1, the caller must already have advanced the period.
    /// </summary>
    public void ShowNews() //показать новости
    {

        msg = string.Empty;

        // The three demand bands do not overlap, so exactly one demand line is added. The market,
        // research and price lines are added only when their value is high.
        if (GD.Gamez._Period[activeperiod]._Rep_indus.spros <= 70f)
        {
            msg += L.w[lngN, 29, UnityEngine.Random.Range(30,43)];
        }
        if (GD.Gamez._Period[activeperiod]._Rep_indus.spros <= 85f && GD.Gamez._Period[activeperiod]._Rep_indus.spros > 70f)
        {
            msg += L.w[lngN, 28, UnityEngine.Random.Range(8, 21)];
        }
        if (GD.Gamez._Period[activeperiod]._Rep_indus.spros > 85f)
        {
            msg += L.w[lngN, 28, UnityEngine.Random.Range(22, 35)];
        }
        if (GD.Gamez._Period[activeperiod]._Rep_indus.market > 25f)
        {
            msg += L.w[lngN, 28, UnityEngine.Random.Range(36,48)];
        }
        if (GD.Gamez._Period[activeperiod]._Rep_indus.nir > 25f)
        {
            msg += L.w[lngN, 29, UnityEngine.Random.Range(2, 13)];
        }
        if (GD.Gamez._Period[activeperiod]._Rep_indus.price > 60f)
        {
            msg += L.w[lngN, 29, UnityEngine.Random.Range(14, 26)];
        }

        // The bank line is always appended and inserts the loan limit and rate between fixed
        // caption fragments.
        msg += L.w[lngN, 29, 27] + GD.Gamez._Period[activeperiod]._Rep_indus.bank_predel.ToString("n0") + L.w[lngN, 29, 28] + GD.Gamez._Period[activeperiod]._Rep_indus.bank_st.ToString() + L.w[lngN, 29, 29];
        news[activeperiod] = msg;
        shownews[activeperiod] = true;
        msg = string.Empty;


        ////////////REPORT
        if (GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.naskladeed == 0)
        {
            msg += L.w[lngN,30,1];
        }
        else
        {
            msg += L.w[lngN, 30, 2] + GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.naskladeed + L.w[lngN, 30, 3];
        }
        
        // Rows 1 to the firm count of w.output are searched for the player's name, so the row
        // index found becomes the ranking place.
        w.GetRaiting(activeperiod - 1);
        for (int i = 1; i < GD.Gamez._Period[activeperiod - 1]._Firm.Length + 1; i++)
        {
            if (w.output[i, 0] == GD.Gamez._Period[0]._Firm[nfirm].usrdata.name)
            {
                raiting_place= i;
                // Place 1, a middle place and the last place each get their own text and sound. A
                // random pick chooses between two winning sounds or among three middle-place
                // sounds, and sounds play only while the "Snd" preference is 0.
                if (i == 1)
                {
                    if (PlayerPrefs.GetInt("Snd") == 0)
                    {
                        int snd = UnityEngine.Random.Range(0, 2);

                        if (snd == 0)
                        {
                            win_hlop.GetComponent<AudioSource>().Play();
                        }
                        if (snd == 1)
                        {
                            win_wuu.GetComponent<AudioSource>().Play();
                        }
                    }

                    msg += L.w[lngN, 30, 4] + GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.rifs + L.w[lngN, 30, 5];
                }
                else 
                    if (i != GD.Gamez._Period[activeperiod - 1]._Firm.Length)
                    {
                        if (PlayerPrefs.GetInt("Snd") == 0)
                        {

                            int snd = UnityEngine.Random.Range(0, 3);

                            if (snd == 0)
                            {
                                win1.GetComponent<AudioSource>().Play();
                            }
                            if (snd == 1)
                            {
                                win_one_hlop.GetComponent<AudioSource>().Play();
                            }
                            if (snd == 2)
                            {
                                win2_short.GetComponent<AudioSource>().Play();
                            }
                        }
                    msg += L.w[lngN, 30, 6] + i.ToString() + L.w[lngN, 30, 7] + GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.rifs + L.w[lngN, 30, 8];
                    }
                    else
                    {
                        if (PlayerPrefs.GetInt("Snd") == 0)
                        {
                            wrong_lose.GetComponent<AudioSource>().Play();
                        }
                        msg += L.w[lngN, 30, 9] + GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.rifs + L.w[lngN, 31, 0];
                    }
            }
        }

        // A net profit of exactly zero is reported with the loss wording.
        if (GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.chist_prib > 0)
        {
            msg += L.w[lngN, 31, 1] + Mathf.Floor(GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.chist_prib).ToString("n0") + L.w[lngN, 31, 2];
        }
        else
        {
            msg += L.w[lngN, 31, 3] + Mathf.Floor(GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.chist_prib).ToString("n0") + L.w[lngN, 31, 4];
        }
        
        repz[activeperiod - 1] = msg;
    }

    /// <summary>
    /// Ends the player's turn for the active period.
    /// </summary>
    public void SendSol() // начало нового периода
    {
         if (PlayerPrefs.GetInt("Snd") == 0)
            {
                    click5.GetComponent<AudioSource>().Play();
                }
        // In multiplayer, only the player's FirmData is sent and the send button is disabled. The
        // function returns before any calculation, so the period is not advanced here.
        if (fase == faze.multi)
        {
            m = mtest.ml;
            m.isSolsended = true;
            m.SendMessage(GD.Gamez._Period[activeperiod]._Firm[nfirm]._FirmData);
            GameObject.Find("btn_send").GetComponent<UnityEngine.UI.Button>().interactable = false;
            return;
        }
       
       
        // In single play, every firm except index 0 gets its decisions from a robot, with the same
        // instance reused and only nfirm changed. Firm 0 is the one LvlPreSet names after the
        // player.
        robot rbt = new robot();
        rbt.GD = GD;
        Game _g = GD.Gamez;

        rbt.nperiod = activeperiod;

        for (int i = 1; i < GD.Gamez._Period[activeperiod]._Firm.Length; i++)
        {
            rbt.nfirm = i;
            rbt.SetData();
        }

        GD.Gamez = _g;

        // Results must be computed before PeriodSet, because PeriodSet builds the industry table
        // from them and then moves activeperiod forward.
        CalcInd();
        PeriodSet();
    }
	
	/// <summary>
	/// Calls GD.TestData for every firm of the active period, then CalcSales, Calc_pers_rep and
	/// Calc_rifs for the whole period, in that order.
	/// </summary>
	public void CalcInd() //расчет параметров компании 
    {
        for (int j = 0; j < GD.Gamez._Period[activeperiod]._Firm.Length; j++)
        {
            GD.TestData(activeperiod, j);
        }

        GD.CalcSales(activeperiod);
        GD.Calc_pers_rep(activeperiod);
        GD.Calc_rifs(activeperiod);
    }

    /// <summary>
    /// Moves the interface on to the next period after the active one has been calculated.
    /// </summary>
    public void PeriodSet() //установка параметров для нового периода
    {
        // The period just calculated is kept in nperiod and nnum before activeperiod changes, so
        // the report screens can show it.
        nperiod = activeperiod; //активный период
        nnum = activeperiod;

        GetRepIndus(activeperiod);
        disp = dis.chistpribil;

        nextdisp = dis.news;
        // Both branches advance the period. The last one also sets the end-of-game flags and
        // screen, and disables sending.
        if (activeperiod < gamelength - 1) //если период не последний
        {
            activeperiod += 1;
        }
        else //если последний 
        {
            activeperiod += 1;
            isDead = true;
            trueend = true;          
            disp = dis.endg;
            GameObject.Find("btn_send").GetComponent<UnityEngine.UI.Button>().interactable = false;
            nextdisp = dis.rep_indus;
        }

        // Clears the flags set by the decision handlers (0 price, 1 production, 2 marketing) so
        // the new period starts with nothing confirmed.
        for (int i = 0; i < 6; i++)
        {
            isset[i] = false;
        }
        ////////////////////
        w.RstOp();
        bexz = false;

        for (int i = 0; i < 4; i++)
        {
            col[i] = new Color(0, 155 / 255f, 155 / 255f);
            col1[i] = false;
            col2[i] = false;
            col3[i] = false;
        }

        // The windows are activated first because FindGameObjectsWithTag finds only active
        // objects. Without this step, the selection buttons inside them would keep their
        // highlighted look.
        wndMark.SetActive(true);
        wndInvest.SetActive(true);
        wndNir.SetActive(true);

        foreach (GameObject g in GameObject.FindGameObjectsWithTag("btn_selection"))
        {
            g.GetComponent<Image>().sprite = Resources.Load<Sprite>("img/bg_wndChBtn");
            g.GetComponentInChildren<Text>().color = Color.black;
        }

        wndMark.SetActive(false);
        wndInvest.SetActive(false);
        wndNir.SetActive(false);
       
        // Runs only once per period. A period whose news was already shown keeps its earlier
        // defaults.
        if (!shownews[activeperiod]) //генератор показ новостей
        {
            GenNews();
            ShowNews();
            // Default production is 80% of the previous period's next capacity, floored; for
            // example, 1,000 gives 800.
            proiz = Mathf.Floor(GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.moshsled * 0.8f);
            sr = GD.Gamez._Period[activeperiod]._Firm[nfirm]._Rep_pers.nalichka - GD.Gamez._Period[activeperiod]._Firm[nfirm]._Rep_pers.zaymi + GD.Gamez._Period[activeperiod]._Rep_indus.bank_predel;
            // Unit cost falls as capacity grows. A capacity of 1,000 gives 18450 / (750 + 500) =
            // 14.76, and zero capacity gives 24.6.
            GD.Gamez._Period[activeperiod]._Firm[nfirm]._Rep_pers.sebes = 18450  / (750 + GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.moshsled * 0.5f);
            invest = Mathf.Floor(GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.moshsl * 0.05f).ToString("n0");
            
            shownews[activeperiod] = true;
            
            // The suggested price is the unit cost times a random factor from 1.5 to 3, floored;
            // 14.76 gives 22 to 44. pr1 keeps a copy of this suggestion.
            price = Mathf.Floor(GD.Gamez._Period[activeperiod]._Firm[nfirm]._Rep_pers.sebes * UnityEngine.Random.Range(1.5f,3f)).ToString();
            mark = "0";
            nir = "0";
            pr1 = price;
            new_time = Time.time;
            
        }

    }

    /// <summary>
    /// Sets the game up once, guarded by isXMLLoaded. It loads saved data, names the firms, pads
    /// the period array and generates the first news.
    /// </summary>
    public void LvlPreSet() //первичные установки
    {
        if (!isXMLLoaded)
        {
            GD.Start();
            _data = GD.LoadXML();

            // An empty load result leaves whatever GD.Start placed in GD.Gamez.
            if (_data != string.Empty)
            {
                GD.Gamez = (Game)GD.DeserializeObject(_data);
            }

            firmnames names = new firmnames();

            // In single play, firm 0 takes the stored firm name, or "Player" when it is empty,
            // together with the stored rating and cars. Firms 1 to 7 get names from firmnames.
            if (fase == faze.single)
            {
                if (PlayerPrefs.GetString("firmname") == string.Empty)
                {
                    GD.Gamez._Period[0]._Firm[0].usrdata.name = "Player";
                }
                else
                {
                    GD.Gamez._Period[0]._Firm[0].usrdata.name = PlayerPrefs.GetString("firmname");
                }

                GD.Gamez._Period[0]._Firm[0].usrdata.rating = PlayerPrefs.GetInt("rating");
                GD.Gamez._Period[0]._Firm[0].usrdata.cars = PlayerPrefs.GetInt("cars");

                for (int i = 1; i < 8; i++)
                {
                    GD.Gamez._Period[0]._Firm[i].usrdata.name = names.cars[i];
                }
                
            }

            
            isXMLLoaded = true;
            GD.OnZeroData();

            Period[] _p;

            // The new array holds gamelength + 1 periods, or more if the save already has more, so
            // PeriodSet can index the period after the last.
            if (GD.Gamez._Period.Length <= gamelength)
            {
                _p = new Period[gamelength + 1];
            }
            else
            {
                _p = new Period[GD.Gamez._Period.Length];
            }

            for (int i = 0; i < GD.Gamez._Period.Length; i++)
            {
                _p[i] = GD.Gamez._Period[i];
            }

            

            // A saved game no longer than gamelength is padded by repeating its last period. Every
            // padded slot refers to that same Period entry.
            if (GD.Gamez._Period.Length <= gamelength)
            {
                for (int i = GD.Gamez._Period.Length; i < gamelength + 1; i++)
                {
                    _p[i] = GD.Gamez._Period[GD.Gamez._Period.Length - 1];
                }
            }
           
            GD.Gamez._Period = _p;

            // The same news and default-decision seeding as in PeriodSet, except that mark and nir
            // are not reset and new_time is not recorded.
            if (!shownews[activeperiod]) //генератор показ новостей
            {
                GenNews();
                ShowNews();

                proiz = Mathf.Floor(GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.moshsled * 0.8f);
                sr = GD.Gamez._Period[activeperiod]._Firm[nfirm]._Rep_pers.nalichka - GD.Gamez._Period[activeperiod]._Firm[nfirm]._Rep_pers.zaymi + GD.Gamez._Period[activeperiod]._Rep_indus.bank_predel;
                GD.Gamez._Period[activeperiod]._Firm[nfirm]._Rep_pers.sebes = 18450 / (750 + GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.moshsled * 0.5f);
                invest = Mathf.Floor(GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.moshsl * 0.05f).ToString("n0");
                

                shownews[activeperiod] = true;

                price = Mathf.Floor(GD.Gamez._Period[activeperiod]._Firm[nfirm]._Rep_pers.sebes * UnityEngine.Random.Range(1.5f, 3f)).ToString();
                pr1 = price;
            }
        }
    }

    public UI SendUI()
    {
        return this;
    }

    public void ResCamPos()
    {

    }

    /// <summary>
    /// Remembers the last phase and display in chfase and chdisp, and acts only when one of them
    /// changes. A phase change disables the four GUI components, and a display change hides every
    /// active object tagged "wnd".
    /// </summary>
    public void onWndDisable(faze f, dis d)
    {
        if (chfase != f)
        {
            menu.enabled = false;
            submenu.enabled = false;
            gp.enabled = false;
            multi.enabled = false;
            chfase = f;
        }

        if (chdisp != d)
        {

            GameObject[] a = GameObject.FindGameObjectsWithTag("wnd");
            foreach (var g in a)
            {
                g.SetActive(false);
            }

            chdisp = d;
        }
    }



    /// <summary>
    /// Shows the rating badge and car images for the firm at index sdvig of period 0.
    /// </summary>
    public void onSetRBlock(int sdvig)
    {
        if (prev_block_sdvig != sdvig)
        {
            // The badge and every car image are first reset to the same placeholder sprite, so
            // nothing from the previous firm remains.
            GameObject.Find("img_rating").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/x");
            foreach (GameObject g in GameObject.FindGameObjectsWithTag("img_car").OrderBy(go => go.name).ToArray())
            {
                g.GetComponent<Image>().sprite = Resources.Load<Sprite>("img/x");
            }

            prev_sdvig = sdvig;
            if (GD.Gamez._Period[0]._Firm[sdvig].usrdata.cars > 0)
            {
                GameObject.Find("ttl_block_right").GetComponent<Text>().text = string.Empty;
                GameObject.Find("ttl_block_right_short").GetComponent<Text>().text = string.Empty;
                GameObject.Find("ttl_block_right_short2").GetComponent<Text>().text = GD.Gamez._Period[0]._Firm[sdvig].usrdata.name;



                // Images are matched in name order. Below 5 cars, only the image whose position
                // equals the car count is shown; 3 cars lights only the third. With 5 or more, all
                // images are set.
                if (GD.Gamez._Period[0]._Firm[sdvig].usrdata.cars < 5)
                {
                    int i = 1;
                    foreach (GameObject g in GameObject.FindGameObjectsWithTag("img_car").OrderBy(go => go.name).ToArray())
                    {
                        if (GD.Gamez._Period[0]._Firm[sdvig].usrdata.cars == i)
                        {
                            g.GetComponent<Image>().sprite = Resources.Load<Sprite>("img/cars/" + i.ToString());
                        }
                        i++;
                    }
                }
                else
                {
                    int i = 1;
                    foreach (GameObject g in GameObject.FindGameObjectsWithTag("img_car").OrderBy(go => go.name).ToArray())
                    {
                        g.GetComponent<Image>().sprite = Resources.Load<Sprite>("img/cars/" + i.ToString());
                        i++;
                    }
                }
            }
            if (GD.Gamez._Period[0]._Firm[sdvig].usrdata.rating > 200)
            {

                if (GD.Gamez._Period[0]._Firm[sdvig].usrdata.cars == 0)
                {
                    GameObject.Find("ttl_block_right").GetComponent<Text>().text = string.Empty;
                    GameObject.Find("ttl_block_right_short2").GetComponent<Text>().text = string.Empty;
                    GameObject.Find("ttl_block_right_short").GetComponent<Text>().text = GD.Gamez._Period[0]._Firm[sdvig].usrdata.name;
                }
                // The thresholds are checked from low to high, and each later match overwrites the
                // sprite. For example, rating 1,200 passes 200, 500 and 1,000 and ends on badge 3.
                if (GD.Gamez._Period[0]._Firm[sdvig].usrdata.rating > 200)
                {
                    GameObject.Find("img_rating").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/rating/1");
                }
                if (GD.Gamez._Period[0]._Firm[sdvig].usrdata.rating > 500)
                {
                    GameObject.Find("img_rating").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/rating/2");
                }
                if (GD.Gamez._Period[0]._Firm[sdvig].usrdata.rating > 1000)
                {
                    GameObject.Find("img_rating").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/rating/3");
                }
                if (GD.Gamez._Period[0]._Firm[sdvig].usrdata.rating > 2000)
                {
                    GameObject.Find("img_rating").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/rating/4");
                }
                if (GD.Gamez._Period[0]._Firm[sdvig].usrdata.rating > 3000)
                {
                    GameObject.Find("img_rating").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/rating/5");
                }
                if (GD.Gamez._Period[0]._Firm[sdvig].usrdata.rating > 5000)
                {
                    GameObject.Find("img_rating").GetComponent<Image>().sprite = Resources.Load<Sprite>("img/rating/6");
                }
            }
            // Firms with no cars and a low rating get their name in the wide title, and both short
            // titles are cleared.
            if (GD.Gamez._Period[0]._Firm[sdvig].usrdata.rating < 200 && GD.Gamez._Period[0]._Firm[sdvig].usrdata.cars == 0)
            {
                GameObject.Find("ttl_block_right").GetComponent<Text>().text = GD.Gamez._Period[0]._Firm[sdvig].usrdata.name;
                GameObject.Find("ttl_block_right_short").GetComponent<Text>().text = string.Empty;
                GameObject.Find("ttl_block_right_short2").GetComponent<Text>().text = string.Empty;
            }
        }
    }

    ///////////////////////////////////
    //ЧАСТЬ БЕЗ ПРИСТАВКИ OnClick
    ///////////////////////////////////
    public void btnClose()
    {
        // Closes the current window. On the end or dead screen it resets the game first: in
        // multiplayer it also hides the multiplayer windows, leaves the room and returns to the
        // main phase; otherwise it just returns to the main phase.
        if (PlayerPrefs.GetInt("Snd") == 0)
        {
            click5.GetComponent<AudioSource>().Play();
        }

        if (fase == faze.multi && m.isPeerLeft) //Если фаза - мультиплеер
            m.isPeerLeft = false;


        if (disp == dis.endg || disp == dis.dead)//Если экран отображение - конец игры или мертв
        {
            GameReset();
            gp.enabled = false;
            if (fase == faze.multi)//Если фаза - мультиплеер
            {

                
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("wnd_multi"))
                 {
                    g.SetActive(false);
                 }
            
                GameReset();

                GPGMultiplayer.leaveRoom();
                mtest.ml.f = multigame.fase.no;
                disp = dis.no;
                fase = faze.main;
                multi.enabled = false;

            }
            else
            {
                disp = dis.no;
                fase = faze.main;
            }
        }
        
        // Every window is hidden, then the display moves to nextdisp, or to none when nextdisp is
        // already showing.
        GameObject[] a = GameObject.FindGameObjectsWithTag("wnd");
        foreach (var g in a)
        {
            g.SetActive(false);
        }
        if (nextdisp != disp)
        {
            disp = nextdisp;
        }
        else
        {
            disp = dis.no;
        }
      
        ResCamPos();
        for (int i = 0; i < 4; i++)
        {
            col[i] = new Color(0, 155 / 255f, 155 / 255f);
        }
        //reset color and windows
    }

    ///////////////////////////////////
    //Цена - ФАЗА 1
    ///////////////////////////////////
    public void btnPriceSend()
    {
        // Confirms the price: the price field is parsed into the active period's FirmData and
        // isset[0] is marked. float.Parse throws if the field is not a number.
        if (PlayerPrefs.GetInt("Snd") == 0)
        {
            click5.GetComponent<AudioSource>().Play();
        }

        // Called with the display still unchanged, so onWndDisable acts on the screen being left.
        onWndDisable(fase, disp);
        GD.Gamez._Period[activeperiod]._Firm[nfirm]._FirmData.price = float.Parse(price);

        isset[0] = true;

        if (nextdisp != disp)
        {
            disp = nextdisp;
        }
        else
        {
            disp = dis.no;
        }
        ResCamPos();
    }

    public void PriceScrollCh()
    {
        UnityEngine.UI.Scrollbar c = GameObject.Find("PriceScrollbar").GetComponent<UnityEngine.UI.Scrollbar>();
        // The slider is clamped to at least 0.025, so the price ranges from 5 to 200; a value of
        // 0.5 gives 100.
        if (c.value < 0.025f)
        {
            c.value = 0.025f;
        }

        price = Mathf.Floor(c.value * 200).ToString();
    }
    ///////////////////////////////////
    //Цена - КОНЕЦ ФАЗЫ 1
    ///////////////////////////////////





    ///////////////////////////////////
    //Производство - ФАЗА 2
    ///////////////////////////////////
    public void btnProizSend()
    {
        // Confirms the production volume in FirmData and marks isset[1], in the same order of
        // steps as btnPriceSend.
        if (PlayerPrefs.GetInt("Snd") == 0)
        {
            click5.GetComponent<AudioSource>().Play();
        }
        onWndDisable(fase, disp);
        GD.Gamez._Period[activeperiod]._Firm[nfirm]._FirmData.proiz = proiz;
        isset[1] = true;
        if (nextdisp != disp)
        {
            disp = nextdisp;

        }
        else
        {
            disp = dis.no;
        }
        ResCamPos();

    }

    public void ProizScrollCh()
    {
        UnityEngine.UI.Scrollbar c = GameObject.Find("ProizScrollbar").GetComponent<UnityEngine.UI.Scrollbar>();
        // Production is a fraction of the previous period's next capacity, floored; a slider at
        // 0.8 with capacity 1,000 gives 800.
        proiz = Mathf.Floor(c.value * GD.Gamez._Period[activeperiod - 1]._Firm[nfirm]._Rep_pers.moshsled);
    }
    ///////////////////////////////////
    //Производство - КОНЕЦ ФАЗЫ 2
    ///////////////////////////////////




    ///////////////////////////////////
    //Рекламный бюджет - ФАЗА 3 
    ///////////////////////////////////
    /// 
    public void btnMarkSend()
    {
        // Confirms the marketing budget and marks isset[2]. float.Parse throws if the field is not
        // a number.
        if (PlayerPrefs.GetInt("Snd") == 0)
        {
            click5.GetComponent<AudioSource>().Play();
        }
        ResCamPos();
        GD.Gamez._Period[activeperiod]._Firm[nfirm]._FirmData.mark = float.Parse(mark);

        isset[2] = true;
        if (nextdisp != disp)
        {
            disp = nextdisp;
        }
        else
        {
            disp = dis.no;
        }

        // Unlike the price and production handlers, this runs after disp has been changed, so
        // onWndDisable compares against the screen being opened.
        onWndDisable(fase, disp);
    }

    ///////////////////////////////////
    //Рекламный бюджет - КОНЕЦ ФАЗЫ 3 
    ///////////////////////////////////
}
