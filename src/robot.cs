/*
 * Chooses a computer-controlled firm's price, marketing, research and investment for one period by
 * random search. SetData reads capacity and cash from the previous period, picks or reuses a
 * behaviour type and calls SetType. SetType runs ten trials: each writes a candidate into the
 * firm's FirmData, has GD.CalcSales recompute sales and Calc_pers_rep1 compute net profit, and the
 * best candidate is kept. During the trials, SetExpData swaps the other firms' decisions for their
 * previous-period ones and RestoreData puts them back.
 */
using System;
using UnityEngine;

public class robot: MonoBehaviour{
	public GameData GD;
	public int nperiod;
	public int nfirm;
	public int robotype;
	private float[] price;
	private float[] invest;
	private float[] mark;
	private float[] nir;
	private float[] pribil;
	private float viruchka;
	private float naskladeed;
	private float sppt;
	private float nasklade;
	private float stoim_hran;
	private float val_dohod;
	private float pribil_do;
	private float nalog;
	private float chist_prib;
	private float[,] res;	
	private float nal;
	private float ost;
	private float zatrati;
	private float proiz;
	private Game Gamez;
	private int predel=10;

	public void SetData(){
		if (nperiod>0)
		{
			// From the second period on, mosh and moshed come from the previous period's moshsl
			// and moshsled.
			GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.mosh=GD.Gamez._Period[nperiod-1]._Firm[nfirm]._Rep_pers.moshsl;
			GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.moshed=GD.Gamez._Period[nperiod-1]._Firm[nfirm]._Rep_pers.moshsled;
		}
		// Calc_pers_rep1 reads Gamez, so it is set here before any trial runs.
		Gamez=GD.Gamez;
		// Unit cost falls as moshed rises (moshed 1000 gives divisor 1750), amortisation is 5% of
		// mosh, and planned output is 85% of moshed rounded down, e.g. 1000 gives 850.
		GD.Gamez._Period [nperiod]._Firm [nfirm]._Rep_pers.sebes=18450/(750+GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.moshed);
		GD.Gamez._Period [nperiod]._Firm [nfirm]._Rep_pers.amortiz=GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.mosh*0.05f;
		proiz = Mathf.Floor(GD.Gamez._Period [nperiod]._Firm [nfirm]._Rep_pers.moshed*0.85f);
		GD.Gamez._Period [nperiod]._Firm [nfirm]._FirmData.proiz = proiz;
		zatrati=GD.Gamez._Period [nperiod]._Firm [nfirm]._Rep_pers.sebes * GD.Gamez._Period [nperiod]._Firm [nfirm]._Rep_pers.moshed*0.85f;
		// nal first adds both bank limits to cash less both previous loans; if producing proiz
		// units at unit cost exceeds that, production and all spending are zeroed.
		nal = GD.Gamez._Period [nperiod - 1]._Firm [nfirm]._Rep_pers.nalichka - GD.Gamez._Period [nperiod - 1]._Firm [nfirm]._Rep_pers.zaymi + GD.Gamez._Period [nperiod]._Rep_indus.bank_predel - GD.Gamez._Period [nperiod - 1]._Firm [nfirm]._Rep_pers.zaymiex + GD.Gamez._Period [nperiod]._Rep_indus.bank_ex_predel;
		ost = nal - (GD.Gamez._Period [nperiod]._Firm [nfirm]._FirmData.proiz * GD.Gamez._Period [nperiod]._Firm [nfirm]._Rep_pers.sebes);
		if (ost<0)
		{
			GD.Gamez._Period[nperiod]._Firm[nfirm]._FirmData.proiz=0;
			GD.Gamez._Period[nperiod]._Firm[nfirm]._FirmData.mark=0;
			GD.Gamez._Period[nperiod]._Firm[nfirm]._FirmData.nir=0;
			GD.Gamez._Period[nperiod]._Firm[nfirm]._FirmData.invest=0;
		}
		// Recomputed without bank limits; SetType borrows whatever a trial spends beyond this.
		nal = GD.Gamez._Period [nperiod - 1]._Firm [nfirm]._Rep_pers.nalichka - GD.Gamez._Period [nperiod - 1]._Firm [nfirm]._Rep_pers.zaymi - GD.Gamez._Period [nperiod - 1]._Firm [nfirm]._Rep_pers.zaymiex;
		mark = new float [predel];
		nir = new float [predel];
		invest = new float [predel];
		price = new float [predel];
		pribil = new float [predel];
		int savedtype = 0;
		int i;
		// The latest period with a nonzero Robotype sets savedtype; if none has one, period 0 gets
		// 1, 2 or 3 (the int overload excludes 4). SetType always receives period 0's type.
		for (i=0;i<=nperiod;i++)
		{
			if (GD.Gamez._Period[i]._Firm[nfirm].Robotype>0)
			{
				savedtype = GD.Gamez._Period[i]._Firm[nfirm].Robotype;
			}
		}
		if (savedtype ==0)
		{
			GD.Gamez._Period[0]._Firm[nfirm].Robotype=UnityEngine.Random.Range(1,4);
		}
		SetType(GD.Gamez._Period[0]._Firm[nfirm].Robotype);
	}

