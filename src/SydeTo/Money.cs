/*
 * Borderless form for entering an amount for a buyer: labelPokup shows the buyer, dateTime is set
 * to the current time on load, and textSumma accepts up to ten characters. Its controls are public
 * so the opener can fill them before showing the form and read them afterwards; the "..." button
 * drops contextMenuUL under the date picker.
 */
using System;
using System.Drawing;
using System.Windows.Forms;



namespace SydeTo
{
	public partial class Money : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label labelPokup;
        private System.Windows.Forms.Button butClose;
        public System.Windows.Forms.TextBox textSumma;
        public System.Windows.Forms.Button butOk;
        public System.Windows.Forms.DateTimePicker dateTime;
        private System.Windows.Forms.Button butUrLic;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        public System.Windows.Forms.ContextMenu contextMenuUL;
        public System.Windows.Forms.Label labelUL;

		public Money()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void butClose_Click(object sender, System.EventArgs e)
        {
            Close();
		}

        /// <summary>
        /// Renaming the button to "ОК" before closing is the only difference from butClose, so
        /// after the form closes butOk.Text shows which button ended it.
        /// </summary>
        private void butOk_Click(object sender, System.EventArgs e)
        {
            butOk.Text = "ОК";
            Close();
        }

        private void Money_Load(object sender, System.EventArgs e)
        {
            dateTime.Value = DateTime.Now;
        }

        private void butUrLic_Click(object sender, System.EventArgs e)
        {
            // The offset (0, 5) is in the date picker's client coordinates, so the menu opens at
            // the picker's left edge, 5 pixels below its top.
            Point p = new Point();

            p.X = 0;
            p.Y = 5;

            contextMenuUL.Show(dateTime, p);
        }

        private void contextMenuUL_Popup(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Acts as a Click handler for contextMenuUL items by copying the chosen item's caption
        /// into labelUL; sender must be a MenuItem or the cast throws.
        /// </summary>
        public void menuUlClick(Object sender, System.EventArgs e)
        {
            labelUL.Text = ((MenuItem)sender).Text;
        }
	}
}
