/*
 * A borderless clock window that paints the configured time list, sizes itself to fit it, and can
 * slide up off the top of the screen and back again. A half-second timer drives the repaint, the
 * hourly and periodic chimes or speech, and the auto-hide and show-up rules. Settings are read
 * into Settings.Instance on load and saved on close, and the window placement is stored separately
 * through Reg. Only the HideMe setter changes the hidden state; menu, mouse, tray and timer paths
 * all go through it, and showing stamps the time that the hide-after rule measures from.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common.Forms;
using Common.Misc;
using MyWorldTime.Options;

namespace MyWorldTime
{
	public partial class MainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Shared by the chime paths and StopPlaying, which checks IsPlaying so that a click can
        /// cut a running sound short.
        /// </summary>
        private Sound _sound = new Sound();
        private Reg _reg;

        /// <summary>
        /// Set by a left-button press and cleared by any button release; OnMouseMove moves the form
        /// only while this is true.
        /// </summary>
        bool _mouseDragging = false;
        /// <summary>
        /// The press point in client coordinates. The form follows the cursor, so the pointer stays
        /// at this point relative to the form and each move offset is measured against it.
        /// </summary>
        Point _mouseDownPoint = new Point();
        /// <summary>
        /// Stamped each time the form is shown; the HideAfter rule counts seconds from here.
        /// </summary>
        DateTime _lastShowTime;
        /// <summary>
        /// Stamp of the last chime or speech; ticks within 10 seconds of it start nothing new.
        /// </summary>
        DateTime _lastPlayTime;
        /// <summary>
        /// True while the pointer is over the form; it blocks auto-hide and the show in
        /// OnActivated.
        /// </summary>
        bool _isMouseOn = false;
        bool _isHidden = false;

		public MainForm()
		{
            _reg = new Reg("MainForm");

            // All drawing goes through OnPaintBackground and OnPaint, double-buffered against
            // flicker from the twice-a-second refresh, and ResizeRedraw repaints after OnPaint
            // changes Size.
            SetStyle(ControlStyles.UserPaint | 
                     ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
			InitializeComponent();
		}

        #region Load/Save
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
            // Restores the saved placement before ApplySettings runs, which sets Top to 0 by
            // showing the form.
            _reg.LoadForm(this);

            Persist.Read(Settings.Instance, Reg.SubKey("Settings"));
            // Runs after the stored settings are read, so it acts on the loaded list;
            // ApplySettings then applies TopMost and tray icon visibility and shows the form.
            Settings.Instance.TimeList.AddDefault();
            ApplySettings();
        }

        protected override void OnClosed(EventArgs e)
        {
            Persist.Save(Settings.Instance, Reg.SubKey("Settings"));

            _reg.SaveForm(this);

            base.OnClosed(e);
        }
        #endregion

        #region Paint
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Fills the whole client area with BorderColor; whatever TimeList.Draw leaves
            // uncovered shows this colour.
            using (SolidBrush brush = new SolidBrush(Settings.Instance.Visual.BorderColor))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Size is recomputed on every paint from the measured text. While hidden, BorderPixel
            // is added back to match the height HideMe added, otherwise a repaint would shrink
            // away the visible strip.
            Size size = Settings.Instance.TimeList.GetRequiredSize(e.Graphics);
            if (_isHidden)
            {
                size.Height += Settings.Instance.Visual.BorderPixel;
            }
            Size = size;

            Settings.Instance.TimeList.Draw(e.Graphics, ClientRectangle);
        }
        #endregion

        #region Mouse handling
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
 
            // Activation brings the form back only when the pointer is not on it; while the
            // pointer is on it, showing is left to clicks.
            if (!_isMouseOn)
            {
                HideMe = false;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            _isMouseOn = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            _isMouseOn = false;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == MouseButtons.Left)
            {
                _mouseDragging = true;
                _mouseDownPoint = new Point(e.X, e.Y);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            _mouseDragging = false;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Also set here so that a move without a prior MouseEnter still blocks auto-hide.
            _isMouseOn = true;

            if (_mouseDragging)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Example: a press at (10,5) and a move to (14,5) give distX 4, so the form
                    // shifts 4 pixels right and the pointer is again at (10,5) in client terms. A
                    // move of a pixel or less on both axes is ignored, so a plain click does not
                    // nudge the form.
                    int distX = e.X - _mouseDownPoint.X;
                    int distY = e.Y - _mouseDownPoint.Y;
                    if (Math.Abs(distX) <= 1 && Math.Abs(distY) <= 1)
                    {
                        return;
                    }

                    Left += distX;
                    Top += distY;
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // ToggleVisibleOnMouseClick picks the gesture that toggles visibility: 0 for a single
            // click, 1 for a double click; StopPlaying uses the same 0/1 index.
            if (Settings.Instance.Visual.ToggleVisibleOnMouseClick == 0)
            {
                HideMe = !HideMe;
            }
            StopPlaying(0);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);

            if (Settings.Instance.Visual.ToggleVisibleOnMouseClick == 1)
            {
                HideMe = !HideMe;
            }
            StopPlaying(1);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // While shown, each tick repaints and clears the tooltip; while hidden, hovering the
            // strip shows the short text as a tooltip, so the time can be read without showing the
            // form.
            if (!_isHidden)
            {
                Refresh();
                this.toolTip1.SetToolTip(this, null);
            }
            else
            {
                if (IsMouseInside())
                {
                    this.toolTip1.SetToolTip(this, Settings.Instance.TimeList.GetShortText());
                }
            }

            DateTime now = DateTime.Now;

            // speak and play sounds
            string speakText = null;
            // The window is seconds 0 to 2 of minute 0, so several 500 ms ticks fall inside it.
            if (now.Minute == 0 && now.Second <= 2)
            {
                TimeSpan ts = now - _lastPlayTime;
                // Playing or speaking stamps _lastPlayTime, and the 10-second gap stops later ticks
                // in the same window from starting it again.
                if (ts.TotalSeconds > 10)
                {
                    if (Settings.Instance.Audible.SpeakTimeHour)
                    {
                        speakText = string.Format(Settings.Instance.Audible.GetSpeakHourText(), now.Hour);
                    }
                    if (Settings.Instance.Audible.PlaySoundHour)
                    {
                        int times = Settings.Instance.Audible.PlayHourTimes;
                        if (times == 0)
                        {
                            // 0 means strike the 12-hour clock hour: (Hour+11)%12+1 maps hour 0 to
                            // 12, 12 to 12 and 13 to 1.
                            times = (now.Hour + 11) % 12 + 1;
                        }
                        // With a sound, the speech text is handed to Sound.Play; only without a
                        // sound is speech started here, and both paths stamp _lastPlayTime.
                        PlaySound(Settings.Instance.Audible.PlayHourSound, times, speakText);
                    }
                    else if (Settings.Instance.Audible.SpeakTimeHour)
                    {
                        _lastPlayTime = DateTime.Now;
                        _sound.Speech(speakText);
                    }
                }
            }
            else if (now.Minute % Settings.Instance.Audible.PlayMinuteEvery == 0 && now.Second <= 2)
            {
                // Reached only outside minute 0, so the top of the hour never triggers both rules.
                // With PlayMinuteEvery 15 this fires at minutes 15, 30 and 45.
                TimeSpan ts = now - _lastPlayTime;
                if (ts.TotalSeconds > 10)
                {
                    if (Settings.Instance.Audible.SpeakTimeMinute)
                    {
                        // The format gets the hour as {0} and the minute as {1}.
                        speakText = string.Format(Settings.Instance.Audible.GetSpeakMinuteText(), now.Hour, now.Minute);
                    }
                    if (Settings.Instance.Audible.PlaySoundMinute)
                    {
                        PlaySound(Settings.Instance.Audible.PlayMinuteSound, Settings.Instance.Audible.PlayMinuteTimes, speakText);
                    }
                    else if (Settings.Instance.Audible.SpeakTimeMinute)
                    {
                        _lastPlayTime = DateTime.Now;
                        _sound.Speech(speakText);
                    }
                }
            }

            // auto-hide/show
            if (Settings.Instance.Visual.AutoHide)
            {
                if (Settings.Instance.Visual.ShowUp)
                {
                    // Showing stamps _lastShowTime, so the HideAfter countdown restarts from each
                    // show-up.
                    if (now.Minute % Settings.Instance.Visual.ShowUpEvery == 0 && now.Second <= 2)
                    {
                        if (_isHidden)
                        {
                            HideMe = false;
                        }
                    }
                }
                if (Settings.Instance.Visual.HideAfter)
                {
                    TimeSpan ts = now - _lastShowTime;
                    // Once the delay has passed, every tick tries again, so the form hides as soon
                    // as the pointer leaves it.
                    if (ts.TotalSeconds >= Settings.Instance.Visual.HideAfterSeconds)
                    {
                        if (!_isHidden && !_isMouseOn)
                        {
                            HideMe = true;
                        }
                    }
                }
            }
       }
        #endregion

        #region Play sound
        private void PlaySound(string fileName, int times, string msgToSpeak)
        {
            // Stamped before playing so the 10-second guard in timer1_Tick holds.
            _lastPlayTime = DateTime.Now;
            _sound.Play(fileName, times, msgToSpeak);
        }

        public void StopPlaying(int index)
        {
            // Stops only when stopping is enabled, the gesture index matches StopPlayingIndex (0
            // click, 1 double click) and a sound is playing.
            if (Settings.Instance.Audible.StopPlayingSound &&
                Settings.Instance.Audible.StopPlayingIndex == index &&
                _sound.IsPlaying)
            {
                _sound.Stop();
            }
        }
        #endregion

        #region Hide/Show
        bool IsMouseInside()
        {
            Rectangle rect = this.ClientRectangle;
            // MousePosition is in screen coordinates, so it is converted to client coordinates
            // before testing against ClientRectangle.
            return rect.Contains(this.PointToClient(MousePosition));
        }

        public bool AutoHide
        {
            get { return Settings.Instance.Visual.AutoHide; }
            set 
            { 
                Settings.Instance.Visual.AutoHide = value;
                // Turning auto-hide off also shows the form, so it is not left above the screen.
                if (!value)
                {
                    HideMe = false;
                }
            }
        }

        public bool HideMe
        {
            get { return _isHidden; }
            set 
            {
                // Example: height 40 and BorderPixel 3 give Top -40 and height 43, leaving a
                // 3-pixel strip at the screen top to hover or click. Showing always puts the form
                // at Top 0, wherever it was dragged before.
                if (value)
                {
                    // hide
                    Top = -this.Height;
                    this.Height = this.Height + Settings.Instance.Visual.BorderPixel;
                }
                else
                {
                    // show
                    _lastShowTime = DateTime.Now;

                    Top = 0;
                    // dirty trick to shake the form above another form created by another process
                    if (!this.TopMost)
                    {
                        this.TopMost = true;
                        this.TopMost = false;
                    }
                }
                _isHidden = value;
            }
        }
        #endregion ShowHide

        #region User events
        public void ApplySettings()
        {
            // Each call also shows the form and so restarts the hide-after delay.
            TopMost = Settings.Instance.Visual.AlwaysOnTop;
            notifyIcon1.Visible = Settings.Instance.Visual.ShowTaskbarIcon;
            HideMe = false;
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            HideMe = false;
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // The menu is refreshed from the current state each time it opens instead of being
            // kept in sync.
            mnuAlwaysOnTop.Checked = TopMost;
            mnuAutoHide.Checked = Settings.Instance.Visual.AutoHide;
            mnuHide.Text = _isHidden ? "Show Time" : "Hide Time";
        }

        private void mnuAlwaysOnTop_Click(object sender, System.EventArgs e)
        {
            // The flip is based on the actual TopMost value, then stored and applied.
            Settings.Instance.Visual.AlwaysOnTop = !TopMost;
            TopMost = Settings.Instance.Visual.AlwaysOnTop;
        }

        private void mnuAutoHide_Click(object sender, System.EventArgs e)
        {
            AutoHide = !AutoHide;
        }

        private void mnuHide_Click(object sender, EventArgs e)
        {
            HideMe = !HideMe;
        }

        private void mnuChooseTime_DropDownOpening(object sender, EventArgs e)
        {
            // Rebuilt on every opening, which replaces the designer's Dummy placeholder; each item
            // keeps its TimeSettings in Tag.
            mnuChooseTime.DropDownItems.Clear();
            foreach (TimeSettings ts in Settings.Instance.TimeList.TimeList)
            {
                ToolStripMenuItem mnu = new ToolStripMenuItem(ts.Name);
                mnu.Tag = ts;
                mnu.CheckOnClick = true;
                // Checked is set before the handler is attached, so setting the starting state
                // does not trigger ApplySettings.
                mnu.Checked = ts.Visible;
                mnu.CheckedChanged += new EventHandler(mnu_CheckedChanged);

                mnuChooseTime.DropDownItems.Add(mnu);
            }
            mnuChooseTime.DropDownItems.Add(new ToolStripSeparator());
            {
                ToolStripMenuItem mnu = new ToolStripMenuItem("More...");
                mnu.Click += new EventHandler(mnuChooseTimeMore_Click);
                mnuChooseTime.DropDownItems.Add(mnu);
            }
        }

        private void mnuChooseTimeMore_Click(object sender, EventArgs e)
        {
            OptionsForm optionsForm = new OptionsForm(this);
            optionsForm.Show(this);
        }

        void mnu_CheckedChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem mnu = sender as ToolStripMenuItem;
            // If Tag is not a TimeSettings, Visible is not updated, but settings are still
            // reapplied.
            TimeSettings ts = mnu.Tag as TimeSettings;
            if (ts != null)
            {
                ts.Visible = mnu.Checked;
            }
            ApplySettings();
        }

        private void mnuTools_DropDownOpening(object sender, EventArgs e)
        {
            // Both are hidden each time the Tools menu opens, so they never appear.
            mnuDonateSep.Visible = false;
            mnuDonate.Visible = false;
        }
        
        private void mnuOptions_Click(object sender, EventArgs e)
        {
            OptionsForm optionsForm = new OptionsForm(this);
            optionsForm.Show(this);
        }

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            AboutForm aboutForm = new AboutForm();
            aboutForm.Show(this);
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mnuToolsCalculator_Click(object sender, EventArgs e)
        {
            Util.StartProcess("calc.exe");
        }

        private void mnuToolsCalendar_Click(object sender, EventArgs e)
        {
            // The tool windows are shown with no owner, unlike the options, about and donation
            // forms, which are owned by this form.
            CalendarForm f = new CalendarForm();
            f.Show();
        }

        private void mnuToolsWorldTime_Click(object sender, EventArgs e)
        {
            WorldTimeForm f = new WorldTimeForm();
            f.Show();
        }

        private void mnuToolsUnit_Click(object sender, EventArgs e)
        {
            UnitConversionForm f = new UnitConversionForm();
            f.Show();
        }

        private void mnuStopWatch_Click(object sender, EventArgs e)
        {
            StopWatchForm f = new StopWatchForm();
            f.Show();
        }

        private void mnuDonate_Click(object sender, EventArgs e)
        {
            DonationCodeForm f = new DonationCodeForm();
            f.Show(this);
        }
        #endregion
	}
}
