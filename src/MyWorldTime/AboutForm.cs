/*
 * Shows a fixed dialog with the program's name, the version of the assembly that holds this form,
 * a button that starts an update check and an OK button that closes the form. The check is handed
 * to a CheckForUpdate object created along with the form, so repeated clicks go to that same
 * object.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace MyWorldTime
{
    /// <summary>
    /// The program's name and version, and the place to check for a newer version.
    /// </summary>
    public class AboutForm : Form
    {
        private CheckForUpdate _checkForUpdate = new CheckForUpdate();
        private Label lblName;
        private Label lblVersion;
        private Button btnCheckForUpdate;
        private Button btnOK;

        public AboutForm()
        {
            this.lblName = new Label();
            this.lblVersion = new Label();
            this.btnCheckForUpdate = new Button();
            this.btnOK = new Button();

            this.lblName.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.lblName.Location = new Point(12, 12);
            this.lblName.Size = new Size(260, 25);
            this.lblName.Text = "My World Time";
            this.lblVersion.Location = new Point(12, 40);
            this.lblVersion.Size = new Size(260, 20);
            // GetExecutingAssembly is the assembly holding this code, and its version prints as
            // four dot-separated parts: major.minor.build.revision.
            this.lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
            this.btnCheckForUpdate.Location = new Point(12, 70);
            this.btnCheckForUpdate.Size = new Size(120, 23);
            this.btnCheckForUpdate.Text = "Check for Update";
            this.btnCheckForUpdate.Click += new EventHandler(this.btnCheckForUpdate_Click);
            this.btnOK.Location = new Point(197, 70);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.Controls.AddRange(new Control[] { this.lblName, this.lblVersion, this.btnCheckForUpdate, this.btnOK });
            // AcceptButton makes the Enter key press OK, which closes the form.
            this.AcceptButton = this.btnOK;
            this.ClientSize = new Size(284, 105);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "About My World Time";
        }

        private void btnCheckForUpdate_Click(object sender, EventArgs e)
        {
            // This only starts the check; what the check does and reports is left to
            // CheckForUpdate.
            _checkForUpdate.StartCheck();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
