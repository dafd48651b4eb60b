namespace SydeTo
{
    partial class nastrOsnov
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(nastrOsnov));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.checkTree = new System.Windows.Forms.CheckBox();
            this.texttreeNastrKl = new System.Windows.Forms.TextBox();
            this.textMenuOK = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkOstContr = new System.Windows.Forms.CheckBox();
            this.checkOst = new System.Windows.Forms.CheckBox();
            this.checkZagrPrice = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textListFontSize = new System.Windows.Forms.TextBox();
            this.checkNotAutoOtprav = new System.Windows.Forms.CheckBox();
            this.checkBoldButt = new System.Windows.Forms.CheckBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.checkWin7 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkTree
            // 
            this.checkTree.Location = new System.Drawing.Point(3, 3);
            this.checkTree.Name = "checkTree";
            this.checkTree.Size = new System.Drawing.Size(224, 20);
            this.checkTree.TabIndex = 0;
            this.checkTree.Text = "Исполь. древ. список клиентов";
            this.checkTree.Click += new System.EventHandler(this.checkTree_Click);
            // 
            // texttreeNastrKl
            // 
            this.texttreeNastrKl.Location = new System.Drawing.Point(3, 25);
            this.texttreeNastrKl.Name = "texttreeNastrKl";
            this.texttreeNastrKl.Size = new System.Drawing.Size(224, 21);
            this.texttreeNastrKl.TabIndex = 1;
            // 
            // textMenuOK
            // 
            this.textMenuOK.Location = new System.Drawing.Point(3, 82);
            this.textMenuOK.Name = "textMenuOK";
            this.textMenuOK.Size = new System.Drawing.Size(224, 21);
            this.textMenuOK.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(203, 15);
            this.label1.Text = "Отображать пункты меню \"ОК\"";
            // 
            // checkOstContr
            // 
            this.checkOstContr.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkOstContr.Location = new System.Drawing.Point(3, 109);
            this.checkOstContr.Name = "checkOstContr";
            this.checkOstContr.Size = new System.Drawing.Size(224, 20);
            this.checkOstContr.TabIndex = 17;
            this.checkOstContr.Text = "Обновлять остатки в КПК локально";
            // 
            // checkOst
            // 
            this.checkOst.Checked = true;
            this.checkOst.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkOst.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkOst.Location = new System.Drawing.Point(3, 135);
            this.checkOst.Name = "checkOst";
            this.checkOst.Size = new System.Drawing.Size(224, 20);
            this.checkOst.TabIndex = 78;
            this.checkOst.Text = "Нельзя работать без остатка";
            // 
            // checkZagrPrice
            // 
            this.checkZagrPrice.Checked = true;
            this.checkZagrPrice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkZagrPrice.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkZagrPrice.Location = new System.Drawing.Point(3, 159);
            this.checkZagrPrice.Name = "checkZagrPrice";
            this.checkZagrPrice.Size = new System.Drawing.Size(224, 20);
            this.checkZagrPrice.TabIndex = 80;
            this.checkZagrPrice.Text = "Не загружать прайс при смене кл-та";
            this.checkZagrPrice.Visible = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 184);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(172, 15);
            this.label2.Text = "Щрифт просмотра товаров";
            // 
            // textListFontSize
            // 
            this.textListFontSize.Location = new System.Drawing.Point(170, 184);
            this.textListFontSize.Name = "textListFontSize";
            this.textListFontSize.Size = new System.Drawing.Size(27, 21);
            this.textListFontSize.TabIndex = 83;
            this.textListFontSize.Text = "8";
            // 
            // checkNotAutoOtprav
            // 
            this.checkNotAutoOtprav.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkNotAutoOtprav.Location = new System.Drawing.Point(3, 211);
            this.checkNotAutoOtprav.Name = "checkNotAutoOtprav";
            this.checkNotAutoOtprav.Size = new System.Drawing.Size(224, 20);
            this.checkNotAutoOtprav.TabIndex = 86;
            this.checkNotAutoOtprav.Text = "Не отправлять заявки сразу";
            // 
            // checkBoldButt
            // 
            this.checkBoldButt.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkBoldButt.Location = new System.Drawing.Point(3, 237);
            this.checkBoldButt.Name = "checkBoldButt";
            this.checkBoldButt.Size = new System.Drawing.Size(194, 20);
            this.checkBoldButt.TabIndex = 89;
            this.checkBoldButt.Text = "Большие кнопки";
            // 
            // buttonSave
            // 
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSave.Location = new System.Drawing.Point(128, 450);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(86, 20);
            this.buttonSave.TabIndex = 92;
            this.buttonSave.Text = "Сохранить";
            // 
            // checkWin7
            // 
            this.checkWin7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.checkWin7.Location = new System.Drawing.Point(3, 263);
            this.checkWin7.Name = "checkWin7";
            this.checkWin7.Size = new System.Drawing.Size(194, 20);
            this.checkWin7.TabIndex = 93;
            this.checkWin7.Text = "Работа в Windows 7";
            // 
            // nastrOsnov
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(0, 300);
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.checkWin7);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.checkBoldButt);
            this.Controls.Add(this.checkNotAutoOtprav);
            this.Controls.Add(this.textListFontSize);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.checkZagrPrice);
            this.Controls.Add(this.checkOst);
            this.Controls.Add(this.checkOstContr);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textMenuOK);
            this.Controls.Add(this.texttreeNastrKl);
            this.Controls.Add(this.checkTree);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "nastrOsnov";
            this.Text = "Основные настройки";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
