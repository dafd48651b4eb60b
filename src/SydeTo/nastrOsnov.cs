/*
 * Main settings dialog whose public check boxes and text boxes the opener fills before showing it
 * and reads back afterwards. buttonSave has DialogResult.OK, so clicking it closes a modally shown
 * dialog with OK without a handler of its own.
 */
using System;
using System.Windows.Forms;

namespace SydeTo
{
	public partial class nastrOsnov : System.Windows.Forms.Form
	{
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.CheckBox checkOstContr;
        public System.Windows.Forms.CheckBox checkOst;
        public System.Windows.Forms.TextBox textMenuOK;
        public System.Windows.Forms.CheckBox checkZagrPrice;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox textListFontSize;
        public System.Windows.Forms.TextBox texttreeNastrKl;
        public System.Windows.Forms.CheckBox checkTree;
        public System.Windows.Forms.CheckBox checkNotAutoOtprav;
        public System.Windows.Forms.CheckBox checkBoldButt;
        private System.Windows.Forms.Button buttonSave;
        public System.Windows.Forms.CheckBox checkWin7;

		public nastrOsnov()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
        /// <summary>
        /// CheckBox toggles Checked before raising Click, so this reads the new state and enables
        /// texttreeNastrKl only while checkTree is checked.
        /// </summary>
        private void checkTree_Click(object sender, System.EventArgs e)
        {
            texttreeNastrKl.Enabled = checkTree.Checked;
        }
	}
}
