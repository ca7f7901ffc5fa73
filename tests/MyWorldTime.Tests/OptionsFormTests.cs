/*
 * Exercises the options dialog of the clock through its private controls and handlers, which the
 * Ui helpers reach by reflection. Each test resets the registry and settings with Ui.FirstRun,
 * shows the main window, and opens the dialog over it with ShowOptions. Values are then typed into
 * controls and the OK, Apply or Cancel handlers are invoked directly. Results are checked in
 * Settings.Instance, on the main window, or in the message boxes that Ui.Dialogs captures and
 * closes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common.Ctrl;
using Common.Forms;
using MyWorldTime.Options;
using Xunit;

namespace MyWorldTime.Tests
{
    public class OptionsFormTests
    {
        /// <summary>
        /// Shows the dialog owned by the main window, then pumps messages for 100 ms so its load
        /// code fills the controls from the settings before a test reads them.
        /// </summary>
        static OptionsForm ShowOptions(MainForm main)
        {
            OptionsForm options = new OptionsForm(main);
            options.Show(main);
            Ui.Pump(100);
            return options;
        }

        /// <summary>
        /// Reads a private control field by name; if the name has no matching field, GetField
        /// returns null and the test fails with an exception rather than a false assertion.
        /// </summary>
        static T Control<T>(OptionsForm options, string name)
        {
            return Ui.Get<T>(options, name);
        }

        [Fact]
        public void TimeTabAddsEditsMovesAndDeletesTimesAndOkAppliesThem()
        {
            // A first run leaves only the default Local Time entry in the list, which the counts,
            // indexes and order asserted below depend on.
            Ui.FirstRun();
            using (MainForm main = Ui.ShowMainForm())
            {
                // Kept to show later that the main window grew once the new time with its larger
                // font is applied.
                int width = main.Width;
                OptionsForm options = ShowOptions(main);
                XListView list = Control<XListView>(options, "lvwTime");
                // Adding appends the new entry after Local Time and selects it, so every edit
                // below lands on item 1.
                Ui.Click(options, "btnAddTime_Click");
                Ui.Pump(100);
                Assert.Equal(2, list.Items.Count);
                Assert.True(list.Items[1].Selected);
                list.Items[1].Text = "Tokyo";
                list.Items[1].Checked = true;

                XComboBox zone = Control<XComboBox>(options, "cmbTimeZone");
                TimeZoneInfo tokyo = TimeZoneInfo.FindSystemTimeZoneById("Asia/Tokyo");
                // The zone combo lists each zone as its display name, " - " and its id, so the
                // exact entry is built the same way here.
                zone.SelectedIndex = zone.FindStringExact(tokyo.DisplayName + " - " + tokyo.Id);
                Control<IntTextBox>(options, "txtAdjust").Value = 30;
                Control<ColorComboBox>(options, "txtTimeColor").Color = Color.Yellow;
                Control<FontComboBox>(options, "txtTimeFont").Font = new Font(FontFamily.GenericSerif, 20);
                Control<ComboBox>(options, "cmbTimeFormat").SelectedItem = "HH:mm";
                Control<ComboBox>(options, "cmbDateFormat").SelectedItem = "yyyy-MM-dd";
                Control<ColorComboBox>(options, "cmbBackColorSecond").Color = Color.Maroon;
                Control<ComboBox>(options, "cmbGradientDirection").SelectedIndex = 2;
                // Moving the selected Tokyo entry up puts it ahead of Local Time, which is the
                // order the settings must hold after OK.
                Ui.Click(options, "btnTimeUp_Click");
                // OK validates, stores the list in the settings and closes the dialog, which
                // disposes it.
                Ui.Click(options, "btnOK_Click");
                Assert.True(options.IsDisposed);

                Assert.Equal(new[] { "Tokyo", "Local Time" }, Settings.Instance.TimeList.TimeList.Select(t => t.Name));
                TimeSettings ts = Settings.Instance.TimeList.TimeList[0];
                Assert.Equal("Asia/Tokyo", ts.TimeZoneId);
                Assert.Equal(30, ts.TimeZoneAdjust);
                Assert.Equal(Color.Yellow, ts.TimeColor);
                Assert.Equal(20, ts.TimeFont.SizeInPoints);
                Assert.Equal("HH:mm", ts.TimeFormat);
                Assert.Equal("yyyy-MM-dd", ts.DateFormat);
                Assert.Equal(Color.Maroon, ts.BackColorSecond);
                Assert.Equal(2, ts.BackColorGradient);
                // Worked case: if Tokyo is at 14:05, the 30-minute adjustment gives 14:35 in the
                // HH:mm format, and the short text must contain that string.
                Assert.Contains(TimeZoneInfo.ConvertTime(DateTime.Now, tokyo).AddMinutes(30).ToString("HH:mm"), Settings.Instance.TimeList.GetShortText());
                Ui.Pump(600);
                // Pumping lets the main window lay out again; it must now be wider, since it has a
                // second time in a 20-point font.
                Assert.True(main.Width > width);

                // Deleting the selected time leaves the other, and nothing selected to move.
                options = ShowOptions(main);
                Ui.Click(options, "btnDelTime_Click");
                // With nothing selected, both move handlers must return without error, and the
                // single remaining entry shows the list is unchanged.
                Ui.Click(options, "btnTimeUp_Click");
                Ui.Click(options, "btnTimeDown_Click");
                Ui.Click(options, "btnOK_Click");
                Assert.Equal("Local Time", Assert.Single(Settings.Instance.TimeList.TimeList).Name);
            }
        }

        [Fact]
        public void AnEmptyOrUncheckedListShowsItsMessageAndKeepsTheDialogOpen()
        {
            Ui.FirstRun();
            using (MainForm main = Ui.ShowMainForm())
            {
                OptionsForm options = ShowOptions(main);
                XListView list = Control<XListView>(options, "lvwTime");
                // Unchecking the only entry leaves a list in which nothing would be displayed.
                list.Items[0].Checked = false;
                // The handler blocks in its message box until Ui.Dialogs closes it; element 1 of
                // each captured pair is the box's text.
                var shown = Ui.Dialogs(() => Ui.Click(options, "btnOK_Click"), 1);
                Assert.Equal("At least one time must be checked for display.", shown.Single()[1]);
                Assert.False(options.IsDisposed);

                // Deleting the only entry empties the list, so Apply now fails the other check
                // with its own message.
                Ui.Click(options, "btnDelTime_Click");
                shown = Ui.Dialogs(() => Ui.Click(options, "btnApply_Click"), 1);
                Assert.Equal("At least one time must be specified for display.", shown.Single()[1]);
                Assert.False(options.IsDisposed);

                // Cancel closes the dialog without running either check.
                Ui.Click(options, "btnCancel_Click");
                Assert.True(options.IsDisposed);
            }
        }

        [Fact]
        public void AudibleAndVisualTabsShowAndApplyTheirSettings()
        {
            Ui.FirstRun();
            using (MainForm main = Ui.ShowMainForm())
            {
                // Set before the dialog opens, so the next assert proves the dialog loads its
                // fields from the settings.
                Settings.Instance.Audible.PlayMinuteEvery = 20;
                OptionsForm options = ShowOptions(main);
                Assert.Equal(20, Control<IntTextBox>(options, "txtPlayMinuteEvery").Value);
                // This is the speak-hour text a first run starts with.
                Assert.Equal("Time now is [hour] o'clock", Control<TextBox>(options, "txtSpeakHour").Text);

                Control<CheckBox>(options, "chkAlwaysOnTop").Checked = false;
                Control<CheckBox>(options, "chkAutoHide").Checked = true;
                // Checking auto-hide enables the group that holds its settings.
                Assert.True(Control<GroupBox>(options, "pnlAutoHide").Enabled);
                Control<IntTextBox>(options, "txtBorderPixel").Value = 9;
                Control<ColorComboBox>(options, "cmbBorderColor").Color = Color.Red;
                Control<ComboBox>(options, "cmbToggle").SelectedIndex = 0;
                Control<CheckBox>(options, "chkPlaySoundOnHour").Checked = true;
                Control<TextBox>(options, "txtSoundHour").Text = "/tmp/chime.wav";
                Control<ComboBox>(options, "cmbPlayHourTimes").SelectedIndex = 3;
                Control<IntTextBox>(options, "txtPlayMinuteEvery").Value = 5;
                Control<TextBox>(options, "txtSpeakMinute").Text = "[minute] past [hour]";
                Control<ComboBox>(options, "cmbStopPlaying").SelectedIndex = 1;
                // Apply stores the settings but keeps the dialog open, unlike OK.
                Ui.Click(options, "btnApply_Click");
                Assert.False(options.IsDisposed);

                VisualSettings visual = Settings.Instance.Visual;
                Assert.False(visual.AlwaysOnTop);
                // Applying also acts on the main window itself, not only on the stored settings.
                Assert.False(main.TopMost);
                Assert.True(visual.AutoHide);
                Assert.Equal(9, visual.BorderPixel);
                Assert.Equal(Color.Red, visual.BorderColor);
                Assert.Equal(0, visual.ToggleVisibleOnMouseClick);
                AudibleSettings audible = Settings.Instance.Audible;
                Assert.True(audible.PlaySoundHour);
                Assert.Equal("/tmp/chime.wav", audible.PlayHourSound);
                Assert.Equal(3, audible.PlayHourTimes);
                Assert.Equal(5, audible.PlayMinuteEvery);
                // The [hour] and [minute] markers are stored as format placeholders {0} and {1}.
                Assert.Equal("{1} past {0}", audible.GetSpeakMinuteText());
                Assert.Equal(1, audible.StopPlayingIndex);
                options.Close();
            }
        }

        [Fact]
        public void BrowseAndTestButtonsPickPlayAndSpeak()
        {
            Ui.FirstRun();
            using (MainForm main = Ui.ShowMainForm())
            {
                OptionsForm options = ShowOptions(main);
                // A silent wave of 200 ms; the play report must carry that same length.
                string wave = Ui.Wave(200);
                // The test button stays disabled while no sound file is named, and is enabled once
                // the text box holds one.
                Assert.False(Control<Button>(options, "btnSoundHourTest").Enabled);
                Control<TextBox>(options, "txtSoundHour").Text = wave;
                Assert.True(Control<Button>(options, "btnSoundHourTest").Enabled);
                // The captured native stderr holds the play report, naming the file, its length
                // and that it plays asynchronously.
                string played = Ui.Stderr(() => Ui.Click(options, "btnSoundHourTest_Click"));
                Assert.Contains("PlaySound: " + wave + ", 200 ms, async", played);

                // Speech puts a script first on PATH that records the spoken text, and returns a
                // reader that waits for it.
                Func<string> spoken = Ui.Speech();
                Ui.Click(options, "btnTestSpeakHour_Click");
                // [hour] becomes the current hour, so at 14 the text spoken is "Time now is 14
                // o'clock".
                Assert.Equal("Time now is " + DateTime.Now.Hour + " o'clock", spoken());
                spoken = Ui.Speech();
                // Braces the user types must come out literally even though placeholders are
                // stored in format form; at hour 9 this speaks "{9}".
                Control<TextBox>(options, "txtSpeakHour").Text = "{[hour]}";
                Ui.Click(options, "btnTestSpeakHour_Click");
                Assert.Equal("{" + DateTime.Now.Hour + "}", spoken());

                // Browse opens a file dialog; cancelled, it keeps the file named.
                var shown = Ui.Dialogs(() => Ui.Click(options, "btnSoundHourBrowse_Click"), 1);
                // Element 0 is the caption of the file dialog.
                Assert.Equal("Select a file", shown.Single()[0]);
                Assert.Equal(wave, Control<TextBox>(options, "txtSoundHour").Text);
                options.Close();
            }
        }

        [Fact]
        public void FormatLinksAndHelpButtonsShowTheirPopupBelowThem()
        {
            Ui.FirstRun();
            using (MainForm main = Ui.ShowMainForm())
            {
                OptionsForm options = ShowOptions(main);
                // Two format links and two help buttons, each expected to open one popup.
                foreach (string name in new[] { "lnkDateFormat", "lnkTimeFormat", "btnSpeakHourHelp", "btnSpeakMinuteHelp" })
                {
                    Control control = Control<Control>(options, name);
                    // Link handlers end in _LinkClicked and button handlers in _Click; both are
                    // called with a null sender and null arguments.
                    Ui.Call(options, name + (name.StartsWith("lnk") ? "_LinkClicked" : "_Click"), null, null);
                    Ui.Pump(100);
                    // Single requires exactly one popup to be open, so each popup is closed before
                    // the next one is opened.
                    PopupForm popup = Application.OpenForms.OfType<PopupForm>().Single();
                    // The popup must sit at the bottom-left corner of its control, given in screen
                    // coordinates.
                    Assert.Equal(control.PointToScreen(new Point(0, control.Height)), popup.Location);
                    popup.Close();
                }
                options.Close();
            }
        }
    }
}
