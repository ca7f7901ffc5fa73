/*
 * Opens each tool from the clock's menu as a user does, and checks what it shows or starts: the
 * expiry notice at startup, the calendar, the zone converter, the unit converter, the stopwatch,
 * the calculator and the About box with its update check. Open resets the settings, shows the main
 * window, invokes a menu handler and disposes the main window. It then returns the single open
 * form of the wanted type, so the tool must stay open after its opener is gone. The calculator
 * test changes PATH, and the update test sets http_proxy and the certificate callback, which its
 * finally block resets.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Common.Forms;
using Xunit;

namespace MyWorldTime.Tests
{
    public class ToolsTests
    {
        /// <summary>
        /// Opens a tool from the clock window's menu, as the user does, and gives it back.
        /// </summary>
        static T Open<T>(string menuHandler) where T : Form
        {
            Ui.FirstRun();
            using (MainForm main = Ui.ShowMainForm())
            {
                Ui.Click(main, menuHandler);
                Ui.Pump(100);
            }
            // Single fails if the handler opened no form of that type or more than one.
            return Application.OpenForms.OfType<T>().Single();
        }

        [Fact]
        public void AnExpiredCopyShowsItsExpiryNoticeAndEnds()
        {
            // The program's entry point is run both with no arguments and with "/world".
            foreach (string[] args in new[] { new string[0], new[] { "/world" } })
            {
                // The entry point is invoked by reflection; closing its notice box lets the call
                // return.
                var shown = Ui.Dialogs(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { args }), 1);
                Assert.Equal("Expiration Notice", shown.Single()[0]);
                Assert.Contains("has expired", shown.Single()[1]);
                // After the notice the program ends without leaving any window open.
                Assert.Empty(Application.OpenForms.Cast<Form>());
            }
        }

        [Fact]
        public void CalendarOpensOnToday()
        {
            using (CalendarForm form = Open<CalendarForm>("mnuToolsCalendar_Click"))
            {
                // The calendar's selection starts on today's date.
                Assert.Equal(DateTime.Today, Ui.Get<MonthCalendar>(form, "calendar").SelectionStart);
            }
        }

        [Fact]
        public void WorldTimeShowsATimeOfOneZoneInAnother()
        {
            using (WorldTimeForm form = Open<WorldTimeForm>("mnuToolsWorldTime_Click"))
            {
                ComboBox from = Ui.Get<ComboBox>(form, "cmbFrom");
                ComboBox to = Ui.Get<ComboBox>(form, "cmbTo");
                from.SelectedItem = TimeZoneInfo.FindSystemTimeZoneById("Asia/Tokyo");
                to.SelectedItem = TimeZoneInfo.FindSystemTimeZoneById("America/New_York");
                Ui.Get<DateTimePicker>(form, "dtpTime").Value = new DateTime(2024, 7, 1, 9, 0, 0);
                // Tokyo is nine hours ahead of UTC and New York four behind in summer, 13 hours
                // apart, so 09:00 in Tokyo is 20:00 on the day before in New York.
                Assert.Equal("2024-06-30 20:00", Ui.Get<Label>(form, "lblResult").Text);

                // In January New York is an hour further behind.
                Ui.Get<DateTimePicker>(form, "dtpTime").Value = new DateTime(2024, 1, 1, 9, 0, 0);
                // In winter the 13 hours become 14, so 09:00 in Tokyo gives 19:00 on the day
                // before.
                Assert.Equal("2023-12-31 19:00", Ui.Get<Label>(form, "lblResult").Text);
            }
        }

        [Fact]
        public void UnitConversionConvertsWithinAKindAndIgnoresTextThatIsNoNumber()
        {
            using (UnitConversionForm form = Open<UnitConversionForm>("mnuToolsUnit_Click"))
            {
                ComboBox kind = Ui.Get<ComboBox>(form, "cmbKind");
                ComboBox from = Ui.Get<ComboBox>(form, "cmbFrom");
                ComboBox to = Ui.Get<ComboBox>(form, "cmbTo");
                TextBox value = Ui.Get<TextBox>(form, "txtValue");
                Label result = Ui.Get<Label>(form, "lblResult");

                kind.SelectedItem = "Length";
                from.SelectedIndex = from.FindStringExact("Mile");
                to.SelectedIndex = to.FindStringExact("Kilometer");
                value.Text = "2";
                // 2 miles at 1.609344 kilometers each is 3.218688 kilometers.
                Assert.Equal("3.218688", result.Text);

                // Choosing a kind refills both unit lists with that kind's units.
                kind.SelectedItem = "Temperature";
                Assert.Equal(new[] { "Celsius", "Fahrenheit", "Kelvin" }, from.Items.Cast<object>().Select(u => u.ToString()));
                value.Text = "100";
                // The expected 212 shows the pair is Celsius to Fahrenheit after the switch: 100 ×
                // 9 / 5 + 32 = 212.
                Assert.Equal("212", result.Text);
                to.SelectedIndex = to.FindStringExact("Kelvin");
                from.SelectedIndex = from.FindStringExact("Fahrenheit");
                value.Text = "-40";
                // -40 °F equals -40 °C, and adding 273.15 gives 233.15 K.
                Assert.Equal("233.15", result.Text);

                value.Text = "warm";
                // Text that is not a number clears the result instead of showing one.
                Assert.Equal("", result.Text);
            }
        }

        [Fact]
        public void StopWatchStartsStopsAndResets()
        {
            using (StopWatchForm form = Open<StopWatchForm>("mnuStopWatch_Click"))
            {
                Label elapsed = Ui.Get<Label>(form, "lblElapsed");
                Button startStop = Ui.Get<Button>(form, "btnStartStop");
                // The display reads hours:minutes:seconds.tenths.
                Assert.Equal("00:00:00.0", elapsed.Text);
                startStop.PerformClick();
                Assert.Equal("Stop", startStop.Text);
                // The test waits 450 ms, and any tenth from 4 to 9 is accepted, which allows for
                // lag in the timer and the pump.
                Ui.Pump(450);
                startStop.PerformClick();
                string stopped = elapsed.Text;
                Assert.Matches(@"^00:00:00\.[4-9]$", stopped);
                Ui.Pump(300);
                // Once stopped, the display no longer changes while messages are pumped.
                Assert.Equal(stopped, elapsed.Text);

                Ui.Get<Button>(form, "btnReset").PerformClick();
                Assert.Equal("00:00:00.0", elapsed.Text);
                // Reset zeroes the display and returns the button to Start.
                Assert.Equal("Start", startStop.Text);
            }
        }

        [Fact]
        public void CalculatorStartsTheCalculator()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the test output folder until it finds a stubs folder holding calc.exe;
            // such a folder must exist above it.
            while (!File.Exists(Path.Combine(dir, "stubs", "calc.exe")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            // Puts stubs first on PATH, joined with ':' as on Unix, so the calculator the menu
            // starts is found there.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(dir, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH"));
            // Mono names a process by its command, here /usr/bin/xcalc.
            Func<Process> findCalc = () => Process.GetProcesses().FirstOrDefault(p => p.ProcessName.EndsWith("xcalc"));
            // Kills any leftover calculator processes, so the search below can only find the one
            // this test starts.
            for (Process old = findCalc(); old != null; old = findCalc())
            {
                old.Kill();
                old.WaitForExit();
            }

            Ui.FirstRun();
            using (MainForm main = Ui.ShowMainForm())
            {
                Ui.Click(main, "mnuToolsCalculator_Click");
            }
            Process calc = null;
            // Polls up to 50 times at 100 ms each, giving the process about five seconds to
            // appear.
            for (int i = 0; i < 50 && calc == null; i++)
            {
                Ui.Pump(100);
                calc = findCalc();
            }
            Assert.NotNull(calc);
            calc.Kill();
        }

        [Fact]
        public void AboutShowsNameAndVersionAndChecksForAnUpdate()
        {
            // This file is what the update server answers with; each check below rewrites or
            // deletes it.
            string file = Path.GetTempFileName();
            X509Certificate2 certificate = UpdateCertificate();
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
            TcpListener server = UpdateServer.Program.Start(0, file, certificate);
            // The app's web requests go through this proxy, so the update check reaches the local
            // server.
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((System.Net.IPEndPoint)server.LocalEndpoint).Port);
            // The update server's own certificate is trusted here, as a user trusts it by adding it
            // to Mono's store.
            ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, errors) =>
                errors == SslPolicyErrors.None || new X509Certificate2(cert).Thumbprint == certificate.Thumbprint;
            try
            {
                using (AboutForm about = Open<AboutForm>("mnuAbout_Click"))
                {
                    Assert.Equal("My World Time", Ui.Get<Label>(about, "lblName").Text);
                    // The version shown comes from the program's assembly.
                    Assert.Equal("Version 1.0.0.0", Ui.Get<Label>(about, "lblVersion").Text);

                    // Writes the given reply, or deletes the file when it is null, clicks the
                    // check button, and returns the caption and text of the one box shown.
                    Func<string, string[]> check = xml =>
                    {
                        if (xml == null)
                            File.Delete(file);
                        else
                            File.WriteAllText(file, xml);
                        return Ui.Dialogs(() => Ui.Click(about, "btnCheckForUpdate_Click"), 1).Single();
                    };
                    // A newer version in the reply is announced together with its release date.
                    string[] shown = check("<app><version>1.2</version><rel_date>2011-02-01</rel_date><url>https://updates.example/mwt/mwt12.zip</url></app>");
                    Assert.Equal("Check for Update", shown[0]);
                    Assert.StartsWith("A new version 1.2 of this application is released on 2011-02-01.", shown[1]);

                    // A reply with the running version reports that no update is available.
                    shown = check("<app><version>1.0.0.0</version><rel_date>2010-10-30</rel_date><url>https://updates.example/mwt/mwt.zip</url></app>");
                    Assert.Equal("No update is available because your current application is up-to-date.", shown[1]);

                    // A single-part version string leads to the error box instead of an update
                    // notice.
                    shown = check("<app><version>2</version><rel_date>2011-02-01</rel_date><url>https://updates.example/mwt/mwt2.zip</url></app>");
                    Assert.Equal("Check for Update Error", shown[0]);

                    // With the file gone, the server answers 404, and that code appears in the
                    // error text.
                    shown = check(null);
                    Assert.Equal("Check for Update Error", shown[0]);
                    Assert.Contains("404", shown[1]);
                }
            }
            finally
            {
                // Undoes the process-wide proxy and certificate settings even when an assert
                // fails, so later tests are not affected.
                server.Stop();
                Environment.SetEnvironmentVariable("http_proxy", null);
                ServicePointManager.ServerCertificateValidationCallback = null;
            }
        }

        /// <summary>
        /// The update server's certificate for updates.example, made once with openssl.
        /// </summary>
        static X509Certificate2 UpdateCertificate()
        {
            // Cached in the temp folder; after the first run the saved pfx is reused and openssl
            // is not called again.
            string dir = Path.Combine(Path.GetTempPath(), "mwt-update");
            string pem = Path.Combine(dir, "updates.example.pem");
            string pfx = Path.Combine(dir, "updates.example.pfx");
            if (!File.Exists(pfx))
            {
                Directory.CreateDirectory(dir);
                foreach (string command in new[]
                {
                    "openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=updates.example -addext subjectAltName=DNS:updates.example -keyout " + pem + ".key -out " + pem,
                    "openssl pkcs12 -export -in " + pem + " -inkey " + pem + ".key -out " + pfx + " -passout pass: -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1",
                })
                {
                    // Each command is split at its first space into the program and its argument
                    // string.
                    int space = command.IndexOf(' ');
                    // Waits for each command to finish, because the export needs the key and
                    // certificate the first one writes.
                    Process.Start(command.Substring(0, space), command.Substring(space + 1)).WaitForExit();
                }
            }
            // The empty password matches the "-passout pass:" given at export.
            return new X509Certificate2(pfx, "");
        }
    }
}