	void SetType(int robotype)
	{
		float bank_proc=0;
		int minus = 0;
		int plus = 0;
		SetExpData();
		for (int k=0;k<predel;k++)
		{
			// Each type draws from its own ranges, e.g. type 1 marketing 0 to 9000 in steps of
			// 1000; minus and plus bound the price move below and above cost.
			if (robotype==1)
			{					
				mark[k]=UnityEngine.Random.Range(0,10)*1000;
				nir[k]=UnityEngine.Random.Range(1,20)*100;
				invest[k]=UnityEngine.Random.Range(0,2)*1000+GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.amortiz;
				minus=5;
				plus=30;
			}
			if (robotype==2)
			{
				mark[k]=UnityEngine.Random.Range(1,20)*100;
				nir[k]=UnityEngine.Random.Range(1,20)*100;
				invest[k]=UnityEngine.Random.Range(0,10)*1000+GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.amortiz;
				minus=2;
				plus=10;
			}
			if (robotype==3)
			{
				mark[k]=UnityEngine.Random.Range(2,15)*100;
				nir[k]=UnityEngine.Random.Range(0,10)*1000;
				invest[k]=UnityEngine.Random.Range(0,3)*1000+GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.amortiz;
				minus=7;
				plus=20;
			}
			if (robotype==4)
			{
				mark[k]=UnityEngine.Random.Range(3,50)*100;
				nir[k]=UnityEngine.Random.Range(3,50)*100;
				invest[k]=UnityEngine.Random.Range(3,50)*100+GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.amortiz;
				minus=3;
				plus=8;
			}
			// Accumulated profit under 1400 or a net loss caps the markup at 5 for every type.
			if (GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.nakprib<1400 || GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.chist_prib<0)
			{
				plus=5;
			}
			if (nperiod == GD.Gamez._Period.Length)
			{
				invest[k]=GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.amortiz;
			}
			ost = mark[k] + nir[k] + invest[k] + zatrati;
			// Each trial starts with no interest and no extended loan of its own.
			bank_proc = 0;
			GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.zaymiex = 0;
			// Spending above nal is borrowed: up to bank_predel as zaymi, the rest as zaymiex.
			if ((ost - nal) > 0)
			{
				GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.zaymi=ost - nal;
				if (GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.zaymi>GD.Gamez._Period[nperiod]._Rep_indus.bank_predel)
				{
					GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.zaymiex=GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.zaymi - GD.Gamez._Period[nperiod]._Rep_indus.bank_predel;
					GD.Gamez._Period[nperiod]._Firm[nfirm]._Rep_pers.zaymi=GD.Gamez._Period[nperiod]._Rep_indus.bank_predel;
				}
				// Quarterly interest: zaymi 4000 at bank_st 10 costs 4000*0.11/4 = 110, and
				// zaymiex 1000 at bank_st_ex 20 costs 1000*20/400 = 50.
				bank_proc = GD.Gamez._Period [nperiod]._Firm [nfirm]._Rep_pers.zaymiex * GD.Gamez._Period [nperiod]._Rep_indus.bank_st_ex / 400 + GD.Gamez._Period [nperiod]._Firm [nfirm]._Rep_pers.zaymi * (GD.Gamez._Period [nperiod]._Rep_indus.bank_st / 100f + 0.01f) / 4;
			}
			// All costs plus 3500 are spread over planned output, then the float Random.Range
			// picks a value between minus below and plus above, both ends included.
			price [k] = (3500 + zatrati + invest [k] + nir [k] + mark [k] + bank_proc) / proiz;
			price [k] = UnityEngine.Random.Range (price [k] - minus, price [k] + plus);
			GD.Gamez._Period [nperiod]._Firm [nfirm]._FirmData.price = price [k];
			GD.Gamez._Period [nperiod]._Firm [nfirm]._FirmData.mark = mark [k];
			GD.Gamez._Period [nperiod]._Firm [nfirm]._FirmData.nir = nir [k];
			GD.Gamez._Period [nperiod]._Firm [nfirm]._FirmData.invest = invest [k];
			// The trial sits in FirmData so both calculations see it; chist_prib is its score.
			GD.CalcSales (nperiod);
			Calc_pers_rep1 (nperiod, nfirm);
			pribil [k] = chist_prib;
		}
		int opt = 0;
		// Finds the highest profit; the strict comparison keeps the earlier trial on a tie.
		for (int i=0;i<predel-1;i++)
		{
			if (pribil[opt] < pribil[i+1])
			{
				opt = i+1;
			}
		}
		GD.Gamez._Period [nperiod]._Firm [nfirm]._FirmData.price = price [opt];
		// Production stays at 0 where SetData found that the firm cannot pay for it.
		if (GD.Gamez._Period [nperiod]._Firm [nfirm]._FirmData.proiz > 0)
			GD.Gamez._Period [nperiod]._Firm [nfirm]._FirmData.proiz = GD.Gamez._Period [nperiod]._Firm [nfirm]._Rep_pers.moshed*0.85f;
		GD.Gamez._Period [nperiod]._Firm [nfirm]._FirmData.mark = mark [opt];
		GD.Gamez._Period [nperiod]._Firm [nfirm]._FirmData.nir = nir [opt];
		GD.Gamez._Period [nperiod]._Firm [nfirm]._FirmData.invest = invest [opt];
		RestoreData ();
	}
		
