/*
 * Drives MainForm end to end through the shared Settings.Instance. Each test calls Ui.FirstRun,
 * opens the window with Ui.ShowMainForm, changes settings or the time list directly, then calls
 * private handlers by name and pumps the message loop so timers and painting run. Checks on chimes
 * and auto hide wrap their start in Ui.AtNextMinute. Text results are read through GetShortText,
 * whose lines join name, date and time with two spaces, one line per visible entry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Common.Misc;
using MyWorldTime.Options;
using Xunit;

namespace MyWorldTime.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// The list the form draws from; tests edit it in place and expect the running window to
        /// pick up the change.
        /// </summary>
        static TimeSettingsList TimeList
        {
            get { return Settings.Instance.TimeList; }
        }

        [Fact]
        public void ClockWindowShowsTheVisibleTimesRefreshedAndSizedToFit()
        {
            Ui.FirstRun();
            using (MainForm form = Ui.ShowMainForm())
            {
                // After the first run the list holds exactly one entry, named "Local Time" and in
                // the local zone.
                TimeSettings local = Assert.Single(TimeList.TimeList);
                Assert.Equal("Local Time", local.Name);
                Assert.Equal(TimeZoneInfo.Local.Id, local.TimeZoneId);
                Size one = form.Size;
                using (Graphics g = form.CreateGraphics())
                {
                    // The window is sized to exactly what the visible columns need.
                    Assert.Equal(TimeList.GetRequiredSize(g), one);
                }

                int paints = 0;
                form.Paint += (s, e) => paints++;
                // Added while the window is open; within 1.2 seconds it is expected to repaint at
                // least twice and grow wider for the new column.
                TimeSettings tokyo = TimeList.Add();
                tokyo.Name = "Tokyo";
                tokyo.TimeZoneId = "Asia/Tokyo";
                // Both gradient colours are red, so the whole Tokyo column is solid red.
                tokyo.BackColorFirst = tokyo.BackColorSecond = Color.Red;
                Ui.Pump(1200);
                Assert.True(paints >= 2);
                Assert.True(form.Width > one.Width);

                // Each column is painted on its own back colour, with its time in it.
                using (Bitmap bitmap = new Bitmap(form.Width, form.Height))
                {
                    form.DrawToBitmap(bitmap, new Rectangle(Point.Empty, form.Size));
                    // Columns go left to right in list order, so a pixel near the right edge falls
                    // in Tokyo's column and one near the left in the blue-gradient local column.
                    Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(form.Width - 2, 1).ToArgb());
                    Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
                }
                // Only hours and minutes are compared, so the seconds ticking between the two
                // reads don't matter.
                string tokyoTime = TimeZoneInfo.ConvertTime(DateTime.Now, TimeZoneInfo.FindSystemTimeZoneById("Asia/Tokyo")).ToString("hh:mm");
                Assert.Contains("Tokyo  " + tokyo.Now.ToString("MMM d ddd") + "  " + tokyoTime, TimeList.GetShortText());
            }
        }

        [Fact]
        public void DatesLikeTheFirstAreLeftOutOrLoseTheirDayOfWeekAsSet()
        {
            Ui.FirstRun();
            // AddDefault adds only to an empty list, so entry 0 is "Local Time" whether or not the
            // first run already made it.
            TimeList.AddDefault();
            TimeSettings left = TimeList.Add();
            left.Name = "Left";
            // Same date as the first entry and ShowDateFirstOnly set, so no date is shown in this
            // line.
            left.ShowDateFirstOnly = true;
            TimeSettings noDay = TimeList.Add();
            noDay.Name = "NoDay";
            // Same date and HideDayIfSame set, so "ddd" is stripped and "MMM d" remains.
            noDay.HideDayIfSame = true;
            TimeSettings tomorrow = TimeList.Add();
            tomorrow.Name = "Tomorrow";
            // One day ahead, so its date differs from the first and neither rule applies; the full
            // "MMM d ddd" of tomorrow is shown.
            tomorrow.TimeZoneAdjust = 24 * 60;
            tomorrow.ShowDateFirstOnly = tomorrow.HideDayIfSame = true;

            DateTime today = TimeList.TimeList[0].Now;
            // Lines follow the order of visible entries: Local Time, Left, NoDay, Tomorrow.
            string[] lines = TimeList.GetShortText().Split('\n');
            Assert.StartsWith("Local Time  " + today.ToString("MMM d ddd") + "  ", lines[0]);
            Assert.DoesNotContain(today.ToString("MMM d"), lines[1]);
            Assert.StartsWith("NoDay  " + today.ToString("MMM d") + "  ", lines[2]);
            Assert.DoesNotContain(today.ToString("ddd"), lines[2]);
            Assert.StartsWith("Tomorrow  " + today.AddDays(1).ToString("MMM d ddd") + "  ", lines[3]);
        }

        [Fact]
        public void ExitClosesTheWindowAndItsSettingsAndPlaceComeBackOnTheNextStart()
        {
            Ui.FirstRun();
            MainForm form = Ui.ShowMainForm();
            // The window's position is expected to be stored on exit and restored after
            // Ui.Restart.
            form.Left = 123;
            TimeSettings home = TimeList.TimeList[0];
            home.Name = "Home";
            home.TimeColor = Color.Yellow;
            home.TimeFont = new Font(FontFamily.GenericSerif, 16, FontStyle.Italic);
            // Set through the field rather than the property; the field is what Persist stores, so
            // it must come back as well.
            home._backColorSecond = Color.Maroon;
            TimeList.Add().TimeZoneId = "Asia/Tokyo";
            Settings.Instance.Visual.BorderPixel = 7;
            Settings.Instance.Audible.SpeakHourText = "It is [hour]";
            // Invokes the Exit menu handler by name; the form must be disposed afterwards.
            Ui.Click(form, "mnuExit_Click");
            Assert.True(form.IsDisposed);

            Ui.Restart();
            using (form = Ui.ShowMainForm())
            {
                Assert.Equal(123, form.Left);
                Assert.Equal(2, TimeList.TimeList.Count);
                home = TimeList.TimeList[0];
                Assert.Equal("Home", home.Name);
                Assert.Equal(Color.Yellow, home.TimeColor);
                Assert.Equal(16, home.TimeFont.SizeInPoints);
                Assert.True(home.TimeFont.Italic);
                Assert.Equal(Color.Maroon, home.BackColorSecond);
                Assert.Equal("Asia/Tokyo", TimeList.TimeList[1].TimeZoneId);
                Assert.Equal(7, Settings.Instance.Visual.BorderPixel);
                // The saved "[hour]" placeholder reads back as the format slot "{0}".
                Assert.Equal("It is {0}", Settings.Instance.Audible.GetSpeakHourText());
            }
        }

        [Fact]
        public void HidesToTheTopLeavingItsBorderAndShowsAgain()
        {
            Ui.FirstRun();
            VisualSettings visual = Settings.Instance.Visual;
            // 0 makes a single click toggle visibility, so OnMouseClick below hides the window.
            visual.ToggleVisibleOnMouseClick = 0;
            visual.BorderPixel = 4;
            using (MainForm form = Ui.ShowMainForm())
            {
                int height = form.Height;
                Ui.Call(form, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Ui.Pump(200);
                Assert.True(form.HideMe);
                // Hidden means moved up by its full height and grown by BorderPixel, leaving a 4
                // pixel strip on screen.
                Assert.Equal(-height, form.Top);
                Assert.Equal(height + 4, form.Height);

                // A double click toggles only when set to.
                Ui.Call(form, "OnDoubleClick", EventArgs.Empty);
                Assert.True(form.HideMe);

                // While hidden, the tooltip over the border gives the times.
                Cursor.Position = new Point(form.Left + 5, 1);
                Ui.Click(form, "timer1_Tick");
                Assert.Equal(TimeList.GetShortText(), Ui.Get<ToolTip>(form, "toolTip1").GetToolTip(form));

                // Opening the context menu relabels the hide item to "Show Time" while hidden;
                // clicking it puts the window back at Top 0.
                Ui.Call(form, "contextMenuStrip1_Opening", null, new CancelEventArgs());
                ToolStripMenuItem hide = Ui.Get<ToolStripMenuItem>(form, "mnuHide");
                Assert.Equal("Show Time", hide.Text);
                hide.PerformClick();
                Assert.False(form.HideMe);
                Assert.Equal(0, form.Top);

                visual.ToggleVisibleOnMouseClick = 1;
                Ui.Call(form, "OnDoubleClick", EventArgs.Empty);
                Assert.True(form.HideMe);
                // With double click set, the tray icon's double click also shows the window.
                Ui.Call(form, "notifyIcon1_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                Assert.False(form.HideMe);

                // Dragging moves it by the mouse's offset.
                Point place = form.Location;
                // Pressed at (10, 10) and moved to (15, 12), so the window moves by (5, 2).
                Ui.Call(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
                Ui.Call(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 15, 12, 0));
                Ui.Call(form, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 15, 12, 0));
                Assert.Equal(new Point(place.X + 5, place.Y + 2), form.Location);

                bool topMost = form.TopMost;
                Ui.Get<ToolStripMenuItem>(form, "mnuAlwaysOnTop").PerformClick();
                Assert.Equal(!topMost, form.TopMost);
                // The menu's change to TopMost must survive ApplySettings, so the menu item stores
                // it in the settings too.
                form.ApplySettings();
                Assert.Equal(!topMost, form.TopMost);

                // Auto hide: hidden after the set seconds, shown again at the set minutes.
                Cursor.Position = new Point(form.Left + form.Width + 50, 300);
                Ui.Pump(100);
                // With the cursor moved away and _isMouseOn cleared, hovering cannot hold the
                // window open.
                Ui.Set(form, "_isMouseOn", false);
                visual.HideAfterSeconds = 1;
                visual.ShowUpEvery = 1;
                Ui.AtNextMinute(() =>
                {
                    Ui.Get<ToolStripMenuItem>(form, "mnuAutoHide").PerformClick();
                    Assert.True(visual.AutoHide);
                    Ui.Pump(1600);
                    Assert.True(form.HideMe);
                });
                // Waits up to 3 seconds (30 pumps of 100 ms) for ShowUpEvery = 1 to bring the
                // window back.
                for (int i = 0; i < 30 && form.HideMe; i++)
                {
                    Ui.Pump(100);
                }
                Assert.False(form.HideMe);
                Assert.Equal(0, form.Top);
            }
        }

        [Fact]
        public void ChimesPlayAndSpeakAtTheSetMinutesAndAClickStopsThem()
        {
            Ui.FirstRun();
            AudibleSettings audible = Settings.Instance.Audible;
            // Ui.Wave(300) gives a sound whose play log line carries "300 ms", which the regex
            // below matches.
            string wave = Ui.Wave(300);
            // The hour and the minute chime are set alike, so whichever comes next is heard.
            audible.PlaySoundHour = audible.PlaySoundMinute = true;
            audible.PlayHourSound = audible.PlayMinuteSound = wave;
            // Two plays per chime, so the log must show exactly two synchronous plays of the wave.
            audible.PlayHourTimes = audible.PlayMinuteTimes = 2;
            audible.PlayMinuteEvery = 1;
            audible.SpeakTimeHour = audible.SpeakTimeMinute = true;
            // The returned function gives the text spoken since this call, or null if nothing was.
            Func<string> spoken = Ui.Speech();

            string played = Ui.Stderr(() =>
            {
                MainForm form = null;
                Ui.AtNextMinute(() => form = Ui.ShowMainForm());
                Ui.Pump(1500);
                form.Dispose();
            });
            DateTime now = DateTime.Now;
            Assert.Equal(2, Regex.Matches(played, "PlaySound: " + Regex.Escape(wave) + ", 300 ms, sync").Count);
            // On the hour the speech is "Time now is H o'clock", otherwise "Time now is H M"; at
            // 14:05 that is "Time now is 14 5".
            Assert.Equal(now.Minute == 0 ? "Time now is " + now.Hour + " o'clock" : "Time now is " + now.Hour + " " + now.Minute, spoken());

            // The set click stops a sound while it plays, and the speech after it.
            string longWave = Ui.Wave(5000);
            // Index 0 pairs with the single OnMouseClick below as the click that stops playback.
            audible.StopPlayingIndex = 0;
            spoken = Ui.Speech();
            played = Ui.Stderr(() =>
            {
                using (MainForm form = Ui.ShowMainForm())
                {
                    // The text passed here would be spoken after the sound; since the click stops
                    // the sound, nothing may be spoken.
                    Ui.Call(form, "PlaySound", longWave, 1, "Too late");
                    Ui.Pump(300);
                    Assert.True(Ui.Get<Sound>(form, "_sound").IsPlaying);
                    Ui.Call(form, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    Ui.Pump(300);
                    Assert.False(Ui.Get<Sound>(form, "_sound").IsPlaying);
                }
            });
            // The long wave starts once and a stop is logged.
            Assert.Single(Regex.Matches(played, "PlaySound: " + Regex.Escape(longWave)));
            Assert.Contains("PlaySound: stop", played);
            Assert.Null(spoken());

            // Speech alone is spoken once a chime, braces and all.
            audible.PlaySoundHour = audible.PlaySoundMinute = false;
            // Braces around the placeholder are spoken literally, so at hour 9 the expected speech
            // is "{9}".
            audible.SpeakHourText = audible.SpeakMinuteText = "{[hour]}";
            spoken = Ui.Speech();
            Ui.AtNextMinute(() => Ui.ShowMainForm());
            Ui.Pump(3000);
            // The form opened at the next minute was not kept, so it is found among the open forms
            // and disposed.
            Application.OpenForms.OfType<MainForm>().Single().Dispose();
            Assert.Equal("{" + DateTime.Now.Hour + "}", spoken());
        }

        [Fact]
        public void ChooseTimeListsTheTimesTogglesThemAndOpensOptions()
        {
            Ui.FirstRun();
            using (MainForm form = Ui.ShowMainForm())
            {
                TimeSettings tokyo = TimeList.Add();
                tokyo.Name = "Tokyo";
                ToolStripMenuItem menu = Ui.Get<ToolStripMenuItem>(form, "mnuChooseTime");
                Ui.Click(form, "mnuChooseTime_DropDownOpening");
                // The drop-down is rebuilt on opening: one item per entry by name, a separator
                // with empty text, then "More...".
                Assert.Equal(new[] { "Local Time", "Tokyo", "", "More..." }, menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                // Each entry's item is checked when that entry is visible.
                Assert.True(((ToolStripMenuItem)menu.DropDownItems[1]).Checked);

                // Clicking an entry's item toggles its Visible, so Tokyo leaves the short text
                // while Local Time stays.
                menu.DropDownItems[1].PerformClick();
                Assert.False(tokyo.Visible);
                Assert.Contains("Local Time", TimeList.GetShortText());
                Assert.DoesNotContain("Tokyo", TimeList.GetShortText());

                // "More..." opens the Options window, which is found among the open forms and
                // closed.
                menu.DropDownItems[3].PerformClick();
                Ui.Pump(200);
                OptionsForm options = Application.OpenForms.OfType<OptionsForm>().Single();
                options.Close();
            }
        }
    }
}
