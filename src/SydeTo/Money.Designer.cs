namespace SydeTo
{
    partial class Money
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
            this.label1 = new System.Windows.Forms.Label();
            this.labelPokup = new System.Windows.Forms.Label();
            this.butOk = new System.Windows.Forms.Button();
            this.textSumma = new System.Windows.Forms.TextBox();
            this.dateTime = new System.Windows.Forms.DateTimePicker();
            this.butClose = new System.Windows.Forms.Button();
            this.butUrLic = new System.Windows.Forms.Button();
            this.contextMenuUL = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.labelUL = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(140, 16);
            this.label1.Text = "Покупатель:";
            // 
            // labelPokup
            // 
            this.labelPokup.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelPokup.Location = new System.Drawing.Point(3, 18);
            this.labelPokup.Name = "labelPokup";
            this.labelPokup.Size = new System.Drawing.Size(195, 32);
            this.labelPokup.Text = "ООО Покупатель";
            // 
            // butOk
            // 
            this.butOk.Location = new System.Drawing.Point(45, 158);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(108, 31);
            this.butOk.TabIndex = 2;
            this.butOk.Text = "Записать";
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // textSumma
            // 
            this.textSumma.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.textSumma.Location = new System.Drawing.Point(8, 108);
            this.textSumma.MaxLength = 10;
            this.textSumma.Name = "textSumma";
            this.textSumma.Size = new System.Drawing.Size(182, 35);
            this.textSumma.TabIndex = 3;
            this.textSumma.WordWrap = false;
            // 
            // dateTime
            // 
            this.dateTime.CustomFormat = "";
            this.dateTime.Location = new System.Drawing.Point(8, 74);
            this.dateTime.Name = "dateTime";
            this.dateTime.Size = new System.Drawing.Size(137, 26);
            this.dateTime.TabIndex = 4;
            // 
            // butClose
            // 
            this.butClose.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.butClose.Location = new System.Drawing.Point(147, 3);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(45, 26);
            this.butClose.TabIndex = 5;
            this.butClose.Text = "Х";
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // butUrLic
            // 
            this.butUrLic.ContextMenu = this.contextMenuUL;
            this.butUrLic.Location = new System.Drawing.Point(147, 74);
            this.butUrLic.Name = "butUrLic";
            this.butUrLic.Size = new System.Drawing.Size(43, 26);
            this.butUrLic.TabIndex = 8;
            this.butUrLic.Text = "...";
            this.butUrLic.Click += new System.EventHandler(this.butUrLic_Click);
            // 
            // contextMenuUL
            // 
            this.contextMenuUL.MenuItems.Add(this.menuItem1);
            this.contextMenuUL.MenuItems.Add(this.menuItem2);
            this.contextMenuUL.MenuItems.Add(this.menuItem3);
            this.contextMenuUL.Popup += new System.EventHandler(this.contextMenuUL_Popup);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "qeqweqwe";
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "qewqweqwe";
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "2342423";
            // 
            // labelUL
            // 
            this.labelUL.BackColor = System.Drawing.Color.Yellow;
            this.labelUL.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.labelUL.Location = new System.Drawing.Point(8, 55);
            this.labelUL.Name = "labelUL";
            this.labelUL.Size = new System.Drawing.Size(182, 16);
            this.labelUL.Text = "авто";
            this.labelUL.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // Money
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.GreenYellow;
            this.ClientSize = new System.Drawing.Size(198, 201);
            this.Controls.Add(this.labelUL);
            this.Controls.Add(this.butUrLic);
            this.Controls.Add(this.butClose);
            this.Controls.Add(this.dateTime);
            this.Controls.Add(this.textSumma);
            this.Controls.Add(this.butOk);
            this.Controls.Add(this.labelPokup);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(20, 50);
            this.Name = "Money";
            this.Text = "Внести деньги";
            this.Load += new System.EventHandler(this.Money_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
