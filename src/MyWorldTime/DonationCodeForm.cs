/*
 * Lays out a small fixed dialog with a labelled text box and an OK button. OK closes the form, and
 * because it is the AcceptButton, pressing Enter in the text box does the same.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyWorldTime
{
    /// <summary>
    /// Takes a donation code. Its menu item is always hidden, and no code is checked here.
    /// </summary>
    public class DonationCodeForm : Form
    {
        private Label lblCode;
        private TextBox txtCode;
        private Button btnOK;

        /// <summary>
        /// Controls are created, placed and wired in code here, and the client size leaves room for
        /// the text row and the button row below it.
        /// </summary>
        public DonationCodeForm()
        {
            this.lblCode = new Label();
            this.txtCode = new TextBox();
            this.btnOK = new Button();

            this.lblCode.Location = new Point(12, 15);
            this.lblCode.Size = new Size(90, 20);
            this.lblCode.Text = "Donation Code:";
            this.txtCode.Location = new Point(105, 12);
            this.txtCode.Size = new Size(167, 21);
            this.btnOK.Location = new Point(197, 42);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.Controls.AddRange(new Control[] { this.lblCode, this.txtCode, this.btnOK });
            this.AcceptButton = this.btnOK;
            this.ClientSize = new Size(284, 77);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            // The dialog is centred on the screen rather than on any owner form.
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Enter Donation Code";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