	/// <summary>
	/// Saves the other firms' price, production, marketing and research in res, then sets them to
	/// the previous period's values, with production at 85% of moshsled.
	/// </summary>
	void SetExpData()
	{
		res = new float [GD.Gamez._Period [nperiod]._Firm.Length,4];
		for (int i=0;i<GD.Gamez._Period [nperiod]._Firm.Length;i++)
		{
			if (i!=nfirm)
			{
				res[i,0]=GD.Gamez._Period [nperiod]._Firm [i]._FirmData.price;
				res[i,1]=GD.Gamez._Period [nperiod]._Firm [i]._FirmData.proiz;
				res[i,2]=GD.Gamez._Period [nperiod]._Firm [i]._FirmData.mark;
				res[i,3]=GD.Gamez._Period [nperiod]._Firm [i]._FirmData.nir;
				GD.Gamez._Period [nperiod]._Firm [i]._FirmData.price=GD.Gamez._Period [nperiod-1]._Firm [i]._FirmData.price;
				GD.Gamez._Period [nperiod]._Firm [i]._FirmData.proiz=GD.Gamez._Period [nperiod-1]._Firm [i]._Rep_pers.moshsled*0.85f;
				GD.Gamez._Period [nperiod]._Firm [i]._FirmData.mark=GD.Gamez._Period [nperiod-1]._Firm [i]._FirmData.mark;
				GD.Gamez._Period [nperiod]._Firm [i]._FirmData.nir=GD.Gamez._Period [nperiod-1]._Firm [i]._FirmData.nir;
			}
		}
	}

	/// <summary>
	/// Undoes SetExpData, which must run first because it creates res.
	/// </summary>
	void RestoreData()
	{
		for (int i=0;i<GD.Gamez._Period [nperiod]._Firm.Length;i++)
		{
			if (i!=nfirm)
			{
				GD.Gamez._Period [nperiod]._Firm [i]._FirmData.price=res[i,0];
				GD.Gamez._Period [nperiod]._Firm [i]._FirmData.proiz=res[i,1];
				GD.Gamez._Period [nperiod]._Firm [i]._FirmData.mark=res[i,2];
				GD.Gamez._Period [nperiod]._Firm [i]._FirmData.nir=res[i,3];
			}
		}
	}

