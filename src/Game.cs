public struct Rep_indus
{
    //объём рынка заказов
    public float allzakaz;
    //доступный рынок
    public float allproiz;
    //сгенерировано
    public float allprod;
    //ожидает
    public float allmosh;
    //продукции на всех складах
    public float allsklad;
    //Размер кредитного поддержки предприятий
    public float bank_st;
    //лимит кредитов выделяемых государством
    public float bank_predel;
    //Размер кредитной поддержкиявляется кредит на всех предприятий
    public float bank_st_ex;
    //лимит кредитов выделяемых внешнего
    public float bank_ex_predel;
    //Размер налоговой поддержки = сумма лимита налоговых послаблений
    public float nalog_st;
    //спрос (%)
    public float spros;
    //доступный рынок(культуры) при прогпомехи
    public float market;
    /// <summary>
    /// отчисления на развитие России
    /// </summary>
    public float nir;
    /// <summary>
    /// цена на рынке"
    /// </summary>
    public float price;
};
/// <summary>
/// One period: industry figures plus an array of firms that is null until assigned.
/// </summary>
public struct Period
{
    //периоды
    public int id;
    public Rep_indus _Rep_indus;
    public Firm[] _Firm;
};
/// <summary>
/// The whole game as an array of periods; empty or null until filled.
/// </summary>
public struct Game
{
    public Period[] _Period;
};

public struct pFirmData
{

    public string f;
    public FirmData firm;
    public UsrData usrdata;
    public Period period;
    public FirmData[] firmdata;

}

public struct pFirmData2
{

    public string f;
    public FirmData[] firmdata;

}
/// <summary>
/// Player details; name is null in a default instance.
/// </summary>
public struct UsrData
{
    public string name;
    public int n;
    public int rating;
    public int cars;
    public float sinht;
};
