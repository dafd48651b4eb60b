namespace SmartDeviceProject1
{
    partial class Main
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuMinus = new System.Windows.Forms.MenuItem();
            this.menuPlus = new System.Windows.Forms.MenuItem();
            this.menuItemSumma = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuDelCurrZaiavka = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuNastr = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.menuOsnNastr = new System.Windows.Forms.MenuItem();
            this.menuItem15 = new System.Windows.Forms.MenuItem();
            this.menuRepNot = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuUpDownLoadFTP = new System.Windows.Forms.MenuItem();
            this.menuUpDownLoadFTPZA = new System.Windows.Forms.MenuItem();
            this.menuDownLoad = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuIToDay = new System.Windows.Forms.MenuItem();
            this.menuIVchera = new System.Windows.Forms.MenuItem();
            this.menuPozavch = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuSelDay = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuIToDaySpis = new System.Windows.Forms.MenuItem();
            this.menuIVcheraSpis = new System.Windows.Forms.MenuItem();
            this.menuPozavchSpis = new System.Windows.Forms.MenuItem();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.menuSelDaySpis = new System.Windows.Forms.MenuItem();
            this.menuPrintZ = new System.Windows.Forms.MenuItem();
            this.menuOneNakl = new System.Windows.Forms.MenuItem();
            this.menuMoney = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuOK = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.comboKlient = new System.Windows.Forms.ComboBox();
            this.ComboGrTov = new System.Windows.Forms.ComboBox();
            this.labelDolg = new System.Windows.Forms.Label();
            this.labelFullName = new System.Windows.Forms.Label();
            this.Progress = new System.Windows.Forms.ProgressBar();
            this.panelTop = new System.Windows.Forms.Panel();
            this.textKlient = new System.Windows.Forms.TextBox();
            this.butTreeKlient = new System.Windows.Forms.Button();
            this.panelStilus = new System.Windows.Forms.Panel();
            this.buttonX = new System.Windows.Forms.Button();
            this.buttonBackSpace = new System.Windows.Forms.Button();
            this.button00 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.ListTovar = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.timerFTPotpr = new System.Windows.Forms.Timer();
            this.serialPortPrint = new System.IO.Ports.SerialPort(this.components);
            this.treeKlient = new System.Windows.Forms.TreeView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelBolt = new System.Windows.Forms.Panel();
            this.button23 = new System.Windows.Forms.Button();
            this.button22 = new System.Windows.Forms.Button();
            this.button17 = new System.Windows.Forms.Button();
            this.button18 = new System.Windows.Forms.Button();
            this.button19 = new System.Windows.Forms.Button();
            this.button20 = new System.Windows.Forms.Button();
            this.button21 = new System.Windows.Forms.Button();
            this.button16 = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.button14 = new System.Windows.Forms.Button();
            this.button13 = new System.Windows.Forms.Button();
            this.button1Bold = new System.Windows.Forms.Button();
            System.Windows.Forms.MenuItem menuItemExit = new System.Windows.Forms.MenuItem();
            System.Windows.Forms.MainMenu mainMenu1 = new System.Windows.Forms.MainMenu();
            this.panelTop.SuspendLayout();
            this.panelStilus.SuspendLayout();
            this.panelBolt.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuItemExit
            // 
            menuItemExit.Text = "Выход из программы";
            menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // mainMenu1
            // 
            mainMenu1.MenuItems.Add(this.menuMinus);
            mainMenu1.MenuItems.Add(this.menuPlus);
            mainMenu1.MenuItems.Add(this.menuItemSumma);
            mainMenu1.MenuItems.Add(this.menuItem3);
            mainMenu1.MenuItems.Add(this.menuOK);
            // 
            // menuMinus
            // 
            this.menuMinus.Text = "  --  ";
            this.menuMinus.Click += new System.EventHandler(this.menuPlus_Click);
            // 
            // menuPlus
            // 
            this.menuPlus.Text = "      +      ";
            this.menuPlus.Click += new System.EventHandler(this.menuPlus_Click);
            // 
            // menuItemSumma
            // 
            this.menuItemSumma.Text = "∑";
            this.menuItemSumma.Click += new System.EventHandler(this.menuItemSumma_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.MenuItems.Add(this.menuDelCurrZaiavka);
            this.menuItem3.MenuItems.Add(this.menuItem6);
            this.menuItem3.MenuItems.Add(this.menuNastr);
            this.menuItem3.MenuItems.Add(this.menuItem15);
            this.menuItem3.MenuItems.Add(this.menuItem2);
            this.menuItem3.MenuItems.Add(this.menuUpDownLoadFTP);
            this.menuItem3.MenuItems.Add(this.menuUpDownLoadFTPZA);
            this.menuItem3.MenuItems.Add(this.menuDownLoad);
            this.menuItem3.MenuItems.Add(this.menuItem5);
            this.menuItem3.MenuItems.Add(this.menuItem7);
            this.menuItem3.MenuItems.Add(this.menuItem1);
            this.menuItem3.MenuItems.Add(this.menuPrintZ);
            this.menuItem3.MenuItems.Add(this.menuOneNakl);
            this.menuItem3.MenuItems.Add(this.menuMoney);
            this.menuItem3.MenuItems.Add(this.menuItem10);
            this.menuItem3.MenuItems.Add(menuItemExit);
            this.menuItem3.MenuItems.Add(this.menuItem11);
            this.menuItem3.Text = "меню";
            // 
            // menuDelCurrZaiavka
            // 
            this.menuDelCurrZaiavka.Text = "Отменить текущую заявку";
            this.menuDelCurrZaiavka.Click += new System.EventHandler(this.menuDelCurrZaiavka_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "-";
            // 
            // menuNastr
            // 
            this.menuNastr.MenuItems.Add(this.menuItem13);
            this.menuNastr.MenuItems.Add(this.menuOsnNastr);
            this.menuNastr.Text = "Настройки";
            // 
            // menuItem13
            // 
            this.menuItem13.Text = "Подключение";
            this.menuItem13.Click += new System.EventHandler(this.menuNastr_Click);
            // 
            // menuOsnNastr
            // 
            this.menuOsnNastr.Text = "Основные";
            this.menuOsnNastr.Click += new System.EventHandler(this.menuOsnNastr_Click);
            // 
            // menuItem15
            // 
            this.menuItem15.MenuItems.Add(this.menuRepNot);
            this.menuItem15.Text = "Отчеты";
            // 
            // menuRepNot
            // 
            this.menuRepNot.Text = "Отчет о недостатке товара";
            this.menuRepNot.Click += new System.EventHandler(this.menuRepNot_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // menuUpDownLoadFTP
            // 
            this.menuUpDownLoadFTP.Enabled = false;
            this.menuUpDownLoadFTP.Text = "Отправить все";
            this.menuUpDownLoadFTP.Click += new System.EventHandler(this.menuUpDownLoadFTP_Click);
            // 
            // menuUpDownLoadFTPZA
            // 
            this.menuUpDownLoadFTPZA.Enabled = false;
            this.menuUpDownLoadFTPZA.Text = "Отправить все за..";
            // 
            // menuDownLoad
            // 
            this.menuDownLoad.Enabled = false;
            this.menuDownLoad.Text = "Получить все";
            this.menuDownLoad.Click += new System.EventHandler(this.menuDownLoad_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "-";
            // 
            // menuItem7
            // 
            this.menuItem7.MenuItems.Add(this.menuIToDay);
            this.menuItem7.MenuItems.Add(this.menuIVchera);
            this.menuItem7.MenuItems.Add(this.menuPozavch);
            this.menuItem7.MenuItems.Add(this.menuItem4);
            this.menuItem7.MenuItems.Add(this.menuSelDay);
            this.menuItem7.Text = "Просмотр всех заявок за..";
            this.menuItem7.Popup += new System.EventHandler(this.menuViewRep_Popup);
            // 
            // menuIToDay
            // 
            this.menuIToDay.Text = "Сегодня";
            this.menuIToDay.Click += new System.EventHandler(this.menuIToDay_Click);
            // 
            // menuIVchera
            // 
            this.menuIVchera.Text = "Вчера";
            this.menuIVchera.Click += new System.EventHandler(this.menuIVchera_Click);
            // 
            // menuPozavch
            // 
            this.menuPozavch.Text = "Позавчера";
            this.menuPozavch.Click += new System.EventHandler(this.menuPozavch_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // menuSelDay
            // 
            this.menuSelDay.Text = "Другой день формировать ..";
            this.menuSelDay.Click += new System.EventHandler(this.menuSelDay_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.MenuItems.Add(this.menuIToDaySpis);
            this.menuItem1.MenuItems.Add(this.menuIVcheraSpis);
            this.menuItem1.MenuItems.Add(this.menuPozavchSpis);
            this.menuItem1.MenuItems.Add(this.menuItem14);
            this.menuItem1.MenuItems.Add(this.menuSelDaySpis);
            this.menuItem1.Text = "Список заявок за..";
            this.menuItem1.Popup += new System.EventHandler(this.menuViewRepSpis_Popup);
            // 
            // menuIToDaySpis
            // 
            this.menuIToDaySpis.Text = "Сегодня";
            this.menuIToDaySpis.Click += new System.EventHandler(this.menuIToDay_Click);
            // 
            // menuIVcheraSpis
            // 
            this.menuIVcheraSpis.Text = "Вчера";
            this.menuIVcheraSpis.Click += new System.EventHandler(this.menuIVchera_Click);
            // 
            // menuPozavchSpis
            // 
            this.menuPozavchSpis.Text = "Позавчера";
            this.menuPozavchSpis.Click += new System.EventHandler(this.menuPozavch_Click);
            // 
            // menuItem14
            // 
            this.menuItem14.Text = "-";
            // 
            // menuSelDaySpis
            // 
            this.menuSelDaySpis.Text = "Другой день формировать..";
            this.menuSelDaySpis.Click += new System.EventHandler(this.menuSelDay_Click);
            // 
            // menuPrintZ
            // 
            this.menuPrintZ.Text = "Печать накладной";
            this.menuPrintZ.Click += new System.EventHandler(this.menuPrintZ_Click);
            // 
            // menuOneNakl
            // 
            this.menuOneNakl.Enabled = false;
            this.menuOneNakl.Text = "Просмотр заявки";
            this.menuOneNakl.Click += new System.EventHandler(this.menuOneNaklClick);
            // 
            // menuMoney
            // 
            this.menuMoney.Text = "Внести деньги";
            this.menuMoney.Click += new System.EventHandler(this.menuMoney_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Text = "-";
            // 
            // menuItem11
            // 
            this.menuItem11.Text = "-";
            // 
            // menuOK
            // 
            this.menuOK.Enabled = false;
            this.menuOK.MenuItems.Add(this.menuItem8);
            this.menuOK.MenuItems.Add(this.menuItem12);
            this.menuOK.MenuItems.Add(this.menuItem9);
            this.menuOK.Text = "      ОК     ";
            this.menuOK.Popup += new System.EventHandler(this.menuOK_Popup);
            // 
            // menuItem8
            // 
            this.menuItem8.Text = "Товарный чек (авто)";
            this.menuItem8.Click += new System.EventHandler(this.menuOK_Click);
            // 
            // menuItem12
            // 
            this.menuItem12.Text = "-";
            // 
            // menuItem9
            // 
            this.menuItem9.Text = "Счет-фактура (min)";
            this.menuItem9.Click += new System.EventHandler(this.menuOK_Click);
            // 
            // comboKlient
            // 
            this.comboKlient.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.comboKlient.Location = new System.Drawing.Point(20, 0);
            this.comboKlient.Name = "comboKlient";
            this.comboKlient.Size = new System.Drawing.Size(217, 24);
            this.comboKlient.TabIndex = 0;
            this.comboKlient.SelectedIndexChanged += new System.EventHandler(this.comboKlient_SelectedIndexChanged);
            // 
            // ComboGrTov
            // 
            this.ComboGrTov.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ComboGrTov.BackColor = System.Drawing.Color.PaleGreen;
            this.ComboGrTov.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.ComboGrTov.Location = new System.Drawing.Point(1, 25);
            this.ComboGrTov.Name = "ComboGrTov";
            this.ComboGrTov.Size = new System.Drawing.Size(167, 26);
            this.ComboGrTov.TabIndex = 1;
            this.ComboGrTov.SelectedIndexChanged += new System.EventHandler(this.ComboGrTov_SelectedIndexChanged);
            // 
            // labelDolg
            // 
            this.labelDolg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDolg.BackColor = System.Drawing.Color.White;
            this.labelDolg.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelDolg.Location = new System.Drawing.Point(173, 25);
            this.labelDolg.Name = "labelDolg";
            this.labelDolg.Size = new System.Drawing.Size(64, 22);
            this.labelDolg.Text = "0.00";
            this.labelDolg.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelFullName
            // 
            this.labelFullName.BackColor = System.Drawing.Color.MidnightBlue;
            this.labelFullName.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelFullName.ForeColor = System.Drawing.Color.White;
            this.labelFullName.Location = new System.Drawing.Point(0, 47);
            this.labelFullName.Name = "labelFullName";
            this.labelFullName.Size = new System.Drawing.Size(240, 28);
            this.labelFullName.Text = "полное название товара";
            // 
            // Progress
            // 
            this.Progress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Progress.Location = new System.Drawing.Point(0, 15);
            this.Progress.Maximum = 10;
            this.Progress.Name = "Progress";
            this.Progress.Size = new System.Drawing.Size(240, 9);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.textKlient);
            this.panelTop.Controls.Add(this.butTreeKlient);
            this.panelTop.Controls.Add(this.labelDolg);
            this.panelTop.Controls.Add(this.labelFullName);
            this.panelTop.Controls.Add(this.comboKlient);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(240, 75);
            // 
            // textKlient
            // 
            this.textKlient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textKlient.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textKlient.Location = new System.Drawing.Point(55, 0);
            this.textKlient.MaxLength = 300;
            this.textKlient.Name = "textKlient";
            this.textKlient.ReadOnly = true;
            this.textKlient.Size = new System.Drawing.Size(125, 23);
            this.textKlient.TabIndex = 16;
            this.textKlient.TabStop = false;
            this.textKlient.Text = "клиент";
            this.textKlient.Visible = false;
            this.textKlient.WordWrap = false;
            // 
            // butTreeKlient
            // 
            this.butTreeKlient.Location = new System.Drawing.Point(0, 0);
            this.butTreeKlient.Name = "butTreeKlient";
            this.butTreeKlient.Size = new System.Drawing.Size(20, 20);
            this.butTreeKlient.TabIndex = 14;
            this.butTreeKlient.Text = "+";
            this.butTreeKlient.Visible = false;
            this.butTreeKlient.Click += new System.EventHandler(this.butTreeKlient_Click);
            // 
            // panelStilus
            // 
            this.panelStilus.Controls.Add(this.buttonX);
            this.panelStilus.Controls.Add(this.buttonBackSpace);
            this.panelStilus.Controls.Add(this.button00);
            this.panelStilus.Controls.Add(this.button10);
            this.panelStilus.Controls.Add(this.button9);
            this.panelStilus.Controls.Add(this.button8);
            this.panelStilus.Controls.Add(this.button7);
            this.panelStilus.Controls.Add(this.button6);
            this.panelStilus.Controls.Add(this.button5);
            this.panelStilus.Controls.Add(this.button4);
            this.panelStilus.Controls.Add(this.button3);
            this.panelStilus.Controls.Add(this.button2);
            this.panelStilus.Controls.Add(this.button1);
            this.panelStilus.Controls.Add(this.Progress);
            this.panelStilus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelStilus.Location = new System.Drawing.Point(0, 244);
            this.panelStilus.Name = "panelStilus";
            this.panelStilus.Size = new System.Drawing.Size(240, 24);
            // 
            // buttonX
            // 
            this.buttonX.Location = new System.Drawing.Point(198, 0);
            this.buttonX.Name = "buttonX";
            this.buttonX.Size = new System.Drawing.Size(16, 16);
            this.buttonX.TabIndex = 18;
            this.buttonX.Text = "х";
            this.buttonX.Click += new System.EventHandler(this.bxDelete);
            // 
            // buttonBackSpace
            // 
            this.buttonBackSpace.Location = new System.Drawing.Point(214, 0);
            this.buttonBackSpace.Name = "buttonBackSpace";
            this.buttonBackSpace.Size = new System.Drawing.Size(26, 16);
            this.buttonBackSpace.TabIndex = 16;
            this.buttonBackSpace.Text = "<";
            this.buttonBackSpace.Click += new System.EventHandler(this.buttonBackSpace_Click);
            // 
            // button00
            // 
            this.button00.Location = new System.Drawing.Point(180, 0);
            this.button00.Name = "button00";
            this.button00.Size = new System.Drawing.Size(18, 16);
            this.button00.TabIndex = 15;
            this.button00.Text = ",";
            this.button00.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(162, 0);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(18, 16);
            this.button10.TabIndex = 14;
            this.button10.Text = "0";
            this.button10.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(144, 0);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(18, 16);
            this.button9.TabIndex = 13;
            this.button9.Text = "9";
            this.button9.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(126, 0);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(18, 16);
            this.button8.TabIndex = 12;
            this.button8.Text = "8";
            this.button8.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(108, 0);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(18, 16);
            this.button7.TabIndex = 11;
            this.button7.Text = "7";
            this.button7.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(90, 0);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(18, 16);
            this.button6.TabIndex = 10;
            this.button6.Text = "6";
            this.button6.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(72, 0);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(18, 16);
            this.button5.TabIndex = 9;
            this.button5.Text = "5";
            this.button5.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(54, 0);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(18, 16);
            this.button4.TabIndex = 8;
            this.button4.Text = "4";
            this.button4.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(36, 0);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(18, 16);
            this.button3.TabIndex = 7;
            this.button3.Text = "3";
            this.button3.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(18, 0);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(18, 16);
            this.button2.TabIndex = 6;
            this.button2.Text = "2";
            this.button2.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(18, 16);
            this.button1.TabIndex = 5;
            this.button1.Text = "1";
            this.button1.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // ListTovar
            // 
            this.ListTovar.Columns.Add(this.columnHeader1);
            this.ListTovar.Columns.Add(this.columnHeader2);
            this.ListTovar.Columns.Add(this.columnHeader3);
            this.ListTovar.Columns.Add(this.columnHeader4);
            this.ListTovar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListTovar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.ListTovar.FullRowSelect = true;
            this.ListTovar.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ListTovar.Location = new System.Drawing.Point(0, 75);
            this.ListTovar.Name = "ListTovar";
            this.ListTovar.Size = new System.Drawing.Size(240, 169);
            this.ListTovar.TabIndex = 11;
            this.ListTovar.View = System.Windows.Forms.View.Details;
            this.ListTovar.SelectedIndexChanged += new System.EventHandler(this.listTovar_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Наименование";
            this.columnHeader1.Width = 110;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Ост.";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader2.Width = 36;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Цена";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader3.Width = 39;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Заявка";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader4.Width = 40;
            // 
            // toolBar1
            // 
            this.toolBar1.Buttons.Add(this.toolBarButton1);
            this.toolBar1.Buttons.Add(this.toolBarButton2);
            this.toolBar1.Buttons.Add(this.toolBarButton3);
            this.toolBar1.Buttons.Add(this.toolBarButton4);
            this.toolBar1.Name = "toolBar1";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.ToolTipText = "434";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.ToolTipText = "23424";
            // 
            // timerFTPotpr
            // 
            this.timerFTPotpr.Interval = 600000;
            this.timerFTPotpr.Tick += new System.EventHandler(this.timerFTPotpr_Tick);
            // 
            // serialPortPrint
            // 
            this.serialPortPrint.BaudRate = 57600;
            this.serialPortPrint.PortName = "COM6";
            // 
            // treeKlient
            // 
            this.treeKlient.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.treeKlient.Indent = 23;
            this.treeKlient.Location = new System.Drawing.Point(0, 25);
            this.treeKlient.Name = "treeKlient";
            this.treeKlient.Size = new System.Drawing.Size(162, 191);
            this.treeKlient.TabIndex = 15;
            this.treeKlient.Visible = false;
            this.treeKlient.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeKlient_AfterSelect);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(100, 100);
            // 
            // panelBolt
            // 
            this.panelBolt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBolt.BackColor = System.Drawing.SystemColors.Control;
            this.panelBolt.Controls.Add(this.button23);
            this.panelBolt.Controls.Add(this.button22);
            this.panelBolt.Controls.Add(this.button17);
            this.panelBolt.Controls.Add(this.button18);
            this.panelBolt.Controls.Add(this.button19);
            this.panelBolt.Controls.Add(this.button20);
            this.panelBolt.Controls.Add(this.button21);
            this.panelBolt.Controls.Add(this.button16);
            this.panelBolt.Controls.Add(this.button15);
            this.panelBolt.Controls.Add(this.button14);
            this.panelBolt.Controls.Add(this.button13);
            this.panelBolt.Controls.Add(this.button1Bold);
            this.panelBolt.Location = new System.Drawing.Point(0, 159);
            this.panelBolt.Name = "panelBolt";
            this.panelBolt.Size = new System.Drawing.Size(240, 68);
            // 
            // button23
            // 
            this.button23.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button23.Location = new System.Drawing.Point(210, 34);
            this.button23.Name = "button23";
            this.button23.Size = new System.Drawing.Size(30, 34);
            this.button23.TabIndex = 20;
            this.button23.Text = "<";
            this.button23.Click += new System.EventHandler(this.buttonBackSpace_Click);
            // 
            // button22
            // 
            this.button22.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button22.Location = new System.Drawing.Point(210, 0);
            this.button22.Name = "button22";
            this.button22.Size = new System.Drawing.Size(30, 34);
            this.button22.TabIndex = 19;
            this.button22.Text = "х";
            this.button22.Click += new System.EventHandler(this.bxDelete);
            // 
            // button17
            // 
            this.button17.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button17.Location = new System.Drawing.Point(168, 34);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(42, 34);
            this.button17.TabIndex = 15;
            this.button17.Text = "0";
            this.button17.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // button18
            // 
            this.button18.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button18.Location = new System.Drawing.Point(126, 34);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(42, 34);
            this.button18.TabIndex = 14;
            this.button18.Text = "9";
            this.button18.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // button19
            // 
            this.button19.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button19.Location = new System.Drawing.Point(84, 34);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(42, 34);
            this.button19.TabIndex = 13;
            this.button19.Text = "8";
            this.button19.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // button20
            // 
            this.button20.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button20.Location = new System.Drawing.Point(42, 34);
            this.button20.Name = "button20";
            this.button20.Size = new System.Drawing.Size(42, 34);
            this.button20.TabIndex = 12;
            this.button20.Text = "7";
            this.button20.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // button21
            // 
            this.button21.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button21.Location = new System.Drawing.Point(0, 34);
            this.button21.Name = "button21";
            this.button21.Size = new System.Drawing.Size(42, 34);
            this.button21.TabIndex = 11;
            this.button21.Text = "6";
            this.button21.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // button16
            // 
            this.button16.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button16.Location = new System.Drawing.Point(168, 0);
            this.button16.Name = "button16";
            this.button16.Size = new System.Drawing.Size(42, 34);
            this.button16.TabIndex = 10;
            this.button16.Text = "5";
            this.button16.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // button15
            // 
            this.button15.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button15.Location = new System.Drawing.Point(126, 0);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(42, 34);
            this.button15.TabIndex = 9;
            this.button15.Text = "4";
            this.button15.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // button14
            // 
            this.button14.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button14.Location = new System.Drawing.Point(84, 0);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(42, 34);
            this.button14.TabIndex = 8;
            this.button14.Text = "3";
            this.button14.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // button13
            // 
            this.button13.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button13.Location = new System.Drawing.Point(42, 0);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(42, 34);
            this.button13.TabIndex = 7;
            this.button13.Text = "2";
            this.button13.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // button1Bold
            // 
            this.button1Bold.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button1Bold.Location = new System.Drawing.Point(0, 0);
            this.button1Bold.Name = "button1Bold";
            this.button1Bold.Size = new System.Drawing.Size(42, 34);
            this.button1Bold.TabIndex = 6;
            this.button1Bold.Text = "1";
            this.button1Bold.Click += new System.EventHandler(this.bCalc_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.treeKlient);
            this.Controls.Add(this.ListTovar);
            this.Controls.Add(this.ComboGrTov);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelStilus);
            this.Controls.Add(this.panelBolt);
            this.KeyPreview = true;
            this.Menu = mainMenu1;
            this.Name = "Main";
            this.Text = "L.Soft Mobile";
            this.Load += new System.EventHandler(this.Main_Load);
            this.Resize += new System.EventHandler(this.Main_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Main_KeyDown);
            this.panelTop.ResumeLayout(false);
            this.panelStilus.ResumeLayout(false);
            this.panelBolt.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ComboBox ComboGrTov;
        private System.Windows.Forms.Label labelDolg;
        private System.Windows.Forms.Label labelFullName;
        private System.Windows.Forms.ProgressBar Progress;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelStilus;
        private System.Windows.Forms.ListView ListTovar;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton toolBarButton3;
        private System.Windows.Forms.ToolBarButton toolBarButton4;
        private System.Windows.Forms.MenuItem menuPlus;
        private System.Windows.Forms.MenuItem menuMinus;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuOK;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button00;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button buttonBackSpace;
        private System.Windows.Forms.MenuItem menuDelCurrZaiavka;
        private System.Windows.Forms.MenuItem menuOneNakl;
        private System.Windows.Forms.TextBox textKlient;
        private System.Windows.Forms.Button buttonX;
        private System.Windows.Forms.MenuItem menuNastr;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.MenuItem menuItem10;
        private System.Windows.Forms.MenuItem menuItem12;
        private System.Windows.Forms.MenuItem menuIToDay;
        private System.Windows.Forms.MenuItem menuIVchera;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuSelDay;
        private System.Windows.Forms.MenuItem menuPozavch;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuIToDaySpis;
        private System.Windows.Forms.MenuItem menuIVcheraSpis;
        private System.Windows.Forms.MenuItem menuPozavchSpis;
        private System.Windows.Forms.MenuItem menuItem14;
        private System.Windows.Forms.MenuItem menuSelDaySpis;
        private System.Windows.Forms.Timer timerFTPotpr;
        private System.Windows.Forms.MenuItem menuUpDownLoadFTP;
        private System.Windows.Forms.MenuItem menuDownLoad;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuPrintZ;
        private System.IO.Ports.SerialPort serialPortPrint;
        private System.Windows.Forms.MenuItem menuItem11;
        private System.Windows.Forms.MenuItem menuUpDownLoadFTPZA;
        private System.Windows.Forms.MenuItem menuItemSumma;
        private System.Windows.Forms.MenuItem menuItem13;
        private System.Windows.Forms.MenuItem menuOsnNastr;
        private System.Windows.Forms.Button butTreeKlient;
        private System.Windows.Forms.TreeView treeKlient;
        private System.Windows.Forms.MenuItem menuItem15;
        private System.Windows.Forms.MenuItem menuRepNot;
        private System.Windows.Forms.ComboBox comboKlient;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panelBolt;
        private System.Windows.Forms.Button button1Bold;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.Button button19;
        private System.Windows.Forms.Button button20;
        private System.Windows.Forms.Button button21;
        private System.Windows.Forms.Button button22;
        private System.Windows.Forms.Button button23;
        private System.Windows.Forms.MenuItem menuMoney;
    }
}