	public void Calc_pers_rep1(int i, int k)
	{
		// Revenue is orders times price; sppt costs the units sold, taken from stock first and
		// then from output at unit cost.
		Gamez._Period[i]._Rep_indus.allsklad =0;
		viruchka=Gamez._Period [i]._Firm[k]._Rep_pers.zakazov * Gamez._Period [i]._Firm[k]._FirmData.price;
		if (Gamez._Period [i]._Firm[k]._Rep_pers.naskladeed>0)
		{
			// Orders beyond stock (ost2) come from output; if output falls short, all of it is
			// sold and stock ends empty, otherwise the unsold output becomes stock.
			if (Gamez._Period [i]._Firm[k]._Rep_pers.naskladeed<Gamez._Period [i]._Firm[k]._Rep_pers.zakazov)
			{
				float ost2=Gamez._Period [i]._Firm[k]._Rep_pers.zakazov-Gamez._Period [i]._Firm[k]._Rep_pers.naskladeed;
				if (ost2>=Gamez._Period [i]._Firm[k]._FirmData.proiz)
				{
					sppt=Gamez._Period [i]._Firm[k]._Rep_pers.nasklade+(Gamez._Period [i]._Firm[k]._FirmData.proiz*Gamez._Period [i]._Firm[k]._Rep_pers.sebes);
					naskladeed=0;
					nasklade=0;
				}else{
					sppt=Gamez._Period [i]._Firm[k]._Rep_pers.nasklade+(ost2*Gamez._Period [i]._Firm[k]._Rep_pers.sebes);
					naskladeed=Gamez._Period [i]._Firm[k]._FirmData.proiz-ost2;
					nasklade=naskladeed*Gamez._Period [i]._Firm[k]._Rep_pers.sebes;
				}
			}else{
				// Stock covering all orders costs them at its average value: 100 units worth 1000
				// with 40 orders gives 400.
				sppt=Gamez._Period [i]._Firm[k]._Rep_pers.zakazov*Gamez._Period [i]._Firm[k]._Rep_pers.nasklade/Gamez._Period [i]._Firm[k]._Rep_pers.naskladeed;
				naskladeed=Gamez._Period [i]._Firm[k]._Rep_pers.naskladeed-Gamez._Period [i]._Firm[k]._Rep_pers.zakazov+Gamez._Period [i]._Firm[k]._FirmData.proiz;
				nasklade=Gamez._Period [i]._Firm[k]._Rep_pers.nasklade-Gamez._Period [i]._Firm[k]._Rep_pers.zakazov*Gamez._Period [i]._Firm[k]._Rep_pers.nasklade/Gamez._Period [i]._Firm[k]._Rep_pers.naskladeed+Gamez._Period [i]._Firm[k]._FirmData.proiz*Gamez._Period [i]._Firm[k]._Rep_pers.sebes;
			}
		}else{
			sppt=Gamez._Period [i]._Firm[k]._Rep_pers.zakazov*Gamez._Period [i]._Firm[k]._Rep_pers.sebes;
			if (Gamez._Period [i]._Firm[k]._Rep_pers.zakazov<Gamez._Period [i]._Firm[k]._FirmData.proiz)
			{
				naskladeed=Gamez._Period [i]._Firm[k]._FirmData.proiz-Gamez._Period [i]._Firm[k]._Rep_pers.zakazov;
				nasklade=naskladeed*Gamez._Period [i]._Firm[k]._Rep_pers.sebes;
			}
		}
		// If a later period exists, the stock fields take this period's stored report values
		// instead.
		if ((i + 1) < Gamez._Period.Length)
		{
			naskladeed=Gamez._Period [i]._Firm[k]._Rep_pers.naskladeed;
			nasklade=Gamez._Period [i]._Firm[k]._Rep_pers.nasklade;
		}
		// Storage cost equals the stored unit count.
		stoim_hran=Gamez._Period [i]._Firm[k]._Rep_pers.naskladeed;
		val_dohod=viruchka-sppt;
		pribil_do=val_dohod-Gamez._Period [i]._Firm[k]._FirmData.mark-Gamez._Period [i]._Firm[k]._FirmData.nir-Gamez._Period [i]._Firm[k]._Rep_pers.amortiz-Gamez._Period [i]._Firm[k]._Rep_pers.shtraf-stoim_hran-Gamez._Period [i]._Firm[k]._Rep_pers.bank_proc;
		// Tax is zero on a loss; 4000 at nalog_st 20 gives 4000*21/400 = 210.
		nalog=pribil_do*(Gamez._Period [i]._Rep_indus.nalog_st+1)/400;
		if (pribil_do<0)
		{
			nalog=0;
		}
		chist_prib=pribil_do-nalog;
	}
}
