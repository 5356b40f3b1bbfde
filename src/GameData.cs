/*
 * Runs a turn-based business simulation for several firms over several periods, keeping all state
 * in the Gamez game object (an array of periods, each with an industry report and an array of
 * firms). SetZeroData or SetZero seed the periods, and OnZeroData can then clear every period
 * after the first. For each period, TestData checks and adjusts each firm's decisions and sets its
 * unit cost, capacity, staff and loans, and passes capacity on to the next period. CalcSales then
 * divides market demand among the firms, Calc_pers_rep builds each firm's money and stock report
 * and passes stock on, and Calc_rifs scores the firms. Periods must be processed in ascending
 * order, since every step reads the previous period or writes the next. The same Game can be
 * written to and read from XML text.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Text;
using System;
using Prime31;

public class GameData : MonoBehaviourGUI 
{
	//================Exposed Members

	public Game _Game; // static data
	/// <summary>
	/// Text grid created in Start; its loops fill indices 0 to 28 of both dimensions, so row 29 and
	/// column 29 stay null.
	/// </summary>
	public string[,] output;

	/// <summary>
	/// The working game that every simulation method reads and writes; it is created in Start, so
	/// Start must run before any of them.
	/// </summary>
	public Game Gamez;
	/// <summary>
	/// Created in Start alongside Gamez; no method here reads it.
	/// </summary>
	public Game Gamez2;

	//================Private Members

	string _FileLocation;
	string _FileName;
	string _data;
	string ssc;
	int nfirm;
	int nperiod;

	/// <summary>
	/// Price limit as a multiple of unit cost (sebes). Above it, a firm's share of the market and
	/// nir segments in CalcSales is scaled by (rapid*sebes/price)^3. Example: sebes 12 gives a
	/// limit of 30, and a price of 60 scales the share by (30/60)^3 = 0.125.
	/// </summary>
	float rapid=2.5f;

	/// <summary>
	/// Penalty charged per employee (zanyato) who is dismissed, both when production stops and when
	/// staff falls from the previous period.
	/// </summary>
	public float shtraf_uvol = 10;
	/// <summary>
	/// Storage cost per unit left in stock at the end of a period, charged in Calc_pers_rep.
	/// </summary>
	public float stoimhran = 1;
	
	//================Methods

	// Set the initiative values
	public Period SetZeroData(int numfirms, int numperiods)
	{
		// Builds numperiods new periods with numfirms firms each, all carrying the same opening
		// figures, and returns the last period built. If numperiods is 0, the returned Period is
		// this empty one. The seed figures agree with each other: revenue 12600 = price 30 ×
		// orders 420, val_dohod 5040 = 12600 − 7560, mosh 26250 = 50 × moshed 525, and rifs 100 =
		// 50 + 5×10.
		Period per = new Period();
		
		Gamez._Period = new Period[numperiods];
		for (int i=0; i<numperiods; i++)
		{
			Gamez._Period[i] = new Period();
			// The firm array must be allocated before the inner loop, because that loop assigns
			// each slot by index.
			Gamez._Period[i]._Firm = new Firm[numfirms];
			Gamez._Period[i].id = i;
			per = Gamez._Period[i];
			per._Rep_indus.bank_predel = 50000;
			per._Rep_indus.bank_st = 10;
			per._Rep_indus.bank_st_ex = 40;		// p.1.6.4.2.2.
			per._Rep_indus.bank_ex_predel = 50000;		// p.1.6.4.2.2.
			per._Rep_indus.nalog_st = 15;
			per._Rep_indus.spros = 80;
			per._Rep_indus.market = 30;
			per._Rep_indus.nir = 30;
			per._Rep_indus.price = 40;
			per._Rep_indus.allzakaz = 3360;

			for (int j=0; j<numfirms; j++)
			{
				per._Firm[j] = new Firm();
				// id must equal the array index, because CalcSales stores ids in its work table
				// and uses them to index _Firm.
				per._Firm[j].id = j;
				per._Firm[j]._FirmData.price = 30;
				per._Firm[j]._FirmData.proiz = 420;
				per._Firm[j]._FirmData.mark = 1050;
				per._Firm[j]._FirmData.invest = 1313;
				per._Firm[j]._FirmData.nir = 500;
				
				per._Firm[j]._Rep_pers.viruchka = 12600;
				per._Firm[j]._Rep_pers.sppt = 7560;
				per._Firm[j]._Rep_pers.val_dohod = 5040;
				per._Firm[j]._Rep_pers.amortiz = 1313;
				per._Firm[j]._Rep_pers.bank_proc = 361;
				per._Firm[j]._Rep_pers.pribil_do = 1896;
				per._Firm[j]._Rep_pers.nalog = 474;
				per._Firm[j]._Rep_pers.chist_prib = 1422;
				per._Firm[j]._Rep_pers.mosh = 26250;
				per._Firm[j]._Rep_pers.moshed = 525;
				per._Firm[j]._Rep_pers.moshsl = 26250;
				per._Firm[j]._Rep_pers.moshsled = 525;
				per._Firm[j]._Rep_pers.nalichka = 10452;
				per._Firm[j]._Rep_pers.zaymi = 9030;
				per._Firm[j]._Rep_pers.nasklade = 0;
				per._Firm[j]._Rep_pers.naskladeed = 0;
				per._Firm[j]._Rep_pers.nakprib = 1422;
				per._Firm[j]._Rep_pers.chist_prib = 1422;
				per._Firm[j]._Rep_pers.zanyato = 84;
				per._Firm[j]._Rep_pers.zakazov = 420;
				per._Firm[j]._Rep_pers.rifs = 100;
				per._Firm[j]._Rep_pers.rif1 = 50;
				per._Firm[j]._Rep_pers.rif2 = 10;
				per._Firm[j]._Rep_pers.rif3 = 10;
				per._Firm[j]._Rep_pers.rif4 = 10;
				per._Firm[j]._Rep_pers.rif5 = 10;
				per._Firm[j]._Rep_pers.rif6 = 10;
			} // for (int j=0; j<numfirms; j++)
			// Writes per back into its slot, so the values end up in the array whether Period is a
			// class or a struct.
			Gamez._Period[i] = per;
		} //for (int i=0; i<numperiods; i++)
		return per;
	} // public Period SetZeroData(int numfirms, int numperiods)

	/// <summary>
	/// Needs SetZeroData or SetZero to have run first. Period 0 keeps its seed figures and gets a
	/// 12.5 market share, which matches Calc_pers_rep's formula zakazov*100/allzakaz with the
	/// seeds: 420*100/3360 = 12.5. Every later period has its industry settings, decisions and
	/// report figures set to 0, so those periods must be filled in before they are simulated.
	/// </summary>
	public void OnZeroData()
	{
		Period per;
		
		for (int j=0; j<Gamez._Period[0]._Firm.Length; j++)
		{
			Gamez._Period[0]._Firm[j]._Rep_pers.dolyar = 12.5f;
		}// for (int j=0; j<numfirms; j++)
	
		for (int i=1; i<Gamez._Period.Length; i++)
		{
			per = Gamez._Period[i];
			per._Rep_indus.bank_predel = 0;
			per._Rep_indus.bank_st = 0;
			per._Rep_indus.bank_st_ex = 0;		// p.1.6.4.2.2.
			per._Rep_indus.bank_ex_predel = 0;		// p.1.6.4.2.2.
			per._Rep_indus.nalog_st = 0;
			per._Rep_indus.spros = 0;
			per._Rep_indus.market = 0;
			per._Rep_indus.nir = 0;
			per._Rep_indus.price = 0;
			per._Rep_indus.allzakaz = 0;
			
			for (int j=0; j<Gamez._Period[i]._Firm.Length; j++)
			{
				// Reads the firm back into the same slot, so the existing Firm objects are kept
				// and only their fields are reset.
				per._Firm[j] = Gamez._Period[i]._Firm[j];
				per._Firm[j].id = j;
				per._Firm[j]._FirmData.price = 0;
				per._Firm[j]._FirmData.proiz = 0;
				per._Firm[j]._FirmData.mark = 0;
				per._Firm[j]._FirmData.invest = 0;
				per._Firm[j]._FirmData.nir = 0;
				per._Firm[j]._Rep_pers.viruchka = 0;
				per._Firm[j]._Rep_pers.sppt = 0;
				per._Firm[j]._Rep_pers.val_dohod = 0;
				per._Firm[j]._Rep_pers.amortiz = 0;
				per._Firm[j]._Rep_pers.bank_proc = 0;
				per._Firm[j]._Rep_pers.pribil_do = 0;
				per._Firm[j]._Rep_pers.nalog = 0;
				per._Firm[j]._Rep_pers.chist_prib = 0;
				per._Firm[j]._Rep_pers.mosh = 0;
				per._Firm[j]._Rep_pers.moshed = 0;
				per._Firm[j]._Rep_pers.moshsl = 0;
				per._Firm[j]._Rep_pers.moshsled = 0;
				per._Firm[j]._Rep_pers.nalichka = 0;
				per._Firm[j]._Rep_pers.zaymi = 0;
				per._Firm[j]._Rep_pers.nasklade = 0;
				per._Firm[j]._Rep_pers.naskladeed = 0;
				per._Firm[j]._Rep_pers.nakprib = 0;
				per._Firm[j]._Rep_pers.chist_prib = 0;
				per._Firm[j]._Rep_pers.zanyato = 0;
				per._Firm[j]._Rep_pers.zakazov = 0;
				per._Firm[j]._Rep_pers.rifs = 0;
				per._Firm[j]._Rep_pers.rif1 = 0;
				per._Firm[j]._Rep_pers.rif2 = 0;
				per._Firm[j]._Rep_pers.rif3 = 0;
				per._Firm[j]._Rep_pers.rif4 = 0;
				per._Firm[j]._Rep_pers.rif5 = 0;
				per._Firm[j]._Rep_pers.rif6 = 0;
				
			}// for (int j=0; j<numfirms; j++)
			Gamez._Period[i] = per;
		}
		
	} // public void OnZeroData()
	
	/// <summary>
	/// Rebuilds each period with new Period and Firm objects. It keeps only the five decision
	/// values (price, proiz, mark, invest, nir) from the current Gamez and resets industry settings
	/// and the carried-over report figures to the opening values. Gamez._Period must already hold
	/// at least numperiods periods with numfirms firms each. Report fields not listed here, such as
	/// viruchka and sppt, keep whatever defaults a new Firm has.
	/// </summary>
	public void SetZero(int numfirms, int numperiods)
	{
		Period per;

		for (int i=0; i<numperiods; i++)
		{
			per = new Period();
			per._Firm = new Firm[numfirms];
			per.id = i;
			per._Rep_indus.bank_predel = 50000;
			per._Rep_indus.bank_st = 10;
			per._Rep_indus.bank_st_ex = 40;		// p.1.6.4.2.2.
			per._Rep_indus.bank_ex_predel = 50000;		// p.1.6.4.2.2.
			per._Rep_indus.nalog_st = 15;
			per._Rep_indus.spros = 80;
			per._Rep_indus.market = 30;
			per._Rep_indus.nir = 30;
			per._Rep_indus.price = 40;
			per._Rep_indus.allzakaz = 3360;
			
			for (int j=0; j<numfirms; j++)
			{
				per._Firm[j] = new Firm();
				per._Firm[j].id = j;
				// Slot i is still the old period here; it is replaced only after this loop, so the
				// copy must be made before that assignment.
				per._Firm[j]._FirmData.price = Gamez._Period[i]._Firm[j]._FirmData.price;
				per._Firm[j]._FirmData.proiz = Gamez._Period[i]._Firm[j]._FirmData.proiz;
				per._Firm[j]._FirmData.mark = Gamez._Period[i]._Firm[j]._FirmData.mark;
				per._Firm[j]._FirmData.invest = Gamez._Period[i]._Firm[j]._FirmData.invest;
				per._Firm[j]._FirmData.nir = Gamez._Period[i]._Firm[j]._FirmData.nir;
				
				per._Firm[j]._Rep_pers.mosh = 26250;
				per._Firm[j]._Rep_pers.moshed = 525;
				per._Firm[j]._Rep_pers.moshsl = 26250;
				per._Firm[j]._Rep_pers.moshsled = 525;
				per._Firm[j]._Rep_pers.nalichka = 10452;
				per._Firm[j]._Rep_pers.zaymi = 9030;
				per._Firm[j]._Rep_pers.nasklade = 0;
				per._Firm[j]._Rep_pers.naskladeed = 0;
				per._Firm[j]._Rep_pers.nakprib = 1422;
				per._Firm[j]._Rep_pers.chist_prib = 1422;
				per._Firm[j]._Rep_pers.zanyato = 84;
				per._Firm[j]._Rep_pers.zakazov = 420;
				per._Firm[j]._Rep_pers.rifs = 100;
				per._Firm[j]._Rep_pers.rif1 = 50;
				per._Firm[j]._Rep_pers.rif2 = 10;
				per._Firm[j]._Rep_pers.rif3 = 10;
				per._Firm[j]._Rep_pers.rif4 = 10;
				per._Firm[j]._Rep_pers.rif5 = 10;
				per._Firm[j]._Rep_pers.rif6 = 10;
			} // for (int j=0; j<numfirms; j++)
			Gamez._Period[i] = per;
		} //for (int i=0; i<numperiods; i++)
	}	// void SetZero

	/// <summary>
	/// Only records the data folder and returns false; the parameter hides the _FileName field.
	/// </summary>
	public bool LoadGameScheme(string _FileName)
	{
		_FileLocation = Application.dataPath;
		return false;
	} // LoadGameScheme(string _FileName)
	
	// fill one period data and test critical it
	// check integrity
	public bool TestData(int i, int k)
	{
		// Adjusts firm k's decisions in period i, works out its unit cost, capacity change, staff,
		// penalty and loans, and seeds period i+1's capacity. It must be called in ascending i,
		// because it reads period i-1's results and writes period i+1's starting capacity. It
		// always returns true.
		Period[] per = Gamez._Period;
		// The first period stands for its own previous one, as in the guarded branches below.
		int prev = i>0 ? i-1 : i;
		if (i>0)
		{
		// For later periods, this period's capacity starts where the previous period ended, so
		// per[i].moshed equals per[prev].moshsled from here on.
		per[i]._Firm[k]._Rep_pers.mosh = per[i-1]._Firm[k]._Rep_pers.moshsl;
		per[i]._Firm[k]._Rep_pers.moshed = per[i-1]._Firm[k]._Rep_pers.moshsled;}

		// Base unit cost falls as capacity grows. Example: moshsled 525 gives 18450/(750+262.5) ≈
		// 18.2.
		per[i]._Firm[k]._Rep_pers.sebes = 18450/(750+per[prev]._Firm[k]._Rep_pers.moshsled/2);

		
		
		float tsebes = per[i]._Firm[k]._Rep_pers.sebes;
		
			// если нереальная цена
		if ((per[i]._Firm[k]._FirmData.price>200) || (per[i]._Firm[k]._FirmData.price<5))
		{
			// Prices above 200 or below 5 are replaced by the default price of 30.
			per[i]._Firm[k]._FirmData.price = 30;
		}
		
		// если производства больше, чем мошности
		if (per[i]._Firm[k]._FirmData.proiz> per[prev]._Firm[k]._Rep_pers.moshsled)
		{
			// Planned output above last period's capacity is not allowed; the firm produces
			// nothing and is later penalised for idle staff.
			per[i]._Firm[k]._FirmData.proiz = 0;
		}
		
		//if the new com is too less relative moshns, themincrease self-cost
		if (per[i]._Firm[k]._FirmData.proiz< per[prev]._Firm[k]._Rep_pers.moshsled*0.75f)
		{
			// Under-use raises cost. Example: proiz 300 with moshed 525 gives a ratio of 0.571,
			// and (0.75 − 0.571)×10 = 1.79, so cost becomes 2.79 × tsebes. With proiz 0 the factor
			// is 8.5, but the proiz == 0 branch below then sets the cost to 0.
			per[i]._Firm[k]._Rep_pers.sebes = tsebes*(1+(0.75f-(per[i]._Firm[k]._FirmData.proiz/per[i]._Firm[k]._Rep_pers.moshed))*10);
		}
		
		//if upper the mosh and or mosh is too many(stock growth) increase self-cost
		if (per[i]._Firm[k]._FirmData.proiz> per[i]._Firm[k]._Rep_pers.moshed*0.85f)
		{
			// Use above 85% of capacity also raises cost. Example: 500/525 = 0.952, and (0.952 −
			// 0.85)×10 = 1.02, so cost becomes 2.02 × tsebes. Both this check and the one above
			// use the same tsebes base, so at most one increase applies.
			per[i]._Firm[k]._Rep_pers.sebes = tsebes*(1 + ((per[i]._Firm[k]._FirmData.proiz/per[i]._Firm[k]._Rep_pers.moshed)-0.85f)*10);
		}

		float zaymiperiod;
		// if money is out then borrow it
		if (i-1>=0) 
		{
			// Total money the firm can reach: the previous period's cash minus its two kinds of
			// loans, plus both bank limits for this period. Period 0 uses its own figures.
			zaymiperiod =per[i-1]._Firm[k]._Rep_pers.nalichka-
					     per[i-1]._Firm[k]._Rep_pers.zaymi + 
					     per[i]._Rep_indus.bank_predel-
				     	     per[i-1]._Firm[k]._Rep_pers.zaymiex + 
					     per[i]._Rep_indus.bank_ex_predel;
		}
		else
		{
			zaymiperiod =per[i]._Firm[k]._Rep_pers.nalichka-
				     per[i]._Firm[k]._Rep_pers.zaymi + 
				     per[i]._Rep_indus.bank_predel-
			    	 per[i]._Firm[k]._Rep_pers.zaymiex + 
			    	 per[i]._Rep_indus.bank_ex_predel;
		}

		// Money left after paying for production. If nothing is left, every decision is set to 0.
		// Otherwise marketing, nir and investment are dropped together when they do not fit, and
		// production is kept.
		float nesde = zaymiperiod-per[i]._Firm[k]._FirmData.proiz*per[i]._Firm[k]._Rep_pers.sebes;
		//Проверка на то, что хватает денег на себестоимость продукции и списание от раздачи денег руководству фирмы. Если не хватает денег, то все обнуляется.
		if (nesde>0) 
		{ 
			//если денег не хватает на выполнение плана
			nesde = nesde-per[i]._Firm[k]._FirmData.mark-per[i]._Firm[k]._FirmData.nir-per[i]._Firm[k]._FirmData.invest;
			if (nesde<0)
			{
				per[i]._Firm[k]._FirmData.mark = 0;
				per[i]._Firm[k]._FirmData.nir = 0;
				per[i]._Firm[k]._FirmData.invest = 0;
			}
		}
		else
		{
			per[i]._Firm[k]._FirmData.proiz = 0;
			per[i]._Firm[k]._FirmData.mark = 0;
			per[i]._Firm[k]._FirmData.nir = 0;
			per[i]._Firm[k]._FirmData.invest = 0;
		}
		// если производство ==0 то зп==0  сотрудников увольняем штрафуем
		if (per[i]._Firm[k]._FirmData.proiz == 0)
		{
			per[i]._Firm[k]._Rep_pers.sebes = 0;
			// Every current employee is dismissed. Example: 84 staff × 10 = 840.
			per[i]._Firm[k]._Rep_pers.shtraf = shtraf_uvol*per[i]._Firm[k]._Rep_pers.zanyato;
			per[i]._Firm[k]._Rep_pers.zanyato = 0;
		}
		//vychislenie amortizuemoj summy, uchet obshego tehn sostojanija, prohoda planom i PT:
		per[i]._Firm[k]._Rep_pers.amortiz = per[i]._Firm[k]._Rep_pers.mosh*0.05f;
		per[i]._Firm[k]._Rep_pers.dopvloj = Mathf.Floor(per[i]._Firm[k]._FirmData.invest - per[i]._Firm[k]._Rep_pers.mosh*0.05f);
		per[i]._Firm[k]._Rep_pers.dopvlojed =Mathf.Floor(( per[i]._Firm[k]._FirmData.invest - per[i]._Firm[k]._Rep_pers.mosh*0.05f)/50);
		per[i]._Firm[k]._Rep_pers.moshsl = per[i]._Firm[k]._Rep_pers.mosh + per[i]._Firm[k]._Rep_pers.dopvloj;
		per[i]._Firm[k]._Rep_pers.moshsled = per[i]._Firm[k]._Rep_pers.moshed+per[i]._Firm[k]._Rep_pers.dopvlojed;

		if (per[i]._Firm[k]._FirmData.proiz> 0)
		{
			// Staff is always measured against period 0: one employee per 50 capacity units above
			// or below period 0's capacity. Example: moshed 575 against 525 gives 84 + 1 = 85. In
			// period 0 this leaves zanyato as it was.
			per[i]._Firm[k]._Rep_pers.zanyato = Mathf.Floor(per[0]._Firm[k]._Rep_pers.zanyato + 
							    (per[i]._Firm[k]._Rep_pers.moshed - per[0]._Firm[k]._Rep_pers.moshed )/50);
			if (i-1>=0)
			{
				//частичное обнуление сотрудников	
				if (per[i-1]._Firm[k]._Rep_pers.zanyato - per[i]._Firm[k]._Rep_pers.zanyato > 0)
				{
					// Only a drop in staff from the previous period is penalised. In period 0,
					// shtraf is not changed on this path.
					per[i]._Firm[k]._Rep_pers.shtraf = shtraf_uvol*(per[i-1]._Firm[k]._Rep_pers.zanyato - per[i]._Firm[k]._Rep_pers.zanyato); 
				}
				else { per[i]._Firm[k]._Rep_pers.shtraf = 0;}
			}		
		} 
		
		// Total spending for the period, which is compared with the cash left after repaying the
		// previous period's loans.
		nesde = per[i]._Firm[k]._FirmData.mark+per[i]._Firm[k]._FirmData.nir+per[i]._Firm[k]._FirmData.invest+per[i]._Firm[k]._FirmData.proiz*per[i]._Firm[k]._Rep_pers.sebes;
		
		if (i-1>=0)
		{
			zaymiperiod =per[i-1]._Firm[k]._Rep_pers.nalichka-
					     per[i-1]._Firm[k]._Rep_pers.zaymi-
					     per[i-1]._Firm[k]._Rep_pers.zaymiex;
	    }
		else
		{
			zaymiperiod =per[i]._Firm[k]._Rep_pers.nalichka;
		}
		
		if (nesde-zaymiperiod>0) 
		{
			//Если не хватает денег закрытие остатка нужного суммы
			//в банках может этого произойти стопроцентное банкротство
			per[i]._Firm[k]._Rep_pers.zaymi = nesde-zaymiperiod;
			per[i]._Firm[k]._Rep_pers.zaymiex = 0;
			if (per[i]._Firm[k]._Rep_pers.zaymi>per[i]._Rep_indus.bank_predel)
			{
				per[i]._Firm[k]._Rep_pers.zaymiex = per[i]._Firm[k]._Rep_pers.zaymi - per[i]._Rep_indus.bank_predel;
				per[i]._Firm[k]._Rep_pers.zaymi = per[i]._Rep_indus.bank_predel;
			}
			// Interest is the rate divided by 400 on the extra loan, plus (rate/100 + 0.01)/4 on
			// the normal loan. Example: a shortfall of 60000 with limit 50000 gives zaymiex 10000,
			// so 10000×40/400 = 1000, and 50000×0.11/4 = 1375, for 2375 in total.
			per[i]._Firm[k]._Rep_pers.bank_proc = per[i]._Firm[k]._Rep_pers.zaymiex*per[i]._Rep_indus.bank_st_ex/400 + per[i]._Firm[k]._Rep_pers.zaymi*(per[i]._Rep_indus.bank_st/100 + 0.01f)/4;
		}
		else
		{
			per[i]._Firm[k]._Rep_pers.zaymi = 0;
			per[i]._Firm[k]._Rep_pers.bank_proc = 0;
			per[i]._Firm[k]._Rep_pers.zaymiex = 0;
		}
		if (i<per.Length-1)
		{
			// Passes end-of-period capacity to the next period. The last period has no next
			// period, so it skips this.
			per[i+1]._Firm[k]._Rep_pers.mosh =per[i]._Firm[k]._Rep_pers.moshsl;
			per[i+1]._Firm[k]._Rep_pers.moshed = per[i]._Firm[k]._Rep_pers.moshsled;
		}
		return true;
	} // TestData
	
	/// <summary>
	/// Splits period i's demand among firms that have output or stock, in three parts taken from
	/// the same random total: the price segment (price%), the marketing segment (market%) and the
	/// nir segment (nir%). It needs TestData to have run for every firm in period i, and firm ids
	/// must equal array indexes. Each firm's order count (zakazov) is reset, capped at proiz plus
	/// stock, and floored at the end. It always returns true.
	/// </summary>
	public bool CalcSales(int i)
	{
		float allzakaz;

		int j;
		float q1 = 0, q2 = 0;
		float maxt = 0;
		
		Gamez._Period[i]._Rep_indus.allmosh = 0;
		Gamez._Period[i]._Rep_indus.allproiz = 0;
		Gamez._Period[i]._Rep_indus.allsklad = 0;
		
		for (int k=0; k<Gamez._Period[i]._Firm.Length; k++)
		{
			Gamez._Period[i]._Rep_indus.allmosh += Gamez._Period[i]._Firm[k]._Rep_pers.moshed;
			Gamez._Period[i]._Rep_indus.allproiz += Gamez._Period[i]._Firm[k]._FirmData.proiz;
			Gamez._Period[i]._Rep_indus.allsklad += Gamez._Period[i]._Firm[k]._Rep_pers.naskladeed;
		}
		// Demand starts from total output plus stock, scaled by spros%. Example: 3360 output, no
		// stock and spros 80 give 2688. The next line then draws a random value between 95% and
		// 120% of that, here between 2553.6 and 3225.6.
		Gamez._Period[i]._Rep_indus.allzakaz = (Gamez._Period[i]._Rep_indus.allproiz+Gamez._Period[i]._Rep_indus.allsklad*UnityEngine.Random.Range(1f,1f))*Gamez._Period[i]._Rep_indus.spros/100;
		Gamez._Period[i]._Rep_indus.allzakaz = UnityEngine.Random.Range(Gamez._Period[i]._Rep_indus.allzakaz*0.95f,Gamez._Period[i]._Rep_indus.allzakaz*1.2f);
		allzakaz = Gamez._Period[i]._Rep_indus.allzakaz;
		// Only the price share of demand is handed out in this first pass.
		allzakaz = allzakaz*Gamez._Period[i]._Rep_indus.price/100;
		int d = 0;

		for (int k=0; k<Gamez._Period[i]._Firm.Length; k++)
		{
			if ((Gamez._Period[i]._Firm[k]._FirmData.proiz>0) || (Gamez._Period[i]._Firm[k]._Rep_pers.naskladeed>0)) {d++;}
		}
		// Work table: row 0 holds firm ids and row 1 holds the sort key (price here, then
		// marketing or nir weights later). The later passes select only firms whose orders are
		// below their supply, and such firms are always among the d active firms, so the table is
		// never too small.
		float[,] temp = new float[2,d+1];
		
		int m = 0;
		for (int k=0; k<Gamez._Period[i]._Firm.Length; k++)
		{
			if ((Gamez._Period[i]._Firm[k]._FirmData.proiz>0) || (Gamez._Period[i]._Firm[k]._Rep_pers.naskladeed>0))
			{ 
				temp[1,m] = Gamez._Period[i]._Firm[k]._FirmData.price;
				temp[0,m] = Gamez._Period[i]._Firm[k].id;
				q2 = q2 + temp[1,m];
				m++;
			}
			Gamez._Period[i]._Firm[k]._Rep_pers.zakazov = 0;
		}
		
		// The starting reference price is the sum of active prices divided by the total number of
		// firms, inactive firms included.
		q2 = q2/Gamez._Period[i]._Firm.Length;
		q1 = q2;
		
		// Bubble sort by price, lowest first, moving the ids with their prices.
		for (int k=0; k<d; k++)
		{
			for (j=0; j<(d-k-1); j++)
			{
				if (temp[1,j]>temp[1,j+1])
				{
				  maxt = temp[1,j];
				  temp[1,j] = temp[1,j+1];
				  temp[1,j+1] = maxt;
				  maxt = temp[0,j];
				  temp[0,j] = temp[0,j+1];
				  temp[0,j+1] = maxt;
				}
			  }
		}
		
		for (int k=0; k<d; k++)
		{
			if (allzakaz>0)
			{
			if (temp[1,k] > q1)
				{
					// Dearer firms face less demand. Example: remaining demand 1000 at reference
					// price 30 meets a firm priced at 40, so the remaining demand becomes 750 and
					// the reference price becomes 40.
					allzakaz = allzakaz * q1/temp[1,k];
				    q1 = temp[1,k];
				}
			    // Sets j to the last firm in a run of equal prices. j == k means this price is not
			    // shared.
			    for (j=k; (j<(d-1)) && (temp[1,j]==temp[1,j+1]); j++);
				if (j==k) 
				{
					//ravnomernoe raspredelenie
					if ((Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.naskladeed+Gamez._Period[i]._Firm[(int)temp[0,k]]._FirmData.proiz) < allzakaz) 
					{
						Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.zakazov = (Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.naskladeed+Gamez._Period[i]._Firm[(int)temp[0,k]]._FirmData.proiz);
						allzakaz -= Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.zakazov;	
					} 
					else 
					{
						Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.zakazov = allzakaz;
						allzakaz = 0;
					}
				} 
				else 
				{
					float curallzakaz = 0;
					for (int ker=k; ker<=j; ker++) {curallzakaz += Gamez._Period[i]._Firm[(int)temp[0,ker]]._Rep_pers.naskladeed+Gamez._Period[i]._Firm[(int)temp[0,ker]]._FirmData.proiz;}
					if (curallzakaz < allzakaz) 
						{
						for (int ker=k; ker<=j; ker++)
							{
							Gamez._Period[i]._Firm[(int)temp[0,ker]]._Rep_pers.zakazov = (Gamez._Period[i]._Firm[(int)temp[0,ker]]._Rep_pers.naskladeed+Gamez._Period[i]._Firm[(int)temp[0,ker]]._FirmData.proiz);
							allzakaz -= Gamez._Period[i]._Firm[(int)temp[0,ker]]._Rep_pers.zakazov;
							}
						} 
					else 
						{
					// When tied firms together can supply more than remains, the remainder is
					// split equally, whatever each firm can supply.
					allzakaz = allzakaz/(j-k+1);
					for (int ker=k; ker<=j; ker++)
							{
							Gamez._Period[i]._Firm[(int)temp[0,ker]]._Rep_pers.zakazov =allzakaz;
							}
					allzakaz = 0;
						}
					// Skips past the tied group, since its members are already served.
					k = j;
				}
			}
		}
		allzakaz = 0;
		for (int k=0; k<Gamez._Period[i]._Firm.Length; k++)
		{
			allzakaz = allzakaz + Gamez._Period[i]._Firm[k]._Rep_pers.zakazov;
		}
		
		
		// The marketing segment is a share of the demand total that was stored in the industry
		// report before this pass.
		allzakaz = Gamez._Period[i]._Rep_indus.allzakaz;
		
		//DEVIDE  market costumers
		allzakaz = allzakaz*Gamez._Period[i]._Rep_indus.market/100;
		int z = 0;
		float q = 0;
		float q3 = 0;
		for (int k=0; k<Gamez._Period[i]._Firm.Length; k++) 
		{
			// Only firms that still have supply to sell and that spent on marketing share this
			// segment, weighted by their spending.
			if ((Gamez._Period[i]._Firm[k]._Rep_pers.zakazov<(Gamez._Period[i]._Firm[k]._FirmData.proiz+Gamez._Period[i]._Firm[k]._Rep_pers.naskladeed)) && (Gamez._Period[i]._Firm[k]._FirmData.mark>0))
			{ 
				temp[1,z] = Gamez._Period[i]._Firm[k]._FirmData.mark;
				temp[0,z] = Gamez._Period[i]._Firm[k].id;
				q = q + Gamez._Period[i]._Firm[k]._FirmData.mark;
				z++;
			}
		}
		for (int k=0; k<z; k++) 
		{
			temp[1,k] = temp[1,k]/q;
			// A firm with unit cost 0 (for example one that did not produce this period but has
			// stock) has any positive price above the limit, so its share here becomes 0. Demand
			// lost to this scaling or to capping is not handed to other firms.
			if (Gamez._Period[i]._Firm[(int)temp[0,k]]._FirmData.price>rapid*Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.sebes) 
			{
				temp[1,k] = temp[1,k]*Mathf.Pow(rapid*Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.sebes,3)/Mathf.Pow(Gamez._Period[i]._Firm[(int)temp[0,k]]._FirmData.price,3);
			}
			q3 = temp[1,k]*allzakaz;
			if ((Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.zakazov+q3)<=(Gamez._Period[i]._Firm[(int)temp[0,k]]._FirmData.proiz+Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.naskladeed)) 
			{
				Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.zakazov = Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.zakazov +q3;
			} 
			else 
			{
				// The order count is capped at the firm's supply, and the excess is dropped.
				Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.zakazov = Gamez._Period[i]._Firm[(int)temp[0,k]]._FirmData.proiz+Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.naskladeed;
			}
		}
		
		//DEVIDE investirovanie
		
		q3 = 0;
		allzakaz = 0;
		for (int k=0; k<Gamez._Period[i]._Firm.Length; k++)
		{
			allzakaz = allzakaz + Gamez._Period[i]._Firm[k]._Rep_pers.zakazov;
		}
		
		
		allzakaz = Gamez._Period[i]._Rep_indus.allzakaz;
		
		// The nir segment uses the same demand total, weighted by each firm's nir spending added
		// up over periods 0 to i.
		allzakaz = allzakaz*Gamez._Period[i]._Rep_indus.nir/100;
		q = 0;
		z = 0;
		for (int k=0; k<Gamez._Period[i]._Firm.Length; k++) 
		{
			// Unlike the marketing pass, there is no test for positive spending, so a firm with no
			// nir still enters with weight 0.
			if (Gamez._Period[i]._Firm[k]._Rep_pers.zakazov<(Gamez._Period[i]._Firm[k]._FirmData.proiz+Gamez._Period[i]._Firm[k]._Rep_pers.naskladeed))
			{ 
				temp[1,z] = 0;
				for (int l1=0; l1<=i; l1++)
				{
					temp[1,z] = temp[1,z]+Gamez._Period[l1]._Firm[k]._FirmData.nir;
				}
				temp[0, z] = Gamez._Period[i]._Firm[k].id;
				q = q + temp[1,z];
				z++;
			}
		}
		for (int k=0; k<z; k++) 
		{
			temp[1,k] = temp[1,k]/q;
			if (Gamez._Period[i]._Firm[(int)temp[0,k]]._FirmData.price>rapid*Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.sebes) 
			{
				temp[1,k] = temp[1,k]*Mathf.Pow(rapid*Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.sebes,3)/Mathf.Pow(Gamez._Period[i]._Firm[(int)temp[0,k]]._FirmData.price,3);
			}
			q3 = temp[1,k]*allzakaz;
			if ((Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.zakazov+q3)<=(Gamez._Period[i]._Firm[(int)temp[0,k]]._FirmData.proiz+Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.naskladeed)) 
			{
				Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.zakazov = Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.zakazov +q3;
			} 
			else 
			{
				Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.zakazov = Gamez._Period[i]._Firm[(int)temp[0,k]]._FirmData.proiz+Gamez._Period[i]._Firm[(int)temp[0,k]]._Rep_pers.naskladeed;
			}
		}
		// allsklad is cleared so that Calc_pers_rep can add it up again; allzakaz becomes the sum
		// of orders before rounding.
		Gamez._Period[i]._Rep_indus.allsklad = 0;
		Gamez._Period[i]._Rep_indus.allzakaz = 0;
		for (int k=0; k<Gamez._Period[i]._Firm.Length; k++) 
		{
			Gamez._Period[i]._Rep_indus.allzakaz = Gamez._Period[i]._Rep_indus.allzakaz+Gamez._Period[i]._Firm[k]._Rep_pers.zakazov;
			Gamez._Period[i]._Firm[k]._Rep_pers.zakazov = Mathf.Floor(Gamez._Period[i]._Firm[k]._Rep_pers.zakazov);
		}
		
		Gamez._Period[i]._Rep_indus.allzakaz = Mathf.Floor(Gamez._Period[i]._Rep_indus.allzakaz);
		
		return true;
	} // public bool CalcSales()
	
	/// <summary>
	/// Builds firm reports for period i from CalcSales' orders, and must run after it. Stock is
	/// tracked as units (naskladeed) and value (nasklade). Units sold come from stock first, at its
	/// average value, and then from this period's output at unit cost. Stock is carried into period
	/// i+1, and the share (dolyar) divides by the industry total, so that total must be nonzero.
	/// </summary>
	public void Calc_pers_rep(int i) 
	{
		float ost;
		
		Gamez._Period[i]._Rep_indus.allsklad = 0;
		
		for (int j=0; j<Gamez._Period[i]._Firm.Length; j++)
		{  
		Gamez._Period[i]._Firm[j]._Rep_pers.viruchka = Gamez._Period[i]._Firm[j]._Rep_pers.zakazov*Gamez._Period[i]._Firm[j]._FirmData.price;
		if (Gamez._Period[i]._Firm[j]._Rep_pers.naskladeed>0)
		{
			if (Gamez._Period[i]._Firm[j]._Rep_pers.naskladeed<Gamez._Period[i]._Firm[j]._Rep_pers.zakazov)
			{
				// Stock is smaller than orders, so ost units come from new output. If ost covers
				// all the output, everything is sold; otherwise the unsold output becomes the new
				// stock.
				ost = Gamez._Period[i]._Firm[j]._Rep_pers.zakazov-Gamez._Period[i]._Firm[j]._Rep_pers.naskladeed;
				if (ost>=Gamez._Period[i]._Firm[j]._FirmData.proiz) 
					{
					Gamez._Period[i]._Firm[j]._Rep_pers.sppt = Gamez._Period[i]._Firm[j]._Rep_pers.nasklade+Gamez._Period[i]._Firm[j]._FirmData.proiz*Gamez._Period[i]._Firm[j]._Rep_pers.sebes;
					Gamez._Period[i]._Firm[j]._Rep_pers.naskladeed = 0;
					Gamez._Period[i]._Firm[j]._Rep_pers.nasklade = 0;
					}
					else
					{
					Gamez._Period[i]._Firm[j]._Rep_pers.sppt = Gamez._Period[i]._Firm[j]._Rep_pers.nasklade+ost*Gamez._Period[i]._Firm[j]._Rep_pers.sebes;
					Gamez._Period[i]._Firm[j]._Rep_pers.naskladeed = Gamez._Period[i]._Firm[j]._FirmData.proiz-ost;
					Gamez._Period[i]._Firm[j]._Rep_pers.nasklade = Gamez._Period[i]._Firm[j]._Rep_pers.naskladeed*Gamez._Period[i]._Firm[j]._Rep_pers.sebes;
					}
			}
			else
			{
				// Stock alone covers the orders, so they are valued at the average stock value.
				// Example: 100 units worth 1800 with 40 sold gives a cost of 720; the stock value
				// becomes 1080 plus this period's output at unit cost.
				Gamez._Period[i]._Firm[j]._Rep_pers.sppt = Gamez._Period[i]._Firm[j]._Rep_pers.zakazov*Gamez._Period[i]._Firm[j]._Rep_pers.nasklade/Gamez._Period[i]._Firm[j]._Rep_pers.naskladeed;
				Gamez._Period[i]._Firm[j]._Rep_pers.nasklade = Gamez._Period[i]._Firm[j]._Rep_pers.nasklade-Gamez._Period[i]._Firm[j]._Rep_pers.zakazov*Gamez._Period[i]._Firm[j]._Rep_pers.nasklade/Gamez._Period[i]._Firm[j]._Rep_pers.naskladeed+Gamez._Period[i]._Firm[j]._FirmData.proiz*Gamez._Period[i]._Firm[j]._Rep_pers.sebes;
				Gamez._Period[i]._Firm[j]._Rep_pers.naskladeed = Gamez._Period[i]._Firm[j]._Rep_pers.naskladeed-Gamez._Period[i]._Firm[j]._Rep_pers.zakazov+Gamez._Period[i]._Firm[j]._FirmData.proiz;
			}
		}
		else
		{	
			// With no stock, sales are valued at unit cost, and unsold output becomes stock.
			Gamez._Period[i]._Firm[j]._Rep_pers.sppt = Gamez._Period[i]._Firm[j]._Rep_pers.zakazov*Gamez._Period[i]._Firm[j]._Rep_pers.sebes;
			if (Gamez._Period[i]._Firm[j]._Rep_pers.zakazov<Gamez._Period[i]._Firm[j]._FirmData.proiz) 
			{
				Gamez._Period[i]._Firm[j]._Rep_pers.naskladeed = Gamez._Period[i]._Firm[j]._FirmData.proiz-Gamez._Period[i]._Firm[j]._Rep_pers.zakazov;
				Gamez._Period[i]._Firm[j]._Rep_pers.nasklade = Gamez._Period[i]._Firm[j]._Rep_pers.naskladeed*Gamez._Period[i]._Firm[j]._Rep_pers.sebes;
			}
		}
		if (i+1<Gamez._Period.Length)
		{
			Gamez._Period[i+1]._Firm[j]._Rep_pers.naskladeed = Gamez._Period[i]._Firm[j]._Rep_pers.naskladeed;
			Gamez._Period[i+1]._Firm[j]._Rep_pers.nasklade = Gamez._Period[i]._Firm[j]._Rep_pers.nasklade;
		}
		
			Gamez._Period[i]._Firm[j]._Rep_pers.stoim_hran = stoimhran*Gamez._Period[i]._Firm[j]._Rep_pers.naskladeed;
		Gamez._Period[i]._Rep_indus.allsklad = Gamez._Period[i]._Rep_indus.allsklad+Gamez._Period[i]._Firm[j]._Rep_pers.naskladeed;
		Gamez._Period[i]._Firm[j]._Rep_pers.val_dohod = Gamez._Period[i]._Firm[j]._Rep_pers.viruchka - Gamez._Period[i]._Firm[j]._Rep_pers.sppt;
		Gamez._Period[i]._Firm[j]._Rep_pers.pribil_do = Gamez._Period[i]._Firm[j]._Rep_pers.val_dohod
                                                        - Gamez._Period[i]._Firm[j]._FirmData.mark
                                                        - Gamez._Period[i]._Firm[j]._FirmData.nir 
                                                        - Gamez._Period[i]._Firm[j]._Rep_pers.amortiz 
                                                        - Gamez._Period[i]._Firm[j]._Rep_pers.shtraf 
                                                        -Gamez._Period[i]._Firm[j]._Rep_pers.stoim_hran 
                                                        - Gamez._Period[i]._Firm[j]._Rep_pers.bank_proc; 
		// Tax is (nalog_st+1)/400 of profit, and a loss pays none. Example: profit 1000 with rate
		// 15 gives 40.
		Gamez._Period[i]._Firm[j]._Rep_pers.nalog = Gamez._Period[i]._Firm[j]._Rep_pers.pribil_do*(Gamez._Period[i]._Rep_indus.nalog_st+1)/400;
		if(Gamez._Period[i]._Firm[j]._Rep_pers.pribil_do<0)
			{
			Gamez._Period[i]._Firm[j]._Rep_pers.nalog = 0;
			}
		Gamez._Period[i]._Firm[j]._Rep_pers.chist_prib = Gamez._Period[i]._Firm[j]._Rep_pers.pribil_do-Gamez._Period[i]._Firm[j]._Rep_pers.nalog;
		// Cash is revenue minus depreciation, penalties, storage, interest and tax. Cost of sales,
		// marketing and nir are not subtracted here.
		Gamez._Period[i]._Firm[j]._Rep_pers.nalichka = Gamez._Period[i]._Firm[j]._Rep_pers.viruchka
													- Gamez._Period[i]._Firm[j]._Rep_pers.amortiz
													- Gamez._Period[i]._Firm[j]._Rep_pers.shtraf
													- Gamez._Period[i]._Firm[j]._Rep_pers.stoim_hran
													- Gamez._Period[i]._Firm[j]._Rep_pers.bank_proc
													- Gamez._Period[i]._Firm[j]._Rep_pers.nalog;
		if (i>0)
		{
			// Cumulative profit adds this period's net profit to the previous period's total;
			// period 0 starts the total.
			Gamez._Period[i]._Firm[j]._Rep_pers.nakprib = Gamez._Period[i-1]._Firm[j]._Rep_pers.nakprib+Gamez._Period[i]._Firm[j]._Rep_pers.chist_prib;
		}
		else
		{
			Gamez._Period[i]._Firm[j]._Rep_pers.nakprib = Gamez._Period[i]._Firm[j]._Rep_pers.chist_prib;
		}
		Gamez._Period[i]._Firm[j]._Rep_pers.dolyar = Gamez._Period[i]._Firm[j]._Rep_pers.zakazov*100/Gamez._Period[i]._Rep_indus.allzakaz;
		}
		
	} // public void Calc_pers_rep()
	
	/// <summary>
	/// Scores firms for period i. It reads period i-1, so i must be at least 1, and it uses the
	/// unit cost from period 1. It needs CalcSales (allmosh) and Calc_pers_rep (dolyar, net profit)
	/// to have run for period i. A firm with average results in each part scores 10 for that part.
	/// </summary>
	public void Calc_rifs(int i)
	{
		float allnir, firmnir;
		float allmark, firmmark;
		
		for (int j=0; j<Gamez._Period[i]._Firm.Length; j++)
		{
		// Adds 5 times the relative change in net profit against period 0. Example: 2133 against
		// 1422 adds 2.5. It divides by period 0's net profit, so that figure must be nonzero.
		Gamez._Period[i]._Firm[j]._Rep_pers.rif1 = Gamez._Period[i-1]._Firm[j]._Rep_pers.rif1+5*(Gamez._Period[i]._Firm[j]._Rep_pers.chist_prib-Gamez._Period[0]._Firm[j]._Rep_pers.chist_prib)/Gamez._Period[0]._Firm[j]._Rep_pers.chist_prib;
		firmnir = 0;
		allnir = 0;
		for (int k1=0; k1<=i; k1++)
		{
			for (int j1=0; j1<Gamez._Period[i]._Firm.Length; j1++)
			{
				allnir = allnir+Gamez._Period[k1]._Firm[j1]._FirmData.nir;
				if (j1==j) 
				{
					firmnir = firmnir+Gamez._Period[k1]._Firm[j1]._FirmData.nir;
				}
			}
		}

		allmark = 0;
	
		firmmark = 0;
	
		for (int k1=0; k1<=i; k1++)
		{
			for (int j1=0; j1<Gamez._Period[i]._Firm.Length; j1++)
			{
				allmark = allmark+Gamez._Period[k1]._Firm[j1]._FirmData.mark;
				if (j1==j) 
				{
					firmmark = firmmark+Gamez._Period[k1]._Firm[j1]._FirmData.mark;
				}
			}
		}	
	// The firm's share of all nir plus marketing spent up to period i, times 10 × the number of
	// firms. An equal share gives 10.
	Gamez._Period[i]._Firm[j]._Rep_pers.rif2 = (firmnir+firmmark)/(allnir+allmark);
	Gamez._Period[i]._Firm[j]._Rep_pers.rif2 = 10*Gamez._Period[i]._Firm.Length*Gamez._Period[i]._Firm[j]._Rep_pers.rif2;
	// Capacity share scaled the same way, using allmosh from CalcSales.
	Gamez._Period[i]._Firm[j]._Rep_pers.rif3 = 10*Gamez._Period[i]._Firm.Length*Gamez._Period[i]._Firm[j]._Rep_pers.moshed/Gamez._Period[i]._Rep_indus.allmosh;
	if (Gamez._Period[i]._Firm[j]._Rep_pers.sebes>0) 
		{
		// Scores above 10 mean a lower unit cost than in period 1; a firm that produced nothing
		// scores 0.
		Gamez._Period[i]._Firm[j]._Rep_pers.rif4 = 10*Gamez._Period[1]._Firm[j]._Rep_pers.sebes/Gamez._Period[i]._Firm[j]._Rep_pers.sebes;
		} 
	else 
		{
		Gamez._Period[i]._Firm[j]._Rep_pers.rif4 = 0;	
		}
	// Market share scaled so that an equal split (100/N percent) gives 10.
	Gamez._Period[i]._Firm[j]._Rep_pers.rif5 = Gamez._Period[i]._Firm.Length*Gamez._Period[i]._Firm[j]._Rep_pers.dolyar/10;
	if ((Gamez._Period[i-1]._Firm[j]._Rep_pers.zakazov>0) && (Gamez._Period[i]._Firm[j]._Rep_pers.zakazov>0)) 
		{
		// 10 times the growth of the firm's share of all orders from period i-1 to i. A firm with
		// new sales gets 10, and one with none gets 0.
		Gamez._Period[i]._Firm[j]._Rep_pers.rif6 = 10*(Gamez._Period[i-1]._Rep_indus.allzakaz*Gamez._Period[i]._Firm[j]._Rep_pers.zakazov)/(Gamez._Period[i]._Rep_indus.allzakaz*Gamez._Period[i-1]._Firm[j]._Rep_pers.zakazov);
		} 
		else if ((Gamez._Period[i-1]._Firm[j]._Rep_pers.zakazov==0) && (Gamez._Period[i]._Firm[j]._Rep_pers.zakazov>0)) 
			{
				Gamez._Period[i]._Firm[j]._Rep_pers.rif6 = 10;
			}
			else
			{
				Gamez._Period[i]._Firm[j]._Rep_pers.rif6 = 0;
			}
			    // Any score above 15 is set to 16.
			    if (Gamez._Period[i]._Firm[j]._Rep_pers.rif6>15) {Gamez._Period[i]._Firm[j]._Rep_pers.rif6 = 16;}
		// The rating is the floored sum of the six parts, the same sum used in the seed data (50 +
		// 5×10 = 100).
		Gamez._Period[i]._Firm[j]._Rep_pers.rifs = Mathf.Floor(Gamez._Period[i]._Firm[j]._Rep_pers.rif1+Gamez._Period[i]._Firm[j]._Rep_pers.rif2+Gamez._Period[i]._Firm[j]._Rep_pers.rif3+Gamez._Period[i]._Firm[j]._Rep_pers.rif4+Gamez._Period[i]._Firm[j]._Rep_pers.rif5+Gamez._Period[i]._Firm[j]._Rep_pers.rif6);
		}
	} // public void Calc_rifs(int i)
	
	/// <summary>
	/// Unity calls this before the simulation methods are used. It sets the save location, creates
	/// the two Game objects and fills the text grid.
	/// </summary>
	public void Start()
	{
		_FileLocation = Application.dataPath;
		_FileName = "SaveData";

		Gamez = new Game();
		Gamez2 = new Game();
		
		output = new string[30,30];
		
		for(int i=0;i<29;i++){
			for(int j=0;j<29;j++){
			output[i,j] = "Hello";
			}
		}
	}

	void OnGUI()
	{
	} 
	
	string UTF8ByteArrayToString(Byte[] characters)
	{
		
		// Decodes the bytes as UTF-8 text.
		UTF8Encoding encoding = new UTF8Encoding();
		String constructedString = encoding.GetString(characters);
		return (constructedString);
	} //  string UTF8ByteArrayToString(Byte[] characters)
	
	/// <summary>
	/// Serializes pObject as XML for the Game type, so pObject must be a Game. The output goes to a
	/// memory stream through a UTF-8 XmlTextWriter and is returned as a string.
	/// </summary>
	public string SerializeObject(object pObject)
	{
		string XmlizedString = null;
		MemoryStream memoryStream = new MemoryStream();
		XmlSerializer xs = new XmlSerializer(typeof(Game));
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
		xs.Serialize(xmlTextWriter, pObject);
		memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
		XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
		return XmlizedString;
	}  //  string SerializeObject(object pObject)
	
	Byte[] StringToUTF8ByteArray(string pXmlString)
	{
		UTF8Encoding encoding = new UTF8Encoding();
		Byte[] byteArray = encoding.GetBytes(pXmlString);
		return byteArray;
	}  // Byte[] StringToUTF8ByteArray(string pXmlString)
	
	/// <summary>
	/// Turns the text back into UTF-8 bytes and reads a Game from them. The return value has to be
	/// cast to Game by the caller.
	/// </summary>
	public object DeserializeObject(string pXmlizedString)
	{
		XmlSerializer xs = new XmlSerializer(typeof(Game));
		MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
		XmlTextReader xmlTextReader = new XmlTextReader(memoryStream);
		// With the resolver set to null, external resources named in the XML are not fetched.
		xmlTextReader.XmlResolver = null;
		return xs.Deserialize(xmlTextReader);
	}  // public object DeserializeObject(string pXmlizedString)
	

	/// <summary>
	/// Replaces the file at the data folder joined with _FileName using a backslash, deleting any
	/// existing file first; the parameter hides the _data field.
	/// </summary>
	public void CreateXML(string _data)
	{ 
		StreamWriter writer;

		FileInfo t = new FileInfo(_FileLocation + "\\" + _FileName);
		if(!t.Exists)
		{
			writer = t.CreateText();
		}
		else
		{
			t.Delete();
			writer = t.CreateText();
		}

		writer.Write(_data);
		writer.Close();
	}	 // void CreateXML()
	
	public string LoadXML()
	{ 

		// Reads the text asset named by _FileName through Resources.Load, not from the file that
		// CreateXML writes. If no such asset exists, Load returns null and reading .text throws.
		TextAsset textAsset = (TextAsset)Resources.Load(_FileName);
		_data = textAsset.text;

		
		return _data;
	}	 // public string LoadXML()


	
} // public class GameData
