/*
 * Settings form for the operator, e-mail and FTP options, with its input controls public so other
 * code can read or set them; Save closes it with an OK result. The two CheckStateChanged handlers
 * enable or disable each group of fields to match its checkbox, and since they run only on a
 * change, the fields stay enabled until that checkbox changes.
 */
using System;
using System.Windows.Forms;

namespace SydeTo
{
    public partial class nastr : Form
    {
        public nastr()
        {
            InitializeComponent();
        }
        private void buttonPathKl_Click(object sender, EventArgs e)
        {
        
            OpenFileDialog oDial = new OpenFileDialog();

            oDial.ShowDialog();
        }
        public void checkAutoEMail_CheckStateChanged(object sender, EventArgs e)
        {
            // Unchecking greys out the sender account and recipient address with their labels.
            label7.Enabled = checkAutoEMail.Checked;
            textAccountName.Enabled = checkAutoEMail.Checked;
            label6.Enabled = checkAutoEMail.Checked;
            textEMail.Enabled = checkAutoEMail.Checked;
        }

        public void checkAutoFTP_CheckStateChanged(object sender, EventArgs e)
        {
            // The active-mode and compression checkboxes stay enabled either way.
            textFolderDownLoadFTP.Enabled = checkAutoFTP.Checked;
            textFolderUploadFTP.Enabled = checkAutoFTP.Checked;
            textIPServerFTP.Enabled = checkAutoFTP.Checked;
            textPasswordFTP.Enabled = checkAutoFTP.Checked;
            textUserNameFTP.Enabled = checkAutoFTP.Checked;
            label2.Enabled = checkAutoFTP.Checked;
            label8.Enabled = checkAutoFTP.Checked;
            label9.Enabled = checkAutoFTP.Checked;
            label10.Enabled = checkAutoFTP.Checked;
            label11.Enabled = checkAutoFTP.Checked;
       }
    }
}
