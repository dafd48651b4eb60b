namespace SydeTo
{
    partial class nastr
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(nastr));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.textBoxSaveZOtpr = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxKodFile = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkAutoEMail = new System.Windows.Forms.CheckBox();
            this.textUserName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textEMail = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textAccountName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.checkAutoFTP = new System.Windows.Forms.CheckBox();
            this.textIPServerFTP = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textUserNameFTP = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textPasswordFTP = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textFolderUploadFTP = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textFolderDownLoadFTP = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.checkZIP = new System.Windows.Forms.CheckBox();
            this.checkActFTP = new System.Windows.Forms.CheckBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxSaveZOtpr
            // 
            this.textBoxSaveZOtpr.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxSaveZOtpr.Location = new System.Drawing.Point(6, 18);
            this.textBoxSaveZOtpr.Name = "textBoxSaveZOtpr";
            this.textBoxSaveZOtpr.Size = new System.Drawing.Size(214, 23);
            this.textBoxSaveZOtpr.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(6, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(214, 12);
            this.label4.Text = "Рабочая папка";
            // 
            // textBoxKodFile
            // 
            this.textBoxKodFile.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxKodFile.Location = new System.Drawing.Point(191, 40);
            this.textBoxKodFile.Name = "textBoxKodFile";
            this.textBoxKodFile.Size = new System.Drawing.Size(29, 23);
            this.textBoxKodFile.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(158, 42);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(27, 14);
            this.label5.Text = "Код:";
            // 
            // checkAutoEMail
            // 
            this.checkAutoEMail.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.checkAutoEMail.Location = new System.Drawing.Point(6, 65);
            this.checkAutoEMail.Name = "checkAutoEMail";
            this.checkAutoEMail.Size = new System.Drawing.Size(214, 16);
            this.checkAutoEMail.TabIndex = 15;
            this.checkAutoEMail.Text = "Автоматическая отправка e-mail";
            this.checkAutoEMail.CheckStateChanged += new System.EventHandler(this.checkAutoEMail_CheckStateChanged);
            // 
            // textUserName
            // 
            this.textUserName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textUserName.Location = new System.Drawing.Point(64, 40);
            this.textUserName.Name = "textUserName";
            this.textUserName.Size = new System.Drawing.Size(88, 23);
            this.textUserName.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(6, 42);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 14);
            this.label3.Text = "Оператор:";
            // 
            // textEMail
            // 
            this.textEMail.BackColor = System.Drawing.Color.Khaki;
            this.textEMail.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.textEMail.Location = new System.Drawing.Point(121, 111);
            this.textEMail.Name = "textEMail";
            this.textEMail.Size = new System.Drawing.Size(99, 23);
            this.textEMail.TabIndex = 21;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(6, 114);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(107, 14);
            this.label6.Text = "e-mail получателя:";
            // 
            // textAccountName
            // 
            this.textAccountName.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textAccountName.Location = new System.Drawing.Point(121, 89);
            this.textAccountName.Name = "textAccountName";
            this.textAccountName.Size = new System.Drawing.Size(99, 23);
            this.textAccountName.TabIndex = 24;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label7.Location = new System.Drawing.Point(6, 90);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(111, 17);
            this.label7.Text = "Уч. запись отправки:";
            // 
            // checkAutoFTP
            // 
            this.checkAutoFTP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.checkAutoFTP.Location = new System.Drawing.Point(6, 138);
            this.checkAutoFTP.Name = "checkAutoFTP";
            this.checkAutoFTP.Size = new System.Drawing.Size(214, 16);
            this.checkAutoFTP.TabIndex = 31;
            this.checkAutoFTP.Text = "Авто. отправка и прием FTP";
            this.checkAutoFTP.CheckStateChanged += new System.EventHandler(this.checkAutoFTP_CheckStateChanged);
            // 
            // textIPServerFTP
            // 
            this.textIPServerFTP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textIPServerFTP.Location = new System.Drawing.Point(54, 157);
            this.textIPServerFTP.Name = "textIPServerFTP";
            this.textIPServerFTP.Size = new System.Drawing.Size(79, 23);
            this.textIPServerFTP.TabIndex = 33;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(6, 159);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 14);
            this.label2.Text = "Сервер:";
            // 
            // textUserNameFTP
            // 
            this.textUserNameFTP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textUserNameFTP.Location = new System.Drawing.Point(54, 181);
            this.textUserNameFTP.Name = "textUserNameFTP";
            this.textUserNameFTP.Size = new System.Drawing.Size(79, 23);
            this.textUserNameFTP.TabIndex = 36;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label8.Location = new System.Drawing.Point(6, 183);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(47, 14);
            this.label8.Text = "Польз.:";
            // 
            // textPasswordFTP
            // 
            this.textPasswordFTP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textPasswordFTP.Location = new System.Drawing.Point(54, 205);
            this.textPasswordFTP.Name = "textPasswordFTP";
            this.textPasswordFTP.PasswordChar = '*';
            this.textPasswordFTP.Size = new System.Drawing.Size(79, 23);
            this.textPasswordFTP.TabIndex = 39;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label9.Location = new System.Drawing.Point(6, 207);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 14);
            this.label9.Text = "Пароль:";
            // 
            // textFolderUploadFTP
            // 
            this.textFolderUploadFTP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textFolderUploadFTP.Location = new System.Drawing.Point(141, 169);
            this.textFolderUploadFTP.Name = "textFolderUploadFTP";
            this.textFolderUploadFTP.Size = new System.Drawing.Size(79, 23);
            this.textFolderUploadFTP.TabIndex = 50;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.label10.Location = new System.Drawing.Point(141, 156);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(79, 11);
            this.label10.Text = "Отправка (папка)";
            // 
            // textFolderDownLoadFTP
            // 
            this.textFolderDownLoadFTP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textFolderDownLoadFTP.Location = new System.Drawing.Point(141, 205);
            this.textFolderDownLoadFTP.Name = "textFolderDownLoadFTP";
            this.textFolderDownLoadFTP.Size = new System.Drawing.Size(79, 23);
            this.textFolderDownLoadFTP.TabIndex = 53;
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.label11.Location = new System.Drawing.Point(141, 191);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(79, 11);
            this.label11.Text = "Получение (папка)";
            // 
            // checkZIP
            // 
            this.checkZIP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.checkZIP.Location = new System.Drawing.Point(6, 248);
            this.checkZIP.Name = "checkZIP";
            this.checkZIP.Size = new System.Drawing.Size(213, 20);
            this.checkZIP.TabIndex = 65;
            this.checkZIP.Text = "Использовать сжатие данных";
            // 
            // checkActFTP
            // 
            this.checkActFTP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.checkActFTP.Location = new System.Drawing.Point(6, 230);
            this.checkActFTP.Name = "checkActFTP";
            this.checkActFTP.Size = new System.Drawing.Size(213, 20);
            this.checkActFTP.TabIndex = 89;
            this.checkActFTP.Text = "Активный режим FTP";
            // 
            // buttonSave
            // 
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSave.Location = new System.Drawing.Point(128, 478);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(86, 20);
            this.buttonSave.TabIndex = 100;
            this.buttonSave.Text = "Сохранить";
            // 
            // nastr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(0, 100);
            this.ClientSize = new System.Drawing.Size(239, 300);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.checkActFTP);
            this.Controls.Add(this.checkZIP);
            this.Controls.Add(this.textFolderDownLoadFTP);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.textFolderUploadFTP);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.textPasswordFTP);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.textUserNameFTP);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.textIPServerFTP);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.checkAutoFTP);
            this.Controls.Add(this.textAccountName);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textEMail);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textUserName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.checkAutoEMail);
            this.Controls.Add(this.textBoxKodFile);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxSaveZOtpr);
            this.Controls.Add(this.label4);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "nastr";
            this.Text = "Настройка AlraNix Mobile";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox textBoxSaveZOtpr;
        public System.Windows.Forms.TextBox textBoxKodFile;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox textUserName;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox textEMail;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox textAccountName;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.CheckBox checkAutoEMail;
        public System.Windows.Forms.CheckBox checkAutoFTP;
        public System.Windows.Forms.TextBox textIPServerFTP;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox textUserNameFTP;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox textPasswordFTP;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.TextBox textFolderUploadFTP;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.TextBox textFolderDownLoadFTP;
        private System.Windows.Forms.Label label11;
        public System.Windows.Forms.CheckBox checkZIP;
        public System.Windows.Forms.CheckBox checkActFTP;
        private System.Windows.Forms.Button buttonSave;
    }
}
