using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Common.Misc;

namespace MyWorldTime
{
    public class CheckForUpdate
    {
        private Thread _workerThread;

        /// <summary>
        /// A call made while a check is still running is ignored, so only one worker and one set of
        /// dialogs exist at a time.
        /// </summary>
        public void StartCheck()
        {
            // If the worker thread object is not null and alive, then
            // the code didn't belongs here. Just return so the current
            // thread can perform its job.
            if (_workerThread != null && _workerThread.IsAlive)
            {
                return;
            }

            // Start a new worker thread for checking for application update.
            _workerThread = new Thread(Check);
            _workerThread.Start();
        }

        private void Check()
        {
            // Get the current version number.
            AssemblyName an = Assembly.GetExecutingAssembly().GetName();
            string name = an.Name;
            Version currentVersion = an.Version;

            try
            {
                // The XML file contains the current version number, release date and destination URL.
                XmlDocument document = new XmlDocument();
                // Resolvers are cleared and DTDs ignored so the downloaded document cannot pull in
                // external entities or other resources while it is parsed.
                document.XmlResolver = null;
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create("https://updates.example/mwt/app_version.xml", settings))
                {
                    document.Load(reader);
                }

                // SelectSingleNode returns null when an element is missing, so InnerText then
                // throws; that error is caught below and shown like any other failure.
                string updateAppVersion    = document.SelectSingleNode("/app/version").InnerText;
                string updateAppReleaseDt  = document.SelectSingleNode("/app/rel_date").InnerText;
                string updateAppDistUrl    = document.SelectSingleNode("/app/url").InnerText;
                // The version text must have two to four numeric parts: "2.1" parses, while "2" or
                // "2.x" throws and ends in the error dialog.
                Version updateAppVer = new Version(updateAppVersion);

                Uri updateAppDistUri;
                // Only absolute http or https addresses are accepted, so Process.Start below can
                // only hand a web address to the browser, not a local file or program.
                if (!Uri.TryCreate(updateAppDistUrl.Trim(), UriKind.Absolute, out updateAppDistUri) ||
                    (updateAppDistUri.Scheme != Uri.UriSchemeHttp && updateAppDistUri.Scheme != Uri.UriSchemeHttps))
                {
                    throw new FormatException("The download address in the update information is not a valid web address.");
                }

                // The comparison is numeric per part: 1.2 is older than 1.10. An omitted part
                // ranks below zero, so 1.2 also counts as older than 1.2.0.
                bool update = (currentVersion.CompareTo(updateAppVer) < 0);

                // Is there an update to the current application?
                if (update)
                {
                    string msg = string.Format(
                        "A new version {0} of this application is released on {1}. Do you want to download it now?" +
                        "\n\nNOTE: It doesn't install automatically. To install it, you have to unzip the file " +
                        "and run the installation manually after download is completed.",
                        updateAppVersion, updateAppReleaseDt
                    );

                    // Prompt the user.
                    DialogResult result = MessageBox.Show(msg, 
                        "Check for Update",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question
                    );

                    // If user so desires, open the browser so that user can download the module.
                    if (result == DialogResult.Yes)
                    {
                        Process.Start(updateAppDistUri.AbsoluteUri);
                    }
                }

                // Prompt the user an update is NOT available.
                else
                {
                    MessageBox.Show("No update is available because your current application is up-to-date.", 
                        "Check for Update",
                        MessageBoxButtons.OK, MessageBoxIcon.Information
                    );
                }
            }
            catch (Exception e)
            {
                // Network, parse and address errors all end here, and every nested message is
                // shown.
                string msg = Util.GetAllErrorMessages(e);
                    msg += "\nIf the problem persists, please notify the vendor by email to support@vendor.example.";
                MessageBox.Show(msg,
                    "Check for Update Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error
                );
            }
        }
    }
}
