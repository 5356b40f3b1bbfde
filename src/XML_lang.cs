/*
 * Builds an in-memory table of Russian and English game text and offers helpers that read a text
 * resource and turn a Lang object into XML and back. When Unity calls Start, the component names
 * its resource file, puts a new 20 by 50 by 50 string array on a fresh Lang, fills first index 1
 * with Russian text and first index 2 with English text, and then passes the filled Lang to
 * mtest.L. Each loader first writes literal strings and then copies or extends earlier entries
 * into more slots, so those copies must run after the literals they read. Some news sentences take
 * numbers from UnityEngine.Random at load time, and those numbers stay fixed in the stored text.
 * The XML helpers go through a MemoryStream as UTF-8 bytes and an XmlSerializer built for the Lang
 * type.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;

using UnityEngine; 
using UnityEngine.UI;
using UnityEngine.EventSystems;


/// <summary>
/// A MonoBehaviour, so Unity attaches it to a scene object and calls Start itself; all setup
/// happens in Start, not in a constructor, and the text table exists only after Start has run.
/// </summary>
public class XML_lang:  MonoBehaviour
{
	/// <summary>
	/// Start replaces whatever this holds with a new Lang whose table LoadRU and LoadENG fill;
	/// being public, other scripts can read the same object.
	/// </summary>
	public Lang L;
	public GameObject _Player;
	private UsrData myData;
	private Rect _Save;
	private Rect _Load;
	private Rect _SaveMSG;
	private Rect _LoadMSG;
	private bool _ShouldSave;
	private bool _ShouldLoad;
	private bool _SwitchSave;
	private bool _SwitchLoad;
	/// <summary>
	/// Set in Start to Application.dataPath, the folder Unity reports for the game's data on the
	/// running platform.
	/// </summary>
	private string _FileLocation;
	/// <summary>
	/// Path passed to Resources.Load by LoadXML; it has no value until Start sets it.
	/// </summary>
	private string _FileName;
	private string _PlayerName;
	/// <summary>
	/// Holds the text that LoadXML returned most recently.
	/// </summary>
	private string _data;
	private Vector3 VPosition;

	/// <summary>
	/// Loads the asset named by _FileName from a Resources folder, keeps its text in _data and
	/// returns it. It needs Start to have run first, since _FileName is set there, and it needs a
	/// resource of that name to exist and be a TextAsset for the cast and the .text read to
	/// succeed.
	/// </summary>
	public string LoadXML()
	{
		// Resources.Load takes a path relative to a Resources folder and without the file
		// extension, so "eng" finds a text asset such as eng.txt or eng.xml there; the explicit
		// cast throws InvalidCastException if the asset found is another type.
		TextAsset asset = (TextAsset)Resources.Load(_FileName);
		// A TextAsset's text property returns the whole file content as one string.
		_data = asset.text;

		// The same string stays in _data until LoadXML is called again.
		return _data;
	}

	/// <summary>
	/// Unity calls this once before the component's first frame update; the steps run in a fixed
	/// order, because the table must be allocated before either loader writes into it and both
	/// loaders must finish before mtest.L is set.
	/// </summary>
	void Start()
	{		
		// Kept in a field so the data folder path is resolved once when the component starts.
		_FileLocation = Application.dataPath;
		// With this value, LoadXML looks for a resource named eng with no extension in the path.
		_FileName = "eng";
		myData = new UsrData();
		// V10428R38 Дополнительный массив для языков
		L = new Lang ();
		// Allocates the whole table in one step: the first index runs 0 to 19, the second and
		// third 0 to 49. Cells that no loader writes stay null. Any index of 50 or more in the
		// last two positions throws IndexOutOfRangeException, so new groups or items must stay at
		// 49 or below.
		L.w = new string[20, 50, 50];

		// Writes only cells whose first index is 1, so its order relative to LoadENG does not
		// change any stored value.
		LoadRU ();
		// Writes only cells whose first index is 2; its aliases read only from that slice, so
		// running after LoadRU has no effect on them.
		LoadENG ();

		// V10305R29 Назначаем значение переменной класса - для тестового класса
		mtest.L = L;
	}

	/// <summary>
	/// Fills the Russian slice: the second index picks a group of related text (6 production
	/// proposal pieces, 17 and 18 tutorial and glossary text, 28 and 29 news lines, 32 to 38 menus
	/// and settings, 49 shop labels) and the third index picks the item. Literals come first; the
	/// block at the end copies or extends them into further keys, so those copies depend on the
	/// literals above.
	/// </summary>
	private void LoadRU()
	{
		// Stores the code "ru" at group 0; group 0 holds nothing else in this slice.
		L.w [1, 0, 0] = "ru";
		L.w [1, 1, 0] = "Привет Босс!";
		L.w[1, 2, 0] = "Приближается новый сезон. Необходимо определиться с ценовой политикой и принять решения по текущим проблемам...";
		// Ends with "#" so that a period number joined right after it reads, for example, "Новости
		// за период #4".
		L.w[1, 3, 0] = "Новости за период #";
		// Set to an empty string rather than left null, so a reader of this cell gets a string
		// instance with no text.
		L.w[1, 3, 1] = string.Empty;
		// Items 0 and 1 are the two halves around a number and carry their own spaces: joining
		// [1,4,0], 3 and [1,4,1] gives "Завершился 3 период".
		L.w[1, 4, 0] = "Завершился ";
		L.w[1, 4, 1] = " период";
		L.w[1, 5, 0] = " шт.";
		// Items 0 to 4 of group 6 are pieces of one sentence with gaps for four values; for
		// example joining 120, 150, 9 and 1080 between them gives "...произвести 120 единиц
		// продукции из 150 возможных." followed on a new line by the cost part.
		L.w[1, 6, 0] = "Слушай Босс, в этом периоде я предлагаю произвести ";
		L.w[1, 6, 1] = " единиц продукции из ";
		// The "\n" inside this piece starts a new line in the displayed text right after
		// "возможных.".
		L.w[1, 6, 2] = " возможных. \nСебестоимость составляет ";
		L.w[1, 6, 3] = "$. Всего на производство нам потребуется ";
		L.w[1, 6, 4] = "$.";
		L.w[1, 6, 5] = "Задайте производственные мощности";
		L.w[1, 7, 0] = "Определите рекламные бюджеты";
		L.w[1, 8, 0] = "Инвестиции в расширение производства";
		L.w[1, 9, 0] = "Научно исследовательские разработки";
		L.w[1, 10, 0] = "Установите цену на продукцию";
		// Items 1 to 4 are labels or halves that surround numbers; item 2 starts with "$" so that
		// it follows a cost value directly.
		L.w [1, 10, 1] = "Учитывая конъюнктуру рынка и нашу себестоимость: ";
		L.w [1, 10, 2] = "$, я рекомендую установить цену: ";
		L.w [1, 10, 3] = "Прогнозируемая выручка: ";
		L.w [1, 10, 4] = "Прогнозируемая чистая прибыль: ";
		// The price range 5 to 200 appears here only as text; nothing in this file checks a price
		// against it.
		L.w[1, 10, 5] = "Неверное значение цены! Цена должна быть числом от 5 до 200.";
		L.w[1, 10, 6] = "Превышен лимит доступных средств. Не могу произвести расчет! ";
		// Item 8 of this group is left out here and is built in the alias block at the end from
		// [1,4,1] plus a period.
		L.w [1, 10, 7] = "Отчет по индустрии за период #";
		// Source for [1,21,2], which copies it a few dozen lines below; this line has to stay
		// above that copy.
		L.w[1, 10, 9] = "Всего заказов: ";
		L.w [1, 11, 0] = "Всего произведено: ";
		L.w [1, 11, 1] = "Всего складировано: ";
		L.w [1, 11, 2] = "Суммарная мощность: ";
		// Source for four aliases at the end of the method ([1,19,5], [1,19,8], [1,20,2],
		// [1,20,6]), all showing the same bank rate label.
		L.w [1, 11, 3] = "Банковская ставка: ";
		L.w [1, 11, 4] = "Предел займа: ";
		L.w [1, 11, 5] = "Банковская ставка доп.: ";
		L.w [1, 11, 6] = "Предел займа доп.: ";
		L.w [1, 11, 7] = "Ставка налога: ";
		// Items 0 and 1 are the start of a report title around a period number and a company name;
		// item 7 of this group is filled later from [1,4,1].
		L.w[1, 12, 0] = "Персональный отчет за период #";
		L.w[1, 12, 1] = ". Фирма ";
		L.w[1, 12, 2] = "Расчет прибыли";
		L.w[1, 12, 3] = "Сумма";
		L.w[1, 12, 4] = "Финансы";
		L.w[1, 12, 5] = "(c дополнительным займом)";
		// Item 7 between this one and the next is built at the end of the method as " период.".
		L.w[1, 12, 6] = "Решение за";
		L.w[1, 12, 8] = "Решение на следующий период";
		L.w[1, 13, 0] = "Для работы фирмы в ";
		L.w[1, 13, 1] = " периоде нужно задать следующие показатели: ";
		L.w [1, 13, 2] = "Производство";
		// The 75% to 85% range is advice text only; no capacity check in this file uses these
		// numbers.
		L.w [1, 13, 3] = "Определите производственные мощности. Оптимальное значение находится между 75% и 85% от максимальной нагрузки.";
		L.w [1, 13, 4] = "Производственные мощности заданы: ";
		L.w [1, 13, 5] = " ед./период";
		L.w [1, 13, 6] = "Определите рекламные статьи расходов и бюджеты. Не экономьте на рекламе и ваши дела пойдут в гору.";
		L.w [1, 13, 7] = "Бюджет на рекламу определен: ";
		L.w [1, 13, 8] = "Инвестиции";
		L.w [1, 13, 9] = "Определите инвестиции. Наращивая производственные мощности, можно увеличить количество производимого товара.";
		L.w [1, 14, 0] = "Бюджет на инвестиции определен: ";
		L.w [1, 14, 1] = "Научные разработки";
		L.w [1, 14, 2] = "Определите затраты на научно-исследовательские и опытно-конструкторские разработки (НИОКР). Вложения в НИОКР позволяют улучшать качество производимой продукции.";
		L.w [1, 14, 3] = "Бюджет на НИОКР определен: ";
		L.w [1, 14, 4] = "Цена";
		// Items 5 and 6 wrap a period number: joining 4 between them gives "Установите цену товара
		// для 4-го периода. ...".
		L.w [1, 14, 5] = "Установите цену товара для ";
		L.w [1, 14, 6] = "-го периода. Вы сможете продать больше товара, если установите цену ниже, чем у конкурентов.";
		L.w [1, 14, 7] = "Цена на товар определена: ";       
		L.w [1, 15, 0] = "Требуется дополнительный займ";
		// Items 1 and 2 wrap an interest rate, so joining 12 between them ends with "под 12%
		// годовых.".
		L.w [1, 15, 1] = "Для Вашего решения не хватает свободных денежных средств. Будет использован дополнительный займ под ";
		L.w [1, 15, 2] = "% годовых.";
		L.w [1, 15, 3] = "Превышены финансовые лимиты";
		L.w [1, 15, 4] = "К сожалению, Ваше финансовое планирование превысило все доступные займы. Коммерческий директор самостоятельно оптимизирует расходы.";
		L.w [1, 15, 5] = "Ваша фирма - банкрот!";
		L.w [1, 15, 6] = "Ваше руководство привело компанию к разорению! Совет директоров не в состоянии предотвратить крах фирмы. Оборудование и продукция будут распроданы банком за долги.";
		L.w [1, 15, 7] = "Игра завершена!";
		// The rating index value goes between this text and item 9; item 9 " пунктов. " is also
		// copied into [1,16,3], [1,30,5], [1,30,8] and [1,31,0] at the end.
		L.w [1, 15, 8] = "Ура! Вы победили! Под Вашим руководством фирма стала лидером индустрии! Рейтинговый индекс вашей фирмы ";
		L.w[1, 15, 9] = " пунктов. ";
		// Starts with a space so it can follow the points text directly; the same profit phrase in
		// another form sits in item 6.
		L.w [1, 16, 0] = " Накопленная прибыль по итогам игры составила ";
		L.w [1, 16, 1] = "К сожалению, вам не удалось достичь лидерства среди конкурентов. Ваша фирма на ";
		// Copied to [1,30,7] at the end of the method, where the rank suffix text is reused in the
		// period report.
		L.w [1, 16, 2] = "-м месте с индексом ";
		L.w [1, 16, 5] = "Хуже быть не могло... Ваша фирма оказалась на последнем месте с индексом ";
		// Copied to [1,16,4] in the alias block, so that item gets this exact wording.
		L.w[1, 16, 6] = " Но все же, предприятию удалось заработать накопленную прибыль в размере ";
		// Groups 17 and 18 hold the tutorial and glossary paragraphs, item by item; group 18 runs
		// to item 13, well inside the 0 to 49 limit.
		L.w [1, 17, 0] = "Короткая игра длится несколько периодов. В конце каждого периода определяется количество продукции, которое Вы смогли продать и прибыль Вашей фабрики.";
		L.w [1, 17, 1] = "Кроме тебя на рынке есть еще 7 фирм-конкурентов. Побеждает тот, чье предприятие окажется самым успешным.";
		L.w [1, 17, 2] = "Каждый период от тебя требуется принимать несколько решений, которые необходимы для работы фирмы.";
		L.w [1, 17, 3] = "Одно из таких решений - определение цены на твою продукцию. От того, какую ты установишь цену, зависят объемы твоих продаж.";
		L.w [1, 17, 4] = "Решения о вложениях в маркетинг и НИОКР (научно-исследовательские и опытно-конструкторские разработки) также влияют на продажи.";
		L.w [1, 17, 5] = "Тебе нужно определить размер инвестиций в расширение производственных мощностей. Часть этой суммы идет на ремонт и обслуживание существующего оборудования (амортизацию) твоей фабрики.";
		L.w [1, 17, 6] = "Рейтинговый индекс фирмы (RIF) зависит от накопленной прибыли, также на него оказывают влияние вложение в маркетинг, НИОКР, доля фирмы на рынке и другие показатели.";
		L.w [1, 17, 7] = "Планируй прибыль фирмы исходя из экономической ситуации. Стратегией может быть: наращивание производства при минимальных ценах или продажа качественного товара!";
		L.w [1, 17, 8] = "Для того, чтобы принять правильное решение, тебе необходимо как можно точнее угадать действия твоих конкурентов.";
		L.w [1, 17, 9] = "Выручка - это количество проданной продукции в отчетном периоде, умноженное на ее цену."; 

		// The abbreviation used in these glossary lines is defined in this first entry, so the
		// later entries depend on it being shown first.
		L.w [1, 18, 0] = "Стоимость производства проданной продукции (СППТ) вычисляется как общая стоимость сырья и рабочей силы, использованных при производстве проданной продукции.";
		L.w [1, 18, 1] = "СППТ рассчитывается как произведение усредненной себестоимости производства последнего периода и продукции, лежащей на складе, на количество проданной продукции.";
		L.w [1, 18, 2] = "Валовый доход - это разность выручки и СППТ. Маркетинг - это расходы на рекламу фирмы в отчетном периоде.";
		L.w [1, 18, 3] = "Амортизация - отчисления на обслуживание и ремонт оборудования на фабрике. Его значение равняется 5% от полной мощности фабрики в отчетном периоде.";
		// The $10 penalty, the $1 storage rate and the 5% depreciation in these lines are prose;
		// changing them here changes no calculation in this file.
		L.w [1, 18, 4] = "Штраф за увольнения. При сокращении производства фирма вынуждена увольнять часть рабочих. В таких случаях фирма обязана выплатить штраф $10 (выходное пособие) за каждого уволенного рабочего.";
		L.w [1, 18, 5] = "Стоимость хранения. Хранение непроданного товара оплачивается из расчета $1 за единицу продукции, пролежавшую на складе в течении отчетного периода.";
		L.w [1, 18, 6] = "Банковский процент - это плата за предоставленный банком кредит. Чистая прибыль. Разность прибыли до налога и налога на прибыль.";
		L.w [1, 18, 7] = "Прибыль до налога вычисляется разность валового дохода и расходов на маркетинг, НИОКР, амортизацию, хранение продукции, выплату штрафа за увольнение, банковский процент.";
		L.w [1, 18, 8] = "Накопленная прибыль - нераспределенная прибыль, накопленная фирмой за все прошедшие периоды.";
		L.w [1, 18, 9] = "Налог на прибыль - произведение прибыли до налога на ставку налога на прибыль. Чистая прибыль - разность прибыли до налога и суммы, заплаченного налога фирмой в отчетном периоде.";
		L.w [1, 18, 10] = "Наличные средства - это деньги, находящиеся на оперативном счету фирмы или в кассе в виде наличности. ";
		L.w [1, 18, 11] = "Основной займ - банковский займ на конец отчетного периода. Займ берется фирмой автоматически, если производство новой продукции, расходы на маркетинг, дополнительные инвестиции и НИОКР не могут быть оплачены за счет наличных средств.";
		L.w [1, 18, 12] = "Дополнительный займ - максимальная сумма, которую фирма могла занять сверх предела основного займа в отчетном периоде.";
		L.w [1, 18, 13] = "Доля рынка - отношение  количества продукции, проданной фирмой в отчетном периоде, к суммарному числу продаж по индустрии.";

		// Group 19 gets literals only at items 0, 1, 4 and 7; the alias block fills items 2, 3, 5,
		// 6, 8 and 9 from other groups, so all ten items 0 to 9 end up set.
		L.w [1, 19, 0] = "Цех";  
		L.w [1, 19, 1] = "Склад";
		L.w [1, 19, 4] = "Научно-исследовательские разработки";
		L.w [1, 19, 7] = "Реклама";

		// Group 20 gets literals only at items 4 and 9; every other item from 0 to 8 is filled by
		// the alias block at the end, item 0 for example as "Доля рынка: ".
		L.w [1, 20, 4] = "Банк";
		L.w [1, 20, 9] = "Рейтинговый индекс: ";

		// Items 2, 4, 5 and 6 of this group repeat labels from groups 10 and 11; item 0, 3 and 7
		// come from the alias block.
		L.w [1, 21, 1] = "Индустрия";
		// Copies the string set for [1,10,9] above; moving this line above that literal would
		// store null here.
		L.w[1, 21, 2] = L.w[1, 10, 9];
		L.w [1, 21, 4] = L.w [1, 11, 0];
		L.w [1, 21, 5] = L.w [1, 11, 1];
		L.w [1, 21, 6] = L.w [1, 11, 2];
		// A closing piece placed after a rank number, for example "3 место)".
		L.w[1, 21, 8] = " место)";

		// Column labels for a company table; item 1 is not set here and gets "Цена" from [1,14,4]
		// in the alias block.
		L.w [1, 22, 0] = "Фирма";
		L.w [1, 22, 2] = "Выручка";
		L.w [1, 22, 3] = "Чистая прибыль";
		L.w [1, 22, 4] = "Накопленная прибыль";
		L.w [1, 22, 5] = "Доля рынка";
		L.w [1, 22, 6] = "РИФ";
		L.w [1, 22, 7] = "Заказы";
		L.w [1, 22, 8] = "На складе";
		L.w [1, 22, 9] = "Средства";

		// Item 0 comes from [1,13,2], item 4 from [1,22,2] and item 9 from [1,23,2] in the alias
		// block.
		L.w [1, 23, 1] = "Стоимость производства"; 
		L.w [1, 23, 2] = "Амортизация";
		L.w [1, 23, 3] = "Остаток";
		L.w [1, 23, 5] = "Стоимость производства проданной продукции";
		L.w [1, 23, 6] = "Валовый доход";
		L.w [1, 23, 7] = "Маркетинг";
		L.w [1, 23, 8] = "Улучшение качества";

		// Item 5 is copied from [1,22,3] and item 7 from [1,22,8] at the end of the method.
		L.w[1, 24, 0] = "Штраф за увольнения";
		L.w[1, 24, 1] = "Стоимость хранения";
		L.w[1, 24, 2] = "Банковский процент";
		L.w[1, 24, 3] = "Прибыль до налога";
		L.w[1, 24, 4] = "Налог";
		L.w[1, 24, 6] = "Получено заказов";
		L.w[1, 24, 8] = "Наличные средства";
		L.w[1, 24, 9] = "Займы прошлого периода";

		// Items 6 to 9 of this group are filled by the alias block from [1,12,3], [1,13,2] and
		// [1,23,7].
		L.w[1, 25, 0] = "Предел банковского займа";
		L.w[1, 25, 1] = "Дополнительные займы прошлого периода";
		L.w[1, 25, 2] = "Предел дополнительного банковского займа";
		L.w[1, 25, 3] = "Свободные средства на начало периода";
		L.w[1, 25, 4] = "Остаток свободных средств";
		L.w[1, 25, 5] = "Расходы текущего периода";

		// Item 0 here is itself the source for [1,27,2] and [1,48,7]; items 1, 8 and 9 of this
		// group come from the alias block.
		L.w[1, 26, 0] = "НИОКР";
		L.w[1, 26, 2] = "Полная мощность";
		L.w[1, 26, 3] = "Дополнительные вложения";
		L.w[1, 26, 4] = "Мощность следующего периода";
		L.w[1, 26, 5] = "Использование мощности";
		L.w[1, 26, 6] = "Себестоимость";
		L.w[1, 26, 7] = "Занято в производстве";

		// Items 0 to 2 of group 27 come from the alias block; this is the only literal in the
		// group.
		L.w[1, 27, 3] = " чел.";

		// News lines are split between group 29 (items 2 to 43) and group 28 (items 8 to 48);
		// group 28 items 0 to 7 and group 29 items 0 and 1 are never set and stay null. The order
		// in which literals are written here has no effect on the result.
		L.w[1, 29, 30] = "Аналитиками прогнозируется пик падения экономики. ";
		L.w[1, 29, 31] = "Праздники подходят к концу. ";
		L.w[1, 29, 32] = "Уровень безработицы достиг своего максимума. ";
		// UnityEngine.Random.Range with int arguments excludes the upper bound, so this picks 14
		// to 17; the number is fixed into the string once in Start, so every later read shows the
		// same value, e.g. "…: 15%. ".
		L.w[1, 29, 33] = "Ожидаемый уровень инфляции на следующий год: " + UnityEngine.Random.Range(14, 18) + "%. ";
		L.w[1, 29, 34] = "Национальная валюта резко девальвировала. ";
		L.w[1, 29, 35] = "Введены экономические санкции в отношении страны. ";
		L.w[1, 29, 36] = "В стране критическая ситуация с собираемостью налогов";
		L.w[1, 29, 37] = "Международный Валютный Фонд отказал в предоставлении кредита";
		L.w[1, 29, 38] = "Cтрана попала в очень тяжелую внешнеполитическую ситуацию, что привело к снижению привлекательности для инвесторов. ";
		L.w[1, 29, 39] = "Военно-политическая ситуация в стране грозит  государственным переворотом. ";
		L.w[1, 29, 40] = "Миграционная политика привела к снижению импорта рабочей силы в страну. ";
		L.w[1, 29, 41] = "Введены валютные ограничения - запрещены операции резидентов и нерезидентов с валютой и другими ценностями. ";
		L.w[1, 29, 42] = "Экономический кризис неизбежен. ";
		L.w[1, 29, 43] = "Процесс рецессии будет наблюдаться ближайшие три года и предвещает сокращение экономики. ";
		// Group 28 entries start at item 8; the few that include numbers draw them at load time in
		// the same way as [1,29,33].
		L.w[1, 28, 8] = "Аналитики воздерживаются от прогнозов на ближайший период. ";
		L.w[1, 28, 9] = "Экономическая ситуации - нейтральная. ";
		L.w[1, 28, 10] = "Движение курса национальной валюты - разнонаправлено. ";
		// Range(5, 11) yields 5 to 10, giving for example "...на следующий год: 7%. ".
		L.w[1, 28, 11] = "Ожидаемый уровень инфляции на следующий год: " + UnityEngine.Random.Range(5, 11) + "%. ";
		L.w[1, 28, 12] = "Уровень безработицы в стране вернулся на средний уровень. ";
		L.w[1, 28, 13] = "В ближайшее время ожидается проведение межгосударственного саммита. ";
		// Range(2, 12) yields 2 to 11 billion in the stored text.
		L.w[1, 28, 14] = "Делегация Международного валютного фонда (МВФ) прибывает в страну для проведения третьего раунда переговоров о предоставлении кредита в размере " + UnityEngine.Random.Range(2, 12) + " млрд. долларов. ";
		// The digit after "0." comes from Range(1, 9), which gives 1 to 8, so the text shows a
		// fall of 0.1% up to 0.8%.
		L.w[1, 28, 15] = "Ситуация в экономике стабилизировалась: падение ВВП, составило 0." + UnityEngine.Random.Range(1, 9) + "%. ";
		L.w[1, 28, 16] = "Кризис переведён в спящий режим. ";
		L.w[1, 28, 17] = "Ставки по кредитам снижены. ";
		L.w[1, 28, 18] = "Размер ключевой ставки оптимален. ";
		L.w[1, 28, 19] = "Принято решение об индексации зарплат. ";
		L.w[1, 28, 20] = "Курс валюты стабилен. ";
		L.w[1, 28, 21] = "Процесс рецессии замедлился. ";
		L.w[1, 28, 22] = "По прогнозам аналитиков на этот период возможен рост. ";
		L.w[1, 28, 23] = "Скоро будет Новый Год и сезон рождественских праздников! ";
		// Two separate draws form one decimal: Range(1, 4) gives 1 to 3 and Range(1, 9) gives 1 to
		// 8, so the stored value runs from "1.1%" to "3.8%"; the dot is a literal, not culture
		// formatting.
		L.w[1, 28, 24] = "Рост национальной валюты составил " + UnityEngine.Random.Range(1, 4) + "." + UnityEngine.Random.Range(1, 9) + "%. ";
		// Same two-draw pattern: 2 to 4 before the dot and 1 to 8 after it, e.g. "3.5%".
		L.w[1, 28, 25] = "Ожидаемый уровень инфляции на следующий год: " + UnityEngine.Random.Range(2, 5) + "." + UnityEngine.Random.Range(1, 9) + "%. ";
		L.w[1, 28, 26] = "Новые данные по уровню безработицы достигли минимальных значений. ";
		L.w[1, 28, 27] = "Совет федераций одобрил решение о военном вмешательстве для защиты беженцев в Африке. ";
		L.w[1, 28, 28] = "Международный Валютный Фонд согласился предоставить кредит. ";
		L.w[1, 28, 29] = "Стабилизация экономики дала свои плоды. Заключены контракты на экспортные поставки в развивающиеся страны Африки. ";
		// Range(2, 7) puts a whole number from 2 to 6 into the text.
		L.w[1, 28, 30] = "В северном регионе страны прошло землетрясение амплитудой около " + UnityEngine.Random.Range(2, 7) + " баллов, несколько зданий разрушено. ";
		L.w[1, 28, 31] = "Готовится запуск WARP-космолета в соседнюю галактику. Организаторы экспедиции развернули большую подготовительную деятельность. ";
		L.w[1, 28, 32] = "Страна по ВВП на душу населения по паритету покупательной способности вошла в первую десятку. ";
		L.w[1, 28, 33] = "В бюджет страны заложено 7 млрд.$ на развитие туризма. ";
		L.w[1, 28, 34] = "Регион законодательно признан особой экономической зоной. ";
		L.w[1, 28, 35] = "Открыты новые месторождения нефти. ";
		L.w[1, 28, 36] = "Покупатели стали отдавать предпочтение известным фирмам. ";
		L.w[1, 28, 37] = "Население активно читает новостные газеты. ";
		L.w[1, 28, 38] = "В эту пятницу выйдет долгожданное продолжение любимого фильма. ";
		L.w[1, 28, 39] = "У нас в городе появилось четыре новых телеканала. ";
		L.w[1, 28, 40] = "Лучший цирк в мире снова у нас в гостях! ";
		L.w[1, 28, 41] = "Главные игры Футбольной Лиги Чемпионов перенесут на конец сезона. ";
		// Range(7, 15) puts 7 to 14 into the text.
		L.w[1, 28, 42] = "Спортсмены на этих олимпийских играх побили " + UnityEngine.Random.Range(7, 15) + " мировых рекордов. ";
		L.w[1, 28, 43] = "Товары конкурентов пользуются спросом. ";
		L.w[1, 28, 44] = "Для развития бизнеса требуются спонсоры. ";
		L.w[1, 28, 45] = "Для увеличения уставного капитала выпущены дополнительные акции. ";
		L.w[1, 28, 46] = "В некоторых компаниях возникли проблемы с реализацией продукции. ";
		L.w[1, 28, 47] = "Принято решение о проведении Олимпиады в стране. ";
		L.w[1, 28, 48] = "Завершено строительство крупного спортивного комплекса. ";
		// Group 29 items 2 to 26 are plain sentences; items 27 to 29 below are pieces around two
		// numbers.
		L.w[1, 29, 2] = "Покупателю важно качество и функциональность продукции. ";
		L.w[1, 29, 3] = "Интерес населения к научным усовершенствованиям товаров повседневности существенно возрос. ";
		L.w[1, 29, 4] = "Все больше открытий делается в сфере микробиологии и нанотехнологий. ";
		L.w[1, 29, 5] = "Изобретение нового WARP-двигателя требует новых открытий во всех сопутствующих сферах. ";
		L.w[1, 29, 6] = "Круги на полях Уилтшира расшифровал девятилетний мальчик из Индии. ";
		L.w[1, 29, 7] = "Ученые готовят исследовательскую экспедицию в подземный город Арктики. ";
		L.w[1, 29, 8] = "На луне снова обнаружили след инопланетной цивилизации. ";
		L.w[1, 29, 9] = "Грядут катастрофические изменения климата. ";
		L.w[1, 29, 10] = "Причиной ухудшения самочувствия жителей являются загрязняющие выбросы. ";
		L.w[1, 29, 11] = "Болезни века уносят миллионы жителей планеты. ";
		L.w[1, 29, 12] = "Произошел многомиллионный мор рыбы из-за загрязнения реки Рейн инсектицидом типа Тиодан. ";
		L.w[1, 29, 13] = "За каждые 60 минут на планете исчезает примерно три вида флоры и фауны. ";
		L.w[1, 29, 14] = "Покупателей интересует прежде всего цена товара. ";
		L.w[1, 29, 15] = "Средний уровень заработанной платы снова понизился. ";
		L.w[1, 29, 16] = "Сумма задолженности по потребительским кредитам резко возросла. ";
		L.w[1, 29, 17] = "Население разочаровано высокой стоимостью необходимых товаров. ";
		L.w[1, 29, 18] = "В районах с низким достатком участились случаи краж и мошенничества. ";
		L.w[1, 29, 19] = "Из-за перебоев с электричеством, население закупает дизельные генераторы. ";
		L.w[1, 29, 20] = "Население стало экономить на продуктах второй категории. ";
		L.w[1, 29, 21] = "Налоговая служба хочет повысить налог на имущество физических лиц. ";
		L.w[1, 29, 22] = "Насекомые и грызуны уничтожили урожаи многих фермеров. ";
		L.w[1, 29, 23] = "Произошло падение покупательной способности граждан. ";
		L.w[1, 29, 24] = "Градообразующее предприятие разорилось. ";
		L.w[1, 29, 25] = "Всемирный банк прогнозирует резкий спад ВВП. ";
		L.w[1, 29, 26] = "Ожидается банкротство многих должников по кредитам. ";
		// Items 27 to 29 wrap an amount and a rate: joining 5000 and 12 between them gives "Банки
		// дают кредит в размере 5000$ под 12% годовых.".
		L.w[1, 29, 27] = "Банки дают кредит в размере ";
		L.w[1, 29, 28] = "$ под ";
		L.w[1, 29, 29] = "% годовых.";

		// Group 30 literals are items 1 to 4, 6 and 9; items 5, 7 and 8 come from the alias block,
		// and item 0 is never set.
		L.w[1, 30, 1] = " Поздравляем! Вам удалось продать всю продукцию. ";
		L.w[1, 30, 2] = " К сожалению, конкуренция оказалась высока и Ваша продукция в количестве ";
		L.w[1, 30, 3] = " шт. осталась не проданной. ";
		// The index value follows this piece; the points text that can come after it is copied
		// into item 5 at the end.
		L.w[1, 30, 4] = "Великолепно! В рейтинге фирм Вы на 1-м месте c индексом ";
		L.w[1, 30, 6] = "По итогам периода Ваша фирма на ";
		L.w[1, 30, 9] = "Вынужден сообщить, что по итогам периода Ваша фирма оказалась на последнем месте с индексом ";

		// Items 1 and 2 wrap a profit amount; item 3 is the loss version; item 0 and item 4 are
		// set in the alias block from [1,15,9] and [1,31,2].
		L.w[1, 31, 1] = " Чистая прибыль по итогам периода составила ";
		L.w[1, 31, 2] = "$. Готовы отчеты по индустрии и бухгалтерии." ;
		L.w[1, 31, 3] = " Убыток по итогам периода составил ";

		// Menu labels for items 0 to 10; item 10 ("Назад") is also copied to [1,33,4].
		L.w[1, 32, 0] = "Одиночная игра";
		L.w[1, 32, 1] = "Как играть?";
		L.w[1, 32, 2] = "Мультиплеер";
		L.w[1, 32, 3] = "Войти";
		L.w[1, 32, 4] = "Магазин";
		L.w[1, 32, 5] = "Настройки";
		L.w[1, 32, 6] = "Короткая игра";
		L.w[1, 32, 7] = "Длинная игра";
		L.w[1, 32, 8] = "Настройки";
		L.w[1, 32, 9] = "Рейтинг игроков";
		L.w[1, 32, 10] = "Назад";

		// Item 4 of group 33 is not written here; it gets the back label from [1,32,10] at the
		// end.
		L.w[1, 33, 0] = "Быстрая игра";
		L.w[1, 33, 1] = "Восемь игроков";
		L.w[1, 33, 2] = "Приглашения";
		L.w[1, 33, 3] = "Выбор игроков";

		L.w[1, 33, 5] = "Аутентификация";
		L.w[1, 33, 6] = "Идет аутентификация. Пожалуйста, подождите...";

		L.w[1, 33, 7] = "Ошибка аутентификации";
		L.w[1, 33, 8] = "К сожалению, нам не удалось произвести аутентификацию. Пожалуйста, проверьте настройки соединения с Интернет и повторите попытку. Проверьте установлено ли у Вас приложение Google Play Games, которое необходимо для игры с другими пользователями.";
		// Groups 33 to 36 carry the multiplayer status titles and messages, generally a title item
		// followed by its detail item.
		L.w[1, 33, 9] = "Поиск игроков";

		L.w[1, 34, 0] = "Поиск и ожидание подключения других игроков. Пожалуйста, подождите...";
		L.w[1, 34, 1] = "Игроки не найдены";
		L.w[1, 34, 2] = "К сожалению, за прошедшее время не удалось найти подходящих игроков. Вы можете повторить поиск игроков.";
		L.w[1, 34, 3] = "Игроки найдены!";
		L.w[1, 34, 4] = "Игроки найдены. Производится настройка параметров игры. Пожалуйста подождите...";
		L.w[1, 34, 5] = "Ошибка";
		L.w[1, 34, 6] = "При запуске игры не удалось настроить связь с другими игроками. Вы можете повторить попытку...";
		L.w[1, 34, 7] = "Игра запущена";
		L.w[1, 34, 8] = "Производится синхронизация данных с другими игроками...";

		L.w[1, 35, 0] = "Ошибка синхронизации данных";
		L.w[1, 35, 1] = "Не удалось получить необходимые данные от других игроков. Вы можете начать игру заново.";
		L.w[1, 35, 2] = "Время ожидания решений истекло";
		L.w[1, 35, 3] = "Не все пользователи успели принять решения. Их решения будут сформированы автоматически.";
		L.w[1, 35, 4] = "Время ожидания итогов периода истекло";
		L.w[1, 35, 5] = "Не пришли данные по итогам периода.";
		L.w[1, 35, 6] = "Соединение с сервером потеряно";
		// The long run of trailing spaces is part of the stored string, as in [1,36,0]; trimming
		// it changes the text's length wherever it is shown.
		L.w[1, 35, 7] = "Потеряно соединение с сервером или игроки покинули игру.                                                                ";
		L.w[1, 35, 8] = "Игрок ";
		L.w[1, 35, 9] = " покинул игру";

		L.w[1, 36, 0] = "Игрока заменит компьютер. Игра будет продолжена.                                                                         ";
		L.w[1, 36, 1] = "Выйти из аккаунта";

		L.w[1, 37, 0] = "Ваша фирма";

		// Group 38 holds settings labels (items 0 to 10) and then the advertising, quality and
		// investment choices (items 11 to 28).
		L.w[1, 38, 0] = "Настройки";
		L.w[1, 38, 1] = "Уровень графики (требуется перезапуск игры)";
		L.w[1, 38, 2] = "Машины";
		L.w[1, 38, 3] = "Деревья";
		L.w[1, 38, 4] = "Люди";
		L.w[1, 38, 5] = "Окружение";
		L.w[1, 38, 6] = "Ru/En";
		L.w[1, 38, 7] = "Звук";
		L.w[1, 38, 8] = "Название Вашей фирмы: ";
		L.w[1, 38, 9] = "Применить";
		L.w[1, 38, 10] = "Помощь";

		// The dollar amounts in these option labels are text only; no spending in this file is
		// tied to them.
		L.w[1, 38, 11] = "Как думаешь, сколько денег нужно потратить на рекламу в этом периоде?";
		L.w[1, 38, 12] = "Задействовать рекламу в газетах и журналах - 700$";
		L.w[1, 38, 13] = "Задействовать наружную рекламу - 1500$";
		L.w[1, 38, 14] = "Задействовать рекламу по ТВ и радио - 4500$";
		L.w[1, 38, 15] = "Запустить рекламу по ТВ и радио - 4500$";
		L.w[1, 38, 16] = "Запустить рекламу в интернете - 800$";
		L.w[1, 38, 17] = "Общий рекламный бюджет:";

		L.w[1, 38, 18] = "Какой бюджет планируешь заложить на улучшение качества нашего товара?";
		// Items 19 to 22 give four quality budget levels, from 1000$ to 10000$, as plain text.
		L.w[1, 38, 19] = "Внедрение предложений потребителей - 1000$";
		L.w[1, 38, 20] = "Частичное финансирование отдела НИОКР - 2500$";
		L.w[1, 38, 21] = "Полное финансирование отдела НИОКР - 5000$";
		L.w[1, 38, 22] = "Повешенное финансирование отдела НИОКР - 10000$";

		L.w[1, 38, 23] = "Как думаешь, сколько денег нужно потратить на инвестиции в этом периоде?";
		L.w[1, 38, 24] = "Расширить производство на 20 станков - 1000$";
		L.w[1, 38, 25] = "Расширить производство на 50 станков - 2500$";
		L.w[1, 38, 26] = "Расширить производство на 100 станков - 5000$";
		L.w[1, 38, 27] = "Расширить производство на 200 станков - 10000$";
		L.w[1, 38, 28] = "Общий бюджет на инвестиции:";

		// Group 48 literals are items 0, 1 and 8; items 2 to 7 are copied from groups 13, 14, 22,
		// 23 and 26 at the end.
		L.w[1, 48, 0] = "Отправить";
		L.w[1, 48, 1] = "Закрыть";
		L.w[1, 48, 8] = "Повторить";

		// Items 1, 4 and 5 of group 49 are filled from [1,22,3], [1,22,2] and [1,14,4] in the
		// alias block.
		L.w[1, 49, 0] = "Отмена";
		L.w[1, 49, 2] = "Свободные средства";
		L.w[1, 49, 3] = "Решение";
		L.w[1, 49, 6] = "Накопленная прибыль";
		L.w[1, 49, 7] = "Доли рынка";
		L.w[1, 49, 8] = "Рейтинг";
		L.w[1, 49, 9] = "Отправить решение";
		L.w[1, 49, 10] = "Магазин";
		L.w[1, 49, 11] = "Машины";
		L.w[1, 49, 12] = "Рейтинг";
		L.w[1, 49, 13] = "Отключить рекламу";
		// Item 14 is the start of a phrase completed by a number and one of the unit words in
		// items 15 to 19.
		L.w[1, 49, 14] = "Отключить рекламу на ";
		L.w[1, 49, 15] = "год";
		L.w[1, 49, 16] = "лет";
		// Russian needs three month forms, so items 17 to 19 give "месяц", "месяца" and "месяцев",
		// matching 1, 3 and 6 months as in items 26 to 28.
		L.w[1, 49, 17] = "месяц";
		L.w[1, 49, 18] = "месяца";
		L.w[1, 49, 19] = "месяцев";
		L.w[1, 49, 20] = "Бронзовая лига";
		L.w[1, 49, 21] = "Серебряная лига";
		L.w[1, 49, 22] = "Золотая лига";
		L.w[1, 49, 23] = "Платиновая лига";
		L.w[1, 49, 24] = "Алмазная лига";
		L.w[1, 49, 25] = "Высшая лига";
		L.w[1, 49, 26] = "Отключить рекламу на 1 месяц";
		L.w[1, 49, 27] = "Отключить рекламу на 3 месяца";
		L.w[1, 49, 28] = "Отключить рекламу на 6 месяцев";
		L.w[1, 49, 29] = "Отключить рекламу на 1 год";
		L.w[1, 49, 30] = "Отключить рекламу на 5 лет";
		L.w[1, 49, 31] = "Отключить рекламу на 10 лет";
		L.w[1, 49, 32] = "Отключить рекламу на 50 лет";
		L.w[1, 49, 33] = "Отключить рекламу на 100 лет";

		// Items 34 and 35 are the purchase confirmation title and the lead-in before an item name.
		L.w[1, 49, 34] = "Спасибо за покупку!";
		L.w[1, 49, 35] = "Вы купили: ";

		// Every line from here on copies or extends a cell already set above. Strings in .NET
		// cannot change, so a copy keeps the text it had at this moment; editing a source literal
		// above changes its copies only because this block runs after it. Moving a copy above its
		// source would store null.
		L.w[1, 19, 5] = L.w[1, 11, 3];
		L.w[1, 19, 8] = L.w[1, 11, 3];
		L.w[1, 20, 2] = L.w[1, 11, 3];
		L.w[1, 20, 6] = L.w[1, 11, 3];
		L.w[1, 19, 6] = L.w[1, 11, 4];
		L.w[1, 19, 9] = L.w[1, 11, 4];
		L.w[1, 20, 5] = L.w[1, 11, 4];
		L.w[1, 20, 3] = L.w[1, 11, 7];
		L.w[1, 21, 7] = L.w[1, 11, 7];
		L.w[1, 25, 6] = L.w[1, 12, 3];
		L.w[1, 25, 7] = L.w[1, 12, 3];
		L.w[1, 19, 2] = L.w[1, 13, 2];
		L.w[1, 23, 0] = L.w[1, 13, 2];
		L.w[1, 25, 8] = L.w[1, 13, 2];
		L.w[1, 26, 9] = L.w[1, 13, 2];
		L.w[1, 48, 4] = L.w[1, 13, 2];
		L.w[1, 19, 3] = L.w[1, 13, 8];
		L.w[1, 26, 1] = L.w[1, 13, 8];
		L.w[1, 27, 0] = L.w[1, 13, 8];
		L.w[1, 48, 5] = L.w[1, 13, 8];
		L.w[1, 20, 1] = L.w[1, 14, 4];
		L.w[1, 22, 1] = L.w[1, 14, 4];
		L.w[1, 26, 8] = L.w[1, 14, 4];
		L.w[1, 48, 3] = L.w[1, 14, 4];
		L.w[1, 49, 5] = L.w[1, 14, 4];
		L.w[1, 16, 3] = L.w[1, 15, 9];
		L.w[1, 30, 5] = L.w[1, 15, 9];
		L.w[1, 30, 8] = L.w[1, 15, 9];
		L.w[1, 31, 0] = L.w[1, 15, 9];
		L.w[1, 30, 7] = L.w[1, 16, 2];
		L.w[1, 20, 0] = L.w[1, 22, 5] + ": ";
		L.w[1, 16, 4] = L.w[1, 16, 6];
		// Reads [1,20,0], which is itself built two lines above; this is the only alias here that
		// depends on another alias.
		L.w[1, 21, 0] = L.w[1, 20, 0];
		L.w[1, 23, 4] = L.w[1, 22, 2];
		L.w[1, 49, 4] = L.w[1, 22, 2];
		L.w[1, 24, 5] = L.w[1, 22, 3];
		L.w[1, 49, 1] = L.w[1, 22, 3];
		L.w[1, 20, 8] = L.w[1, 22, 3] + ": ";
		L.w[1, 48, 2] = L.w[1, 22, 4];
		L.w[1, 20, 7] = L.w[1, 22, 4] + ": ";
		L.w[1, 24, 7] = L.w[1, 22, 8];
		L.w[1, 23, 9] = L.w[1, 23, 2];
		L.w[1, 25, 9] = L.w[1, 23, 7];
		L.w[1, 27, 1] = L.w[1, 23, 7];
		L.w[1, 48, 6] = L.w[1, 23, 7];
		L.w[1, 27, 2] = L.w[1, 26, 0];
		L.w[1, 48, 7] = L.w[1, 26, 0];
		L.w[1, 31, 4] = L.w[1, 31, 2];
		L.w[1, 33, 4] = L.w[1, 32, 10];
		// Appends a period to " период", giving " период." for both [1,10,8] and [1,12,7].
		L.w[1, 10, 8] = L.w[1, 4, 1] + ".";
		L.w[1, 12, 7] = L.w[1, 4, 1] + ".";
		// Gives " шт.\n", the unit piece followed by a line break.
		L.w[1, 21, 3] = L.w[1, 5, 0] + "\n";
	}

	/// <summary>
	/// Fills the English slice under the same group and item keys that LoadRU uses for most text,
	/// with the same pattern of literals first and alias copies last. It sets no group 0 entry.
	/// Random numbers are drawn again here, so the two languages can show different values in the
	/// same news line.
	/// </summary>
	private void LoadENG()
	{
		L.w[2, 1, 0] = "Hey Boss!";

		L.w[2, 2, 0] = "New season is coming up. We need to determine the price policy  and make decisions on current issues...";
		// Same shape as the Russian entry: the period number goes after "#".
		L.w[2, 3, 0] = "News period #";
		L.w[2, 3, 1] = string.Empty;
		// Joining [2,4,0], 3 and [2,4,1] gives "Completed 3 period".
		L.w[2, 4, 0] = "Completed ";
		L.w[2, 4, 1] = " period";
		L.w[2, 5, 0] = " PCs";
		// Items 0 to 4 wrap four values, for example "...we make  120 product units of 150
		// possible." then a line break and the cost part; the double space after "make" is part of
		// the text.
		L.w[2, 6, 0] = "Hey Boss, in this period, I propose we make  ";
		L.w[2, 6, 1] = " product units of ";
		L.w[2, 6, 2] = " possible. \nThe cost price is ";
		L.w[2, 6, 3] = "$. Total required for production is ";
		L.w[2, 6, 4] = "$.";
		L.w[2, 6, 5] = "Set the production capacity";
		L.w[2, 7, 0] = "Determine advertising budgets";
		L.w[2, 8, 0] = "Investments in production expansion";
		L.w[2, 9, 0] = "Scientific research projects";
		L.w[2, 10, 0] = "Set prices for your products";
		L.w[2, 10, 1] = "Given the market conditions and our cost price: ";
		L.w[2, 10, 2] = "$, I recommend we set the price at: ";
		L.w[2, 10, 3] = "Projected sales revenue: ";
		L.w[2, 10, 4] = "Projected net income: ";
		L.w[2, 10, 5] = "Invalid price value! Price must be a number from 5 to 200.";
		L.w[2, 10, 6] = "Available funds limit has been exceeded. Unable to make the payment! ";
		L.w[2, 10, 7] = "Industry report for period #";
		L.w[2, 10, 9] = "Total orders: ";
		L.w[2, 11, 0] = "Total produced: ";
		L.w[2, 11, 1] = "Total stored: ";
		L.w[2, 11, 2] = "Total capacity: ";
		L.w[2, 11, 3] = "Bank rate: ";
		L.w[2, 11, 4] = "Loan limit: ";
		L.w[2, 11, 5] = "Bank rate, addnl: ";
		L.w[2, 11, 6] = "Loan limit, addnl: ";
		L.w[2, 11, 7] = "Tax rate: ";
		L.w[2, 12, 0] = "Personal report for period #";
		L.w[2, 12, 1] = ". Company ";
		L.w[2, 12, 2] = "Сalculation of profits";
		L.w[2, 12, 3] = "Sum";
		L.w[2, 12, 4] = "Finance";
		L.w[2, 12, 5] = "(with additional loan)";
		L.w[2, 12, 6] = "Decision for";
		L.w[2, 12, 8] = "Decision for the next period";
		L.w[2, 13, 0] = "For the company's operation in ";
		L.w[2, 13, 1] = " period, you need to set the following indicators: ";
		L.w[2, 13, 2] = "Production";
		L.w[2, 13, 3] = "Set production capacity. The optimum value is between 75% and 85% of the maximum load.";
		L.w[2, 13, 4] = " Production capacities are specified: ";
		L.w[2, 13, 5] = " units/period ";
		L.w[2, 13, 6] = "Define advertising expenditures and budgets. Do not skimp on advertising, and your business will go uphill.";
		L.w[2, 13, 7] = "Advertising budget is defined: ";
		L.w[2, 13, 8] = "Investments";
		L.w[2, 13, 9] = "Identify investments. Increasing production capacity, you can increase the number of manufactured goods.";
		L.w[2, 14, 0] = "Investment budget is defined: ";
		L.w[2, 14, 1] = "Research and Development";
		L.w[2, 14, 2] = "Determine the cost of Research and development (R&D). Investments in R&D allow to improve the quality of products.";
		L.w[2, 14, 3] = "R&D budget is defined: ";
		L.w[2, 14, 4] = "Price";
		// Word order differs from Russian here: the period number goes after "#", and item 6
		// starts with a period, so joining 4 gives " Set the price for the period #4. You will
		// ...".
		L.w[2, 14, 5] = " Set the price for the period #";
		L.w[2, 14, 6] = ". You will be able to sell more products, if you set the price lower than the competitors.";
		L.w[2, 14, 7] = "Product price is defined: ";
		L.w[2, 15, 0] = "Additional load required";
		L.w[2, 15, 1] = "There are no available funds to implement your decision. An additional load will be used under ";
		L.w[2, 15, 2] = "% per annum.";
		L.w[2, 15, 3] = "Financial limits are exceeded";
		L.w[2, 15, 4] = "Unfortunately, your financial planning has exceeded all of the available loans. Commercial Director optimizes costs individually.";
		L.w[2, 15, 5] = "Your company is bankrupt!";
		L.w[2, 15, 6] = "Your leadership has led the company to failure! The Board of Directors is unable to prevent the company's collapse. Equipment and products will be sold by the Bank for the debts.";
		L.w[2, 15, 7] = "The game is over!";
		L.w[2, 15, 8] = "Yay! You won! The company has become the industry leader under your management! Rating index of your company is ";
		// Same points suffix as in Russian; it is copied into [2,16,3], [2,30,5], [2,30,8] and
		// [2,31,0] at the end.
		L.w[2, 15, 9] = " points. ";
		L.w[2, 16, 0] = "Accumulated profit at the end of the game is ";
		// The rank number follows "#" and then item 2: "...on the place #3 with index number of ".
		L.w[2, 16, 1] = "Unfortunately, you failed to become the leading company among competitors. Your company's on the place #";
		L.w[2, 16, 2] = " with index number of ";
		L.w[2, 16, 5] = "Worst-Case Scenario... Your company is on the last place with index number of ";
		// Source for [2,16,4], which is copied a few groups further down; that copy depends on
		// this line running first.
		L.w[2, 16, 6] = " Still, the company managed to earn a cumulative profit of ";
		L.w[2, 17, 0] = "Short game lasts for several periods. At the end of each period, the number of products that you were able to sell, and profit of your factory are determined.";
		L.w[2, 17, 1] = "There are 7 competitors beside you on the market. The winner is the one whose company turns out to be the most successful.";
		L.w[2, 17, 2] = "Each period you need to take a number of decisions that are necessary for the operation of the company.";
		L.w[2, 17, 3] = "One of such decisions - defining the price of your products. Your sales volume will differ depending on the price you set.";
		L.w[2, 17, 4] = "Decisions on investments in marketing and R&D (Research and development) also affect sales.";
		L.w[2, 17, 5] = "You need to determine the size of the investment in capacity expansion. Part of this amount goes to the repair and maintenance of existing equipment (depreciation) of your factory. ";
		L.w[2, 17, 6] = "Company's Rating Index (CRI) depends on the accumulated earnings, it is also influenced by investment in marketing, R&D, the share of the market and other indicators.";
		L.w[2, 17, 7] = "Plan your company's profit based on the economic situation. The strategy may be: increased production at minimum prices or selling quality products! ";
		L.w[2, 17, 8] = "In order to make the right decision, you need to predict the actions of your competitors as accurately as possible.";
		L.w[2, 17, 9] = "Revenue is the amount of products sold in the reporting period multiplied by its price.";

		L.w[2, 18, 0] = "Manufacturing cost of products sold (MCPS) is calculated as the total cost of raw materials and labor used in the production of the sold products.";
		L.w[2, 18, 1] = "MCPS is calculated as the average production cost in the last period and the products stored in the warehouse, multiplied by the number of products sold.";
		L.w[2, 18, 2] = "Gross income is the difference between revenue and the MCPS. Marketing is the advertising expenses during the reporting period.";
		L.w[2, 18, 3] = "Depreciation - payments for maintenance and repair of equipment at the factory. Its value is equal to 5% of the full capacity of the factory during the reporting period." ;
		L.w[2, 18, 4] = "Dismissal Penalty. When reducing production, the company has to lay off some workers. In such cases, the company is obliged to pay a penalty of $10 (severance pay) for each dismissed worker.";
		L.w[2, 18, 5] = "Cost of storage. Storage of unsold goods is paid at the rate of $1 per each unit, stored in the warehouse during the reporting period." ;
		L.w[2, 18, 6] = "Bank interest is a payment for a loan provided by the Bank. Net profit. The difference between pre-tax profit and profit tax.";
		L.w[2, 18, 7] = "Pre-tax profit is calculated as the difference between gross income and expenses on marketing, R&D, depreciation, storage of products, dismissal penalty, bank interest.";
		L.w[2, 18, 8] = "Accumulated profit - retained earnings accumulated by the company for all past periods.";
		L.w[2, 18, 9] = "Profit tax - pre-tax profit multiplied by the profits tax rate. Net profit - the difference between pre-tax profit and the amount of tax paid by the company during the reporting period.";
		L.w[2, 18, 10] = "Cash is money held in operational account or at the cash desk in cash. ";
		L.w[2, 18, 11] = "Main loan is the bank loan at the end of the reporting period. Loan is taken automatically if the production of new products, marketing expenses, additional investments and R&D cannot be paid by cash.";
		L.w[2, 18, 12] = "Additional loan is the maximum amount of money the company could borrow in excess of the main loan limit during the reporting period.";
		L.w[2, 18, 13] = "Market share is the ratio of the number of products sold by the company during the reporting period to the total number of sales in the industry.";

		L.w[2, 19, 0] = "Factory floor";
		L.w[2, 19, 1] = "Warehouse";
		L.w[2, 19, 4] = "Research & Development";
		L.w[2, 19, 7] = "Advertising";

		L.w[2, 20, 4] = "Bank";
		L.w[2, 20, 9] = "Rating index: ";

		L.w[2, 21, 1] = "Industry";
		L.w[2, 21, 2] = L.w[2, 10, 9];
		L.w[2, 21, 4] = L.w[2, 11, 0];
		L.w[2, 21, 5] = L.w[2, 11, 1];
		L.w[2, 21, 6] = L.w[2, 11, 2];
		// Placed after a rank number, for example "3 place)".
		L.w[2, 21, 8] = " place)";

		L.w[2, 22, 0] = "Company";
		L.w[2, 22, 2] = "Sales Revenue";
		L.w[2, 22, 3] = "Net profit";
		L.w[2, 22, 4] = "Accumulated profit";
		L.w[2, 22, 5] = "Market share";
		L.w[2, 22, 6] = "CRI";
		L.w[2, 22, 7] = "Orders";
		L.w[2, 22, 8] = "In stock";
		L.w[2, 22, 9] = "Funds";

        // This copy sits among the literals instead of in the final block; it works because
        // [2,16,6] was set above, and moving it higher would store null.
        L.w[2, 16, 4] = L.w[2, 16, 6];
        
		L.w[2, 23, 1] = "Production cost";
		L.w[2, 23, 2] = "Depreciation";
		L.w[2, 23, 3] = "Remaining balance";
		L.w[2, 23, 5] = "Value of production";
		L.w[2, 23, 6] = "Gross revenue";
		L.w[2, 23, 7] = "Marketing";
		L.w[2, 23, 8] = "Quality improvement";

		L.w[2, 24, 0] = "Dismissal Penalty";
		L.w[2, 24, 1] = "Cost of storage";
		L.w[2, 24, 2] = "Bank interest";
		L.w[2, 24, 3] = "Pre-tax profit";
		L.w[2, 24, 4] = "Tax";
		L.w[2, 24, 6] = "Orders received";
		L.w[2, 24, 8] = "Cash";
		L.w[2, 24, 9] = "Loans of the past period";

		L.w[2, 25, 0] = "Bank loan limit";
		L.w[2, 25, 1] = "Additional loans of the past period";
		L.w[2, 25, 2] = "Additional bank loan limit";
		L.w[2, 25, 3] = "Available funds at the beginning of period";
		L.w[2, 25, 4] = "Remaining Available funds";
		L.w[2, 25, 5] = "Expired costs";

		L.w[2, 26, 0] = "R&D";
		L.w[2, 26, 2] = "Full capacity";
		L.w[2, 26, 3] = "Additional investments";
		L.w[2, 26, 4] = "Next period's Capacity";
		L.w[2, 26, 5] = "Capacity utilization";
		L.w[2, 26, 6] = "Cost price";
		L.w[2, 26, 7] = "Engaged in production";

		L.w[2, 27, 3] = " persons";

		L.w[2, 29, 30] = "Analysts project economy's decline to reach its peak point. ";
		L.w[2, 29, 31] = "Holidays are coming to an end. ";
		L.w[2, 29, 32] = "The unemployment rate has peaked.";
		// A separate draw from the Russian line, so the two languages may show different rates,
		// e.g. 15% and 17%.
		L.w[2, 29, 33] = "Expected inflation rate for next year: " + UnityEngine.Random.Range(14, 18) + "%. ";
		L.w[2, 29, 34] = "The national currency has suffered a sharp devaluation. ";
		L.w[2, 29, 35] = "Economic sanctions have been imposed against the country. ";
		L.w[2, 29, 36] = "The country has a critical situation with the tax collection. ";
		L.w[2, 29, 37] = "The International Monetary Fund refused to grant the loan. ";
		L.w[2, 29, 38] = "The country is caught in a very difficult foreign policy situation, which has led to the decrease in the investor appeal. ";
		L.w[2, 29, 39] = "Military and political situation in the country  may lead to a take-over. ";
		L.w[2, 29, 40] = "Migration policy has resulted in a decrease of imported labor into the country. ";
		L.w[2, 29, 41] = "Currency restrictions have been introduced - currency (and other valuables) operations between residents and non-residents are prohibited. ";
		L.w[2, 29, 42] = "Economic crisis is inevitable. ";
		L.w[2, 29, 43] = "Recession will stay for the next three years and it heralds an economic crisis. ";
		L.w[2, 28, 8] = "Analysts refrain from making predictions for the coming period. ";
		L.w[2, 28, 9] = "The economic situation is neutral. ";
		L.w[2, 28, 10] = "Direction of the National currency exchange rate - multidirectional. ";
		L.w[2, 28, 11] = "The expected inflation rate for next year: " + UnityEngine.Random.Range(5, 11) + "%. ";
		L.w[2, 28, 12] = "The unemployment rate in the country has returned to the medium level. ";
		L.w[2, 28, 13] = "The country is expected to host an interstate summit in the near future. ";
		// Range(2, 12) gives 2 to 11 billion, drawn independently of the Russian text.
		L.w[2, 28, 14] = "The delegation of the International Monetary Fund (IMF) arrives in the country for the third round of talks on granting a loan in the amount of " + UnityEngine.Random.Range(2, 12) + " billion dollars. ";
		// Range(1, 9) gives 1 to 8, so the fall shows as 0.1% to 0.8%.
		L.w[2, 28, 15] = "The economic situation has stabilized: Fall of GDP amounted to 0." + UnityEngine.Random.Range(1, 9) + "%. ";
		L.w[2, 28, 16] = "The crisis has been switched to the suspend mode. ";
		L.w[2, 28, 17] = "Interest rates have been reduced. ";
		L.w[2, 28, 18] = "The key rate has been optimized. ";
		L.w[2, 28, 19] = "Wage and salary Indexation has been ratified. ";
		L.w[2, 28, 20] = "The exchange rate is stable. ";
		L.w[2, 28, 21] = "The recession has slowed down. ";
		L.w[2, 28, 22] = "Analysts forecast growth in the coming period. ";
		L.w[2, 28, 23] = "New Year and Christmas season is coming up! ";
		// Two draws form the decimal: 1 to 3 before the dot and 1 to 8 after it, from "1.1%" to
		// "3.8%".
		L.w[2, 28, 24] = "The growth of the national currency amounted to " + UnityEngine.Random.Range(1, 4) + "." + UnityEngine.Random.Range(1, 9) + "%. ";
		L.w[2, 28, 25] = "The expected inflation rate for next year: " + UnityEngine.Random.Range(2, 5) + "." + UnityEngine.Random.Range(1, 9) + "%. ";
		L.w[2, 28, 26] = "New data on the unemployment rate reached minimum values. ";
		L.w[2, 28, 27] = "The Federation Council has endorsed military intervention to protect refugees in Africa. ";
		L.w[2, 28, 28] = " The International Monetary Fund has agreed to provide the loan. ";
		L.w[2, 28, 29] = "The stabilization of the economy bore fruit. Contracts for exports to developing countries in Africa have been signed. ";
		// Range(2, 7) gives a magnitude from 2 to 6.
		L.w[2, 28, 30] = "The Northern region of the country suffered from an earthquake of approx. " + UnityEngine.Random.Range(2, 7) + " magnitude, several buildings have been destroyed. ";
		L.w[2, 28, 31] = "The Warp-speed spacecraft is about to be launched to the adjacent galaxies. The organizers of the expedition have set up extensive preparatory work. ";
		L.w[2, 28, 32] = "The country has ranked in the top 10 by the purchasing power parity GDP per capita. ";
		L.w[2, 28, 33] = "The country's budget allocates 7 billion $ for development of the tourism sector. ";
		L.w[2, 28, 34] = "The region is legally recognized as a special economic zone. ";
		L.w[2, 28, 35] = "New oil fields have been discovered. ";
		L.w[2, 28, 36] = "Buyers began to prefer well-known brands. ";
		L.w[2, 28, 37] = "People are actively reading newspapers. ";
		L.w[2, 28, 38] = "The long awaited sequel to your favorite movie is scheduled for release this Friday. ";
		L.w[2, 28, 39] = "We have four new TV channels in our neighborhood. ";
		L.w[2, 28, 40] = "The best circus in the world visiting us again! ";
		L.w[2, 28, 41] = "The main Champions League games will be deferred to the end of the season. ";
		L.w[2, 28, 42] = "Athletes in these Olympic Games have beaten " + UnityEngine.Random.Range(7, 15) + " World Records. ";
		L.w[2, 28, 43] = "Competitors' products are in demand. ";
		L.w[2, 28, 44] = "Sponsors are needed for business development. ";
		L.w[2, 28, 45] = "Additional shares have been issued to increase the authorized capital. ";
		L.w[2, 28, 46] = "Some companies experience problems with realization of goods. ";
		L.w[2, 28, 47] = "It was decided to hold the Olympics in the country. ";
		L.w[2, 28, 48] = "The construction of a large sports complex has been completed. ";
		L.w[2, 29, 2] = "Consumers demand quality and functionality of the product. ";
		L.w[2, 29, 3] = "Public interest in scientific research and refinement of everyday products has increased significantly. ";
		L.w[2, 29, 4] = "A growing number of discoveries have been made in the field of microbiology and nanotechnology.";
		L.w[2, 29, 5] = "The invention of the new WARP-drive requires new discoveries in all related areas. ";
		L.w[2, 29, 6] = "The Wiltshire Crop Circles have been deciphered by a nine year old boy from India. ";
		L.w[2, 29, 7] = "Scientists are preparing a research mission to the underground city of the Arctic. ";
		L.w[2, 29, 8] = "New traces of an alien civilization have been discovered on the Moon. ";
		L.w[2, 29, 9] = "The risk of catastrophic climate change is getting worse. ";
		L.w[2, 29, 10] = "Residents' health issues were caused by the polluting emissions. ";
		L.w[2, 29, 11] = "Diseases of the century kill millions of people on the planet. ";
		L.w[2, 29, 12] = "There was a multimillion fish die-off caused by the contamination of the Rhine River with the thiodan type insecticide. ";
		L.w[2, 29, 13] = "About three species of flora and fauna  disappear on the planet every 60 minutes. ";
		L.w[2, 29, 14] = "Buyers are primarily interested in the price of the product. ";
		L.w[2, 29, 15] = "The average level of wages has dropped again. ";
		L.w[2, 29, 16] = "The amount of consumer debt has increased dramatically. ";
		L.w[2, 29, 17] = "People are disappointed by the high cost of essential goods. ";
		L.w[2, 29, 18] = "Number of theft and fraud cases is raising in the regions with low income. ";
		L.w[2, 29, 19] = "People have to buy diesel generators due to power outages. ";
		L.w[2, 29, 20] = "People began to save money on the second category of products. ";
		L.w[2, 29, 21] = "The IRS wants to increase the individual property tax. ";
		L.w[2, 29, 22] = "Insects and rodents have destroyed the crops of many farmers. ";
		L.w[2, 29, 23] = "There was a drop in the purchasing power of citizens. ";
		L.w[2, 29, 24] = "The city's backbone enterprise went bankrupt. ";
		L.w[2, 29, 25] = "The World Bank predicts a sharp decline in GDP.  ";
		L.w[2, 29, 26] = "A large number of loan debtors are expected to file bankruptcy. ";
		// Items 27 to 29 wrap an amount and a rate: with 5000 and 12 the full line reads "Banks
		// give loans in the amount of 5000$ at an interest rate of 12%.".
		L.w[2, 29, 27] = "Banks give loans in the amount of ";
		L.w[2, 29, 28] = "$ at an interest rate of ";
		L.w[2, 29, 29] = "%.";

		// Group 30 follows the Russian layout: items 5, 7 and 8 come from the alias block, item 0
		// stays null.
		L.w[2, 30, 1] = " Congratulations! You managed to sell all products. ";
		L.w[2, 30, 2] = " Unfortunately, the level of competition proved to be high and your produce in the amount of ";
		L.w[2, 30, 3] = " pcs. remained unsold. ";
		L.w[2, 30, 4] = "Excellent! Your company ranked the 1st place in the rating with an index ";
		L.w[2, 30, 6] = "As of the end of the period your company is on ";
		L.w[2, 30, 9] = "I regret to inform you that as of the end of the period your company ranked the last place with an index ";

		// Item 1 and item 2 wrap a profit amount: "Net profit for the period amounted to 250$.
		// Accounting and Industry reports are ready.".
		L.w[2, 31, 1] = " Net profit for the period amounted to ";
		L.w[2, 31, 2] = "$. Accounting and Industry reports are ready." ;
		L.w[2, 31, 3] = " Loss by the end of the period amounted to ";

		L.w[2, 32, 0] = "Single player";
		L.w[2, 32, 1] = "How to play?";
		L.w[2, 32, 2] = "Multiplayer ";
		L.w[2, 32, 3] = "Login";
		L.w[2, 32, 4] = "Shop";
		L.w[2, 32, 5] = "Settings";
		L.w[2, 32, 6] = "Short game";
		L.w[2, 32, 7] = "Long game";
		L.w[2, 32, 8] = "Settings";
		L.w[2, 32, 9] = "Rating";
		// Also copied to [2,33,4] at the end, so both menus share the same back label.
		L.w[2, 32, 10] = "Go back";

		L.w[2, 33, 0] = "Quick game";
		L.w[2, 33, 1] = "Eight players";
		L.w[2, 33, 2] = "Invitations";
		L.w[2, 33, 3] = "Players Choice";

		L.w[2, 33, 5] = "Authentication";
		L.w[2, 33, 6] = "Authentication in progress. Please wait...";

		L.w[2, 33, 7] = "Authentication error";
		L.w[2, 33, 8] = "Unfortunately, we were unable to authenticate. Please check your Internet connection settings and try again. Check whether you have Google Play Games installed, which is required to be able to play with other users.";
		L.w[2, 33, 9] = "Player Search";

		L.w[2, 34, 0] = "Searching and waiting for other players to connect. Please wait...";
		L.w[2, 34, 1] = "No players found";
		L.w[2, 34, 2] = "Unfortunately, no suitable players were found since then. We can try searching again.";
		L.w[2, 34, 3] = "Players found!";
		L.w[2, 34, 4] = "Players found. Configuring game preferences. Please wait ...";
		L.w[2, 34, 5] = "Error";
		L.w[2, 34, 6] = "Failed to establish connection to other players at startup. You can try again...";
		L.w[2, 34, 7] = "Game launched";
		L.w[2, 34, 8] = "Synchronizing data with other players...";

		L.w[2, 35, 0] = "Data synchronization error";
		L.w[2, 35, 1] = "Unable to get the data from the other players. You may start the game again.";
		L.w[2, 35, 2] = "Decision making period has timed out";
		L.w[2, 35, 3] = "Not all users had time to decide. Their decisions will be generated automatically.";
		L.w[2, 35, 4] = "The waiting time for the results of the period has expired";
		L.w[2, 35, 5] = "Failed to receive the end of the period results.";
		L.w[2, 35, 6] = "Server connection lost";
		L.w[2, 35, 7] = "Server connection lost or players left the game.                                                                ";
		L.w[2, 35, 8] = "Player ";
		L.w[2, 35, 9] = " left the game";

		// Trailing spaces are stored as part of the message, as in [2,35,7].
		L.w[2, 36, 0] = "The player will be replaced by the computer. The game will continue.                                                                         ";
		L.w[2, 36, 1] = "Logout";

		L.w[2, 37, 0] = "Your company";

		L.w[2, 38, 0] = "Settings";
		L.w[2, 38, 1] = "Graphics level (requires a restart of the game)";
		L.w[2, 38, 2] = "Cars";
		L.w[2, 38, 3] = "Trees";
		L.w[2, 38, 4] = "People";
		L.w[2, 38, 5] = "Environment";
		L.w[2, 38, 6] = "Ru/En";
		L.w[2, 38, 7] = "Sound";
		// Ends with ": " so a company name can follow on the same line.
		L.w[2, 38, 8] = "Your company name: ";
		L.w[2, 38, 9] = "Apply";
		L.w[2, 38, 10] = "Help";

		L.w[2, 38, 11] = "What do you think, how much money to spend on advertising during this period?";
		L.w[2, 38, 12] = "Advertising in newspapers and magazines - 700$";
		L.w[2, 38, 13] = "Outdoor advertising - 1500$";
		L.w[2, 38, 14] = "Advertising on TV and radio - 4500$";
		L.w[2, 38, 15] = "Internet advertising - 800$";
		L.w[2, 38, 16] = "The total advertising budget:";

		L.w[2, 38, 18] = "Which budget plan lay on improving the quality of our product?";
		L.w[2, 38, 19] = "Implementation of the proposals of consumers - 1000$";
		L.w[2, 38, 20] = "Partial funding for the department R&D - 2500$";
		L.w[2, 38, 21] = "Full funding of R&D department - 5000$";
		L.w[2, 38, 22] = "Hung funding of R&D department - 10000$";

		L.w[2, 38, 23] = "What do you think, how much money to spend on investments in this period?";
		L.w[2, 38, 24] = "To expand the production of 20 machines - 1000$";
		L.w[2, 38, 25] = "To expand the production of 50 machines - 2500$";
		L.w[2, 38, 26] = "To expand the production of 100 machines - 5000$";
		L.w[2, 38, 27] = "To expand the production of 200 machines - 10000$";
		L.w[2, 38, 28] = "The total budget for investments:";

		// Group 48 items 2 to 7 are filled by the alias block below, as in the Russian slice.
		L.w[2, 48, 0] = "Send";
		L.w[2, 48, 1] = "Close";
		L.w[2, 48, 8] = "Try again";

		L.w[2, 49, 0] = "Cancel";
		L.w[2, 49, 2] = "Available funds";
		L.w[2, 49, 3] = "Decision";
		L.w[2, 49, 6] = "Accumulated profit";
		L.w[2, 49, 7] = "Market share";
		L.w[2, 49, 8] = "Rating";
		L.w[2, 49, 9] = "Send decision";
		L.w[2, 49, 10] = "Shop";
		L.w[2, 49, 11] = "Cars";
		L.w[2, 49, 12] = "Rating";
		L.w[2, 49, 13] = "Disable ads";
		// Completed by a number and one of the unit words in items 15 to 19, e.g. "Disable ads for
		// 3 months".
		L.w[2, 49, 14] = "Disable ads for ";
		L.w[2, 49, 15] = "year";
		L.w[2, 49, 16] = "years";
		L.w[2, 49, 17] = "month";
		// English has one plural for months, so items 18 and 19 both hold "months"; the duplicate
		// keeps the item numbers lined up with the three Russian forms.
		L.w[2, 49, 18] = "months";
		L.w[2, 49, 19] = "months";
		L.w[2, 49, 20] = "Bronze League";
		L.w[2, 49, 21] = "Silver League";
		L.w[2, 49, 22] = "Golden League";
		L.w[2, 49, 23] = "Platinum League";
		L.w[2, 49, 24] = "Diamond League";
		L.w[2, 49, 25] = "Top League";
		L.w[2, 49, 26] = "Disable ads for 1 month";
		L.w[2, 49, 27] = "Disable ads for 3 months";
		L.w[2, 49, 28] = "Disable ads for 6 months";
		L.w[2, 49, 29] = "Disable ads for 1 year";
		L.w[2, 49, 30] = "Disable ads for 5 years";
		L.w[2, 49, 31] = "Disable ads for 10 years";
		L.w[2, 49, 32] = "Disable ads for 50 years";
		L.w[2, 49, 33] = "Disable ads for 100 years";
		L.w[2, 49, 34] = "Thank you for your purchase!";
		L.w[2, 49, 35] = "You bought: ";

		// Same alias block as in LoadRU except the [2,16,4] copy, which this method does earlier;
		// every source cell used here is set above.
		L.w[2, 19, 5] = L.w[2, 11, 3];
		L.w[2, 19, 8] = L.w[2, 11, 3];
		L.w[2, 20, 2] = L.w[2, 11, 3];
		L.w[2, 20, 6] = L.w[2, 11, 3];
		L.w[2, 19, 6] = L.w[2, 11, 4];
		L.w[2, 19, 9] = L.w[2, 11, 4];
		L.w[2, 20, 5] = L.w[2, 11, 4];
		L.w[2, 20, 3] = L.w[2, 11, 7];
		L.w[2, 21, 7] = L.w[2, 11, 7];
		L.w[2, 25, 6] = L.w[2, 12, 3];
		L.w[2, 25, 7] = L.w[2, 12, 3];
		L.w[2, 19, 2] = L.w[2, 13, 2];
		L.w[2, 23, 0] = L.w[2, 13, 2];
		L.w[2, 25, 8] = L.w[2, 13, 2];
		L.w[2, 26, 9] = L.w[2, 13, 2];
		L.w[2, 48, 4] = L.w[2, 13, 2];
		L.w[2, 19, 3] = L.w[2, 13, 8];
		L.w[2, 26, 1] = L.w[2, 13, 8];
		L.w[2, 27, 0] = L.w[2, 13, 8];
		L.w[2, 48, 5] = L.w[2, 13, 8];
		L.w[2, 20, 1] = L.w[2, 14, 4];
		L.w[2, 22, 1] = L.w[2, 14, 4];
		L.w[2, 26, 8] = L.w[2, 14, 4];
		L.w[2, 48, 3] = L.w[2, 14, 4];
		L.w[2, 49, 5] = L.w[2, 14, 4];
		L.w[2, 16, 3] = L.w[2, 15, 9];
		L.w[2, 30, 5] = L.w[2, 15, 9];
		L.w[2, 30, 8] = L.w[2, 15, 9];
		L.w[2, 31, 0] = L.w[2, 15, 9];
		L.w[2, 30, 7] = L.w[2, 16, 2];
		// Builds "Market share: " and must stay above the next line, which copies this result.
		L.w[2, 20, 0] = L.w[2, 22, 5] + ": ";
		// Copies the string built on the line above into [2,21,0].
		L.w[2, 21, 0] = L.w[2, 20, 0];
		L.w[2, 23, 4] = L.w[2, 22, 2];
		L.w[2, 49, 4] = L.w[2, 22, 2];
		L.w[2, 24, 5] = L.w[2, 22, 3];
		L.w[2, 49, 1] = L.w[2, 22, 3];
		L.w[2, 20, 8] = L.w[2, 22, 3] + ": ";
		L.w[2, 48, 2] = L.w[2, 22, 4];
		L.w[2, 20, 7] = L.w[2, 22, 4] + ": ";
		L.w[2, 24, 7] = L.w[2, 22, 8];
		L.w[2, 23, 9] = L.w[2, 23, 2];
		L.w[2, 25, 9] = L.w[2, 23, 7];
		L.w[2, 27, 1] = L.w[2, 23, 7];
		L.w[2, 48, 6] = L.w[2, 23, 7];
		L.w[2, 27, 2] = L.w[2, 26, 0];
		L.w[2, 48, 7] = L.w[2, 26, 0];
		L.w[2, 31, 4] = L.w[2, 31, 2];
		L.w[2, 33, 4] = L.w[2, 32, 10];
		// Gives " period." for both [2,10,8] and [2,12,7].
		L.w[2, 10, 8] = L.w[2, 4, 1] + ".";
		L.w[2, 12, 7] = L.w[2, 4, 1] + ".";
		// Gives " PCs\n", the unit piece followed by a line break.
		L.w[2, 21, 3] = L.w[2, 5, 0] + "\n";
	}

	/// <summary>
	/// Turns a UTF-8 byte array into a string; SerializeObject uses it on the bytes the XML writer
	/// produced.
	/// </summary>
	private string UTF8ByteArrayToString(byte[] characters)
	{
		UTF8Encoding encoding = new UTF8Encoding();
		// A UTF8Encoding made with the default constructor does not throw on invalid byte
		// sequences; it puts the replacement character U+FFFD in their place.
		string constructedString = encoding.GetString(characters);
		return (constructedString);
	}

	/// <summary>
	/// Turns a string into UTF-8 bytes; DeserializeObject uses it to rebuild a stream from an XML
	/// string.
	/// </summary>
	private byte[] StringToUTF8ByteArray(string pXmlString)
	{
		UTF8Encoding encoding = new UTF8Encoding();
		// A null string makes GetBytes throw ArgumentNullException.
		byte[] byteArray = encoding.GetBytes(pXmlString);
		return byteArray;
	}

	/// <summary>
	/// Writes pObject as XML into a memory stream through XmlSerializer and an XmlTextWriter, then
	/// decodes the stream's bytes back into a string. The serializer is built for Lang no matter
	/// what is passed in, so pObject has to be a Lang; another type makes Serialize throw
	/// InvalidOperationException.
	/// </summary>
	private string SerializeObject(object pObject) 
	{
		// Starts as null and is replaced by the decoded XML before the method returns.
		string  XmlizedString = null;
		MemoryStream memoryStream = new MemoryStream();
		// XmlSerializer works out how to write Lang from its public fields and properties.
		XmlSerializer xs = new XmlSerializer(typeof(Lang));
		// The writer encodes XML as UTF-8 into the memory stream, so the bytes later read back
		// match the decoding in UTF8ByteArrayToString.
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream,Encoding.UTF8);
		xs.Serialize(xmlTextWriter,pObject);
		// BaseStream returns the stream the writer was given, so this takes back the same memory
		// stream rather than a new one.
		memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
		// ToArray copies every byte written so far no matter where the stream position stands, so
		// no rewind is needed before reading.
		XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
		return XmlizedString;
	}

	/// <summary>
	/// Reverses SerializeObject: encodes the XML string to UTF-8 bytes, wraps them in a memory
	/// stream and lets XmlSerializer read a Lang from it. The result comes back typed as object, so
	/// callers cast it to Lang; XML that does not describe a Lang makes Deserialize throw
	/// InvalidOperationException.
	/// </summary>
	private object DeserializeObject(string pXmlizedString) 
	{
		// Must be built for the same type used when serializing, or the element names will not
		// match.
		XmlSerializer xs = new XmlSerializer(typeof(Lang));
		// A MemoryStream created from a byte array starts at position 0, so Deserialize reads the
		// XML from its first byte.
		MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream,Encoding.UTF8);
		// Reads from the memory stream directly; the returned object is a new Lang built from the
		// XML.
		return xs.Deserialize(memoryStream);
	}
}
