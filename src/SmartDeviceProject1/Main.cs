/*
 * Runs a handheld order-entry screen. Clients come from spr_kl.txt. Products come from
 * spr_tov.txt, grouped under '@' header lines, and are loaded into parallel arrays that share one
 * row index per non-empty line of that file. For each product group the code computes the selected
 * client's prices, and the agent types quantities into the list through an on-screen keypad.
 * Quantities stay in the list while a group is shown and are copied into ar_rez whenever the group
 * changes or the order is saved, so UpdateAr_Rez has to run before the list is cleared or
 * refilled. Saving writes a minute-stamped file plus an archive copy in reservMail, optionally
 * reduces stock, and sends the file by FTP or mail, with a timer for retries. Other menus build
 * HTML reports and delivery notes from the archive, download reference files and reload through
 * Main_Load, and record cash receipts as K-prefixed files.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO.Ports;

namespace SmartDeviceProject1 
{
    public partial class Main : Form
    {
        public Main()
        {
            InitializeComponent();
        }
        /// <summary>
        /// When false, choosing a client runs the price-loading branch in
        /// comboKlient_SelectedIndexChanged, and Main_Load refuses to continue unless spr_kl.txt
        /// and spr_tov.txt exist in PathSaveNowZ.
        /// </summary>
        bool multiTFile = false; //Если false, то Наименование товара, остатки, цены составляются из двумя файлами spr_tov spr_klient 

        /// <summary>
        /// When true, menuOK_Click calls RefreshOstTovarTFromAr_Rez after saving, which subtracts
        /// the ordered quantities from the stock column of spr_tov.txt. Main_Load sets it from the
        /// registry value OstContr.
        /// </summary>
        bool OstControl = false;
        //Пересчет остатков в файле spr_tov.txt (корректировка остатков), по результатам заявок!
        bool otpravkaEmail = false;  //Авто отправка почты
        /// <summary>
        /// Together with otpravkaEmail this picks the save mode in menuOK_Click and
        /// menuMoney_Click. If either is set, each document gets its own stamped file that can be
        /// sent. If both are clear, documents are appended to zakaz.txt or kassa.txt.
        /// </summary>
        bool otpravkaFTP = false;  //Авто отправка без обращения к dial-up FTP
        /// <summary>
        /// Maximum number of digits after the comma that bCalc_Click accepts in a quantity. With 3,
        /// a buffer of "1,257" takes no further digits.
        /// </summary>
        private int KolZnakovPosleZpt = 3;
        /// <summary>
        /// Concatenated directly with file names everywhere, so the registry value must end with a
        /// path separator. This folder holds spr_kl.txt, spr_tov.txt, spr_nast.txt, outgoing files
        /// and the reservMail and blanks subfolders.
        /// </summary>
        private string PathSaveNowZ = ""; //Путь куда сохранять файл заказа
        /// <summary>
        /// Order files are named MMDDHHmm + '.' + this code, so in a 12-character name such as
        /// MMDDHHmm.001 the code starts at index 9. Cash files (K + MMDDHHmmss + '.' + code) have
        /// it at index 12. Reports, print menus and the send routine all filter on these positions.
        /// </summary>
        private string KodFileEx = "001"; //Расширение файла
        private string CurrUserName = "";  //Имя торгового агента, работающего с КПК
        /// <summary>
        /// Empty selects the detailed per-order report, "список" selects one summary row per file.
        /// The Popup handlers of the two report menus set it, because both menus share the same day
        /// Click handlers. It is also the prefix of the cached report file name.
        /// </summary>
        string VidSp = ""; //Переменная используемая при формировании списка заявок
        /// <summary>
        /// When true, PriemSprFTP downloads one spr.zip and extracts it instead of fetching
        /// spr_kl.txt and spr_tov.txt separately.
        /// </summary>
        bool ZIPyes = false; //Сжимать или нет spr_kl.txt и spr_tov.txt, чтобы их загружать за один раз
        private string IPServerFTP = ""; //IP адрес FTP сервера куда будут передоваться файлы заявок
        private string FolderDownLoadFTP = ""; //Папка с которой будем получать остатки и ценник с FTP
        private string FolderUploadFTP = ""; //Папка на FTP куда мы будем загружать файлы
        /// <summary>
        /// Registry ActFTP "True" gives 0 and anything else gives 1. Every InternetConnect call
        /// here receives it unchanged as its last argument.
        /// </summary>
        int INET_FLAG_PASS_ACT = 1;  //тип загрузки пассивный\активный
        private string PasswordFTP = "";  //Пароль для подключения к FTP
        private string UserNameFTP = "";  //Имя пользователя для подключения к FTP
        /// <summary>
        /// When true, refresh_ComboGrTovar leaves out products whose stock is "0", "--" cannot take
        /// a quantity below zero, and ListTovar_ColorOst caps a quantity at the stock.
        /// </summary>
        private bool OstControlZagr = true;  //Контроль по остаткам при загрузке и вводе заявки
        /// <summary>
        /// Main_Load applies the 10 pt size only when the large keypad is off; any other value
        /// keeps the designer font.
        /// </summary>
        private int ListTovarFontSize = 8;  //Размер шрифта в списке товара 10 или 8 pt
    
        public ListViewItem vItem; //Вспомогательная переменная для заполнения списка товаров

        /// <summary>
        /// Client code, taken as the third '|' field of the selected combo text. It is written into
        /// every order and cash header and compared with N_KLTovZagr so prices are not reloaded for
        /// the same client.
        /// </summary>
        public string N_KLAll = ""; // Пришел из комбо клиент Норм клиента для сохранения заявки.
        /// <summary>
        /// Either empty or a backslash plus the enterprise name read from init.ini. It is appended
        /// to the registry path, so each enterprise keeps its own settings subkey, including column
        /// widths and menu filters.
        /// </summary>
        public string CorpCorp = ""; // Предприятие для регистров
        /// <summary>
        /// Attribute key searched as "key=" in field 4 of each client line; butTreeKlient_Click
        /// groups clients by its values and treeKlient_AfterSelect filters on them.
        /// </summary>
        public string vidTree = ""; //Название колонки из файла spr_kl.txt, использование в Treeпоиске клиентов
        /// <summary>
        /// Client code whose prices were last loaded. RefreshOstTovarTFromAr_Rez clears it, so the
        /// next client selection runs the load branch again.
        /// </summary>
        string N_KLTovZagr = ""; //Определяет, что в память загружены остатки по этому клиенту
        int CurIndexTovar = -1; //Текущая строка в списке товара
        /// <summary>
        /// Working copy of the keypad buffer (subitem 5) of the focused row. The quantity shown in
        /// subitem 3 is always its numeric value.
        /// </summary>
        string CalcChislo = "0"; //Число в актуальной строки, используется для вычислений в калькуслаторе
        string CurrGroup = ""; //Текущая группа товара
        /// <summary>
        /// iTopGr is the first product row after the current group's header and iEndGr its last
        /// product row. Both index ar_rez, ar_tovart and ar_sprTov, which share one row per
        /// non-empty line of spr_tov.txt.
        /// </summary>
        int iTopGr, iEndGr; //Используется для работы с массивом ar_rez
        /// <summary>
        /// One row per non-empty line of spr_tov.txt: [0] price, [1] product code, [2] ordered
        /// quantity ("" for none), [3] name. Header rows keep [0] and [1] null, which is how the
        /// end of a group is found.
        /// </summary>
        string[,] ar_rez; //Текущая заявка
        /// <summary>
        /// Per row: the display string name;field1;stock;client price;code; (plus "Акция;" when
        /// flagged) built by TovarFromFile, or the raw header line for '@' rows.
        /// </summary>
        string[,] ar_tovart; //Массив товаров и цен из файла spr_tov.txt
        /// <summary>
        /// Raw lines of spr_tov.txt by row. RefreshOstTovarTFromAr_Rez replaces lines here with
        /// their reduced stock, so repricing picks it up.
        /// </summary>
        string[,] ar_sprTov; //Массив из файла spr_tov.txt
        /// <summary>
        /// [j,0] group name, [j,1] row index of its header line stored as text, [j,2] "Load!" once
        /// TovarFromFile has priced that group during the current locked order.
        /// </summary>
        string[,] ar_tovartIndex; //Массив-таблица соответствия группа товара - начальный индекс для массива tovart
        /// <summary>
        /// Captions of the OK menu after Main_Load's filtering. ListTovar_ColorOst rebuilds the
        /// menu from this snapshot for each client, so the original items are not lost when the
        /// menu is cleared.
        /// </summary>
        string[,] ar_MenuOk; //Массив надписей-действий для отправки заявки на сервер
        /// <summary>
        /// Raw spr_kl.txt lines in a single column. The tree filter rebuilds the client combo from
        /// them.
        /// </summary>
        string[,] ar_sprKl; //Массив клиентов из spr_kl.txt
        /// <summary>
        /// [0] is the row painted as current and [1] the one painted before. The reset values -1
        /// and -2 match no real row, so no row is repainted until a real one is focused.
        /// </summary>
        int[] stackTovar = new int[2]; //Стэк последних строк в списке товара (для смены подсветки)
        /// <summary>
        /// Set by PriemSprFTP before it reloads the form, so the client reselection that follows
        /// loads prices without asking about another download. The load branch clears it again.
        /// </summary>
        bool noDialogKl; //Определяет нужно ли после принуд. синхронизации вызывать загрузку остальных файлов
        /// <summary>
        /// From registry checkWin7. Main_Resize rescales the layout only when it is set, and the
        /// send and receive menus then start an external program instead of using the FTP code
        /// here.
        /// </summary>
        bool Win7;
        /// <summary>
        /// [0] price, [1] code, [2] quantity, [3] product name for each line of the order printed
        /// through a blank template. DecodeBlanksStroka reads it by row.
        /// </summary>
        string[,] ar_TovarNakl; //Товары накладной для печати по бланку

        /// <summary>
        /// Uses the focused item rather than the selection, because the selection is cleared on
        /// every change. Returns false and leaves CurIndexTovar at -1 when nothing is focused.
        /// </summary>
        private bool OpredIndexListTovar()
        {
            CurIndexTovar = -1;
            if (ListTovar.FocusedItem == null) return false;
            CurIndexTovar = ListTovar.FocusedItem.Index;
            return CurIndexTovar != -1;
        }

        /// <summary>
        /// Sets the maximum before the value and skips values above the new maximum, so the
        /// progress bar never gets a value beyond its range. The label carries the message, and
        /// Refresh repaints at once because the long loops calling this run inside event handlers.
        /// </summary>
        private void indikator(int max, int val, string Mes)
        {
            Progress.Maximum = max;
            if (val <= Progress.Maximum)
                Progress.Value = val;
            labelFullName.Text = Mes;
            this.Refresh();
        }
        
        /// <summary>
        /// True when no row has a quantity. Header rows always hold "", so they never count.
        /// </summary>
        Boolean IsEmptyAr_rez()
        {
            Boolean Empty = true;
            for (int j = 0; j <= ar_rez.GetLength(0) - 1;j++ )
                if (ar_rez[j, 2] != "")
                {
                    Empty = false;
                    break;
                }
            return Empty;
        }
        /// <summary>
        /// Keeps reservMail\tovars.txt (code;name per ordered product) and reservMail\klients.txt
        /// (client code;client name) growing with each saved order. This lets GetTovarFromHDD and
        /// GetKlientFromHDD name archived orders after the reference files change. Pass 1 handles
        /// products and pass 2 the client. It reads quantities from ar_rez, so it must run before
        /// initNewZaiavk clears them.
        /// </summary>
        void addSpravTovarKlients()
        {
            for (int y = 1; y <= 2; y++)
            {
                string fileHDDname = "";
                if(y==1)
                    fileHDDname = PathSaveNowZ + @"reservMail\tovars.txt";
                if(y==2)
                    fileHDDname = PathSaveNowZ + @"reservMail\klients.txt";
                //Если нет файла, то создадим его

                if (!System.IO.File.Exists(fileHDDname))
                {
                    // A missing file is created with the current order's entries. The duplicate
                    // check below then finds them, so they are not written twice.
                    System.IO.StreamWriter f = new System.IO.StreamWriter(fileHDDname, false, System.Text.Encoding.GetEncoding(1251));
                    
                    if(y==1)
                        for(int l=0; l <= ar_rez.GetLength(0) - 1; l++)
                        {
                            if(ar_rez[l,2]!="")
                                f.WriteLine(ar_rez[l, 1] + ";" + ar_rez[l, 3]);
                        }
                    if(y==2)
                        f.WriteLine(this.N_KLAll + ";" + comboKlient.Text.Split('|')[0]);

                    f.Close();
                }
                //шаг первый - проход по файлу 
                //Шаг 2 определим размер массива 
                System.IO.FileStream t = new System.IO.FileStream(fileHDDname, System.IO.FileMode.Open);
                // Two passes over the file: the first only counts lines to size testSprav, the
                // second fills it. Every line must contain a ';', or Split(';')[1] throws.
                System.IO.StreamReader r = new System.IO.StreamReader(t, System.Text.Encoding.GetEncoding(1251));
                int sizeAr = 0;
                while (r.ReadLine() != null) { sizeAr++; }
                r.Close();
                //шаг 3 - инициализируем массив
                t = new System.IO.FileStream(fileHDDname, System.IO.FileMode.Open);
                r = new System.IO.StreamReader(t, System.Text.Encoding.GetEncoding(1251));
                string[,] testSprav = new string[sizeAr, 2];
                int sizw = 0;
                string LineSpravKlTov;
                while ((LineSpravKlTov = r.ReadLine()) != null)
                {
                    testSprav[sizw, 0] = LineSpravKlTov.Split(';')[0];
                    testSprav[sizw, 1] = LineSpravKlTov.Split(';')[1];
                    sizw++;
                }
                r.Close();
                //шаг 4 - открываем файл на изменение 

                System.IO.StreamWriter f1 = new System.IO.StreamWriter(fileHDDname, true, System.Text.Encoding.GetEncoding(1251));

                // The writer opened above appends, so only keys not yet present in testSprav are
                // added. Names already stored are never changed.
                Boolean dobavit = false;
                if (y == 1)
                {
                    for (int l = 0; l <= ar_rez.GetLength(0) - 1; l++)
                    {
                        if (ar_rez[l, 2] != "")
                        {
                            dobavit = true; //Если не нашли в массиве, то добавим
                            for (int k = 0; k <= testSprav.GetLength(0) - 1; k++)
                            {
                                if (testSprav[k, 0] == ar_rez[l, 1]) { dobavit = false; break; }
                            }
                            if (dobavit)
                                f1.WriteLine(ar_rez[l, 1] + ";" + ar_rez[l, 3]);
                        }
                    }
                }
                if (y == 2)
                {
                    dobavit = true; //Если не нашли в массиве, то добавим
                    for (int k = 0; k <= testSprav.GetLength(0) - 1; k++)
                    {
                        if (testSprav[k, 0] == this.N_KLAll) 
                        { 
                            dobavit = false; 
                            break; 
                        }
                    }
                    if (dobavit)
                        f1.WriteLine(this.N_KLAll + ";" + comboKlient.Text.Split('|')[0]);
                }
                f1.Close();
                //шаг 5 - закрываем файл
            }
        }
        /// <summary>
        /// Looks the code up in reservMail\tovars.txt first, then in spr_tov.txt (field 4 = code,
        /// field 0 = name). When tovars.txt does not exist it returns "" without reading
        /// spr_tov.txt.
        /// </summary>
        string GetTovarFromHDD(string shifr)
        {
            String tovar = "";
            if (!System.IO.File.Exists(PathSaveNowZ + @"reservMail\tovars.txt")) { return tovar; }
            
            System.IO.FileStream inputFile = new System.IO.FileStream(PathSaveNowZ + @"reservMail\tovars.txt", System.IO.FileMode.Open);
            System.IO.StreamReader ReadFile = new System.IO.StreamReader(inputFile, System.Text.Encoding.GetEncoding(1251));

            string InputLine;
            while ((InputLine = ReadFile.ReadLine()) != null)
            {
                if (InputLine.Split(';')[0] == shifr)
                {
                    tovar = InputLine.Split(';')[1];
                    break;
                }
            }
            ReadFile.Close();
            if (tovar != "") { return tovar;  }

            System.IO.FileStream inputFile1 = new System.IO.FileStream(PathSaveNowZ + @"spr_tov.txt", System.IO.FileMode.Open);
            System.IO.StreamReader ReadFile1 = new System.IO.StreamReader(inputFile1, System.Text.Encoding.GetEncoding(1251));

            while ((InputLine = ReadFile1.ReadLine()) != null)
            {
                // Group header lines start with '@' and are skipped. Product lines need at least
                // five ';' fields.
                if (InputLine != "" && InputLine[0] != '@')
                    if (InputLine.Split(';')[4] == shifr)
                    {
                        tovar = InputLine.Split(';')[0];
                        break;
                    }
            }
            ReadFile1.Close();
            return tovar;
        }
        /// <summary>
        /// Same lookup as GetTovarFromHDD for clients: reservMail\klients.txt first, then
        /// spr_kl.txt. When klients.txt does not exist it returns "".
        /// </summary>
        string GetKlientFromHDD(String N_KL)
        {
            String kl = "";
            if (!System.IO.File.Exists(PathSaveNowZ + @"reservMail\klients.txt")) { return kl; }

            System.IO.FileStream inputFile = new System.IO.FileStream(PathSaveNowZ + @"reservMail\klients.txt", System.IO.FileMode.Open);
            System.IO.StreamReader ReadFile = new System.IO.StreamReader(inputFile, System.Text.Encoding.GetEncoding(1251));

            string InputLine;
            while ((InputLine = ReadFile.ReadLine()) != null)
            {
                if (InputLine.Split(';')[0] == N_KL)
                {
                    kl = InputLine.Split(';')[1];
                    break;
                }
            }
            ReadFile.Close();
            if (kl != "") { return kl; }

            System.IO.FileStream inputFile1 = new System.IO.FileStream(PathSaveNowZ + @"spr_kl.txt", System.IO.FileMode.Open);
            System.IO.StreamReader ReadFile1 = new System.IO.StreamReader(inputFile1, System.Text.Encoding.GetEncoding(1251));

            while ((InputLine = ReadFile1.ReadLine()) != null)
            {
                // spr_kl.txt is '|'-separated, with the client code in field 2 and the name in
                // field 0.
                if (InputLine.Split('|')[2] == N_KL)
                {
                    kl = InputLine.Split('|')[0];
                    break;
                }
            }
            ReadFile1.Close();
           
            return kl;
        }
        /// <summary>
        /// The combo text is the client name padded with spaces, then '|' and the rest of the
        /// spr_kl.txt line. Field 1 is the debt shown in labelDolg, field 2 the client code, field
        /// 3 the price types and field 4 the attribute list.
        /// </summary>
        private void comboKlient_SelectedIndexChanged(object sender, EventArgs e)
        {

            N_KLAll = "";
            if (comboKlient.Text == "") return;

            labelDolg.Text = comboKlient.Text.Split('|')[1];
            N_KLAll = comboKlient.Text.Split('|')[2];

            // A minus sign anywhere in the debt text paints it red.
            if (labelDolg.Text.IndexOf("-") != -1)
                labelDolg.ForeColor = System.Drawing.Color.Red;
            else
                labelDolg.ForeColor = System.Drawing.Color.Black;

            comboKlient.BackColor = System.Drawing.Color.White;
            // A name starting with "(!)" marks a blocked client. A warning is shown and no prices
            // are loaded, although N_KLAll already holds the code; menuOK_Click repeats this check
            // before saving.
            if (comboKlient.Text.Split('|')[0].IndexOf("(!)")==0)
            {
                comboKlient.BackColor = System.Drawing.Color.Red;
                MessageBox.Show("Покупатель заблокирован! Неоплата по сроку!", "Отгрузка заблокирована!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                comboKlient.BackColor = System.Drawing.Color.White;
                return;
            }


            if (!multiTFile)
            {
                // Prices for this client are already in memory.
                if (N_KLTovZagr == N_KLAll) return;

                this.Refresh();

                // With FTP enabled the agent may first download fresh files. PriemSprFTP reloads
                // through Main_Load and reselects the same client index, and the noDialogKl flag
                // it sets sends that second pass into the else branch.
                if (!noDialogKl && otpravkaFTP && MessageBox.Show("Обновить состояние склада с сервера?", "Загрузка остатков",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
                   == DialogResult.Yes)
                {
                    PriemSprFTP();
                }
                else
                {
                    ComboGrTov.Visible = false;
                    labelFullName.Text = "Идет загрузка прайса .. подождите пожалуйста";
                    labelFullName.BackColor = System.Drawing.Color.Red;
                    this.Refresh();
                    // N_KLTovZagr is recorded first. Clearing CurrGroup makes
                    // ComboGrTov_SelectedIndexChanged reprice and refill the selected group for
                    // the new client instead of returning early.
                    N_KLTovZagr = N_KLAll;
                    labelFullName.Text = "Прайс успешно загружен, можно выбирать группы товаров";
                    labelFullName.BackColor = System.Drawing.Color.MidnightBlue;
                    this.Refresh();

                    CurrGroup = "";
                    ComboGrTov.Visible = true;
                    ComboGrTov_SelectedIndexChanged(ComboGrTov, e);
                    // Only one question is skipped per download; the flag is cleared after this
                    // load.
                    noDialogKl = false;
                }

            }

        }
        /// <summary>
        /// Shows the main settings dialog filled from the registry and writes every value back on
        /// OK. Booleans go to SetValue as objects, which stores their text "True" or "False",
        /// matching the string comparisons used when reading. Only the tree-button layout is
        /// applied at once; stock control, menu filter, fonts and keypad take effect when Main_Load
        /// reads them again.
        /// </summary>
        private void menuOsnNastr_Click(object sender, EventArgs e)
        {
            SydeTo.nastrOsnov f = new SydeTo.nastrOsnov();
            Microsoft.Win32.RegistryKey rkSC = Microsoft.Win32.Registry.CurrentUser;
            rkSC = rkSC.CreateSubKey(@"Software\L.Soft\Mobile" + CorpCorp);

            String StO = (string)rkSC.GetValue("OstContr", "False");
            if (StO == "True") f.checkOstContr.Checked = true;
            else f.checkOstContr.Checked = false;

            StO = (string)rkSC.GetValue("OstControlZagr", "False");
            if (StO == "True") f.checkOst.Checked = true;
            else f.checkOst.Checked = false;

            StO = (string)rkSC.GetValue("checkZagrPrice", "False");
            if (StO == "True") f.checkZagrPrice.Checked = true;
            else f.checkZagrPrice.Checked = false;

            StO = (string)rkSC.GetValue("checkTree", "False");
            if (StO == "True") f.checkTree.Checked = true;
            else f.checkTree.Checked = false;

            // The field holding the tree's attribute key is editable only while tree search is
            // checked.
            f.texttreeNastrKl.Enabled = f.checkTree.Checked;

            StO = (string)rkSC.GetValue("checkNotAutoOtprav", "False");
            if (StO == "True") f.checkNotAutoOtprav.Checked = true;
            else f.checkNotAutoOtprav.Checked = false;

            StO = (string)rkSC.GetValue("checkBoldButt", "False");
            if (StO == "True") f.checkBoldButt.Checked = true;
            else f.checkBoldButt.Checked = false;

            StO = (string)rkSC.GetValue("checkWin7", "False");
            if (StO == "True") f.checkWin7.Checked = true;
            else f.checkWin7.Checked = false;

            f.textMenuOK.Text = (string)rkSC.GetValue("MenuOK", "");
            f.textListFontSize.Text = (string)rkSC.GetValue("ListFontSize", "8");
            f.texttreeNastrKl.Text = (string)rkSC.GetValue("texttreeNastrKl", "");

            if (f.ShowDialog() != DialogResult.OK) return; // проверка нажатия кнопки OK
            rkSC.SetValue("OstContr", f.checkOstContr.Checked);
            rkSC.SetValue("OstControlZagr", f.checkOst.Checked);
            rkSC.SetValue("checkZagrPrice", f.checkZagrPrice.Checked);
            rkSC.SetValue("MenuOK", f.textMenuOK.Text);
            rkSC.SetValue("ListFontSize", f.textListFontSize.Text);
            rkSC.SetValue("texttreeNastrKl", f.texttreeNastrKl.Text);
            rkSC.SetValue("checkTree", f.checkTree.Checked);
            rkSC.SetValue("checkNotAutoOtprav", f.checkNotAutoOtprav.Checked);
            rkSC.SetValue("checkBoldButt", f.checkBoldButt.Checked);
            rkSC.SetValue("checkWin7", f.checkWin7.Checked);

            // With tree search on, the combo starts right of the tree button and the two share the
            // form width.
            if (f.checkTree.Checked)
            {
                comboKlient.Width = this.Width - butTreeKlient.Width;
                comboKlient.Left = butTreeKlient.Width;
                butTreeKlient.Visible = true;
            }
            else
            {
                comboKlient.Left = 0;
                comboKlient.Width = this.Width;
                butTreeKlient.Visible = false;
            }
        }
        /// <summary>
        /// Reads init.ini and the registry, fills both combos and the parallel arrays from
        /// spr_kl.txt and spr_tov.txt, and adds print and numbering menu items. PriemSprFTP calls
        /// it again after a download. For that case the menu additions are guarded against
        /// duplicates, and the caller clears the combos beforehand.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            System.IO.FileStream inputFile = null;
            string PathProg;
            try
            {
                // Folder of the running assembly (the local path of its file:// CodeBase), with a
                // trailing backslash. If it cannot be determined, init.ini is looked up relative to
                // the current path.
                PathProg = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath;
                PathProg = System.IO.Path.GetDirectoryName(PathProg);
                PathProg = PathProg + "\\";
            }
            catch { PathProg = ""; }

            // The first "Предприятие=Name" line in init.ini names the enterprise. The title shows
            // it, and CorpCorp becomes "\Name", which selects a separate registry subkey. Without
            // the file or the line, the plain Mobile key is used.
            CorpCorp = "";
            if (System.IO.File.Exists(PathProg + @"init.ini"))
            {
                inputFile = new System.IO.FileStream(PathProg + @"init.ini", System.IO.FileMode.Open);
                System.IO.StreamReader ReadFile = new System.IO.StreamReader(inputFile, System.Text.Encoding.GetEncoding(1251));
                string Line;
                while ((Line = ReadFile.ReadLine()) != null)
                {
                    if (Line.Split('=')[0] == "Предприятие")
                    {
                        CorpCorp = Line.Split('=')[1];
                        this.Text = "L.Soft " + CorpCorp;
                        CorpCorp = "\\" + CorpCorp;
                        break;
                    }
                }
                ReadFile.Close();
            }

            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser; //Внешние переменные из Реестра
            rk = rk.CreateSubKey(@"Software\L.Soft\Mobile" + CorpCorp);

            PathSaveNowZ = (string)rk.GetValue("PathSaveNowZ", "");
            KodFileEx = (string)rk.GetValue("KodFileEx", "");
            CurrUserName = (string)rk.GetValue("UserName", "");

            // A non-numeric font size falls back to 8.
            try { ListTovarFontSize = Convert.ToInt32((string)rk.GetValue("ListFontSize", "8")); }
            catch { ListTovarFontSize = 8; }

            String St = (string)rk.GetValue("OstContr", "False");
            if (St == "True") OstControl = true;
            else OstControl = false;

            St = (string)rk.GetValue("OstControlZagr", "True");
            if (St == "True") OstControlZagr = true;
            else OstControlZagr = false;

            St = (string)rk.GetValue("AutoEMail", "False");
            if (St == "True") otpravkaEmail = true;
            else otpravkaEmail = false;

            FolderDownLoadFTP = (string)rk.GetValue("FolderDownLoadFTP", "");
            FolderUploadFTP = (string)rk.GetValue("FolderUploadFTP", "");
            IPServerFTP = (string)rk.GetValue("IPServerFTP", "");
            PasswordFTP = (string)rk.GetValue("PasswordFTP", "");
            UserNameFTP = (string)rk.GetValue("UserNameFTP", "");

            St = (string)rk.GetValue("AutoFTP", "False");
            if (St == "True") otpravkaFTP = true;
            else otpravkaFTP = false;

            St = (string)rk.GetValue("ZIPyes", "False");
            if (St == "True") ZIPyes = true;
            else ZIPyes = false;

            // Active mode is written as 0 and passive as 1.
            St = (string)rk.GetValue("ActFTP", "False");
            if (St == "True") INET_FLAG_PASS_ACT = 0;
            else INET_FLAG_PASS_ACT = 1;

            St = (string)rk.GetValue("checkTree", "False");
            if (St == "True")
            {
                comboKlient.Left = butTreeKlient.Width;
                comboKlient.Width = this.Width - butTreeKlient.Width;
                butTreeKlient.Visible = true;
            }
            else
            {
                comboKlient.Left = 0;
                comboKlient.Width = this.Width;
                butTreeKlient.Visible = false;
            }

            St = (string)rk.GetValue("checkWin7", "False");
            if (St == "True")  Win7 = true;

            // Bold mode docks the large keypad and gives the client combo and product list its 12
            // pt bold font. Otherwise the small keypad is docked and the combo takes the group
            // combo's font.
            St = (string)rk.GetValue("checkBoldButt", "False");
            if (St == "True")
            {
                panelStilus.Visible = false; panelBolt.Visible = true;
                panelBolt.Dock = DockStyle.Bottom;
                comboKlient.Font = button1Bold.Font;
                ListTovar.Font=button1Bold.Font;
            }
            else
            {
                panelBolt.Visible = false; panelStilus.Visible = true;
                panelStilus.Dock = DockStyle.Bottom;
                comboKlient.Font = ComboGrTov.Font;
            }
            // The 10 pt list font is borrowed from the tree control and applies only without the
            // large keypad.
            if (St == "False" && ListTovarFontSize == 10)
            {
                this.ListTovar.Font = this.treeKlient.Font;
            }


            menuUpDownLoadFTP.Enabled = otpravkaFTP;

            // The "send all for.." submenu is rebuilt on every load with today and the five days
            // before. Each item's caption is its short date, and menuUpDownLoadFTP_Click reads day
            // and month from characters 0-1 and 3-4 of it.
            menuUpDownLoadFTPZA.Enabled = otpravkaFTP;
            menuUpDownLoadFTPZA.MenuItems.Clear();
            for(int r=0; r <= 5; r++)
            {
                DateTime d = System.DateTime.Now.AddDays(-r);
                MenuItem mi = new MenuItem();
                mi.Text = d.ToShortDateString();
                mi.Click += new EventHandler(this.menuUpDownLoadFTP_Click);
                mi.Popup += new EventHandler(this.menuUpDownLoadFTP_Click);
                menuUpDownLoadFTPZA.MenuItems.Add(mi);
            }
            menuDownLoad.Enabled = otpravkaFTP;

            // Without spr_kl.txt the connection settings dialog opens and loading stops here; the
            // message tells the agent to restart afterwards.
            if (!System.IO.File.Exists(PathSaveNowZ + @"spr_kl.txt") & multiTFile == false)
            {
                MessageBox.Show("Программа не нашла необходимых файлов, сейчас выйдет диалог настройки, далее нужно перезагрузить программу", "Требуется настройка");
                menuNastr_Click(this.menuNastr, e);
                return;
            }
            this.labelFullName.Text = "загрузка данных.. подождите...";
            labelFullName.BackColor = System.Drawing.Color.Red;
            labelFullName.Refresh();
            //Инициализация выпадающего списка клиентов
            inputFile = new System.IO.FileStream(PathSaveNowZ + @"spr_kl.txt", System.IO.FileMode.Open);
            // Each combo entry is the name, a long run of spaces, '|' and the rest of the line.
            // The spaces push the codes out of view in the drop-down while Text keeps them for
            // Split('|').
            System.IO.StreamReader ReadFile2 = new System.IO.StreamReader(inputFile, System.Text.Encoding.GetEncoding(1251));
            int ii1 = 0;
            string str;
            while ((str = ReadFile2.ReadLine()) != null)
            {
                string ds = str.Split('|')[0];
                comboKlient.Items.Add(ds + "                                                                                                                                                                                                 |" + str.Substring(ds.Length + 1));
                ii1++;
            }
            if (comboKlient.Items.Count >= 1)
            {
                string[] K = comboKlient.Items[0].ToString().Split('|');
                string i = K[2];  //i - Норм Клиента
            }
            ReadFile2.Close();

            // Шаг 2 - загрузить остатки в массив spr_kl
            ar_sprKl = new string[ii1, 1];
            
            // The second read stores every line; the count from the first read sizes the array.
            inputFile = new System.IO.FileStream(PathSaveNowZ + @"spr_kl.txt", System.IO.FileMode.Open);
            System.IO.StreamReader ReadFile3 = new System.IO.StreamReader(inputFile, System.Text.Encoding.GetEncoding(1251));
            
            ii1 = 0;
            while ((str = ReadFile3.ReadLine()) != null)
            {
                ar_sprKl[ii1, 0] = str; ii1++;
            }
            ReadFile3.Close();
            
            // Without spr_tov.txt the form stops with only clients loaded.
            if (!System.IO.File.Exists(PathSaveNowZ + @"spr_tov.txt") & multiTFile == false)
            {
                MessageBox.Show("Программа не нашла файл для работы с товаром", "Требуется повторная синхронизация");
                return;
            }

            inputFile = new System.IO.FileStream(PathSaveNowZ + @"spr_tov.txt", System.IO.FileMode.Open);
            System.IO.StreamReader ReadFile1 = new System.IO.StreamReader(inputFile, System.Text.Encoding.GetEncoding(1251));
            // First pass over spr_tov.txt: ii counts non-empty lines, and each '@' header adds a
            // group name to the combo and its zero-based line index to Alines. Example: lines @A,
            // x, y, @B, z give groups A and B with Alines "0,3,", so group B's products start at
            // row 4.
            int ic = 0, ii = 0, iByGrNow = 0;
            string Alines = "";

            while ((str = ReadFile1.ReadLine()) != null)
            {
                if (str == "") continue;
                ii++;
                if (str[0] == '@')
                {
                    ComboGrTov.Items.Add(str.Replace("@", ""));
                    iByGrNow = ii - 1;
                    Alines = Alines + iByGrNow.ToString() + ',';
                }
                else ic++;
            }
            ReadFile1.Close();

            // Every array gets one row per non-empty line, so a row index refers to the same line
            // in each.
            ar_tovart = new string[ii, 1];
            ar_sprTov = new string[ii, 1];

            ar_tovartIndex = new string[ComboGrTov.Items.Count, 3];
            for (int j = 0; j <= ComboGrTov.Items.Count - 1; j++)
            {
                ar_tovartIndex[j, 0] = ComboGrTov.Items[j].ToString();
                ar_tovartIndex[j, 1] = Alines.Split(',')[j];
            }
            inputFile = new System.IO.FileStream(PathSaveNowZ + @"spr_tov.txt", System.IO.FileMode.Open);
            ReadFile1 = new System.IO.StreamReader(inputFile, System.Text.Encoding.GetEncoding(1251));
            ar_rez = new string[ii, 4];

            // Second pass: ic runs over non-empty lines exactly as ii did, which keeps row indices
            // aligned with Alines.
            ic = -1;
            while ((str = ReadFile1.ReadLine()) != null)
            {
                if (str == "") continue;
                ic++; //ic - счетчик строк в массиве
                if (str.Substring(0, 1) == "@")
                {
                    ar_rez[ic, 2] = "";
                    ar_sprTov[ic, 0] = str;
                }
                else
                {
                    try
                    {
                        // Field 3 is the list price and field 4 the product code. A product line
                        // with fewer than five fields stops loading with a resync message, leaving
                        // the arrays partly filled.
                        ar_rez[ic, 0] = str.Split(';')[3];
                        ar_rez[ic, 1] = str.Split(';')[4];
                        ar_rez[ic, 2] = ""; //on-line остаток
                    }
                    catch
                    {
                        MessageBox.Show("Ошибки в файле товаров! нажать получить все", "Требуется повторная синхронизация", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        ReadFile1.Close();
                        return;
                    }
                    ar_sprTov[ic, 0] = str;
                }
            }
            ReadFile1.Close();
            
            labelFullName.Text = "можно приступить к работе";
            labelFullName.BackColor = System.Drawing.Color.MidnightBlue;
            labelFullName.Refresh();

            // Distinct negative values, so no row counts as highlighted.
            stackTovar[0] = -1;
            stackTovar[1] = -2;
            Boolean once = true;

            // Print items from the blanks folder are added once. On re-entry the existing captions
            // starting with "Печатать" (searched from index 3) are found, and adding is skipped.
            for (int t = 3; t <= this.menuItem3.MenuItems.Count - 1; t++)
                if (menuItem3.MenuItems[t].Text.Length>=8 && menuItem3.MenuItems[t].Text.Substring(0, 8) == "Печатать")
                {
                    once = false; break;
                }

            if (once)
            {
                System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(PathSaveNowZ + @"/blanks");
                System.IO.FileInfo[] f;
                try
                {
                    f = d.GetFiles();
                    for (int i = 0; i <= f.GetLength(0) - 1; i++)
                    {
                        string NameFile = f[i].Name;
                        MenuItem it = new MenuItem();
                        it.Text = "Печатать " + NameFile;
                        it.Click += new EventHandler(this.menuLSNaklClick);
                        it.Popup += new EventHandler(this.menuLSNaklPopup);
                        menuItem3.MenuItems.Add(it);
                    }
                }
                catch { }
            }

            // For z from 1 to 20, an item "Нумер. z" is added when spr_nast.txt has a non-empty
            // value for that key in section "Главные". MenuNumerLoad limits this and the filter
            // below to the first load, so reloads do not add duplicates.
            if (!MenuNumerLoad)
            {
                for (int z = 1; z <= 20; z++)
                {
                    String NameBut = "Нумер. " + z.ToString();
                    if (infoFromNastr("Главные", NameBut) != "")
                    {
                        MenuItem it = new MenuItem();
                        it.Text = NameBut;
                        it.Click += new EventHandler(menuOK_Click);
                        menuOK.MenuItems.Add(it);
                    }
                    MenuNumerLoad = true;
                }

                // Registry MenuOK holds comma-separated fragments, and an OK menu item stays only
                // if its caption contains one of them. Example: "чек" keeps "Товарный чек (авто)"
                // and removes the separator and "Счет-фактура (min)". An empty value keeps every
                // item.
                String AddMenuOk=(string)rk.GetValue("MenuOK", "");
                if (AddMenuOk != "")
                {
                    // With the trailing comma added, k2 equals the number of fragments; empty
                    // fragments from doubled commas are skipped.
                    AddMenuOk = AddMenuOk +',';
                    int k2 = 0;
                    for (int q = 0; q <= AddMenuOk.Length - 1; q++)
                        if (AddMenuOk[q] == ',') k2++;

                    // q advances only when the item is kept, because RemoveAt moves the next item
                    // into position q.
                    for (int q = 0; q <= menuOK.MenuItems.Count - 1;)
                    {
                        String GetText = menuOK.MenuItems[q].Text;
                        Boolean sootv = true;
                        for (int i = 0; i <= k2 - 1; i++)
                        {
                            String SplitStr = AddMenuOk.Split(',')[i];
                            if (SplitStr == "") continue;
                            if (GetText.IndexOf(SplitStr) > -1)
                            {
                                sootv = false;
                                break;
                            }
                        }
                        if (sootv == true)
                            menuOK.MenuItems.RemoveAt(q);
                        else
                            q++;
                    }
                }
                // Snapshot of the filtered captions, used by ListTovar_ColorOst to rebuild the
                // menu for each client.
                ar_MenuOk = new string[menuOK.MenuItems.Count, 1];
                for (int y=0; y <= menuOK.MenuItems.Count-1; y++)
                    ar_MenuOk[y, 0] = menuOK.MenuItems[y].Text;
            }
          
        }
        /// <summary>
        /// Caption of the blank print item last opened: "Печатать " plus the template file name.
        /// </summary>
        private string currPrintDok;
        /// <summary>
        /// Becomes true after the first Main_Load, so numbering items and the caption filter are
        /// applied once per program run.
        /// </summary>
        private bool MenuNumerLoad=false;
        // ---------------------------- ЗАГРУЗКА СПИСКА ТОВАРА ----------------------------
        private void listTovar_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The status label shows the focused row's name, stock (к), price (ц) and ordered
            // quantity (З).
            labelFullName.Text = "";
            if (OpredIndexListTovar() == false) return;

            labelFullName.Text = ListTovar.Items[CurIndexTovar].Text +
                            " к:" + ListTovar.Items[CurIndexTovar].SubItems[1].Text +
                            " ц:" + ListTovar.Items[CurIndexTovar].SubItems[2].Text +
                            " З:" + ListTovar.Items[CurIndexTovar].SubItems[3].Text;

            // The native selection is cleared. The current row is marked with a PaleGreen
            // background instead, and the previously marked row goes back to White through
            // stackTovar.
            ListTovar.Items[CurIndexTovar].Selected = false;

            if (stackTovar[0] == CurIndexTovar) return;

            stackTovar[1] = stackTovar[0]; stackTovar[0] = CurIndexTovar;
            if (stackTovar[0] >= 0) ListTovar.Items[stackTovar[0]].BackColor = System.Drawing.Color.PaleGreen;
            if (stackTovar[1] >= 0) ListTovar.Items[stackTovar[1]].BackColor = System.Drawing.Color.White;
        }
        /// <summary>
        /// Switching groups first stores the quantities of the group still held in CurrGroup, so
        /// the order below matters. UpdateAr_Rez reads the old rows, refresh_ComboGrTovar replaces
        /// them and sets CurrGroup, and UpdateFromAr_Rez puts back quantities entered earlier for
        /// the new group.
        /// </summary>
        private void ComboGrTov_SelectedIndexChanged(object sender, EventArgs e)
        {          
            if (ComboGrTov.Text == CurrGroup) return;
            if (comboKlient.Text == "") return;

            String st = comboKlient.Text;
            // If the client line contains "Доступ.группы:", the text after that 14-character label
            // must contain "<group>;" or the group is refused; "Блокировать.группы:" (19
            // characters) works the other way round. A refused group still becomes CurrGroup with
            // an empty list, so choosing it again does nothing.
            int ip = st.IndexOf("Доступ.группы:");
            if (ip != -1)
            {
                st = st.Substring(ip + 14);
                if (st.IndexOf(ComboGrTov.Text + ";") == -1)
                {
                    ListTovar.Items.Clear();
                    CurrGroup = ComboGrTov.Text;
                    MessageBox.Show("Группа заблокирована!", "Блокировка отгрузки", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            st = comboKlient.Text;
            ip = st.IndexOf("Блокировать.группы:");
            if (ip != -1)
            {
                st = st.Substring(ip + 19);
                if (st.IndexOf(ComboGrTov.Text + ";") != -1)
                {
                    ListTovar.Items.Clear();
                    CurrGroup = ComboGrTov.Text;
                    MessageBox.Show("Группа заблокирована!", "Блокировка отгрузки", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            
            ListTovar.BeginUpdate();
            
            int max = ar_rez.GetLength(0) - 1;

            // iTopGr is the row after the group's header line. If the name is not found, it keeps
            // its previous value.
            for (int j = 0; j <= ar_tovartIndex.GetLength(0) - 1; j++)
            {
                if (ar_tovartIndex[j, 0] == ComboGrTov.Text) { iTopGr = Convert.ToInt32(ar_tovartIndex[j, 1]) + 1; break; }
            }
            // iEndGr is the row before the next header (the first null price from iTopGr on), or
            // the last row. Example: headers at rows 0 and 3 in five rows give group A rows 1..2
            // and group B row 4.
            iEndGr = max;
            for (int j = iTopGr; j <= max; j++)
                if (ar_rez[j, 0] == null)
                {
                    iEndGr = j - 1;
                    break;
                }
            // Field 3 of the client line is the comma-separated list of price types used to price
            // this group.
            TovarFromFile(comboKlient.Text.Split('|')[3]);

            // Widths are saved under the group still in CurrGroup; LoadScreenToRegistr restores
            // them for the newly chosen group after refilling.
            SaveScreenToRegistr();
            CurIndexTovar = -1;
            stackTovar[0] = -1;
            stackTovar[1] = -2;

            UpdateAr_Rez(false);//Обновить весь массив в памяти с заявками.
            this.refresh_ComboGrTovar();//Обновить список товаров (очистить list перезаполнить его
            UpdateFromAr_Rez();
            LoadScreenToRegistr();
            ListTovar.EndUpdate();
        }
        /// <summary>
        /// Rebuilds the list from ar_tovart for rows iTopGr..iEndGr, stopping at a header. Subitems
        /// are [1] stock, [2] price, [3] quantity, [4] code and [5] keypad buffer. The list shows
        /// only four columns, and every handler indexes subitems by these positions. Returns at
        /// once when the group is unchanged or no client code is set.
        /// </summary>
        private void refresh_ComboGrTovar()
        {
            if (ComboGrTov.Text == CurrGroup || N_KLAll == "") return;

            this.Refresh();
            if (ListTovar.Items.Count != 0) ListTovar.Items.Clear();

            String S; Boolean Once = true;
            int i1 = 1, i2 = 1;
            for (int j = iTopGr; j <= iEndGr; j++)
            {
                S = ar_tovart[j, 0];
                if (S == null) continue;
                if (Once == true && S[0] == '@'){ break; }
                if (Once)
                {
                    // With stock control on, products whose stock field is exactly "0" are left
                    // out.
                    if (OstControlZagr == true) if (S.Split(';')[2] == "0") continue;
                    vItem = new ListViewItem(S.Split(';')[0]);
                    vItem.SubItems.Add(S.Split(';')[2]);
                    vItem.SubItems.Add(S.Split(';')[3]);
                    vItem.SubItems.Add("");
                    vItem.SubItems.Add(S.Split(';')[4]);
                    vItem.SubItems.Add("");
                    // A display string containing "Акция" (added by TovarFromFile) is shown
                    // violet.
                    if (S.IndexOf("Акция")!=-1) vItem.ForeColor = System.Drawing.Color.Violet;
                  

                    ListTovar.Items.Add(vItem);
                }
                i1++;  i2++;
                // Every 69 rows, the progress bar and label show the processed rows as a
                // percentage. The count is taken against all rows in ar_rez, not only this group.
                if (i2 == 70) 
                {
                    i2 = (i1 * 100) / (ar_rez.GetLength(0));
                    indikator(ar_rez.GetLength(0), i1, i2.ToString() + "%");
                    i2 = 1;
                }
            }
            CurrGroup = ComboGrTov.Text;
            // Resets the progress bar and names the loaded group in the label.
            indikator(100, 0, "группа товаров: " + CurrGroup + " загружена");
        }
// -------------------------------- СОБЫТИЯ ИЗ МЕНЮ --------------------------------
        private void menuPlus_Click(object sender, EventArgs e)
        {
            // Shared by the "+" and "--" menu items; the trimmed caption selects the direction.
            // Example: quantity 2 with "+" becomes 3, and the keypad buffer gets the same text, so
            // typing continues from 3.
            String addpl = ((MenuItem)sender).Text;
            if (CurIndexTovar < 0) return;
            if (ListTovar.Items[CurIndexTovar].SubItems[3].Text == "") ListTovar.Items[CurIndexTovar].SubItems[3].Text = "0";
            ListTovar.Items[CurIndexTovar].SubItems[3].Text.Replace(",", ".");
            double ik3 = Convert.ToDouble(ListTovar.Items[CurIndexTovar].SubItems[3].Text);
            if (addpl.Trim() == "+") ik3++;
            if (addpl.Trim() == "--") ik3--;
            if (OstControlZagr)
                if (ik3 < 0) ik3 = 0;
            // A result of zero clears quantity and buffer and skips the stock colouring, so the
            // client is not locked by this press.
            if (ik3 ==0)
            {
                ListTovar.Items[CurIndexTovar].SubItems[3].Text = "";
                ListTovar.Items[CurIndexTovar].SubItems[5].Text = "";
                return;
            }
            ListTovar.Items[CurIndexTovar].SubItems[3].Text = Convert.ToString(ik3);
            ListTovar.Items[CurIndexTovar].SubItems[5].Text = ListTovar.Items[CurIndexTovar].SubItems[3].Text;

            ListTovar_ColorOst();

        }
        /// <summary>
        /// Appends the pressed key's caption to the keypad buffer (subitem 5) and shows its numeric
        /// value, parsed with the current culture, as the quantity (subitem 3). Both keypads route
        /// every digit and comma key here.
        /// </summary>
        private void bCalc_Click(object sender, EventArgs e)  //Нажатие на кнопки калькулятора
        {
            if (CurIndexTovar < 0) return;

            string smb = ((System.Windows.Forms.Button)sender).Text;

            CalcChislo = ListTovar.Items[CurIndexTovar].SubItems[5].Text;

            // A second comma is ignored.
            if ((CalcChislo.IndexOf(",") != -1) & (smb==",")) return;

            int ipos = CalcChislo.IndexOf(",");
            // Digits after the comma are capped at KolZnakovPosleZpt. With 3, "1,257" accepts
            // nothing more.
            if ((ipos != -1)&(CalcChislo.Substring(ipos + 1).Length > KolZnakovPosleZpt - 1)) return;

            CalcChislo = CalcChislo + smb;
            // A lone comma is not stored, so a quantity cannot start with one.
            if (CalcChislo ==",") return;
            ListTovar.Items[CurIndexTovar].SubItems[5].Text = CalcChislo;
            ListTovar.Items[CurIndexTovar].SubItems[3].Text = Convert.ToDouble(CalcChislo).ToString();

            ListTovar_ColorOst();
        }
        /// <summary>
        /// Drops the last buffer character, and an empty buffer clears the quantity as well.
        /// Example: "125" becomes "12" and the quantity 12.
        /// </summary>
        private void buttonBackSpace_Click(object sender, EventArgs e)  //Удаление последнего символа в количестве
        {
            if (CurIndexTovar < 0) return;

            CalcChislo = ListTovar.Items[CurIndexTovar].SubItems[5].Text;
            if (CalcChislo == "")
            {
                ListTovar.Items[CurIndexTovar].SubItems[3].Text = "";
                return;
            }
            ListTovar.Items[CurIndexTovar].SubItems[5].Text = CalcChislo.Substring(0, CalcChislo.Length - 1);
            if (ListTovar.Items[CurIndexTovar].SubItems[5].Text == "")
            {
                ListTovar.Items[CurIndexTovar].SubItems[3].Text = "";
                return;
            }
            ListTovar.Items[CurIndexTovar].SubItems[3].Text = Convert.ToDouble(ListTovar.Items[CurIndexTovar].SubItems[5].Text).ToString();

            ListTovar_ColorOst();
        }
        /// <summary>
        /// Подсветка строки при превышении остатка и начало новой заявки по клиенту
        /// </summary>
        private void ListTovar_ColorOst()
        {
            // Colours the focused row, enforces the stock limit, and on the first entry for a
            // client locks the order to that client. Every quantity-changing handler except
            // clearing calls it.
            if (CurIndexTovar < 0) return;
            ListViewItem tek = ListTovar.Items[CurIndexTovar];

            // A quantity above the stock turns the row red. With OstControlZagr the quantity and
            // buffer are then set to the stock, so a saved quantity does not exceed it.
            if (Convert.ToDouble(tek.SubItems[3].Text) > Convert.ToDouble(tek.SubItems[1].Text))
            {
                if (tek.ForeColor != System.Drawing.Color.Red) tek.ForeColor = System.Drawing.Color.Red;
            }
            else if (tek.ForeColor != System.Drawing.Color.Black) tek.ForeColor = System.Drawing.Color.Black;

            if (OstControlZagr && tek.ForeColor == System.Drawing.Color.Red)
            {   //Больше остатка заказать нельзя
                tek.SubItems[3].Text = tek.SubItems[1].Text;
                tek.SubItems[5].Text = tek.SubItems[1].Text;
            }

            // The first quantity entered locks the client for this order. The combo is hidden
            // behind a read-only text box, the tree button is disabled, OK and order view are
            // enabled, and the start time is stored for the order header.
            if (comboKlient.Text != "" && comboKlient.Enabled)
            {   //Первая строка заявки - клиент фиксируется
                comboKlient.Enabled = false;
                comboKlient.Visible = false;
                textKlient.Text = comboKlient.Text.Split('|')[0].Trim();
                textKlient.Left = comboKlient.Left;
                textKlient.Width = this.Width;
                textKlient.Visible = true;
                textKlient.Height = comboKlient.Height;
                butTreeKlient.Enabled = false;
                menuOK.Enabled = true;
                menuOneNakl.Enabled = true;
                zTimeStart = DateTime.Now.ToString();
                // Price caches are dropped so each group is priced once afresh for this order,
                // after which TovarFromFile keeps it.
                for (int q = 0; q <= ar_tovartIndex.GetLength(0) - 1; q++)
                    ar_tovartIndex[q, 2] = null;

                // Padding with "||||" keeps Split('|')[4] valid for lines with fewer fields. Field
                // 4 is the client's ';'-separated attribute list.
                string infa = (comboKlient.Text + "||||").Split('|')[4];
                string[] XP = LSstrToArray(infa, ';');
                if (XP[0] == "") XP = null;
                if (XP != null)
                {
                    menuOK.MenuItems.Clear();
                    for (int q = 0; q <= XP.GetLength(0) - 1; q++)
                    {
                        infa = XP[q];
                        // A payment-delay attribute "Организация\Отсрочка плат.=N" with N not "0"
                        // turns each document item into "caption|0" (no delay) and "caption|N".
                        // Separators are kept once. Example: N=14 turns "Товарный чек (авто)" into
                        // "Товарный чек (авто)|0" and "Товарный чек (авто)|14".
                        if (infa.IndexOf(@"Организация\Отсрочка плат.=") == -1) continue;
                        infa = infa.Split('=')[1].Trim();
                        if (infa == "0") break;
                        //Для каждого вида документа - без отсрочки и с отсрочкой платежа
                        for (int w = 0; w <= ar_MenuOk.GetLength(0) - 1; w++)
                            for (int v = 1; v <= 2; v++)
                            {
                                if (v == 2 && ar_MenuOk[w, 0] == "-") continue;
                                MenuItem it = new MenuItem();
                                it.Text = ar_MenuOk[w, 0];
                                if (ar_MenuOk[w, 0] != "-") it.Text = ar_MenuOk[w, 0] + "|0";
                                if (v == 2) it.Text = ar_MenuOk[w, 0] + "|" + infa;
                                it.Click += new EventHandler(menuOK_Click);
                                menuOK.MenuItems.Add(it);
                            }
                        break;
                    }
                    // With no delay attribute, or with N equal to 0, the menu is rebuilt from
                    // ar_MenuOk unchanged. A client without any attributes keeps the menu as it
                    // is.
                    if (menuOK.MenuItems.Count == 0)
                        for (int w = 0; w <= ar_MenuOk.GetLength(0) - 1; w++)
                        {
                            MenuItem it = new MenuItem();
                            it.Text = ar_MenuOk[w, 0];
                            it.Click += new EventHandler(menuOK_Click);
                            menuOK.MenuItems.Add(it);
                        }
                }
            }
            if (!menuOK.Enabled) menuOK.Enabled = true;
            if (!menuOneNakl.Enabled) menuOneNakl.Enabled = true;
        }
        /// <summary>
        /// Сохранение заявки и прочее
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuOK_Click(object sender, EventArgs e)
        {
            // Saving needs a locked client, which exists only after a first quantity has been
            // entered.
            if (!textKlient.Visible)
            {
                return;
            }
            if (comboKlient.Text.Split('|')[0].IndexOf("(!)") == 0)
            {
                MessageBox.Show("Покупатель заблокирован! Неоплата по сроку!", "Отгрузка заблокирована!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            indikator(700, 0, "идет сохранение ..");
            // The document kind written to the header comes from the caption. Captions containing
            // "авто" or "min" reduce to those words; otherwise the text before '|' is used.
            // Example: "Нумер. 3|14" gives "Нумер. 3", and the delay after '|' is read from Vid1.
            string Vid = ((MenuItem)sender).Text;
             string Vid1 = Vid;
            if (Vid.IndexOf("авто") != -1) Vid = "авто";
            if (Vid.IndexOf("min") != -1) Vid = "min";
            if (Vid.IndexOf("|") != -1) Vid = Vid.Split('|')[0];

            //Обновим массив из грида и положим в память 
            UpdateAr_Rez(true);

            indikator(700, 100, "идет сохранение .....");

            // Nothing ordered: the OK menu is disabled and nothing is written.
            if (IsEmptyAr_rez())
            {
                indikator(700, 0, "пустая заявка");
                menuOK.Enabled = false;
                return;
            }

            menuOK.Enabled = false;

            // Print submenus are emptied so they are listed again from the folder and include the
            // file saved now. Items starting with "Печатать" are searched from index 5.
            menuPrintZ.MenuItems.Clear();
            for (int d = 5; d <= menuItem3.MenuItems.Count - 1; d++)
                if (menuItem3.MenuItems[d].Text.Length >= 8 && menuItem3.MenuItems[d].Text.Substring(0, 8) == "Печатать")
                    menuItem3.MenuItems[d].MenuItems.Clear();

            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
            rk = rk.CreateSubKey(@"Software\L.Soft\Mobile" + CorpCorp);

            // ResFileName is MMDDHHmm with zero padding, eight digits. Two saves in the same
            // minute get the same name; menuOK_Popup disables the built-in items in that case.
            string NameFilePriem = "zakaztemp.txt";
            string ResFileName;
            ResFileName = "";
            if (System.DateTime.Now.Month.ToString().Length == 1)
                ResFileName = "0" + System.DateTime.Now.Month.ToString();
            else 
                ResFileName = System.DateTime.Now.Month.ToString();

            if (System.DateTime.Now.Day.ToString().Length == 1)
                ResFileName = ResFileName + "0" + System.DateTime.Now.Day.ToString();
            else
                ResFileName = ResFileName + System.DateTime.Now.Day.ToString();

            if (System.DateTime.Now.Hour.ToString().Length == 1)
                ResFileName = ResFileName + "0" + System.DateTime.Now.Hour.ToString();
            else
                ResFileName = ResFileName + System.DateTime.Now.Hour.ToString();

            if (System.DateTime.Now.Minute.ToString().Length == 1)
                ResFileName = ResFileName + "0" + System.DateTime.Now.Minute.ToString();
            else
                ResFileName = ResFileName + System.DateTime.Now.Minute.ToString();

            Boolean once;

            // Auto-send mode writes a fresh per-order file. Otherwise every order is appended to
            // zakaz.txt, with its stamp after the header.
            if ((otpravkaEmail == true) || (otpravkaFTP == true))
            {
                once = false;
                NameFilePriem = PathSaveNowZ + ResFileName + "." + KodFileEx;
            }
            else
            {
                once = true;
                NameFilePriem = PathSaveNowZ + "zakaz.txt";
            }

            System.IO.StreamWriter f = null;
            System.IO.StreamWriter f1 = null;
            
            try
            {
                // oneZ.txt always receives only this order and becomes the archive copy in
                // reservMail that reports, printing and resending read. Its header carries just
                // client code and kind.
                f = new System.IO.StreamWriter(NameFilePriem, once, System.Text.Encoding.GetEncoding(1251));
                f1 = new System.IO.StreamWriter(PathSaveNowZ + "oneZ.txt", false, System.Text.Encoding.GetEncoding(1251));
            }
            catch
            {
                if (f != null) f.Close();
                MessageBox.Show("Ошибка при записи в файл! файл занят другой программой: " + NameFilePriem + @" Нужно закрыть открытую программу Word", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            indikator(700, 200, "открыли файл заявки");
            //Запись файла заявки в резервную папку 
            //Добавляем шапку заявки
            String Append = "|";
            // Header extras are '|'-delimited: the start time and, for a delay item,
            // "an_codeName=Договор:" plus the delay value.
            Append = Append + "TimeStart=" + zTimeStart + "|";


            if (Vid1.IndexOf("|") != -1)
                Append = Append + "an_codeName=Договор:" + Vid1.Split('|')[1] + "|"; 
            
            if (once)
                f.WriteLine('@' + N_KLAll + ';' + Vid + Append + ';' + ResFileName);
            else
                f.WriteLine('@' + N_KLAll + ';' + Vid + Append);
            f1.WriteLine('@' + N_KLAll + ';' + Vid);

            //Добавляем все строки заявки
            for (int j = 0; j <= ar_rez.GetLength(0) - 1; j++)
            {
                // Only rows with a quantity other than "" or "0" and with both price and code are
                // written, each as code;price;quantity;.
                if ((ar_rez[j, 2] != "") && (ar_rez[j, 2] != "0") && (ar_rez[j, 0] != null) && (ar_rez[j, 1] != null))
                {
                    if (ar_rez[j, 1] + ";" + ar_rez[j, 0] + ";" + ar_rez[j, 2] + ";" != ";;;")
                    {
                        f.WriteLine(ar_rez[j, 1] + ";" + ar_rez[j, 0] + ";" + ar_rez[j, 2] + ";");
                        f1.WriteLine(ar_rez[j, 1] + ";" + ar_rez[j, 0] + ";" + ar_rez[j, 2] + ";");
                    }
                }
            }
            f.Close();
            f1.Close();
            indikator(700, 300, "сохранение прошло успешно");

            String ff = PathSaveNowZ + @"reservMail\" + ResFileName + "." + KodFileEx;

            // The archive copy overwrites an earlier file of the same minute.
            System.IO.File.Copy(PathSaveNowZ + "oneZ.txt", ff, true);
            indikator(700, 400, "сохранена резервная копия .. пересчет остатков");

            // Stock recalculation and the reference update read quantities from ar_rez, so they
            // must run before initNewZaiavk wipes them.
            if (OstControl) RefreshOstTovarTFromAr_Rez(); indikator(700, 500, "остатки пересчитаны");
                
                //Необходимо добавить в справочник на основе заявки, если вдруг справочники не обновлялись!
                addSpravTovarKlients();

            //Заполнение новой заявки
                initNewZaiavk(); indikator(700, 600, "открыли новую заявку... началась отправка"); 
            //Операции с файлом заявки из папки...
            String sAutoSend;
            sAutoSend = (string)rk.GetValue("checkNotAutoOtprav", "False");
            // Sending happens only in per-file mode, and only unless registry checkNotAutoOtprav
            // is "True". Otherwise the file waits in PathSaveNowZ for the send-all menu.
            if ((once == false) && (sAutoSend != "True"))
            {
                if (otpravkaFTP == true)
                { //Отправка по ftp
                    // The upload goes through a copy named ftpotpr.txt in the current directory.
                    // After success, the copy and the outgoing file are deleted and the archive
                    // copy remains. A failure enables the retry timer, whose designer interval is
                    // 600000 ms, ten minutes.
                    if (System.IO.File.Exists("ftpotpr.txt"))
                        System.IO.File.Delete("ftpotpr.txt");
                    System.IO.File.Copy(NameFilePriem, "ftpotpr.txt");
                    if (pFTPLoadUploadOneFile("ftpotpr.txt", "UPLOAD", ResFileName + "." + KodFileEx))
                    {
                        System.IO.File.Delete(NameFilePriem);
                        System.IO.File.Delete("ftpotpr.txt");
                        indikator(700, 0, "Отправка FTP завершена ОК!");
                    }
                    else
                    {
                        MessageBox.Show("Отправка данных закончилась неудачно, программа сделает попытку отправить данные позже", "Данные НЕ отправлены!", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        timerFTPotpr.Enabled = true;
                    }
                    OtprGpsFiles();
                }
                if (otpravkaEmail == true)
                {
                    String Slash = @"\";

                    // The subject is the client name and current time, with quotes, backslashes,
                    // slashes and percent signs turned into spaces so it fits inside the quoted
                    // command-line argument.
                    String Subj = comboKlient.Text.Split('|')[0] + " " + DateTime.Now.ToString();
                    Subj = Subj.Replace('"', ' ');
                    Subj = Subj.Replace(Slash, " ");
                    Subj = Subj.Replace('/', ' ');
                    Subj = Subj.Replace('%', ' ');

                    // The mail program gets -attach, -to, -subject, -body and -service switches.
                    // The address and account name come from the registry with quotes replaced.
                    System.Text.StringBuilder command = new System.Text.StringBuilder();
                    System.Diagnostics.ProcessStartInfo startInfo;
                    command.AppendFormat(@"-attach ""{0}"" ", NameFilePriem);
                    command.AppendFormat(@"-to ""{0}"" ", ((string)rk.GetValue("EMail", "orders@mail.example")).Replace('"', ' '));
                    command.AppendFormat(@"-subject ""{0}"" ", Subj);
                    command.AppendFormat(@"-body ""{0}"" ", "");
                    command.AppendFormat(@"-service ""{0}""", ((string)rk.GetValue("AccountName", "")).Replace('"', ' '));
                    
                    startInfo = new System.Diagnostics.ProcessStartInfo();
                    startInfo.FileName = @"\windows\tmail.exe";
                    startInfo.Arguments = command.ToString();
                    startInfo.UseShellExecute = false;
                    try
                    {
                        System.Diagnostics.Process.Start(startInfo);
                        // The outgoing file is deleted only after the agent confirms the mail was
                        // sent. If the program cannot be started, an error is shown and the file
                        // stays queued.
                        if (MessageBox.Show("Пожалуйста! дождитесь отправки письма - нужно нажать <Отправить> , после отправки нажмите ОК", "Отправка", 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.OK)
                        {
                            System.IO.File.Delete(NameFilePriem);
                            indikator(700, 0, "Отправка e-mail завершена ОК!");
                        ;}
                    }
                    catch
                    {   MessageBox.Show(@"Ошибка при при отправке почты! возможно также что не установлена программа: \windows\tmail.exe , требуется ручное вмешательство", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);}
                }
            }
            else { indikator(700, 0, "Файл заявки сохранен"); }
            menuOK.Enabled = false;
            menuOneNakl.Enabled = false;

            if (once) indikator(700, 0, "все сохранено ОК!");
        }
        /// <summary>
        /// инициализация интерфейса новой заявки
        /// </summary>
        private void initNewZaiavk()
        {
            // Clears quantities, buffers and colours in the visible rows and quantities in every
            // ar_rez row, then unlocks the client controls. The combo keeps its text, so the same
            // client can start the next order.
            for (int j = ListTovar.Items.Count - 1; j >= 0; j--)
            {
                ListTovar.Items[j].SubItems[3].Text = "";
                ListTovar.Items[j].SubItems[5].Text = "";
                ListTovar.Items[j].ForeColor = System.Drawing.Color.Black;
                ListTovar.Items[j].BackColor = System.Drawing.Color.White;
            }
            for (int j = 0; j <= ar_rez.GetLength(0) - 1; j++) ar_rez[j, 2] = "";

            comboKlient.Enabled = true; textKlient.Visible = false;
            butTreeKlient.Enabled = true;
            comboKlient.Visible = true;

            stackTovar[0] = -1; stackTovar[1] = -2; CurIndexTovar = -1; zTimeStart = "";
            menuOK.Enabled = false;
        }
        /// <summary>
        /// Set when the first quantity locks the client, and written as TimeStart into the order
        /// header.
        /// </summary>
        string zTimeStart = ""; //Время когда начал создавать заявку - на телефоне
        /// <summary>
        /// Сохранение ширины колонок списка товара для текущей группы
        /// </summary>
        private void SaveScreenToRegistr()
        {
            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
            rk = rk.CreateSubKey(@"Software\L.Soft\Mobile" + CorpCorp);
            // Each value name joins the column index and group name, for example
            // ColumnListTovarWidth2 followed by the group. The int width is stored as a numeric
            // value.
            for (int j = 0; j <= ListTovar.Columns.Count - 1; j++)
                rk.SetValue("ColumnListTovarWidth" + j.ToString() + CurrGroup, ListTovar.Columns[j].Width);
        }
        /// <summary>
        /// Восстановление ширины колонок списка товара для выбранной группы
        /// </summary>
        private void LoadScreenToRegistr()
        {
            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
            rk = rk.CreateSubKey(@"Software\L.Soft\Mobile" + CorpCorp);
            for (int j = 0; j <= ListTovar.Columns.Count - 1; j++)
            {
                // Zero means no saved width, so the column keeps its current width.
                int w = (int)rk.GetValue("ColumnListTovarWidth" + j.ToString() + ComboGrTov.Text, 0);
                if (w != 0) ListTovar.Columns[j].Width = w;
            }
        }
        private void menuDelCurrZaiavka_Click(object sender, EventArgs e)
        {
            // Quantities are stored first, so answering No leaves the whole order intact in
            // ar_rez.
            UpdateAr_Rez(true);

            if (MessageBox.Show("Вы действительно хотите отменить заявку?", "Удаление!",
                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                initNewZaiavk();
        }
        /// <summary>
        /// // Сохранение текущей страницу в массиве
        /// </summary>
        private void UpdateAr_Rez(bool par) 
        {
            // par false is the group-switch call and saves only when the selected group differs
            // from the one displayed. par true always saves and is used before totals, saving,
            // viewing and cancelling.
            if (CurrGroup == "") return;
            if (CurrGroup == ComboGrTov.Text && !par) return;
            if (ListTovar.Items.Count == 0) return;
            int j;
            int tovNow = 0;

            Progress.Maximum = ar_rez.GetLength(0) - 1;
            labelFullName.Text = "сохранение ... " + CurrGroup;
            labelFullName.BackColor = System.Drawing.Color.Red;

            this.Refresh();

            int max = ar_rez.GetLength(0) - 1;
            int topGr = 0;

            // topGr stays 0 when CurrGroup is not a known group.
            for (j = 0; j <= ar_tovartIndex.GetLength(0) - 1; j++)
            {
                if (ar_tovartIndex[j, 0] == CurrGroup) { topGr = Convert.ToInt32(ar_tovartIndex[j, 1]) + 1; break; }
            }
            for (j = topGr; j <= max; j++)
                if (ar_rez[j, 0] == null)
                {
                    max = j - 1;
                    break;
                }

            // List rows are matched on product code (subitem 4) inside the group's row range;
            // price, quantity and name are copied. The list is assumed to show CurrGroup.
            for (j = 0; j <= ListTovar.Items.Count - 1; j++)
            {
                for (tovNow = topGr; tovNow <= max; tovNow++)
                {
                    if (ar_rez[tovNow, 1] == ListTovar.Items[j].SubItems[4].Text)
                    {
                        ar_rez[tovNow, 0] = ListTovar.Items[j].SubItems[2].Text;//Цена
                        ar_rez[tovNow, 2] = ListTovar.Items[j].SubItems[3].Text;//Кол-во
                        ar_rez[tovNow, 3] = ListTovar.Items[j].Text; //Наименование товара
                        break;
                    }
                }
            }

         

            // The total is recomputed over all groups as price × quantity for every row with a
            // quantity. Example: 12.5 × 2 plus 3 × 1.5 gives 29.5.
            SummaZaiavka = 0;
            int cou = ar_rez.GetLength(0) - 1;
            for (tovNow = 0; tovNow <= cou; tovNow++)
                if (ar_rez[tovNow, 2] != "")
                    SummaZaiavka = SummaZaiavka + Convert.ToDouble(ar_rez[tovNow, 0]) * Convert.ToDouble(ar_rez[tovNow, 2]);

            Progress.Value = 0;
            if (!par) labelFullName.Text = "сохраненo группа: " + CurrGroup;
            if (par) labelFullName.Text = "сохраненo успешно";
            labelFullName.BackColor = System.Drawing.Color.MidnightBlue;

        }
        /// <summary>
        /// Order total from the last UpdateAr_Rez, shown by the ∑ menu item.
        /// </summary>
        double SummaZaiavka = 0;

        /// <summary>
        /// Подставляем Ранее введенные данные из массива
        /// </summary>
        private void UpdateFromAr_Rez()
        {
            // Puts stored quantities back into the freshly filled list for CurrGroup, into both
            // the quantity and the keypad buffer, matching on product code.
            if (ListTovar.Items.Count == 0) return;
            if (ar_rez.GetLength(0) == 0) return;
            int j,topGr=0,tovNow = 0;

            for (j=0;j <= ar_tovartIndex.GetLength(0) - 1; j++)
                if (ar_tovartIndex[j, 0] == CurrGroup) { topGr = Convert.ToInt32(ar_tovartIndex[j, 1]) + 1; break; }

            int max = ar_rez.GetLength(0) - 1;
            for (int q = topGr; q <= ar_rez.GetLength(0) - 1; q++)
                if (ar_rez[q, 0] == null)
                {
                    max = q - 1;
                    break;
                }

            for (j = 0; j <= ListTovar.Items.Count - 1; j++)
            {
                for (tovNow = topGr; tovNow <= max; tovNow++)
                {
                    if (ar_rez[tovNow, 1] == ListTovar.Items[j].SubItems[4].Text)
                    {
                        ListTovar.Items[j].SubItems[3].Text = ar_rez[tovNow, 2];
                        ListTovar.Items[j].SubItems[5].Text = ar_rez[tovNow, 2];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Clears quantity and buffer of the focused row and resets its colour; the value in ar_rez
        /// changes at the next UpdateAr_Rez.
        /// </summary>
        private void bxDelete(object sender, EventArgs e)
        {
            if (CurIndexTovar < 0) return;
            ListTovar.Items[CurIndexTovar].SubItems[3].Text = "";
            ListTovar.Items[CurIndexTovar].SubItems[5].Text = "";
            ListTovar.Items[CurIndexTovar].ForeColor = System.Drawing.Color.Black;
        }
        /// <summary>
        /// Connection settings: path, file code, send modes, mail account and FTP data are written
        /// to the registry only. The fields that use them are read in Main_Load, so changes apply
        /// after a reload or restart. The two CheckStateChanged calls run the dialog's own handlers
        /// for the loaded check states before it is shown.
        /// </summary>
        private void menuNastr_Click(object sender, EventArgs e)
        {
            SydeTo.nastr f = new SydeTo.nastr();
            Microsoft.Win32.RegistryKey rkSC = Microsoft.Win32.Registry.CurrentUser;
            rkSC = rkSC.CreateSubKey(@"Software\L.Soft\Mobile" + CorpCorp);
            f.textBoxSaveZOtpr.Text = (string)rkSC.GetValue("PathSaveNowZ", "");
            f.textBoxKodFile.Text = (string)rkSC.GetValue("KodFileEx", "");


            String St = (string)rkSC.GetValue("AutoEMail", "False");
            if (St == "True") f.checkAutoEMail.Checked = true;
            else f.checkAutoEMail.Checked = false;

            St = (string)rkSC.GetValue("AutoFTP", "False");
            if (St == "True") f.checkAutoFTP.Checked = true;
            else f.checkAutoFTP.Checked = false;

            St = (string)rkSC.GetValue("ZIPyes", "False");
            if (St == "True") f.checkZIP.Checked = true;
            else f.checkZIP.Checked = false;

            St = (string)rkSC.GetValue("ActFTP", "False");
            if (St == "True") f.checkActFTP.Checked = true;
            else f.checkActFTP.Checked = false;

            f.textUserName.Text = (string)rkSC.GetValue("UserName", "");
            f.textAccountName.Text = (string)rkSC.GetValue("AccountName", "");
            f.textEMail.Text = (string)rkSC.GetValue("EMail", "");
            f.textIPServerFTP.Text = (string)rkSC.GetValue("IPServerFTP", "");
            f.textUserNameFTP.Text = (string)rkSC.GetValue("UserNameFTP", "");
            f.textPasswordFTP.Text = (string)rkSC.GetValue("PasswordFTP", "");
            f.textFolderUploadFTP.Text = (string)rkSC.GetValue("FolderUploadFTP", "");
            f.textFolderDownLoadFTP.Text = (string)rkSC.GetValue("FolderDownLoadFTP", "");

            f.checkAutoEMail_CheckStateChanged(f.checkAutoEMail, e);
            f.checkAutoFTP_CheckStateChanged(f.checkAutoFTP, e);
            this.Refresh();

            if (f.ShowDialog() != DialogResult.OK) return; // проверка нажатия кнопки OK
            rkSC.SetValue("PathSaveNowZ", f.textBoxSaveZOtpr.Text);
            rkSC.SetValue("KodFileEx", f.textBoxKodFile.Text);
            rkSC.SetValue("AutoEMail", f.checkAutoEMail.Checked);
            rkSC.SetValue("AutoFTP", f.checkAutoFTP.Checked);
            rkSC.SetValue("UserName", f.textUserName.Text);
            rkSC.SetValue("AccountName", f.textAccountName.Text);
            rkSC.SetValue("EMail", f.textEMail.Text);
            rkSC.SetValue("IPServerFTP", f.textIPServerFTP.Text);
            rkSC.SetValue("UserNameFTP", f.textUserNameFTP.Text);
            rkSC.SetValue("PasswordFTP", f.textPasswordFTP.Text);
            rkSC.SetValue("FolderUploadFTP", f.textFolderUploadFTP.Text);
            rkSC.SetValue("FolderDownLoadFTP", f.textFolderDownLoadFTP.Text);
            rkSC.SetValue("ZIPyes", f.checkZIP.Checked);
            rkSC.SetValue("ActFTP", f.checkActFTP.Checked);
        }
        /// <summary>
        /// Универсальная функция чтения строки из файла, используется только одна для (двухмерного массива) СПИСКА ТОВАРА  - сохранить производительность
        /// </summary>
        string[] LSstrToArray(string str, char delim)
        {
            // Appending one delimiter and counting delimiters gives one element per field of the
            // input. Example: "a;b" yields ["a","b"], "a;b;" yields ["a","b",""], and "" yields a
            // single empty string, which callers test with [0] == "".
            str = str + delim;
            int K = 0;
            for (int j = str.Length-1; j >= 0; j--)
            {
                if (str[j] == delim) K++;
            }
            if (K == 0) K = 1;
            String[] arr = new String[K];
            for (int i = 0; i <= K - 1; i++)
            {
                arr[i] = str.Split(delim)[i];
            }
            return arr;
        }
        /// <summary>
        /// Процедура заполнения массива tovar (СПИСКА ТОВАРА), напрямую с файла
        /// </summary>
        /// <param name="infaKlientCeny"></param>
        private void TovarFromFile(string infaKlientCeny)
        {
            // During a locked order each group is priced only once: a "Load!" mark on the selected
            // group skips the work.
            if(!comboKlient.Enabled)
                for (int q = 0; q <= ar_tovartIndex.GetLength(0) - 1; q++)
                    if (ar_tovartIndex[q, 0] == ComboGrTov.Text && ar_tovartIndex[q, 2] == "Load!")
                        return;

            Progress.Value = 0;
            Progress.Maximum = ar_rez.GetLength(0) + 1;
            String[] ArrayGrup;
            ArrayGrup = new String[1] { "" };
            String OrigZ, S2;
            String Cena = "0", ii = "";
            Boolean AllExistGrupa = false;
            int schToPr = 0, sch = 0;
            string infi = labelFullName.Text; String[] infaKlient, XP1;
            
            // infaKlient is the list of price types from field 3, and XP1 the attribute list from
            // field 4. XP1 is dropped when empty or when it contains group access or block lists;
            // prices then come from the price types.
            infaKlient = LSstrToArray(infaKlientCeny, ',');
            infaKlientCeny = comboKlient.Text;
            infaKlientCeny = infaKlientCeny + @"||||";
            XP1 = LSstrToArray(infaKlientCeny.Split('|')[4], ';');
            if (XP1[0] == "") XP1 = null;
            if (infaKlientCeny.Split('|')[4].IndexOf("Доступ.группы:") != -1) XP1 = null;
            if (infaKlientCeny.Split('|')[4].IndexOf("Блокировать.группы:") != -1) XP1 = null;
            // Starts at the header row (iTopGr - 1) so ar_tovart keeps it, then walks the group's
            // products.
            for (int j = iTopGr - 1; j <= iEndGr; j++)
            {
                OrigZ = ar_sprTov[j, 0];
                if (OrigZ == "") continue;
                schToPr++;
                // The label is updated every tenth product (count ending in 0), and the progress
                // bar steps by 100 every hundred.
                if (schToPr.ToString().Substring(schToPr.ToString().Length - 1, 1) == "0")
                {
                    labelFullName.Text = infi + "  " + schToPr.ToString();
                    labelFullName.Refresh();
                }
                sch++;
                if (sch == 100)
                {
                    if (Progress.Maximum >= Progress.Value + 100) Progress.Value = Progress.Value + 100;
                    sch = 0;
                }
                ii = "";
                // Everything after the fifth ';' is the product's attribute list, for example
                // "Цены\Опт:15,00;Группы\Бренд:Сок;Акция", split into ArrayGrup.
                if (OrigZ[0] != '@')
                {
                    int it = 0, perByk = 0;
                    for (perByk = 0; perByk <= OrigZ.Length - 1; perByk++)
                    {
                        if (OrigZ[perByk] == ';') it++;
                        if (it == 5) break;
                    }
                    S2 = OrigZ.Substring(perByk + 1);
                    ArrayGrup = LSstrToArray(S2, ';');
                }
                else
                {
                    ii = OrigZ;
                    ar_tovart[j, 0] = ii;
                    continue;
                }
                Cena = "0";
                if (XP1 == null)
                {
                    // Price-type path. A plain type X takes the value after "Цены\X:". Every
                    // listed type is tried, so a later match overwrites an earlier one.
                    for (int y = 0; y <= infaKlient.GetLength(0) - 1; y++)
                    {
                        if (infaKlient[y] == "") continue;
                        if (infaKlient[y].IndexOf('(') == -1)
                        {
                            for (int q = 0; q <= ArrayGrup.GetLength(0) - 1; q++)
                                if (ArrayGrup[q].IndexOf(@"Цены\" + infaKlient[y] + ":") != -1)
                                {
                                    Cena = ArrayGrup[q].Split(':')[1];
                                    break;
                                }
                        }
                        else
                        {
                            // A conditional type "X(A\B)" applies X only to products that carry
                            // the field "Группы\A:B"; the backslash becomes ':' and ')' is
                            // dropped. Example: "Опт(Бренд\Сок)" prices a product with
                            // "Группы\Бренд:Сок" from its "Цены\Опт" value.
                            String schet = infaKlient[y];
                            String Cenovaia = infaKlient[y].Split('(')[0];
                            schet = schet.Split('(')[1];
                            schet = schet.Replace('\\', ':');
                            schet = schet.Replace(')', ' ');
                            schet = schet.TrimEnd(); //Вдруг если пробел, усли в SSG не поставили бы ')'!
                            AllExistGrupa = false;
                            for (int q = 0; q <= ArrayGrup.GetLength(0) - 1; q++)
                                if (ArrayGrup[q] == @"Группы\" + schet) { AllExistGrupa = true; break; }
                            if (AllExistGrupa == true)
                            {
                                for (int q = 0; q <= ArrayGrup.GetLength(0) - 1; q++)
                                    if (ArrayGrup[q].Split(':')[0] == @"Цены\" + Cenovaia)
                                    {
                                        Cena = ArrayGrup[q].Split(':')[1];
                                        break;
                                    }
                            }
                        }
                    }
                }
                // Attribute path: "Процент Реализация по умолчанию=P" adds P percent to the
                // "Цены\Реализация" price, formatted with two decimals. Example: 100 and P=10 give
                // 110. An empty P leaves the price unchanged.
                if (XP1 != null)
                    for (int q = 0; q <= XP1.GetLength(0) - 1; q++)
                        if (XP1[q] != "" && XP1[q].IndexOf(@"Процент Реализация по умолчанию=") != -1)
                        {
                            infaKlientCeny = XP1[q]; infaKlientCeny = infaKlientCeny.Split('=')[1];
                            infaKlientCeny = infaKlientCeny.Trim();
                            if (infaKlientCeny == "") break;
                            for (int w = 0; w <= ArrayGrup.GetLength(0) - 1; w++)
                                if (ArrayGrup[w].IndexOf(@"Цены\Реализация:") != -1)
                                {
                                    Cena = ArrayGrup[w].Split(':')[1];
                                    Cena = Cena.Replace('.', ',');
                                    double ty = Convert.ToDouble(Cena) + Convert.ToDouble(Cena) / 100 * Convert.ToDouble(infaKlientCeny);
                                    Cena = ty.ToString("0.00");
                                    break;
                                }
                            break;
                        }
                // A product field "НаценкаСкидка\<client code> <type>:<percent>" for this client
                // overrides the price with that type's price plus the percent. Example:
                // "НаценкаСкидка\123 Опт:-5" with "Цены\Опт:200" gives 190 for client 123.
                if (ArrayGrup != null)
                    for (int i = 0; i <= ArrayGrup.GetLength(0) - 1; i++)
                        if (ArrayGrup[i].Split('\\')[0] == "НаценкаСкидка")
                        {
                            ii = ArrayGrup[i].Split('\\')[1];
                            if (ii.Split(' ')[0] == N_KLAll)
                            {
                                for (int s = 0; s <= ArrayGrup.GetLength(0) - 1; s++)
                                    if (ArrayGrup[s].IndexOf(@"Цены\" + ii.Split(' ')[1].Split(':')[0] + ":") != -1)
                                    {
                                        Cena = ArrayGrup[s].Split(':')[1];
                                        Cena = Cena.Replace('.', ',');
                                        double ty = Convert.ToDouble(Cena) + Convert.ToDouble(Cena) / 100 * Convert.ToDouble(ArrayGrup[i].Split(':')[1]);
                                        Cena = ty.ToString("0.00");
                                        break;
                                    }
                                break;
                            }
                        }
                // Products still priced "0" fall back to their "Реализация" price.
                if (Cena == "0")
                    for (int q = 0; q <= ArrayGrup.GetLength(0) - 1; q++)
                        if (ArrayGrup[q].IndexOf(@"Цены\Реализация:") != -1) { Cena = ArrayGrup[q].Split(':')[1]; break; }

                // The display string is name, field 1, stock, chosen price and code, plus "Акция;"
                // when a field carries that flag and the attribute path is not in use.
                ii = OrigZ.Split(';')[0] + ';' + OrigZ.Split(';')[1] + ';' + OrigZ.Split(';')[2] + ';' + Cena + ';' + OrigZ.Split(';')[4] + ';';
                if (XP1==null)
                for(int q=0; q <= ArrayGrup.GetLength(0) - 1; q++)
                    if (ArrayGrup[q].IndexOf(@"Акция") != -1) { ii = ii + @"Акция;"; break; }

                ar_tovart[j, 0] = ii;
            }
            // The group is marked priced only while an order is locked; otherwise it is priced
            // again on the next switch.
            if (!comboKlient.Enabled)
            {
                for (int q = 0; q <= ar_tovartIndex.GetLength(0) - 1; q++)
                    if (ar_tovartIndex[q, 0] == ComboGrTov.Text) { ar_tovartIndex[q, 2] = "Load!"; break; }
            }
            Progress.Value = 0;
        }
        /// <summary>
        /// Запись отгруженной заявки из грида в массив и с массива в файл
        /// </summary>
        private void RefreshOstTovarTFromAr_Rez()
        {
            // Rewrites spr_tov.txt with stock reduced by this order. testAr is sized by ar_rez,
            // that is by the non-empty lines counted at load, so its indices line up with
            // ar_sprTov.
            string[] testAr;
            testAr = new string[ar_rez.GetLength(0)];
          
            System.IO.FileStream inputFile = new System.IO.FileStream(PathSaveNowZ + @"spr_tov.txt", System.IO.FileMode.Open);
            System.IO.StreamReader ReadFile = new System.IO.StreamReader(inputFile, System.Text.Encoding.GetEncoding(1251));
            string aaa,InputLine;
            
            int TmpSchetchik = 0;

            int TestInt; double TestDouble=0;
            int it1=0, TestInt2;
            bool once=false;
            //Загрузить в массив все строки из файла (кроме пустых)
            while ((InputLine = ReadFile.ReadLine()) != null)
            {
                if (InputLine.Trim() == "") continue;
                testAr[TmpSchetchik] = InputLine; TmpSchetchik++;
            }
            ReadFile.Close();
            TmpSchetchik = 0;
            //Заменить товар из массива tovar[][] - где нашли остаток
            for (; TmpSchetchik <= testAr.GetLength(0) - 1; TmpSchetchik++)
            {
                if (testAr[TmpSchetchik] == null) continue;
                if (testAr[TmpSchetchik][0] != '@')
                {
                    once = false;
                    aaa = testAr[TmpSchetchik].Split(';')[4];
                    // The first ar_rez row with this code and a quantity decides the new stock:
                    // file stock minus ordered quantity.
                    for (TestInt = 0; TestInt <= ar_rez.GetLength(0)-1; TestInt++)
                        if (ar_rez[TestInt,1]==aaa & ar_rez[TestInt, 2] != "")
                        {
                            TestDouble = Convert.ToDouble(testAr[TmpSchetchik].Split(';')[2]) - Convert.ToDouble(ar_rez[TestInt, 2]);
                            once = true; break;
                        }
                    if (once)
                    {
                        // Fields 0 and 1 and the new stock are joined with the text after the
                        // third ';'. Example: "Сок;шт;10;55,00;A1;…" with 3 ordered becomes
                        // "Сок;шт;7;55,00;A1;…".
                        aaa = testAr[TmpSchetchik].Split(';')[0] + ';' + testAr[TmpSchetchik].Split(';')[1] + ';' + TestDouble.ToString() + ';';
                        it1 = 0;
                        for (TestInt2 = 0; TestInt2 <= testAr[TmpSchetchik].Length - 1; TestInt2++)
                        {
                            if (testAr[TmpSchetchik][TestInt2] == ';') it1++;
                            if (it1 == 3) break;
                        }
                        testAr[TmpSchetchik] = aaa + testAr[TmpSchetchik].Substring(TestInt2 + 1);
                        // ar_sprTov gets the same line, so the next pricing pass shows the reduced
                        // stock without reading the file again.
                        ar_sprTov[TmpSchetchik, 0] = testAr[TmpSchetchik]; //!!!  Это только для комбо с товарами!
                    }
                }
            }

            //Записать файл из целого массива tovar
            System.IO.StreamWriter f = null;
            try
            {
                f = new System.IO.StreamWriter( PathSaveNowZ + @"spr_tov.txt", false, System.Text.Encoding.GetEncoding(1251));
            }
            catch
            {
                MessageBox.Show("Ошибка при записи в файл! файл занят другой программой, Нужно закрыть открытую программу Word", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            TmpSchetchik = 0;
            for (; TmpSchetchik <= testAr.GetLength(0) - 1; TmpSchetchik++)
            {
                f.WriteLine(testAr[TmpSchetchik]);
            }
            f.Close();

            // The list is emptied and N_KLTovZagr and CurrGroup are cleared, so the next client or
            // group choice rebuilds the list from the reduced stock.
            if (ListTovar.Items.Count != 0)
            {
                labelFullName.Text = "";
                ListTovar.BeginUpdate();
                for (int j=ListTovar.Items.Count - 1; j >= 0; j--)
                    ListTovar.Items.Remove(ListTovar.Items[j]);
                ListTovar.EndUpdate();
            }
            this.Refresh();
            N_KLTovZagr = ""; CurrGroup = "";
        }
//--------------------------------------------------------------------------  ПЕЧАТЬ НАКЛАДНОЙ  --------------------------------------
        private void menuOneNaklClick(object sender, EventArgs e)
        {
            // Shows the current order as nakl.html in the browser. The old file is deleted first;
            // if it still exists, nothing is generated.
            System.IO.File.Delete(PathSaveNowZ + "nakl.html");
            if (System.IO.File.Exists(PathSaveNowZ + "nakl.html")) return;

            UpdateAr_Rez(true);
            if (IsEmptyAr_rez())
            {
                menuOneNakl.Enabled = false;
                return;
            }
            
            System.IO.StreamWriter f = null;
             try
            {
                f = new System.IO.StreamWriter(PathSaveNowZ + @"nakl.html", false, System.Text.Encoding.GetEncoding("utf-8"));
            }
            catch
            {
                MessageBox.Show("Ошибка при записи в файл! файл занят другой программой, Нужно закрыть открытую программу Internet Explorer", "Ошибка доступа к файлу!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            string systDoc;
            double Ob = 0; int iZ = 0;

            f.WriteLine("<html>");
            f.WriteLine("<head>");
            f.WriteLine("<title>Заявка</title>");
            f.WriteLine("<META http-equiv=Content-Type content='text/html; charset=utf-8'");
            f.WriteLine("</head>");
            f.WriteLine("<body>");
            f.WriteLine("<h4>" + textKlient.Text + "</h4>");
            f.WriteLine("<table  align='left' width='900' border='1' cellspacing='0' cellpadding='0'>");
            f.WriteLine("<tr><th width='900'>Наименование</th><th width='150'>Цена</th><th width='120'>Кол-во</th><th width='170'>Сумма</th></tr>");
            // Each ordered row gives name, price, quantity and price × quantity, with prices
            // formatted to two decimals; Ob sums the amounts for the closing total.
            for (int sch = 0; sch <= ar_rez.GetLength(0) - 1; sch++)
                if (ar_rez[sch, 2] != "" & ar_rez[sch,2]!=null)
                {
                    double Summa = Convert.ToDouble(ar_rez[sch, 0]) * Convert.ToDouble(ar_rez[sch, 2]);
                    Ob = Ob + Summa;
                    systDoc = "<tr align=right><td align=left>" + ar_rez[sch, 3] + "</td><td>" +
                        String.Format("{0:F2}", Convert.ToDouble(ar_rez[sch, 0])) + "</td><td>" + ar_rez[sch, 2] + "</td><td>" +
                        String.Format("{0:F2}", Summa) + "</td></tr>";
                   
                    f.WriteLine(systDoc);
                    iZ++;
                }
            f.WriteLine("</table>");
            systDoc = "<BR />";
            f.WriteLine(systDoc);
            f.WriteLine("<h4 align=right>Итого по заявке: " + String.Format("{0:F2}", Ob) + "</h4>");
            f.WriteLine("</body>");
            f.WriteLine("</html>");
            f.Close();

            System.Diagnostics.Process objApp;
            objApp = new System.Diagnostics.Process();
            objApp.StartInfo.FileName = "iexplore.exe";
            objApp.StartInfo.Arguments = PathSaveNowZ + @"nakl.html";
            objApp.Start();
        }
//---------------------------------- ПУНКТЫ МЕНЮ ------------------------------------------------------------  SHOWFILE

        private void menuIToDay_Click(object sender, EventArgs e)
        {
            // The day key is MMDD, matching the first four characters of archived order names.
            DokumFromSelDay(System.DateTime.Now.Month.ToString("00") + System.DateTime.Now.Day.ToString("00"));
        }
        private void menuIVchera_Click(object sender, EventArgs e)
        {
            DateTime Teckushi;

            Teckushi = System.DateTime.Now.AddDays(-1);
            DokumFromSelDay(Teckushi.Month.ToString("00") + Teckushi.Day.ToString("00"));
        }
        /// <summary>
        /// Просмотр и формирование за день - использует VidSp
        /// </summary>
        /// <param name="mmdd"></param>
        void DokumFromSelDay(String mmdd)
        {
            // Builds the day report from reservMail files whose names start with MMDD: detailed
            // when VidSp is "", a summary list for "список". The result is cached as VidSp + MMDD
            // + " " + user name + ".html", and an existing cache can be opened instead of rebuilt.
            // Today's list report under that name is also uploaded by the send-all routine.
            System.Diagnostics.Process objApp;
            if (System.IO.File.Exists(PathSaveNowZ + VidSp + mmdd + " " + CurrUserName + ".html"))
            {
                if (MessageBox.Show("Отчет уже был сформирован, <Да> - просмотр <Нет> - формировать снова " +
                       mmdd.Substring(2, 2) + '.' + mmdd.Substring(0, 2), "Формирование отчета",
                       MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
                        == DialogResult.Yes)
                {
                    objApp = new System.Diagnostics.Process();
                    objApp.StartInfo.FileName = "iexplore.exe";
                    objApp.StartInfo.Arguments = PathSaveNowZ + VidSp + mmdd + " " + CurrUserName + ".html";
                    objApp.Start();
                    return;
                }
            }
            System.IO.File.Delete(PathSaveNowZ + "allnakl.html");
            if (System.IO.File.Exists(PathSaveNowZ + "allnakl.html")) return;

            System.IO.StreamWriter f = null;
            try { f = new System.IO.StreamWriter(PathSaveNowZ + @"allnakl.html", false, System.Text.Encoding.GetEncoding(1251)); }
            catch { MessageBox.Show("Ошибка при записи в файл! файл занят другой программой, Нужно закрыть открытую программу Internet Explorer", "Ошибка доступа к файлу!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1); return; }
            string systDoc;
            double Ob = 0, Summa = 0, Itogo = 0;


            f.WriteLine("<html>");
            f.WriteLine("<head>");
            f.WriteLine("<title>Заявки за период</title>");
            f.WriteLine("</head>");
            f.WriteLine("<body>");

            //Основной поиск и вывод
            f.WriteLine("<h3>Список заявок за: " + mmdd.Substring(2, 2) + '.' + mmdd.Substring(0, 2) + "</h3>");
            f.WriteLine("<h5>" + CurrUserName + "</h5>");
            //Проход по всем файлам заявок за день

            System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(PathSaveNowZ + @"/reservMail");
            System.IO.FileInfo[] ff = d.GetFiles();

            System.IO.FileStream inputFile = null;
            String sName;
            int iii = 0;
            int ficeSend;
            String CurKlient="";
            for (int i = 0; i <= ff.GetLength(0) - 1; i++)
            {
                sName = ff[i].Name;
                // Only order files of that day with this file code qualify. Cash files start with
                // K and fail the first test, as do tovars.txt, klients.txt and printDok.txt.
                if (sName.Substring(0, 4) != mmdd) continue;
                if (sName.Substring(9, 3) != KodFileEx) continue;
                
                indikator(ff.GetLength(0), i, sName);

                inputFile = new System.IO.FileStream(PathSaveNowZ + @"reservMail\" + sName, System.IO.FileMode.Open);
                System.IO.StreamReader ReadFile = new System.IO.StreamReader(inputFile, System.Text.Encoding.GetEncoding(1251));
                string stroka;

                iii++;
                ficeSend = 2;
                Ob = 0;
                CurKlient = "";
                while ((stroka = ReadFile.ReadLine()) != null)
                {
                    // Detailed mode: a header line opens a new table titled with the client name
                    // (from the reference cache, else the raw code) and the file name. Item lines
                    // code;price;quantity add rows, and ficeSend counts them for the spacing
                    // below.
                    if (VidSp == "")
                    {
                        if (stroka[0] == '@')
                        {
                            CurKlient = GetKlientFromHDD(stroka.Split(';')[0].Substring(1));
                            if (CurKlient == "") CurKlient = stroka.Split(';')[0].Substring(1);
                            f.WriteLine("<h4>" + CurKlient + "</h4>");
                            f.WriteLine("<h5>" + sName + "</h5>");
                            f.WriteLine("<table  align='left' width='96%' border='1' cellspacing='0' cellpadding='0'>");
                            f.WriteLine("<tr><th>Наименование</th><th>Цена</th><th>Кол-во</th><th>Сумма</th></tr>");
                        }
                        else
                        {
                            if (stroka.Split(';')[1] != "")
                            {
                                Summa = Convert.ToDouble(stroka.Split(';')[1]) * Convert.ToDouble(stroka.Split(';')[2]);
                                Ob = Ob + Summa;

                                systDoc = "<tr align=right><td align=left>" + GetTovarFromHDD(stroka.Split(';')[0]) +
                                "</td><td>" + string.Format("{0:F2}", Convert.ToDouble(stroka.Split(';')[1])) +
                                "</td><td>" + stroka.Split(';')[2] +
                                "</td><td>" + string.Format("{0:F2}", Summa) + "</td></tr>";
                                
                                f.WriteLine(systDoc);
                                ficeSend++;
                            }
                        }
                    }
                    // List mode: the table head is written at the header of the first matching
                    // file. Each file then contributes one row with its client and total after all
                    // its lines are read.
                    if (VidSp == "список")
                    {
                        if ((stroka[0] == '@') & (iii == 1))
                        {
                            f.WriteLine("<table  align='left' width='100%' border='1' cellspacing='0' cellpadding='0'>");
                            f.WriteLine("<tr><th>№</th><th>файл</th><th>Покупатель</th><th>Сумма</th></tr>");
                        }

                        if (stroka[0] == '@')
                        {
                            CurKlient = GetKlientFromHDD(stroka.Split(';')[0].Substring(1));
                            if (CurKlient == "") CurKlient = stroka.Split(';')[0].Substring(1);
                        }
                        else
                            if (stroka.Split(';')[1] !="")
                            try
                            { 
                                Summa = Convert.ToDouble(stroka.Split(';')[1]) * Convert.ToDouble(stroka.Split(';')[2]);
                                Ob = Ob + Summa;
                            }
                            catch { 
                                MessageBox.Show("Ошибка в цене товара! " + stroka + " Нужно исправить цену на базе", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            }
                                                   
                    }
                 }

                // Red rows mark files still present in the outgoing folder PathSaveNowZ, where
                // they stay until an upload succeeds. Green rows have no such file there.
                if (VidSp == "список")
                {
                    if (System.IO.File.Exists(PathSaveNowZ + sName))
                        systDoc = "<tr align=left bgcolor=red><td>" + iii.ToString() + "</td><td valign=top>" + sName.Trim() + "</td><td>" + CurKlient +
                                    "</td><td align=right>" + string.Format("{0:F2}", Ob) + "</td></tr>";
                    else
                        systDoc = "<tr align=left bgcolor=PaleGreen><td>" + iii.ToString() + "</td><td valign=top>" + sName.Trim() + "</td><td>" + CurKlient +
                                    "</td><td align=right>" + string.Format("{0:F2}", Ob) + "</td></tr>";
                   
                    f.WriteLine(systDoc);
                }

                if (VidSp == "") f.WriteLine("</table>");
                ReadFile.Close();

                //Строки для поддержки фсех окон IE, нужно было перед итогом для заявки пробелы определенного размера добавлять для этой и следующей таблицы 
                if (VidSp == "")
                {
                    systDoc = "<BR />";
                    for(int jj=0; jj<=ficeSend;jj++)
                        systDoc = systDoc + "<BR />";
                    f.WriteLine(systDoc);
                    //Итого по заявке
                    f.WriteLine("<h4 align=right>Итого по заявке: " + String.Format("{0:F2}", Ob) + "</h4>");
                }
                // Itogo accumulates all file totals for the closing line, which also shows the
                // file count iii.
                Itogo = Itogo + Ob;
            }
            

            if (VidSp == "список")
            {
                f.WriteLine("</table>");
                systDoc = "<BR /><BR /><BR />";
                for (int j = 0; j <= iii; j++)
                    systDoc = systDoc + "<BR />";
                f.WriteLine(systDoc);
            }

            f.WriteLine("<h3 align=right>Итого по (" + iii.ToString() + ") док. за " +
                          mmdd.Substring(2, 2) + '.' + mmdd.Substring(0, 2) + " : " + string.Format("{0:F2}", Itogo) + "</h3>");
            indikator(100, 0, "OK");

            f.WriteLine("</body>");
            f.WriteLine("</html>");
            f.Close();
            String ff1 = PathSaveNowZ + "allnakl.html";
            String ff2 = PathSaveNowZ + VidSp + mmdd + " " + CurrUserName + ".html";
            // The finished report is copied to the cache name and opened from there.
            System.IO.File.Copy(ff1, ff2, true);

            objApp = new System.Diagnostics.Process();
            objApp.StartInfo.FileName = "iexplore.exe";
            objApp.StartInfo.Arguments = PathSaveNowZ + VidSp + mmdd + " " + CurrUserName + ".html";
            objApp.Start();
        }

        /// <summary>
        /// Same as today but two days back, through the same VidSp-driven report.
        /// </summary>
        private void menuPozavch_Click(object sender, EventArgs e)
        {
            DateTime Teckushi;

            Teckushi = System.DateTime.Now.AddDays(-2);
            DokumFromSelDay(Teckushi.Month.ToString("00") + Teckushi.Day.ToString("00"));
        }
        //--------------- ЗАЯВКИ ЗА ДРУГОЙ ДЕНЬ -----------
        private void menuSelDay_Click(object sender, EventArgs e)
        {
            // Built once: both "other day" menus get items for 3 to 33 days back, 31 each, all
            // routed to menuSelClickDay. The guard only checks the detailed menu, which is filled
            // together with the list menu.
            if (menuSelDay.MenuItems.Count != 0) return;
            for (int r = -3; r >= (-33); r--)
            {
                DateTime ii = System.DateTime.Now.AddDays(r);
                MenuItem it = new MenuItem();
                it.Text = ii.ToShortDateString();
                it.Click += new EventHandler(this.menuSelClickDay);
                
                menuSelDay.MenuItems.Add(it);
            }
            menuSelDay.Text = "Другой день выбрать";
            for (int r = -3; r >= (-33); r--)
            {
                DateTime ii = System.DateTime.Now.AddDays(r);
                MenuItem it = new MenuItem();
                it.Text = ii.ToShortDateString();
                it.Click += new EventHandler(this.menuSelClickDay);
                menuSelDaySpis.MenuItems.Add(it);
            }
            menuSelDaySpis.Text = "Другой день выбрать";
        }
        private void menuSelClickDay(object sender, EventArgs e)
        {
            // The short-date caption is read as day at characters 0-1 and month at 3-4, giving
            // MMDD.
            string para = ((MenuItem)sender).Text;
            DokumFromSelDay(para.Substring(3, 2) + para.Substring(0, 2));
        }
        /// <summary>
        /// VidSp is set when the detailed report menu opens, before any of its day items is
        /// clicked.
        /// </summary>
        private void menuViewRep_Popup(object sender, EventArgs e)
        {
            VidSp = "";
        }
        /// <summary>
        /// The list menu sets "список", which is also the file prefix the send-all routine looks
        /// for.
        /// </summary>
        private void menuViewRepSpis_Popup(object sender, EventArgs e)
        {
            VidSp = "список";
        }
        //--------------- пересылка по FTP
        /// <summary>
        /// Функция выгрузки или загрузки файла на FTP сервер
        /// </summary>
        /// <param name="pFileName"></param>
        /// <param name="vid"></param>
        /// <param name="pFileNameDesc"></param>
        /// <returns></returns>
        private bool pFTPLoadUploadOneFile(String pFileName, String vid, String pFileNameDesc) {
            // Opens one FTP session on port 21 in the download or upload folder, transfers a
            // single file and closes. vid "DOWNLOAD" downloads; any other value uploads. Returns
            // true only when the transfer call succeeded; the label ends on a fixed completion
            // text either way.
            String FolderFTP = "";
            if (vid == "DOWNLOAD") FolderFTP = FolderDownLoadFTP;
            else FolderFTP = FolderUploadFTP;

            Boolean toreturn = false;
            
            labelFullName.BackColor = System.Drawing.Color.Yellow;
            labelFullName.ForeColor = System.Drawing.Color.Black;
            labelFullName.Text = "подключение к интернет ...";
            Refresh();
            Vintegra_FTP.FTP FTP_ob = new Vintegra_FTP.FTP();
            labelFullName.Text = FTP_ob.ConnectToNet("ftp://" + IPServerFTP + "/");
            labelFullName.Refresh();
            if (FTP_ob.InternetAttemptConnect())
            {
                Refresh();
                IntPtr InternetHandle = FTP_ob.InternetOpen();
                labelFullName.Text = "подключение к интернет установлено";
                labelFullName.Refresh();
                InternetHandle = FTP_ob.InternetConnect(InternetHandle, IPServerFTP, 21, UserNameFTP, PasswordFTP, INET_FLAG_PASS_ACT); 
                //0 активный, 1 пассивный
                if (FTP_ob.ChangeDirectory(InternetHandle, FolderFTP))
                {
                    if (vid == "DOWNLOAD")
                        labelFullName.Text = "зашел в папку: " + FolderFTP + " попытка получения..";
                    else
                        labelFullName.Text = "зашел в папку: " + FolderFTP + " попытка передачи..";
                    labelFullName.Refresh();
                    if (vid == "UPLOAD")
                        if (FTP_ob.UploadFile(InternetHandle, pFileName, pFileNameDesc))
                        {
                            toreturn = true;
                            labelFullName.Text = "файл отправлен успешно " + pFileNameDesc;
                            labelFullName.Refresh();
                        }
                    
                    if (vid == "DOWNLOAD")
                        if (FTP_ob.DownloadFile(InternetHandle, pFileName, pFileNameDesc))
                        {
                            toreturn = true;
                            labelFullName.Text = "файл получен успешно " + pFileNameDesc;
                            labelFullName.Refresh();
                        }
                }
                FTP_ob.CloseConnection(InternetHandle);
            }
            else
            {
                labelFullName.Text = "подключение к интернет НЕ! установлено";
            }
            labelFullName.Text = "завершено подключение к интеренет"; 
            labelFullName.BackColor = System.Drawing.Color.MidnightBlue;
            labelFullName.ForeColor=System.Drawing.Color.White;
            Refresh();
            return toreturn;
        }

 
        /// <summary>
        /// Each tick opens the send-all routine with the plain menu item, which still asks for
        /// confirmation. Answering Yes on the FTP path disables the timer until a send fails again;
        /// answering No leaves it running.
        /// </summary>
        private void timerFTPotpr_Tick(object sender, EventArgs e)
        {
            menuUpDownLoadFTP_Click(menuUpDownLoadFTP, e);
        }

        /// <summary>
        /// Re-queues archived files of the day that repDost.txt does not list. Names listed there,
        /// one per line, are left alone; every other reservMail file matching MMDD*.code is copied
        /// back into the outgoing folder, overwriting any copy there. Without repDost.txt nothing
        /// is re-queued.
        /// </summary>
        private void ProverDostavkaCopy(String mmdd)
        {
            if (!System.IO.File.Exists(PathSaveNowZ + "repDost.txt")) return;

            System.IO.FileStream inputFile = new System.IO.FileStream(PathSaveNowZ + "repDost.txt", System.IO.FileMode.Open);
            System.IO.StreamReader ReadFile = new System.IO.StreamReader(inputFile, System.Text.Encoding.GetEncoding(1251));
            
            // Two reads: the first counts lines to size theLine, the second fills it.
            int ii = 0;
            String sName;
            while ((sName = ReadFile.ReadLine()) != null) ii++;
            ReadFile.Close();
            
            String[] theLine = new String[ii];
            ii = 0;
            
            inputFile = new System.IO.FileStream(PathSaveNowZ + "repDost.txt", System.IO.FileMode.Open);
            ReadFile = new System.IO.StreamReader(inputFile, System.Text.Encoding.GetEncoding(1251));
            while ((sName = ReadFile.ReadLine()) != null)
            {
                theLine[ii] = sName; ii++;
            }
            ReadFile.Close();
            
            System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(PathSaveNowZ + @"/reservMail");
            System.IO.FileInfo[] ff = d.GetFiles(mmdd + "*." + KodFileEx);
            Boolean once;

            for (int ii1 = 0; ii1 <= ff.GetLength(0) - 1; ii1++)
            {
                sName = ff[ii1].Name;
                once = false;
                for (int q = 0; q <= theLine.GetLength(0) - 1; q++)
                    if (theLine[q] == sName) { once = true; break; }
                if (once == false)
                    System.IO.File.Copy(PathSaveNowZ + @"reservMail\" + sName, PathSaveNowZ + @"\" + sName, true);
            }
        }

        /// <summary>
        /// Sends every queued order and cash file. The sender is either the plain menu item or a
        /// dated item of the "send all for.." submenu. A '.' at position 2 marks a date caption,
        /// whose day goes to ProverDostavkaCopy; otherwise today is used.
        /// </summary>
        private void menuUpDownLoadFTP_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Авто отправка всех файлов, приступать ?", "Отправка", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes) return;

            this.Refresh();
            String mmdd=((MenuItem)sender).Text;
            if (mmdd[2] != '.')
                ProverDostavkaCopy(System.DateTime.Now.Month.ToString("00") + System.DateTime.Now.Day.ToString("00"));
            else
                ProverDostavkaCopy(mmdd[3].ToString() + mmdd[4].ToString() + mmdd[0].ToString() + mmdd[1].ToString());

            // In Win7 mode an external sender program is started with "-otpravka", and nothing
            // else runs here.
            if (Win7)
            {
                System.Diagnostics.Process objApp;
                objApp = new System.Diagnostics.Process();
                objApp.StartInfo.FileName = "kpkftpOtpr.exe";
                objApp.StartInfo.Arguments = "-otpravka";
                try
                {
                    objApp.Start();                 
                }
                catch
                {
                    MessageBox.Show("Ошибка при при отправке почты! возможно также что не установлена программа для отправки: ", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
                return;
            }


            OtprGpsFiles();

            // The retry timer is stopped and re-enabled below only if an upload fails or the
            // folder cannot be entered.
            timerFTPotpr.Enabled = false;
            System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(PathSaveNowZ);
            System.IO.FileInfo[] ff = d.GetFiles("*." + KodFileEx);
            
            Vintegra_FTP.FTP FTP_ob = new Vintegra_FTP.FTP();
        
            labelFullName.ForeColor = System.Drawing.Color.Black;
            labelFullName.BackColor = System.Drawing.Color.Yellow;
            labelFullName.Text = FTP_ob.ConnectToNet("ftp://" + IPServerFTP + "/");
            labelFullName.Refresh();
            Boolean toreturn = true;
            string s, nameFileDesc="";
           
            if (FTP_ob.InternetAttemptConnect())
            {
                IntPtr InternetHandle;
                Refresh();
                InternetHandle = FTP_ob.InternetOpen();
                labelFullName.Text = "подключение к интернет установлено";
                labelFullName.Refresh();
                InternetHandle = FTP_ob.InternetConnect(InternetHandle, IPServerFTP, 21, UserNameFTP, PasswordFTP, INET_FLAG_PASS_ACT);//0 активный, 1 пассивный
                if (FTP_ob.ChangeDirectory(InternetHandle, FolderUploadFTP))
                {
                    // Пройтись по всем файлам заявок и оплат
                    for (int j = 0; j <= ff.GetLength(0) - 1; j++)
                    {
                        nameFileDesc = ff[j].Name;
                        // Name filter: order files have 12 characters (MMDDHHmm.code, code at 9),
                        // cash files 15 (K + MMDDHHmmss.code, code at 12). Other files with the
                        // same extension are skipped.
                        if(nameFileDesc[0]!='K')
                            if (nameFileDesc.Length != 12) continue;
                            else { if (nameFileDesc.Substring(9,3) != KodFileEx) continue;}
                        else
                            if (nameFileDesc.Length != 15 || (nameFileDesc.Substring(12, 3) != KodFileEx)) continue;

                        s = PathSaveNowZ + nameFileDesc;
                        
                        if (System.IO.File.Exists("ftpotpr.txt"))
                            System.IO.File.Delete("ftpotpr.txt");
                        
                        // Each file is uploaded through the ftpotpr.txt copy under its own name.
                        // Success deletes the outgoing file; the first failure enables the timer
                        // and stops the loop, leaving the remaining files for the next run.
                        System.IO.File.Copy(s, "ftpotpr.txt");

                        if (FTP_ob.UploadFile(InternetHandle, "ftpotpr.txt", nameFileDesc))
                        {
                            System.IO.File.Delete(s);
                            System.IO.File.Delete("ftpotpr.txt");
                            labelFullName.Text = "файл отправлен успешно " + nameFileDesc;
                            labelFullName.Refresh();
                            // Set after any successful upload; zakaz.ini below is sent only while
                            // it stays true.
                            toreturn = false;
                        }
                        else
                        {
                            labelFullName.ForeColor = System.Drawing.Color.White;
                            labelFullName.BackColor = System.Drawing.Color.MidnightBlue;
                            labelFullName.Text = "файл отправить не удалось " + nameFileDesc;
                            labelFullName.Refresh();
                            timerFTPotpr.Enabled = true;
                            break;
                        }
                    }
                }
                else
                {
                    labelFullName.Text = "файлы отправить не удалось, программа сделает еще одну попытку позже";
                    timerFTPotpr.Enabled = true;
                    
                }
                    //Отправить файл отчета и файл ZAKAZ.INI
                    
                    s = PathSaveNowZ + "zakaz.ini";
                    // zakaz.ini is sent only when no order or cash file was uploaded in this run,
                    // and is deleted after a successful upload.
                    nameFileDesc = "zakaz.ini";


                    if (toreturn==true && System.IO.File.Exists(s))
                    {
                        if (FTP_ob.ChangeDirectory(InternetHandle, FolderUploadFTP))
                        {
                            if (System.IO.File.Exists("ftpotpr.txt")) System.IO.File.Delete("ftpotpr.txt");
                            System.IO.File.Copy(s, "ftpotpr.txt");
                            if (FTP_ob.UploadFile(InternetHandle, "ftpotpr.txt", nameFileDesc))
                            {
                                System.IO.File.Delete(s);
                                System.IO.File.Delete("ftpotpr.txt");
                                labelFullName.Text = "файл отправлен успешно " + nameFileDesc;
                                labelFullName.Refresh();
                            }
                        }
                    }
                    // Today's list report, if built, goes to the reports subfolder of the upload
                    // folder; the local file stays.
                    s = PathSaveNowZ + "список" + System.DateTime.Now.Month.ToString("00") + System.DateTime.Now.Day.ToString("00") + " " + CurrUserName + ".html";
                    nameFileDesc = "список" + System.DateTime.Now.Month.ToString("00") + System.DateTime.Now.Day.ToString("00") + " " + CurrUserName + ".html";
                    if (System.IO.File.Exists(s))
                    {
                        if (System.IO.File.Exists("ftpotpr.html")) System.IO.File.Delete("ftpotpr.html");
                        System.IO.File.Copy(s, "ftpotpr.html");
                        if (FTP_ob.ChangeDirectory(InternetHandle, FolderUploadFTP + @"/reports"))
                            if (FTP_ob.UploadFile(InternetHandle, "ftpotpr.html", nameFileDesc))
                            {
                                System.IO.File.Delete("ftpotpr.html");
                                labelFullName.Text = "файл отправлен успешно " + nameFileDesc;
                                labelFullName.Refresh();
                            }
                    }
                FTP_ob.CloseConnection(InternetHandle);
                // The success text appears only when no failure re-enabled the timer during this
                // run.
                if (timerFTPotpr.Enabled == false) labelFullName.Text = "все файлы успешно отправлены";
                labelFullName.ForeColor = System.Drawing.Color.White;
                labelFullName.BackColor = System.Drawing.Color.MidnightBlue;
                labelFullName.Refresh();
            }
        }
        /// <summary>
        /// Downloads fresh reference files and reloads the form. Without zip, spr_kl.txt and
        /// spr_tov.txt are fetched into the current directory and copied over the local copies;
        /// with zip, spr.zip is extracted into PathSaveNowZ. dest counts successes, and any success
        /// discards the current order and reruns Main_Load.
        /// </summary>
        void PriemSprFTP()
        {
            int iKlient = 0;
            int iTovar = 0;
            int dest = 0;

            if (ZIPyes==false)
            {
                if (pFTPLoadUploadOneFile("spr_kl.txt", "DOWNLOAD", "spr_kl.txt"))
                {
                    System.IO.File.Delete(PathSaveNowZ + "spr_kl.txt");
                    System.IO.File.Copy("spr_kl.txt", PathSaveNowZ + "spr_kl.txt");
                    System.IO.File.Delete("spr_kl.txt");
                    // The selected index is remembered so the same client can be selected again
                    // after the reload.
                    iKlient = comboKlient.SelectedIndex;
                    comboKlient.Items.Clear();
                    labelFullName.Text = "клиенты успешно получены";
                    labelFullName.Refresh();
                    dest++;
                }

                if (pFTPLoadUploadOneFile("spr_tov.txt", "DOWNLOAD", "spr_tov.txt"))
                {
                    System.IO.File.Delete(PathSaveNowZ + "spr_tov.txt");
                    System.IO.File.Copy("spr_tov.txt", PathSaveNowZ + "spr_tov.txt");
                    System.IO.File.Delete("spr_tov.txt");
                    iTovar = ComboGrTov.SelectedIndex;
                    ComboGrTov.Items.Clear();
                    // A new product file also deletes tovart.txt from the data folder.
                    System.IO.File.Delete(PathSaveNowZ + "tovart.txt");
                    labelFullName.Text = "товары успешно получены";
                    labelFullName.Refresh();
                    dest++;
                }
            }
            if (ZIPyes)
            {
                if (pFTPLoadUploadOneFile("spr.zip", "DOWNLOAD", "spr.zip"))
                {
                    iKlient = comboKlient.SelectedIndex; comboKlient.Items.Clear();
                    iTovar = ComboGrTov.SelectedIndex; ComboGrTov.Items.Clear();
                    ComponentAce.Compression.ZipForge.ZipForge ar = new ComponentAce.Compression.ZipForge.ZipForge();
                    ar.FileName = "spr.zip";
                    ar.OpenArchive(System.IO.FileMode.Open);
                    ar.BaseDir = PathSaveNowZ;

                    ComponentAce.Compression.Archiver.ArchiveItem zipItem = new ComponentAce.Compression.Archiver.ArchiveItem();
                    // Entries whose stored path is rooted, contains ':' or has a ".." segment go
                    // into the exclusion masks, so ExtractFiles skips them and the other entries
                    // land under BaseDir.
                    if (ar.FindFirst("*.*", ref zipItem))
                    {
                        do
                        {
                            string entryName = zipItem.StoredPath + zipItem.FileName;
                            if (!IsRelativeEntryInside(entryName))
                                ar.ExclusionMasks.Add(entryName);
                        } while (ar.FindNext(ref zipItem));
                    }

                    // Old reference files, delivery list, shortage report and spr_nast.txt are
                    // deleted before extraction; any the archive does not contain are absent
                    // afterwards.
                    if (System.IO.File.Exists(PathSaveNowZ + "spr_kl.txt"))
                        System.IO.File.Delete(PathSaveNowZ + "spr_kl.txt");
                    if (System.IO.File.Exists(PathSaveNowZ + "spr_tov.txt"))
                        System.IO.File.Delete(PathSaveNowZ + "spr_tov.txt");
                    if (System.IO.File.Exists(PathSaveNowZ + "repDost.txt"))
                        System.IO.File.Delete(PathSaveNowZ + "repDost.txt");
                    if (System.IO.File.Exists(PathSaveNowZ + "repNot.html"))
                        System.IO.File.Delete(PathSaveNowZ + "repNot.html");
                    if (System.IO.File.Exists(PathSaveNowZ + "spr_nast.txt"))
                        System.IO.File.Delete(PathSaveNowZ + "spr_nast.txt");


                    ar.ExtractFiles("*.*");
                    ar.CloseArchive();
                    if (System.IO.File.Exists("spr.zip"))
                        System.IO.File.Delete("spr.zip");
                    dest = 2;
                }
            }
            // noDialogKl makes the reselection below load prices without asking about another
            // download.
            if (dest != 0)
            {
              noDialogKl = true;
              // Main_Load fills both lists anew, so the one whose download failed is cleared too.
              if (comboKlient.Items.Count != 0) { iKlient = comboKlient.SelectedIndex; comboKlient.Items.Clear(); }
              if (ComboGrTov.Items.Count != 0) { iTovar = ComboGrTov.SelectedIndex; ComboGrTov.Items.Clear(); }
              initNewZaiavk();
              this.Main_Load(null, null);
              // Indices are restored only if still in range for the reloaded lists.
              if (comboKlient.Items.Count > iKlient) comboKlient.SelectedIndex = iKlient;
              if (ComboGrTov.Items.Count > iTovar) ComboGrTov.SelectedIndex = iTovar;
              // A shortage report delivered with the files opens in the browser at once.
              if (System.IO.File.Exists(PathSaveNowZ + "RepNot.html"))
              {
                  System.Diagnostics.Process objApp;
                  objApp = new System.Diagnostics.Process();
                  objApp.StartInfo.FileName = "iexplore.exe";
                  objApp.StartInfo.Arguments = PathSaveNowZ + "RepNot.html";
                  objApp.Start();
              }
            }
        }

        /// <summary>
        /// Accepts an archive entry name only if it is non-empty, not rooted, has no ':' and no
        /// segment equal to ".." after trimming. Example: "data\spr_kl.txt" passes, while
        /// "..\spr_kl.txt" and "C:spr_kl.txt" do not.
        /// </summary>
        private static bool IsRelativeEntryInside(string entryName)
        {
            if (entryName == null || entryName == "") return false;
            if (System.IO.Path.IsPathRooted(entryName) || entryName.IndexOf(':') != -1) return false;
            string[] parts = entryName.Split('\\', '/');
            for (int i = 0; i < parts.Length; i++)
                if (parts[i].Trim() == "..") return false;
            return true;
        }

        /// <summary>
        /// After confirmation, Win7 mode starts the external program without arguments; otherwise
        /// PriemSprFTP downloads and reloads.
        /// </summary>
        private void menuDownLoad_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Авто получение всех файлов, приступать ?", "Получение", 
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes)
                return;
            this.Refresh();

            if (Win7)
            {
                System.Diagnostics.Process objApp;
                objApp = new System.Diagnostics.Process();
                objApp.StartInfo.FileName = "kpkftpOtpr.exe";
                try
                {
                    objApp.Start();
                }
                catch
                {
                    MessageBox.Show("Ошибка при при отправке почты! возможно также что не установлена программа для отправки: ", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
                return;
            }
            PriemSprFTP();
        }

 //------------------------------- Печать заявок ----------------------------------
        private void menuPrintZ_Click(object sender, EventArgs e)
        {
            // Lists today's archived order files (MMDD prefix, file code at index 9) as items that
            // print a delivery note through menuNaklClick.
            menuPrintZ.MenuItems.Clear();
            System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(PathSaveNowZ + @"/reservMail");
            System.IO.FileInfo[] ff = d.GetFiles();
            String sName;
            for (int i = 0; i <= ff.GetLength(0) - 1; i++)
            {
                sName = ff[i].Name;

                if (sName.Substring(0, 4) != System.DateTime.Now.Month.ToString("00") + System.DateTime.Now.Day.ToString("00")) continue;
                if (sName.Substring(9, 3) != KodFileEx) continue;

                MenuItem it = new MenuItem();
                it.Text = sName;
                it.Click += new EventHandler(this.menuNaklClick);
                menuPrintZ.MenuItems.Add(it);
            }
        }
        private void menuItemGPS_Click(object sender, EventArgs e)
        { 
        }

        /// <summary>
        /// Builds nakladn.html for one archived order. The first pass takes the client from the
        /// header and counts item lines; the second fills price, code, quantity and product name
        /// per line. Every print is appended to reservMail\printDok.txt as file;time;client.
        /// </summary>
        private void menuNaklClick(object sender, EventArgs e)
        {
            Refresh();
            String sName = ((MenuItem)sender).Text;
            System.IO.FileStream inputFile = new System.IO.FileStream(PathSaveNowZ + @"reservMail\" + sName, System.IO.FileMode.Open);
            System.IO.StreamReader ReadFile = new System.IO.StreamReader(inputFile, System.Text.Encoding.GetEncoding(1251));
            string InputLine;
            String NameKlient = "";
            int iTovarCount = 0;
            //Определить клиента по строке шапки
            while ((InputLine = ReadFile.ReadLine()) != null)
            {
                if (InputLine[0] == '@')
                {
                    NameKlient = GetKlientFromHDD(InputLine.Split(';')[0].Substring(1));
                }
                else 
                {
                    iTovarCount++;
                    
                }
            }
            ReadFile.Close();

            String[,] Tovar = new String[iTovarCount, 4];

            inputFile = new System.IO.FileStream(PathSaveNowZ + @"reservMail\" + sName, System.IO.FileMode.Open);
            ReadFile = new System.IO.StreamReader(inputFile, System.Text.Encoding.GetEncoding(1251));
            //Заполнить массив 
            iTovarCount = 0;
            while ((InputLine = ReadFile.ReadLine()) != null)
            {
                if (InputLine == "") continue;
                
                if (InputLine[0] != '@')
                {
                    Tovar[iTovarCount, 0] = InputLine.Split(';')[1];
                    Tovar[iTovarCount,1] = InputLine.Split(';')[0];
                    Tovar[iTovarCount,2] = InputLine.Split(';')[2];
                    Tovar[iTovarCount, 3] = GetTovarFromHDD(InputLine.Split(';')[0]);
                    iTovarCount++;
                }
            }
            ReadFile.Close();

            //Журнал печати накладных
            System.IO.StreamWriter ftemp = null;
            try
            {
                ftemp = new System.IO.StreamWriter(PathSaveNowZ + @"reservMail\printDok.txt", true, System.Text.Encoding.GetEncoding(1251));
            }
            catch
            {
                MessageBox.Show("Ошибка при записи в файл! файл занят другой программой, Нужно закрыть открытую программу Internet Explorer", "Ошибка доступа к файлу!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            ftemp.WriteLine(sName + ";" + DateTime.Now.ToString() + ";" + NameKlient);
            ftemp.Close();
                
            System.IO.File.Delete(PathSaveNowZ + "nakladn.html");
            if (System.IO.File.Exists(PathSaveNowZ + "nakladn.html")) return;

            System.IO.StreamWriter f = null;
            try
            {
                f = new System.IO.StreamWriter(PathSaveNowZ + @"nakladn.html", false, System.Text.Encoding.GetEncoding("utf-8"));
            }
            catch
            {
                MessageBox.Show("Ошибка при записи в файл! файл занят другой программой, Нужно закрыть открытую программу Internet Explorer", "Ошибка доступа к файлу!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            string systDoc;
            double Ob = 0;
            f.WriteLine("<html>");
            f.WriteLine("<head>");
            f.WriteLine("<title>Накладная</title>");
            f.WriteLine("<META http-equiv=Content-Type content='text/html; charset=utf-8'");
            f.WriteLine("</head>");
            f.WriteLine("<body>");
            f.WriteLine("<h4>Поставщик:  ИП Петров П.П. г.Примерск, ул.Условная,1/1, тел.:8(0000)000-000, 000-001</h4>");
            f.WriteLine("<h3>ИНН: 000000000000</h3>");
            f.WriteLine("<h4>НАКЛАДНАЯ № __________________ от " + System.DateTime.Now.ToShortDateString() + "  (" + System.DateTime.Now.ToShortTimeString() + ")</h4><BR />");

            f.WriteLine("<h4>Получатель:    " + NameKlient + "</h4>");
            f.WriteLine("<table  align='left' width='900' border='1' cellspacing='0' cellpadding='0'>");
            f.WriteLine("<tr><th width='900'>Наименование</th><th width='150'>Ед.изм.</th><th width='150'>Кол-во</th><th width='120'>Цена</th><th width='170'>Сумма</th></tr>");
            // Rows with a quantity get unit left blank, quantity, price and price × quantity; Ob
            // sums the amounts for the total line.
            for (int sch = 0; sch <= Tovar.GetLength(0) - 1; sch++)
                if (Tovar[sch, 2] != "" )
                {
                    double Summa = Convert.ToDouble(Tovar[sch, 0]) * Convert.ToDouble(Tovar[sch, 2]);
                    Ob = Ob + Summa;
                    systDoc = "<tr align=right><td align=left>" + Tovar[sch, 3] + "</td><td></td><td>" + 
                        Tovar[sch, 2] + "</td><td>" +
                        String.Format("{0:F2}", Convert.ToDouble(Tovar[sch, 0])) + "</td><td>" +
                        String.Format("{0:F2}", Summa) + "</td></tr>";

                    f.WriteLine(systDoc);
                }
            f.WriteLine("</table>");
            systDoc = "<BR />";
            f.WriteLine(systDoc);
            f.WriteLine("<h4 align=right>Итого по накладной: " + String.Format("{0:F2}", Ob) + "</h4>");
            // The signature line names the agent from the registry UserName.
            f.WriteLine("<h4>Сдал " + CurrUserName + "  ................................................. Принял ___________________________________</h4>");
            f.WriteLine("</body>");
            f.WriteLine("</html>");
            f.Close();

            System.Diagnostics.Process objApp;
            objApp = new System.Diagnostics.Process();
            objApp.StartInfo.FileName = "iexplore.exe";
            objApp.StartInfo.Arguments = PathSaveNowZ + @"nakladn.html";
            objApp.Start();
        }
      

        /// <summary>
        /// Disables the two built-in document items when a file for the current minute already
        /// exists in reservMail or the outgoing folder, since saving now would reuse that name.
        /// Items added from settings stay enabled. The check runs each time the menu opens.
        /// </summary>
        private void menuOK_Popup(object sender, EventArgs e)
        {
            string fileN;
            fileN = System.DateTime.Now.Month.ToString("00") + System.DateTime.Now.Day.ToString("00") +
                System.DateTime.Now.Hour.ToString("00") + System.DateTime.Now.Minute.ToString("00") + '.' + KodFileEx;
            if (System.IO.File.Exists(PathSaveNowZ + @"/reservMail/" + fileN) || 
                       System.IO.File.Exists(PathSaveNowZ + fileN))
            {
                menuItem8.Enabled = false; menuItem9.Enabled = false;
            }
            else
            { 
                menuItem8.Enabled = true; menuItem9.Enabled = true; 
            }
        }

        /// <summary>
        /// Fills the clicked blank item's submenu with today's archived order files, each routed to
        /// PodgorovkPrintBlanks.
        /// </summary>
        private void menuLSNaklClick(object sender, EventArgs e)
        {
            ((MenuItem)sender).MenuItems.Clear();
            System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(PathSaveNowZ + @"/reservMail");
            System.IO.FileInfo[] ff = d.GetFiles();
            String sName;
            for (int i = 0; i <= ff.GetLength(0) - 1; i++)
            {
                sName = ff[i].Name;
                if (sName.Substring(0, 4) != System.DateTime.Now.Month.ToString("00") + System.DateTime.Now.Day.ToString("00")) continue;
                if (sName.Substring(9, 3) != KodFileEx) continue;

                MenuItem it = new MenuItem();
                it.Text = sName;
                it.Click += new EventHandler(this.PodgorovkPrintBlanks);
                ((MenuItem)sender).MenuItems.Add(it);
            }
        }
        /// <summary>
        /// Records which blank was opened, so PodgorovkPrintBlanks knows the template when an order
        /// file is chosen.
        /// </summary>
        private void menuLSNaklPopup(object sender, EventArgs e)
        {
            currPrintDok = ((MenuItem)sender).Text;
        }

        /// <summary>
        /// Reads a value from spr_nast.txt. After a line equal to "[psect]" (case-insensitive), the
        /// first "key=value" line whose key equals ppar, ignoring case, returns its value. Returns
        /// "" when the file, section or key is missing. Lines after later section headers are
        /// searched too.
        /// </summary>
        String infoFromNastr(String psect, String ppar)
        {
            if (!System.IO.File.Exists(PathSaveNowZ + @"spr_nast.txt")) return "";
            string InputLine;
            String retu = "";
            Boolean istech = false;

            System.IO.FileStream inputFile = new System.IO.FileStream(PathSaveNowZ + @"spr_nast.txt", System.IO.FileMode.Open);
            System.IO.StreamReader ReadFile = new System.IO.StreamReader(inputFile, System.Text.Encoding.GetEncoding(1251));
            while ((InputLine = ReadFile.ReadLine()) != null)
            {
                if (InputLine == "") continue;
                if (InputLine.ToUpper() == ('[' + psect.ToUpper() + ']'))
                { istech = true; }
                else
                {
                    if (istech == false) continue;
                    try
                    {
                        if (InputLine.Split('=')[0].ToUpper() != ppar.ToUpper()) continue;
                        retu = InputLine.Split('=')[1];
                    }
                    catch
                    {
                        continue;
                    }

                    break;
                }
            }
            ReadFile.Close();
            return retu;
        }
       // Печатать накладную из BLANK
        private void PodgorovkPrintBlanks(object sender, EventArgs e)
        {
            this.Refresh();
            String sName = ((MenuItem)sender).Text;
            // The template name is the text after the first space of the recorded caption, so
            // "Печатать form.html" gives form.html. The clicked item's caption names the order
            // file.
            ZapolnLSBlanks( currPrintDok.Substring(currPrintDok.IndexOf(' ') + 1), sName);
        }
        /// <summary>
        /// Fills an HTML template from the blanks folder with one archived order and opens the
        /// result as tempNakl.html. The template is first copied into PathSaveNowZ and read from
        /// there. Order lines go into ar_TovarNakl as price, code, quantity and name.
        /// </summary>
        private void ZapolnLSBlanks (String nameBlanks, String namefilenakl)
        {
            System.IO.File.Copy(PathSaveNowZ + @"/blanks/" + nameBlanks, PathSaveNowZ + '/' + nameBlanks, true);
            if (System.IO.File.Exists(PathSaveNowZ + '/' + nameBlanks))
            {
                String InputLine, lineINSERT;

                System.IO.StreamWriter f = null;
                try
                {
                    f = new System.IO.StreamWriter(PathSaveNowZ + @"tempNakl.html", false, System.Text.Encoding.GetEncoding("utf-8"));
                }
                catch
                {
                    MessageBox.Show("Ошибка при записи в файл! файл занят другой программой, Нужно закрыть открытую программу Internet Explorer", "Ошибка доступа к файлу!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }

                System.IO.FileStream inputFile = new System.IO.FileStream(PathSaveNowZ + @"reservMail\" + namefilenakl, System.IO.FileMode.Open);
                System.IO.StreamReader ReadFile = new System.IO.StreamReader(inputFile, System.Text.Encoding.GetEncoding(1251));
                int TovCnt = 0;
                while ((InputLine = ReadFile.ReadLine()) != null) if (InputLine[0] != '@') TovCnt++;
                ReadFile.Close();

                ar_TovarNakl = new string[TovCnt , 4];
                
                inputFile = new System.IO.FileStream(PathSaveNowZ + @"reservMail\" + namefilenakl, System.IO.FileMode.Open);
                ReadFile = new System.IO.StreamReader(inputFile, System.Text.Encoding.GetEncoding(1251));
                TovCnt = 0;
                while ((InputLine = ReadFile.ReadLine()) != null)
                {
                    if (InputLine == "") continue;
                    if (InputLine[0] != '@')
                    {
                        ar_TovarNakl[TovCnt, 0] = InputLine.Split(';')[1];
                        ar_TovarNakl[TovCnt, 1] = InputLine.Split(';')[0];
                        ar_TovarNakl[TovCnt, 2] = InputLine.Split(';')[2];
                        ar_TovarNakl[TovCnt, 3] = GetTovarFromHDD(InputLine.Split(';')[0]);
                        TovCnt++;
                    }
                }
                ReadFile.Close();

                inputFile = new System.IO.FileStream(PathSaveNowZ + '\\' + nameBlanks, System.IO.FileMode.Open);
                ReadFile = new System.IO.StreamReader(inputFile, System.Text.Encoding.GetEncoding(1251));

                while ((lineINSERT = ReadFile.ReadLine()) != null)
                {
                    // A template line containing "[ТОВАР]" in any case is written once per order
                    // line, expanded with that line's values. Every other line is expanded once
                    // with row index -1, so per-item placeholders belong only on such lines.
                    if (lineINSERT.ToUpper().IndexOf("[ТОВАР]") == -1) { InputLine = ""; } else { InputLine = "ЕСТЬ"; }

                    if (InputLine == "") lineINSERT = DecodeBlanksStroka(lineINSERT, namefilenakl,-1, "");
                    
                    if (InputLine == "ЕСТЬ")
                        for (int i = 0; i <= ar_TovarNakl.GetLength(0) - 1; i++)
                        {
                            String TovarStroka = GetTovarStrokaFromHDD(ar_TovarNakl[i, 1]);
                            String Strok = DecodeBlanksStroka(lineINSERT, namefilenakl, i, TovarStroka);
                            
                            f.WriteLine(Strok);
                        }
                    else
                        f.WriteLine(lineINSERT);
                }
                ReadFile.Close();
                f.Close();
                System.Diagnostics.Process objApp;
                objApp = new System.Diagnostics.Process();
                objApp.StartInfo.FileName = "iexplore.exe";
                objApp.StartInfo.Arguments = PathSaveNowZ + "tempNakl.html";
                objApp.Start();
            }
        }
        /// <summary>
        /// Replaces placeholders one at a time, always the text from the first '[' to the first
        /// ']', until none remain or ']' comes before '['. String.Replace substitutes every copy of
        /// the same placeholder at once; unknown names become " !!! ".
        /// </summary>
        private String DecodeBlanksStroka (String zvStroka, String namefilenakl, int iar, String TovStroka)
        {
            while (true)
            {
                int M = zvStroka.IndexOf('[');
                int MZ = zvStroka.IndexOf(']');
                if (M == -1 || MZ == -1 || MZ < M) return zvStroka;
                String currZvStroka = zvStroka.Substring(M, MZ - M + 1);
                String currZvStrokaInfa = zvStroka.Substring(M + 1, MZ - M - 1);

                String getZvStroka = " !!! ";
               
                // "[РЕКВИЗИТЫ ВАШЕГО ПРЕДПРИЯТИЯ:KEY]" reads KEY from the section of that name in
                // spr_nast.txt, both upper-cased.
                if (currZvStrokaInfa.ToUpper().Split(':')[0] == @"РЕКВИЗИТЫ ВАШЕГО ПРЕДПРИЯТИЯ")
                    getZvStroka = infoFromNastr(currZvStrokaInfa.ToUpper().Split(':')[0], currZvStrokaInfa.ToUpper().Split(':')[1]);
                else if (currZvStrokaInfa.ToUpper() == "ДАТА")
                    getZvStroka = System.DateTime.Now.ToShortDateString();
                else if (currZvStrokaInfa.ToUpper() == "ВРЕМЯ")
                    getZvStroka = System.DateTime.Now.ToShortTimeString();
                else if (currZvStrokaInfa.ToUpper() == "ОПЕРАТОР")
                    getZvStroka = CurrUserName;
                else if (currZvStrokaInfa.ToUpper() == "КЛИЕНТ")
                {
                    // The client name comes from the order's header line through the reference
                    // cache.
                    System.IO.FileStream inputFile = new System.IO.FileStream(PathSaveNowZ + @"reservMail\" + namefilenakl, System.IO.FileMode.Open);
                    System.IO.StreamReader ReadFile = new System.IO.StreamReader(inputFile, System.Text.Encoding.GetEncoding(1251));
                    string InputLine;
                    while ((InputLine = ReadFile.ReadLine()) != null)
                    {
                        if (InputLine[0] == '@')
                        {
                            getZvStroka = GetKlientFromHDD(InputLine.Split(';')[0].Substring(1));
                            break;
                        }
                    }
                    ReadFile.Close();

                }
                else if (currZvStrokaInfa.ToUpper() == "ТОВАР")
                    getZvStroka = ar_TovarNakl[iar,3];
                else if (currZvStrokaInfa.ToUpper() == "КОЛИЧЕСТВО")
                    getZvStroka = ar_TovarNakl[iar, 2];
                else if (currZvStrokaInfa.ToUpper() == "ЦЕНА")
                    getZvStroka = ar_TovarNakl[iar, 0];
                else if (currZvStrokaInfa.ToUpper() == "ЕД.ИЗМ.")
                    getZvStroka = TovStroka.Split(';')[1];
                else if (currZvStrokaInfa.ToUpper() == "СУММА")
                    getZvStroka = string.Format("{0:F2}", (Convert.ToDouble(ar_TovarNakl[iar, 2]) * Convert.ToDouble(ar_TovarNakl[iar, 0])));
                else if (currZvStrokaInfa.ToUpper().StartsWith("ТОВАР\\")) // наполн. из TOVAR
                {
                    // "[ТОВАР\A\B]" searches the product line's fields from index 5 for
                    // "A\B:value" and returns the value, or two spaces when absent. Only the
                    // prefix is upper-cased; A and B compare as written. Example:
                    // "[Товар\Цены\Опт]" with field "Цены\Опт:15,00" gives 15,00.
                    getZvStroka = "  ";
                    String[] TovArr;
                    TovArr = LSstrToArray(TovStroka, ';');
                    for (int k = 5; k <= TovArr.GetLength(0) - 1; k++)
                    {
                        if (TovArr[k] == "") continue;
                        if (currZvStrokaInfa.Split('\\')[1] == TovArr[k].Split(':')[0].Split('\\')[0] & currZvStrokaInfa.Split('\\')[2] == TovArr[k].Split(':')[0].Split('\\')[1])
                        { getZvStroka = TovArr[k].Split(':')[1]; break; }
                    }
                }
                else if (currZvStrokaInfa.ToUpper() == "СУММА ИТОГО")
                {
                    // Sums price × quantity over all lines of the order.
                    double sum = 0;
                    for (int j = 0; j <= ar_TovarNakl.GetLength(0) - 1; j++)
                        sum = sum + (Convert.ToDouble(ar_TovarNakl[j, 2]) * Convert.ToDouble(ar_TovarNakl[j, 0]));
                    getZvStroka = string.Format("{0:F2}", sum);
                }
                zvStroka = zvStroka.Replace(currZvStroka, getZvStroka);
            }
        }

        /// <summary>
        /// Получаем строку из файла spr_tov с кодом shifr
        /// </summary>
        private String GetTovarStrokaFromHDD(String shifr)
        {
            // Returns the full spr_tov.txt line for the product code, or "" when the file or code
            // is missing. DecodeBlanksStroka takes the unit from field 1 and extra attributes from
            // fields 5 on.
            String tovar = "";
            if (System.IO.File.Exists(PathSaveNowZ + @"spr_tov.txt"))
            {
                System.IO.FileStream inputFile1 = new System.IO.FileStream(PathSaveNowZ + @"spr_tov.txt", System.IO.FileMode.Open);
                System.IO.StreamReader ReadFile1 = new System.IO.StreamReader(inputFile1, System.Text.Encoding.GetEncoding(1251));
                string InputLine;
                while ((InputLine = ReadFile1.ReadLine()) != null)
                {
                    if (InputLine != "" && InputLine[0] != '@')
                        if (InputLine.Split(';')[4] == shifr)
                        {
                            tovar = InputLine;
                            break;
                        }
                }

                ReadFile1.Close();
            }
            return tovar;
        }


        private delegate void InvokerDelegate(string Data);

        private void ShowDataGps(string Data)
        {
        }
   
            private void serialPortGPS_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
            {
         
            }
            
       

        private void menuGPSState_Click(object sender, EventArgs e)
        {
            
        }

        private void timerGPS_Tick(object sender, EventArgs e)
        {
           
        }
        private void menuItemExit_Click(object sender, EventArgs e)
        {
            // Closes the form only after a Yes.
            if (MessageBox.Show("Закрыть программу ?", "Закрытие", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                this.Close();
            }

        }
        /// <summary>
        /// Uploads files named G*.zip plus the file code (for code 001, names ending .zip001) from
        /// PathSaveNowZ into the GPS subfolder of the upload folder, deleting each uploaded file.
        /// Returns at once when there are none.
        /// </summary>
        private void OtprGpsFiles()
        {
            System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(PathSaveNowZ);
            System.IO.FileInfo[] ff = d.GetFiles("G*.zip" + KodFileEx);

            if (ff.GetLength(0) == 0) return;

            Vintegra_FTP.FTP FTP_ob = new Vintegra_FTP.FTP();
            labelFullName.Text = FTP_ob.ConnectToNet("ftp://" + IPServerFTP + "/");
            labelFullName.Refresh();
            labelFullName.Text = "отправка GPS...";
            labelFullName.Refresh();
            
            if (FTP_ob.InternetAttemptConnect())
            {
                IntPtr InternetHandle;
                InternetHandle = FTP_ob.InternetOpen();
                InternetHandle = FTP_ob.InternetConnect(InternetHandle, IPServerFTP, 21, UserNameFTP, PasswordFTP, INET_FLAG_PASS_ACT);//0 активный, 1 пассивный
                if (FTP_ob.ChangeDirectory(InternetHandle, FolderUploadFTP + @"//GPS"))
                {
                    String s = "";
                    for (int j = 0; j <= ff.GetLength(0) - 1; j++)
                    {
                        s = ff[j].DirectoryName + '\\'+ff[j].Name;
                        if (FTP_ob.UploadFile(InternetHandle, s, ff[j].Name))
                        {
                            System.IO.File.Delete(s);
                            labelFullName.Text = "отпр. " + ff[j].Name;
                            labelFullName.Refresh();
                        }
                    }
                }
                FTP_ob.CloseConnection(InternetHandle);
            }
            labelFullName.Text = "отправка GPS завершена";
            labelFullName.Refresh();
        }

        private void menuItemSumma_Click(object sender, EventArgs e)
        {
            // Stores the visible quantities first so the total covers them.
            UpdateAr_Rez(true);
            labelFullName.Text = "сумма текущей заявки:  " + SummaZaiavka.ToString("### ### ##0.00");
            labelFullName.Refresh();
        }

        /// <summary>
        /// Toggles the client tree. When shown, it lists an empty node, "все", and each distinct
        /// value of attribute vidTree= in the clients' field 4, up to the next ';'. Example: key
        /// Area with clients carrying Area=North; and Area=South; gives nodes North and South.
        /// </summary>
        private void butTreeKlient_Click(object sender, EventArgs e)
        {
            if (treeKlient.Visible)
                treeKlient.Visible = false;
            else
                treeKlient.Visible = true;
            if (treeKlient.Visible == false) return;

            if (vidTree == "")
            {
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
                rk = rk.CreateSubKey(@"Software\L.Soft\Mobile" + CorpCorp);
                // The attribute key is read from the registry only while vidTree is still empty.
                vidTree = (string)rk.GetValue("texttreeNastrKl", "");
            }
            string x = "";
            string strok;
            int ishet,ii=0;

            for(int i=0; i <= ar_sprKl.GetLength(0)-1;i++)
            {
                strok = ar_sprKl[i, 0];
                try
                {
                    // A client line with fewer than five '|' fields hides the tree and shows an
                    // error.
                    strok = strok.Split('|')[4];
                }
                catch
                {
                    treeKlient.Visible = false;
                    MessageBox.Show("Ошибка, т.к. нет данных для построения меню, необходима настройка КПК сервера", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }

                ishet = strok.IndexOf(vidTree + "=");
                // A client without the attribute contributes the text up to its first ';' instead.
                if (ishet != -1) strok = strok.Substring(ishet + vidTree.Length + 1);
                strok = strok.Split(';')[0]; 
                // Distinct check against the '|'-joined list built so far; ii counts the distinct
                // values.
                if (("|" + x).IndexOf("|" + strok + "|") == -1)
                {
                    x = x + strok + "|";
                    ii++;
                }
            }
            treeKlient.BeginUpdate();
            treeKlient.Nodes.Clear();
            treeKlient.Nodes.Add("");
            treeKlient.Nodes.Add("все");
            for (int i = 0; i < ii; i++)
                treeKlient.Nodes.Add(x.Split('|')[i]);
            treeKlient.EndUpdate();
        }

        /// <summary>
        /// Opens the shortage report delivered with the reference files, or says that none exists.
        /// </summary>
        private void menuRepNot_Click(object sender, EventArgs e)
        {
            if (System.IO.File.Exists(PathSaveNowZ + @"RepNot.html"))
            {
                System.Diagnostics.Process objApp;
                objApp = new System.Diagnostics.Process();
                objApp.StartInfo.FileName = "iexplore.exe";
                objApp.StartInfo.Arguments = PathSaveNowZ + @"RepNot.html";
                objApp.Start();
            }
            else
                MessageBox.Show("Отчета о нехватке товара нет", "Отчет", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Reacts only to a user selection on the visible tree, which the focus check ensures; the
        /// empty node changes nothing. "все" refills the client combo with every client, and any
        /// other node with clients whose line contains "&lt;key&gt;=&lt;value&gt;;".
        /// </summary>
        private void treeKlient_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (treeKlient.Visible == false) return;
            if (!treeKlient.Focused) return;
            if (treeKlient.SelectedNode.Text == "") return;
            comboKlient.Items.Clear();
            string strok="";
            string XNOS = treeKlient.SelectedNode.Text;
            for (int i = 0; i <= ar_sprKl.GetLength(0) - 1; i++)
            {
                strok = ar_sprKl[i, 0];
                if (XNOS == "все" || (strok.IndexOf(vidTree + "=" + XNOS + ';') != -1))
                {
                    string s = strok.Split('|')[0];
                    comboKlient.Items.Add(s + "                                                                                                                                                                                                 |" + strok.Substring(s.Length + 1));
                }
            }

            treeKlient.Visible = false;

        }

        private void treeKlient_EnabledChanged(object sender, EventArgs e)
        {

          

        }

        private void Main_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Runs only in Win7 mode. The small keypad is laid out on a 14-unit grid of width/14:
        /// eleven single keys, X, and a double-width backspace. List, keypad, combos and text box
        /// share a font of one third of a unit. Example: a 480-pixel form gives 34-pixel keys and
        /// an 11 pt font.
        /// </summary>
        private void Main_Resize(object sender, EventArgs e)
        {
            if (!Win7) return;

            //комбо
            comboKlient.Width = this.ClientSize.Width - butTreeKlient.Width;
            comboKlient.Left = butTreeKlient.Width;
//Калькулятор
            int WW = this.Width/14;
            button1.Width = WW; button1.Height = WW;
            button2.Width = WW; button2.Height = WW; 
            button3.Width = WW; button3.Height = WW; 
            button4.Width = WW; button4.Height = WW; 
            button5.Width = WW; button5.Height = WW; 
            button6.Width = WW; button6.Height = WW; 
            button7.Width = WW; button7.Height = WW; 
            button8.Width = WW; button8.Height = WW; 
            button9.Width = WW; button9.Height = WW; 
            button10.Width = WW; button10.Height = WW;
            button00.Width = WW; button00.Height = WW;
            buttonX.Width = WW; buttonX.Height = WW;
            buttonBackSpace.Width = WW*2; buttonBackSpace.Height = WW;

            button2.Left = WW;
            button3.Left = WW*2; 
            button4.Left = WW*3; 
            button5.Left = WW*4; 
            button6.Left = WW*5; 
            button7.Left = WW*6; 
            button8.Left = WW*7; 
            button9.Left = WW*8; 
            button10.Left = WW*9; 
            button00.Left = WW*10;
            buttonX.Left = WW*11;
            buttonBackSpace.Left = WW*12;
            panelStilus.Height = WW+Progress.Height+1;
            Progress.Top = WW+1;


            //Шрифт список товаров
            float z = WW/3;
            ListTovar.Font = new System.Drawing.Font(ListTovar.Font.Name,z, ListTovar.Font.Style);
            button1.Font = ListTovar.Font;
            button2.Font = ListTovar.Font; 
            button3.Font = ListTovar.Font; button4.Font = ListTovar.Font;
            button5.Font = ListTovar.Font; button6.Font = ListTovar.Font;
            button7.Font = ListTovar.Font; button8.Font = ListTovar.Font;
            button9.Font = ListTovar.Font; button10.Font = ListTovar.Font;
            button00.Font = ListTovar.Font; buttonX.Font = ListTovar.Font;
            buttonBackSpace.Font = ListTovar.Font;
            comboKlient.Font = ListTovar.Font; ComboGrTov.Font = ListTovar.Font;
            textKlient.Font = ListTovar.Font;

            //Панель с информацией о клиенте и группе 

            panelTop.Height = labelFullName.Height + ComboGrTov.Height + comboKlient.Height + 5;
            ComboGrTov.Top = comboKlient.Height + 5;
            labelDolg.Top = ComboGrTov.Top;
            labelDolg.Width = this.ClientSize.Width - ComboGrTov.Width;
            labelDolg.Left = ComboGrTov.Width;

        }

        /// <summary>
        /// Records a cash receipt for the selected client. The dialog offers the current OK menu
        /// captions as document kinds, and the kind is reduced as in menuOK_Click. Only a dialog
        /// closed with its OK caption and a non-empty amount other than "0" saves.
        /// </summary>
        private void menuMoney_Click(object sender, EventArgs e)
        {
            if (comboKlient.Text == "") return;
            SydeTo.Money oneMoney = new SydeTo.Money();
            oneMoney.labelPokup.Text = comboKlient.Text.Split('|')[0];
            oneMoney.contextMenuUL.MenuItems.Clear();
            for (int r = 0; r <= menuOK.MenuItems.Count - 1; r++)
            {
                MenuItem it = new MenuItem();
                it.Text = menuOK.MenuItems[r].Text;
                it.Click += new EventHandler(oneMoney.menuUlClick);
                oneMoney.contextMenuUL.MenuItems.Add(it);
            }
            
            oneMoney.ShowDialog();

            if (oneMoney.butOk.Text == "ОК" & oneMoney.textSumma.Text.Trim() != "" & oneMoney.textSumma.Text.Trim() != "0")
            {
                String DatK = oneMoney.dateTime.Value.Date.ToShortDateString();
                string Vid = oneMoney.labelUL.Text;

                if (Vid.IndexOf("авто") != -1) Vid = "авто";
                if (Vid.IndexOf("min") != -1) Vid = "min";
                if (Vid.IndexOf("|") != -1) Vid = Vid.Split('|')[0];

                string NameFilePriem = "zakaztemp.txt";
                Boolean once;
                string ResFileName;
                // The name is K + MMDDHHmmss, eleven characters before the extension, matching the
                // 15-character cash filter of the send-all routine.
                ResFileName = "K";
                if (System.DateTime.Now.Month.ToString().Length == 1)
                    ResFileName = ResFileName + "0" + System.DateTime.Now.Month.ToString();
                else
                    ResFileName = ResFileName + System.DateTime.Now.Month.ToString();

                if (System.DateTime.Now.Day.ToString().Length == 1)
                    ResFileName = ResFileName + "0" + System.DateTime.Now.Day.ToString();
                else
                    ResFileName = ResFileName + System.DateTime.Now.Day.ToString();

                if (System.DateTime.Now.Hour.ToString().Length == 1)
                    ResFileName = ResFileName + "0" + System.DateTime.Now.Hour.ToString();
                else
                    ResFileName = ResFileName + System.DateTime.Now.Hour.ToString();

                if (System.DateTime.Now.Minute.ToString().Length == 1)
                    ResFileName = ResFileName + "0" + System.DateTime.Now.Minute.ToString();
                else
                    ResFileName = ResFileName + System.DateTime.Now.Minute.ToString();

                if (System.DateTime.Now.Second.ToString().Length == 1)
                    ResFileName = ResFileName + "0" + System.DateTime.Now.Second.ToString();
                else
                    ResFileName = ResFileName + System.DateTime.Now.Second.ToString();


                // Same split as orders: a per-file name in auto-send mode, otherwise appended to
                // kassa.txt with the stamp after the header.
                if ((otpravkaEmail == true) || (otpravkaFTP == true))
                {
                    once = false;
                    NameFilePriem = PathSaveNowZ + ResFileName + "." + KodFileEx;
                }
                else
                {
                    once = true;
                    NameFilePriem = PathSaveNowZ + "kassa.txt";
                }

                System.IO.StreamWriter fm = null;
                System.IO.StreamWriter fm1 = null;

                try
                {
                    fm = new System.IO.StreamWriter(NameFilePriem, once, System.Text.Encoding.GetEncoding(1251));
                    fm1 = new System.IO.StreamWriter(PathSaveNowZ + "KoneZ.txt", false, System.Text.Encoding.GetEncoding(1251));
                }
                catch
                {
                    MessageBox.Show("Ошибка при записи в файл! файл занят другой программой: " + NameFilePriem + @" Нужно закрыть открытую программу Word", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }


                if (once)
                {
                    // The record is the header @client;kind;date; followed by one line with the
                    // amount as typed.
                    fm.WriteLine('@' + N_KLAll + ';' + Vid + ';' + DatK + ';' + ResFileName);
                    fm.WriteLine(oneMoney.textSumma.Text);
                }
                else
                {
                    fm.WriteLine('@' + N_KLAll + ';' + Vid + ';' + DatK + ';');
                    fm.WriteLine(oneMoney.textSumma.Text);
                }
                fm1.WriteLine('@' + N_KLAll + ';' + Vid + ';' + DatK + ';');
                fm1.WriteLine(oneMoney.textSumma.Text);

                fm.Close();
                fm1.Close();
                indikator(700, 300, "сохранение прошло успешно");
                //Запись файла заявки в резервную папку
                String ff = PathSaveNowZ + @"reservMail\" + ResFileName + "." + KodFileEx;
                // KoneZ.txt holds just this receipt and becomes the archive copy in reservMail.
                System.IO.File.Copy(PathSaveNowZ + "KoneZ.txt", ff, true);
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
                rk = rk.CreateSubKey(@"Software\L.Soft\Mobile" + CorpCorp);
                String sAutoSend;  String Otprav;
                sAutoSend = (string)rk.GetValue("checkNotAutoOtprav", "False");
                // Cash files are sent only by FTP, only in per-file mode, and only unless registry
                // checkNotAutoOtprav is "True"; a failure enables the retry timer.
                if ((once == false) && (sAutoSend != "True"))
                    if (otpravkaFTP == true)
                    { //Отправка по ftp

                        if (System.IO.File.Exists("ftpotpr.txt"))
                            System.IO.File.Delete("ftpotpr.txt");
                        System.IO.File.Copy(NameFilePriem, "ftpotpr.txt");
                        Otprav = ResFileName + "." + KodFileEx;
                        if (pFTPLoadUploadOneFile("ftpotpr.txt", "UPLOAD", Otprav))
                        {
                            System.IO.File.Delete(NameFilePriem);
                            System.IO.File.Delete("ftpotpr.txt");
                            indikator(700, 0, "Отправка FTP завершена ОК!");
                        }
                        else
                        {
                            MessageBox.Show("Отправка данных закончилась неудачно, программа сделает попытку отправить данные позже", "Данные НЕ отправлены!", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            timerFTPotpr.Enabled = true;
                        }
                        OtprGpsFiles();
                    }
            }
        }
    }
    
    
}
