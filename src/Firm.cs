/// <summary>
/// Per-period decisions of one firm: price, output, marketing, research and investment, all held as
/// float with no range enforced here.
/// </summary>
public struct FirmData
{
    public float price;
    public float proiz;
    public float mark;
    public float nir;
    public float invest;
};
/// <summary>
/// Per-period financial report of one firm. All figures, counts of orders and units included, are
/// float, so no field is ever null and an unset report reads as zero.
/// </summary>
public struct Rep_pers
{
    //выручка
    public float viruchka;
    //доходС.П.Пр.Т
    public float sppt;
    //доход стоимости
    public float val_dohod;
    //амортизация
    public float amortiz;
    //штрафы предприятия
    public float shtraf;
    //стоимость хранения продукции
    public float stoim_hran;
    //проценты по банку
    public float bank_proc;
    //прибыль до налогообложения
    public float pribil_do;
    //налог
    public float nalog;
    //чистая прибыль
    public float chist_prib;
    //количество заказов
    public float zakazov;
    //количество проданной продукции
    public float prodano;
    //количество невыполнений
    public float nevip;
    //количество продукции на складе (на конец периода)
    public float naskladeed;
    //денежные средства
    public float nalichka;
    //продукция на складе
    public float nasklade;
    //выплаты по взятию займов
    public float vzvseb;
    //накопленный капитал вложений
    public float kapvloj;
    //средняя активность
    public float sactive;
    //вложения по существующим займам
    public float zaymi;
    //вложения по новым займам
    public float zaymiex;
    //накопленная прибыль
    public float nakprib;
    //капитал предприятия
    public float capital;
    //собственные основные средства
    public float mosh;
    //собственные основные средства оценка
    public float moshed;
    //сумма инвестиций
    public float dopvloj;
    //сумма инвестиций оценка
    public float dopvlojed;
    //заемные средства, старого объема
    public float moshsl;
    //заемные средства, старого объема оценка
    public float moshsled;
    //использования производственных мощностей (в %)
    public float ispmosh;
    //себестоимость
    public float sebes;
    //занятость персонала
    public float zanyato;
    //курс 
    public float dolyar;
    /// <summary>
    /// отчисления на развитие России
    /// </summary>
    public float rifs;
    //отчисления на развитие России по пунктам
    public float rif1;
    /// <summary>
    /// rif1 to rif6 sit beside the total in rifs, but nothing here keeps rifs equal to their sum.
    /// </summary>
    public float rif2;
    public float rif3;
    public float rif4;
    public float rif5;
    public float rif6;

};
/// <summary>
/// Value type, so assigning a Firm or reading it from an array copies decisions, report and player
/// data, and edits to the copy do not reach the stored firm.
/// </summary>
public struct Firm
{
    //идентификатор фирмы
    public int id;
    //результаты работы предприятия
    public FirmData _FirmData;
    //расчет экономических показателей
    public Rep_pers _Rep_pers;
    /// <summary>
    /// №  роботипа (robots.ini)  
    /// </summary>
    public int Robotype;
    /// <summary>
    /// The player's data is stored inline, so the same player in two periods is held as two
    /// separate copies.
    /// </summary>
    public UsrData usrdata;
};
