/*
 * Options dialog that edits the visual, audible and per-clock time settings held by
 * Settings.Instance and hands them to the main form. The constructor keeps references to the three
 * settings objects, and OnLoad copies their values into the controls. OK and Apply copy the
 * controls back into those same objects through CollectSettings, then call MainForm.ApplySettings.
 * Each list item on the time tab carries its TimeSettings object in Tag, and one shared detail
 * panel edits whichever item _currentListViewItem points at. Panel values are written into that
 * object before another item is loaded or the settings are collected, so selection changes and
 * check toggles change the tagged objects right away, not only on Apply.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace MyWorldTime.Options
{
    /// <summary>
    /// A fixed-size dialog with three tabs. It has no state of its own beyond the settings
    /// references and the item whose details are on screen.
    /// </summary>
    public class OptionsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set from Settings.Instance.Visual in the constructor, filled into the controls by
        /// InitializeVisualSettings and written back by CollectVisualSettings.
        /// </summary>
        private VisualSettings _visualSettings;
        private AudibleSettings _audibleSettings;
        private TimeSettingsList _timeSettingsList;
        /// <summary>
        /// Told to apply the collected settings through ApplySettings after a successful collect;
        /// this dialog never reads it otherwise.
        /// </summary>
        private MainForm _mainForm;
        /// <summary>
        /// The list item whose TimeSettings the detail panel currently shows. It is null before the
        /// first selection and after a delete, and UpdateCurrentTimeSettings does nothing while it
        /// is null.
        /// </summary>
        private ListViewItem _currentListViewItem;

        #region Form Designer

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage VisualSettings;
        private System.Windows.Forms.TabPage TimeSettings;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkAutoHide;
        private Common.Ctrl.IntTextBox txtShowUpFor;
        private System.Windows.Forms.Label label2;
        private Common.Ctrl.IntTextBox txtShowUpEvery;
        private System.Windows.Forms.CheckBox chkShowUp;
        private Common.Ctrl.IntTextBox txtHideAfterSeconds;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkAlwaysOnTop;
        private System.Windows.Forms.CheckBox chkHideAfter;
        private System.Windows.Forms.Label label6;
        private Common.Ctrl.IntTextBox txtBorderPixel;
        private Common.Ctrl.ColorComboBox cmbBorderColor;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox pnlAutoHide;
        private Common.Ctrl.XListView lvwTime;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnDelTime;
        private System.Windows.Forms.Button btnEditTime;
        private System.Windows.Forms.Button btnAddTime;
        private System.Windows.Forms.Button btnTimeDown;
        private System.Windows.Forms.Button btnTimeUp;
        private Common.Ctrl.XComboBox cmbTimeZone;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cmbDateFormat;
        private Common.Ctrl.IntTextBox txtAdjust;
        private System.Windows.Forms.Label label19;
        private Common.Ctrl.ColorComboBox txtDateColor;
        private System.Windows.Forms.Label label22;
        private Common.Ctrl.FontComboBox txtDateFont;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.CheckBox chkShowDate;
        private System.Windows.Forms.GroupBox pnlDate;
        private System.Windows.Forms.CheckBox chkHideDateIfSame;
        private System.Windows.Forms.GroupBox pnlTime;
        private Common.Ctrl.FontComboBox txtTimeFont;
        private System.Windows.Forms.ComboBox cmbTimeFormat;
        private System.Windows.Forms.Label label26;
        private Common.Ctrl.ColorComboBox txtTimeColor;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.GroupBox pnlName;
        private Common.Ctrl.FontComboBox txtNameFont;
        private System.Windows.Forms.Label label29;
        private Common.Ctrl.ColorComboBox txtNameColor;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.CheckBox chkShowName;
        private System.Windows.Forms.CheckBox chkShowTime;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.CheckBox chkShowFirstDateOnly;
        private System.Windows.Forms.ComboBox cmbToggle;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cmbGradientDirection;
        private Common.Ctrl.ColorComboBox cmbBackColorSecond;
        private System.Windows.Forms.Label label17;
        private Common.Ctrl.ColorComboBox cmbBackColorFirst;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.CheckBox chkToggleVisibility;
        private System.Windows.Forms.CheckBox chkShowTaskbarIcon;
        private LinkLabel lnkDateFormat;
        private LinkLabel lnkTimeFormat;
        private System.Windows.Forms.TabPage AudibleSettings;
        private System.Windows.Forms.ComboBox cmbStopPlaying;
        private System.Windows.Forms.CheckBox chkStopPlaying;
        private System.Windows.Forms.CheckBox chkPlaySoundOnMinute;
        private System.Windows.Forms.CheckBox chkPlaySoundOnHour;
        private System.Windows.Forms.HelpProvider helpProvider1;

        /// <summary>
        /// Releases the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control and wires the event handlers. Several start-up states
        /// matter later: pnlAutoHide and both sound Test buttons begin disabled and are enabled
        /// only by their CheckedChanged or TextChanged handlers. The integer boxes get bounds of 1
        /// to 30 for hide-after seconds, 1 to 60 for show-up every and show-up for, 1 to 20 for
        /// border pixels, and 1 to 10 for minute play count. Some list view properties set here are
        /// set again by InitializeTimeSettings.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.TimeSettings = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbGradientDirection = new System.Windows.Forms.ComboBox();
            this.cmbBackColorSecond = new Common.Ctrl.ColorComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbBackColorFirst = new Common.Ctrl.ColorComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.chkShowTime = new System.Windows.Forms.CheckBox();
            this.pnlTime = new System.Windows.Forms.GroupBox();
            this.lnkTimeFormat = new System.Windows.Forms.LinkLabel();
            this.txtTimeFont = new Common.Ctrl.FontComboBox();
            this.cmbTimeFormat = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtTimeColor = new Common.Ctrl.ColorComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.btnTimeDown = new System.Windows.Forms.Button();
            this.chkShowDate = new System.Windows.Forms.CheckBox();
            this.chkShowName = new System.Windows.Forms.CheckBox();
            this.pnlDate = new System.Windows.Forms.GroupBox();
            this.lnkDateFormat = new System.Windows.Forms.LinkLabel();
            this.chkShowFirstDateOnly = new System.Windows.Forms.CheckBox();
            this.txtDateFont = new Common.Ctrl.FontComboBox();
            this.cmbDateFormat = new System.Windows.Forms.ComboBox();
            this.chkHideDateIfSame = new System.Windows.Forms.CheckBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtDateColor = new Common.Ctrl.ColorComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.btnTimeUp = new System.Windows.Forms.Button();
            this.btnDelTime = new System.Windows.Forms.Button();
            this.btnEditTime = new System.Windows.Forms.Button();
            this.btnAddTime = new System.Windows.Forms.Button();
            this.lvwTime = new Common.Ctrl.XListView();
            this.pnlName = new System.Windows.Forms.GroupBox();
            this.cmbTimeZone = new Common.Ctrl.XComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txtNameFont = new Common.Ctrl.FontComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtNameColor = new Common.Ctrl.ColorComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtAdjust = new Common.Ctrl.IntTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.VisualSettings = new System.Windows.Forms.TabPage();
            this.chkShowTaskbarIcon = new System.Windows.Forms.CheckBox();
            this.chkAutoHide = new System.Windows.Forms.CheckBox();
            this.pnlAutoHide = new System.Windows.Forms.GroupBox();
            this.chkToggleVisibility = new System.Windows.Forms.CheckBox();
            this.cmbToggle = new System.Windows.Forms.ComboBox();
            this.chkHideAfter = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtHideAfterSeconds = new Common.Ctrl.IntTextBox();
            this.chkShowUp = new System.Windows.Forms.CheckBox();
            this.txtShowUpEvery = new Common.Ctrl.IntTextBox();
            this.cmbBorderColor = new Common.Ctrl.ColorComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtShowUpFor = new Common.Ctrl.IntTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtBorderPixel = new Common.Ctrl.IntTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.chkAlwaysOnTop = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.AudibleSettings = new System.Windows.Forms.TabPage();
            this.cmbStopPlaying = new System.Windows.Forms.ComboBox();
            this.chkStopPlaying = new System.Windows.Forms.CheckBox();
            this.pnlPlaySoundMinute = new System.Windows.Forms.GroupBox();
            this.btnSpeakMinuteHelp = new System.Windows.Forms.Button();
            this.txtSpeakMinute = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPlayMinuteEvery = new Common.Ctrl.IntTextBox();
            this.btnTestSpeakMinute = new System.Windows.Forms.Button();
            this.chkSpeakTimeMinute = new System.Windows.Forms.CheckBox();
            this.chkPlaySoundOnMinute = new System.Windows.Forms.CheckBox();
            this.txtSoundMinute = new System.Windows.Forms.TextBox();
            this.txtPlayMinuteTimes = new Common.Ctrl.IntTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnSoundMinuteBrowse = new System.Windows.Forms.Button();
            this.btnSoundMinuteTest = new System.Windows.Forms.Button();
            this.pnlPlaySoundHour = new System.Windows.Forms.GroupBox();
            this.btnSpeakHourHelp = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.btnTestSpeakHour = new System.Windows.Forms.Button();
            this.txtSpeakHour = new System.Windows.Forms.TextBox();
            this.chkSpeakTimeHour = new System.Windows.Forms.CheckBox();
            this.chkPlaySoundOnHour = new System.Windows.Forms.CheckBox();
            this.txtSoundHour = new System.Windows.Forms.TextBox();
            this.btnSoundHourBrowse = new System.Windows.Forms.Button();
            this.btnSoundHourTest = new System.Windows.Forms.Button();
            this.cmbPlayHourTimes = new System.Windows.Forms.ComboBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.tabControl1.SuspendLayout();
            this.TimeSettings.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlTime.SuspendLayout();
            this.pnlDate.SuspendLayout();
            this.pnlName.SuspendLayout();
            this.AudibleSettings.SuspendLayout();
            this.pnlPlaySoundMinute.SuspendLayout();
            this.pnlPlaySoundHour.SuspendLayout();
            this.VisualSettings.SuspendLayout();
            this.pnlAutoHide.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.TimeSettings);
            this.tabControl1.Controls.Add(this.AudibleSettings);
            this.tabControl1.Controls.Add(this.VisualSettings);
            this.tabControl1.Location = new System.Drawing.Point(13, 13);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(511, 484);
            this.tabControl1.TabIndex = 0;
            // 
            // TimeSettings
            // 
            this.TimeSettings.Controls.Add(this.groupBox1);
            this.TimeSettings.Controls.Add(this.chkShowTime);
            this.TimeSettings.Controls.Add(this.pnlTime);
            this.TimeSettings.Controls.Add(this.btnTimeDown);
            this.TimeSettings.Controls.Add(this.chkShowDate);
            this.TimeSettings.Controls.Add(this.chkShowName);
            this.TimeSettings.Controls.Add(this.pnlDate);
            this.TimeSettings.Controls.Add(this.btnTimeUp);
            this.TimeSettings.Controls.Add(this.btnDelTime);
            this.TimeSettings.Controls.Add(this.btnEditTime);
            this.TimeSettings.Controls.Add(this.btnAddTime);
            this.TimeSettings.Controls.Add(this.lvwTime);
            this.TimeSettings.Controls.Add(this.pnlName);
            this.TimeSettings.Controls.Add(this.label14);
            this.TimeSettings.Location = new System.Drawing.Point(4, 22);
            this.TimeSettings.Name = "TimeSettings";
            this.TimeSettings.Padding = new System.Windows.Forms.Padding(3);
            this.TimeSettings.Size = new System.Drawing.Size(503, 458);
            this.TimeSettings.TabIndex = 1;
            this.TimeSettings.Text = "Time Settings";
            this.TimeSettings.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.cmbGradientDirection);
            this.groupBox1.Controls.Add(this.cmbBackColorSecond);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.cmbBackColorFirst);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Location = new System.Drawing.Point(6, 391);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(490, 61);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Back Color";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(317, 13);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(97, 13);
            this.label18.TabIndex = 4;
            this.label18.Text = "Gradient Direction:";
            // 
            // cmbGradientDirection
            // 
            this.cmbGradientDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGradientDirection.FormattingEnabled = true;
            this.cmbGradientDirection.Location = new System.Drawing.Point(320, 30);
            this.cmbGradientDirection.Name = "cmbGradientDirection";
            this.cmbGradientDirection.Size = new System.Drawing.Size(161, 21);
            this.cmbGradientDirection.TabIndex = 5;
            // 
            // cmbBackColorSecond
            // 
            this.cmbBackColorSecond.Color = System.Drawing.Color.Black;
            this.cmbBackColorSecond.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbBackColorSecond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBackColorSecond.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.cmbBackColorSecond.Location = new System.Drawing.Point(189, 29);
            this.cmbBackColorSecond.Name = "cmbBackColorSecond";
            this.cmbBackColorSecond.Size = new System.Drawing.Size(125, 22);
            this.cmbBackColorSecond.TabIndex = 3;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(186, 13);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(74, 13);
            this.label17.TabIndex = 2;
            this.label17.Text = "Second Color:";
            // 
            // cmbBackColorFirst
            // 
            this.cmbBackColorFirst.Color = System.Drawing.Color.Black;
            this.cmbBackColorFirst.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbBackColorFirst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBackColorFirst.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.cmbBackColorFirst.Location = new System.Drawing.Point(28, 29);
            this.cmbBackColorFirst.Name = "cmbBackColorFirst";
            this.cmbBackColorFirst.Size = new System.Drawing.Size(155, 22);
            this.cmbBackColorFirst.TabIndex = 1;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(25, 13);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(60, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "First Color:";
            // 
            // chkShowTime
            // 
            this.chkShowTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowTime.AutoSize = true;
            this.chkShowTime.Location = new System.Drawing.Point(15, 319);
            this.chkShowTime.Name = "chkShowTime";
            this.chkShowTime.Size = new System.Drawing.Size(77, 17);
            this.chkShowTime.TabIndex = 11;
            this.chkShowTime.Text = "Show Time";
            this.chkShowTime.UseVisualStyleBackColor = true;
            this.chkShowTime.CheckedChanged += new System.EventHandler(this.chkShowTime_CheckedChanged);
            // 
            // pnlTime
            // 
            this.pnlTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTime.Controls.Add(this.lnkTimeFormat);
            this.pnlTime.Controls.Add(this.txtTimeFont);
            this.pnlTime.Controls.Add(this.cmbTimeFormat);
            this.pnlTime.Controls.Add(this.label26);
            this.pnlTime.Controls.Add(this.txtTimeColor);
            this.pnlTime.Controls.Add(this.label27);
            this.pnlTime.Location = new System.Drawing.Point(6, 319);
            this.pnlTime.Name = "pnlTime";
            this.pnlTime.Size = new System.Drawing.Size(490, 62);
            this.pnlTime.TabIndex = 12;
            this.pnlTime.TabStop = false;
            // 
            // lnkTimeFormat
            // 
            this.lnkTimeFormat.AutoSize = true;
            this.lnkTimeFormat.Location = new System.Drawing.Point(317, 15);
            this.lnkTimeFormat.Name = "lnkTimeFormat";
            this.lnkTimeFormat.Size = new System.Drawing.Size(45, 13);
            this.lnkTimeFormat.TabIndex = 4;
            this.lnkTimeFormat.TabStop = true;
            this.lnkTimeFormat.Text = "Format:";
            this.lnkTimeFormat.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTimeFormat_LinkClicked);
            // 
            // txtTimeFont
            // 
            this.txtTimeFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtTimeFont.Items.AddRange(new object[]
                                                {
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif"
                                                });
            this.txtTimeFont.Location = new System.Drawing.Point(28, 31);
            this.txtTimeFont.Name = "txtTimeFont";
            this.txtTimeFont.Size = new System.Drawing.Size(155, 21);
            this.txtTimeFont.TabIndex = 1;
            this.txtTimeFont.UseFont = false;
            // 
            // cmbTimeFormat
            // 
            this.cmbTimeFormat.FormattingEnabled = true;
            this.cmbTimeFormat.Location = new System.Drawing.Point(320, 31);
            this.cmbTimeFormat.Name = "cmbTimeFormat";
            this.cmbTimeFormat.Size = new System.Drawing.Size(162, 21);
            this.cmbTimeFormat.TabIndex = 5;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(25, 15);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(33, 13);
            this.label26.TabIndex = 0;
            this.label26.Text = "Font:";
            // 
            // txtTimeColor
            // 
            this.txtTimeColor.Color = System.Drawing.Color.Black;
            this.txtTimeColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.txtTimeColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtTimeColor.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.txtTimeColor.Location = new System.Drawing.Point(189, 31);
            this.txtTimeColor.Name = "txtTimeColor";
            this.txtTimeColor.Size = new System.Drawing.Size(125, 22);
            this.txtTimeColor.TabIndex = 3;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(186, 15);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(36, 13);
            this.label27.TabIndex = 2;
            this.label27.Text = "Color:";
            // 
            // btnTimeDown
            // 
            this.btnTimeDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTimeDown.Image = ((System.Drawing.Image)(resources.GetObject("btnTimeDown.Image")));
            this.btnTimeDown.Location = new System.Drawing.Point(473, 7);
            this.btnTimeDown.Name = "btnTimeDown";
            this.btnTimeDown.Size = new System.Drawing.Size(24, 20);
            this.btnTimeDown.TabIndex = 6;
            this.btnTimeDown.UseVisualStyleBackColor = true;
            this.btnTimeDown.Click += new System.EventHandler(this.btnTimeDown_Click);
            // 
            // chkShowDate
            // 
            this.chkShowDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowDate.AutoSize = true;
            this.chkShowDate.Location = new System.Drawing.Point(15, 228);
            this.chkShowDate.Name = "chkShowDate";
            this.chkShowDate.Size = new System.Drawing.Size(78, 17);
            this.chkShowDate.TabIndex = 9;
            this.chkShowDate.Text = "Show Date";
            this.chkShowDate.UseVisualStyleBackColor = true;
            this.chkShowDate.CheckedChanged += new System.EventHandler(this.chkShowDate_CheckedChanged);
            // 
            // chkShowName
            // 
            this.chkShowName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkShowName.AutoSize = true;
            this.chkShowName.Location = new System.Drawing.Point(15, 128);
            this.chkShowName.Name = "chkShowName";
            this.chkShowName.Size = new System.Drawing.Size(82, 17);
            this.chkShowName.TabIndex = 7;
            this.chkShowName.Text = "Show Name";
            this.chkShowName.UseVisualStyleBackColor = true;
            this.chkShowName.CheckedChanged += new System.EventHandler(this.chkShowName_CheckedChanged);
            // 
            // pnlDate
            // 
            this.pnlDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDate.Controls.Add(this.lnkDateFormat);
            this.pnlDate.Controls.Add(this.chkShowFirstDateOnly);
            this.pnlDate.Controls.Add(this.txtDateFont);
            this.pnlDate.Controls.Add(this.cmbDateFormat);
            this.pnlDate.Controls.Add(this.chkHideDateIfSame);
            this.pnlDate.Controls.Add(this.label21);
            this.pnlDate.Controls.Add(this.txtDateColor);
            this.pnlDate.Controls.Add(this.label22);
            this.pnlDate.Location = new System.Drawing.Point(6, 228);
            this.pnlDate.Name = "pnlDate";
            this.pnlDate.Size = new System.Drawing.Size(490, 78);
            this.pnlDate.TabIndex = 10;
            this.pnlDate.TabStop = false;
            // 
            // lnkDateFormat
            // 
            this.lnkDateFormat.AutoSize = true;
            this.lnkDateFormat.Location = new System.Drawing.Point(317, 32);
            this.lnkDateFormat.Name = "lnkDateFormat";
            this.helpProvider1.SetShowHelp(this.lnkDateFormat, true);
            this.lnkDateFormat.Size = new System.Drawing.Size(45, 13);
            this.lnkDateFormat.TabIndex = 6;
            this.lnkDateFormat.TabStop = true;
            this.lnkDateFormat.Text = "Format:";
            this.lnkDateFormat.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDateFormat_LinkClicked);
            // 
            // chkShowFirstDateOnly
            // 
            this.chkShowFirstDateOnly.AutoSize = true;
            this.chkShowFirstDateOnly.Location = new System.Drawing.Point(129, 15);
            this.chkShowFirstDateOnly.Name = "chkShowFirstDateOnly";
            this.chkShowFirstDateOnly.Size = new System.Drawing.Size(137, 17);
            this.chkShowFirstDateOnly.TabIndex = 0;
            this.chkShowFirstDateOnly.Text = "Show date on first only";
            this.chkShowFirstDateOnly.UseVisualStyleBackColor = true;
            // 
            // txtDateFont
            // 
            this.txtDateFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtDateFont.Items.AddRange(new object[]
                                                {
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif"
                                                });
            this.txtDateFont.Location = new System.Drawing.Point(28, 48);
            this.txtDateFont.Name = "txtDateFont";
            this.txtDateFont.Size = new System.Drawing.Size(155, 21);
            this.txtDateFont.TabIndex = 3;
            this.txtDateFont.UseFont = false;
            // 
            // cmbDateFormat
            // 
            this.cmbDateFormat.FormattingEnabled = true;
            this.helpProvider1.SetHelpNavigator(this.cmbDateFormat, System.Windows.Forms.HelpNavigator.TopicId);
            this.cmbDateFormat.Location = new System.Drawing.Point(320, 48);
            this.cmbDateFormat.Name = "cmbDateFormat";
            this.helpProvider1.SetShowHelp(this.cmbDateFormat, false);
            this.cmbDateFormat.Size = new System.Drawing.Size(162, 21);
            this.cmbDateFormat.TabIndex = 7;
            // 
            // chkHideDateIfSame
            // 
            this.chkHideDateIfSame.AutoSize = true;
            this.chkHideDateIfSame.Location = new System.Drawing.Point(299, 15);
            this.chkHideDateIfSame.Name = "chkHideDateIfSame";
            this.chkHideDateIfSame.Size = new System.Drawing.Size(182, 17);
            this.chkHideDateIfSame.TabIndex = 1;
            this.chkHideDateIfSame.Text = "Hide day of week if same as first";
            this.chkHideDateIfSame.UseVisualStyleBackColor = true;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(25, 32);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(33, 13);
            this.label21.TabIndex = 2;
            this.label21.Text = "Font:";
            // 
            // txtDateColor
            // 
            this.txtDateColor.Color = System.Drawing.Color.Black;
            this.txtDateColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.txtDateColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtDateColor.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.txtDateColor.Location = new System.Drawing.Point(189, 48);
            this.txtDateColor.Name = "txtDateColor";
            this.txtDateColor.Size = new System.Drawing.Size(125, 22);
            this.txtDateColor.TabIndex = 5;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(186, 32);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(36, 13);
            this.label22.TabIndex = 4;
            this.label22.Text = "Color:";
            // 
            // btnTimeUp
            // 
            this.btnTimeUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTimeUp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTimeUp.Image = ((System.Drawing.Image)(resources.GetObject("btnTimeUp.Image")));
            this.btnTimeUp.Location = new System.Drawing.Point(450, 7);
            this.btnTimeUp.Name = "btnTimeUp";
            this.btnTimeUp.Size = new System.Drawing.Size(24, 20);
            this.btnTimeUp.TabIndex = 5;
            this.btnTimeUp.UseVisualStyleBackColor = true;
            this.btnTimeUp.Click += new System.EventHandler(this.btnTimeUp_Click);
            // 
            // btnDelTime
            // 
            this.btnDelTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelTime.Location = new System.Drawing.Point(409, 7);
            this.btnDelTime.Name = "btnDelTime";
            this.btnDelTime.Size = new System.Drawing.Size(40, 20);
            this.btnDelTime.TabIndex = 4;
            this.btnDelTime.Text = "Del";
            this.btnDelTime.UseVisualStyleBackColor = true;
            this.btnDelTime.Click += new System.EventHandler(this.btnDelTime_Click);
            // 
            // btnEditTime
            // 
            this.btnEditTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditTime.Location = new System.Drawing.Point(370, 7);
            this.btnEditTime.Name = "btnEditTime";
            this.btnEditTime.Size = new System.Drawing.Size(40, 20);
            this.btnEditTime.TabIndex = 3;
            this.btnEditTime.Text = "Edit";
            this.btnEditTime.UseVisualStyleBackColor = true;
            this.btnEditTime.Click += new System.EventHandler(this.btnEditTime_Click);
            // 
            // btnAddTime
            // 
            this.btnAddTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddTime.Location = new System.Drawing.Point(331, 7);
            this.btnAddTime.Name = "btnAddTime";
            this.btnAddTime.Size = new System.Drawing.Size(40, 20);
            this.btnAddTime.TabIndex = 2;
            this.btnAddTime.Text = "Add";
            this.btnAddTime.UseVisualStyleBackColor = true;
            this.btnAddTime.Click += new System.EventHandler(this.btnAddTime_Click);
            // 
            // lvwTime
            // 
            this.lvwTime.AllowDrop = true;
            this.lvwTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwTime.FullRowSelect = true;
            this.lvwTime.HideSelection = false;
            this.lvwTime.Location = new System.Drawing.Point(7, 28);
            this.lvwTime.MultiSelect = false;
            this.lvwTime.Name = "lvwTime";
            this.lvwTime.SelectedIndex = -1;
            this.lvwTime.SelectedItem = null;
            this.lvwTime.Size = new System.Drawing.Size(490, 95);
            this.lvwTime.TabIndex = 1;
            this.lvwTime.UseCompatibleStateImageBehavior = false;
            this.lvwTime.View = System.Windows.Forms.View.Details;
            this.lvwTime.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwTime_ItemChecked);
            this.lvwTime.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lvwTime_AfterLabelEdit);
            this.lvwTime.SelectedIndexChanged += new System.EventHandler(this.lvwTime_SelectedIndexChanged);
            // 
            // pnlName
            // 
            this.pnlName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlName.Controls.Add(this.cmbTimeZone);
            this.pnlName.Controls.Add(this.label15);
            this.pnlName.Controls.Add(this.label20);
            this.pnlName.Controls.Add(this.txtNameFont);
            this.pnlName.Controls.Add(this.label29);
            this.pnlName.Controls.Add(this.txtNameColor);
            this.pnlName.Controls.Add(this.label30);
            this.pnlName.Controls.Add(this.label19);
            this.pnlName.Controls.Add(this.txtAdjust);
            this.pnlName.Location = new System.Drawing.Point(6, 129);
            this.pnlName.Name = "pnlName";
            this.pnlName.Size = new System.Drawing.Size(490, 86);
            this.pnlName.TabIndex = 8;
            this.pnlName.TabStop = false;
            // 
            // cmbTimeZone
            // 
            this.cmbTimeZone.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimeZone.FormattingEnabled = true;
            this.cmbTimeZone.ImageList = null;
            this.cmbTimeZone.Location = new System.Drawing.Point(93, 17);
            this.cmbTimeZone.Name = "cmbTimeZone";
            this.cmbTimeZone.Size = new System.Drawing.Size(390, 22);
            this.cmbTimeZone.Sorted = true;
            this.cmbTimeZone.TabIndex = 1;
            this.cmbTimeZone.SelectedIndexChanged += new System.EventHandler(this.cmbTimeZone_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(25, 20);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(60, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Time Zone:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(320, 42);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(132, 13);
            this.label20.TabIndex = 6;
            this.label20.Text = "In case DST doesn\'t work,";
            // 
            // txtNameFont
            // 
            this.txtNameFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtNameFont.Items.AddRange(new object[]
                                                {
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif",
                                                    "8.25 Regular Microsoft Sans Serif"
                                                });
            this.txtNameFont.Location = new System.Drawing.Point(28, 57);
            this.txtNameFont.Name = "txtNameFont";
            this.txtNameFont.Size = new System.Drawing.Size(155, 21);
            this.txtNameFont.TabIndex = 3;
            this.txtNameFont.UseFont = false;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(25, 41);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(33, 13);
            this.label29.TabIndex = 2;
            this.label29.Text = "Font:";
            // 
            // txtNameColor
            // 
            this.txtNameColor.Color = System.Drawing.Color.Black;
            this.txtNameColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.txtNameColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txtNameColor.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.txtNameColor.Location = new System.Drawing.Point(189, 57);
            this.txtNameColor.Name = "txtNameColor";
            this.txtNameColor.Size = new System.Drawing.Size(125, 22);
            this.txtNameColor.TabIndex = 5;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(186, 41);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(36, 13);
            this.label30.TabIndex = 4;
            this.label30.Text = "Color:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(320, 61);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(96, 13);
            this.label19.TabIndex = 7;
            this.label19.Text = "adjust by minutes:";
            // 
            // txtAdjust
            // 
            this.txtAdjust.Location = new System.Drawing.Point(434, 58);
            this.txtAdjust.MaxValue = 0;
            this.txtAdjust.MinValue = 0;
            this.txtAdjust.Name = "txtAdjust";
            this.txtAdjust.Size = new System.Drawing.Size(48, 21);
            this.txtAdjust.TabIndex = 8;
            this.txtAdjust.Text = "0";
            this.txtAdjust.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAdjust.Value = 0;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(7, 11);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(120, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "Time (check to display):";
            // 
            // VisualSettings
            // 
            this.VisualSettings.Controls.Add(this.chkShowTaskbarIcon);
            this.VisualSettings.Controls.Add(this.chkAutoHide);
            this.VisualSettings.Controls.Add(this.pnlAutoHide);
            this.VisualSettings.Controls.Add(this.chkAlwaysOnTop);
            this.VisualSettings.Location = new System.Drawing.Point(4, 22);
            this.VisualSettings.Name = "VisualSettings";
            this.VisualSettings.Padding = new System.Windows.Forms.Padding(3);
            this.VisualSettings.Size = new System.Drawing.Size(503, 458);
            this.VisualSettings.TabIndex = 0;
            this.VisualSettings.Text = "Visual Settings";
            this.VisualSettings.UseVisualStyleBackColor = true;
            // 
            // chkShowTaskbarIcon
            // 
            this.chkShowTaskbarIcon.AutoSize = true;
            this.chkShowTaskbarIcon.Location = new System.Drawing.Point(15, 56);
            this.chkShowTaskbarIcon.Name = "chkShowTaskbarIcon";
            this.chkShowTaskbarIcon.Size = new System.Drawing.Size(127, 17);
            this.chkShowTaskbarIcon.TabIndex = 1;
            this.chkShowTaskbarIcon.Text = "Show icon in task bar";
            this.chkShowTaskbarIcon.UseVisualStyleBackColor = true;
            // 
            // chkAutoHide
            // 
            this.chkAutoHide.AutoSize = true;
            this.chkAutoHide.Location = new System.Drawing.Point(15, 101);
            this.chkAutoHide.Name = "chkAutoHide";
            this.chkAutoHide.Size = new System.Drawing.Size(190, 17);
            this.chkAutoHide.TabIndex = 2;
            this.chkAutoHide.Text = "Auto hide to the top of the screen";
            this.chkAutoHide.UseVisualStyleBackColor = true;
            this.chkAutoHide.CheckedChanged += new System.EventHandler(this.chkAutoHide_CheckedChanged);
            // 
            // pnlAutoHide
            // 
            this.pnlAutoHide.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlAutoHide.Controls.Add(this.chkToggleVisibility);
            this.pnlAutoHide.Controls.Add(this.cmbToggle);
            this.pnlAutoHide.Controls.Add(this.chkHideAfter);
            this.pnlAutoHide.Controls.Add(this.label1);
            this.pnlAutoHide.Controls.Add(this.txtHideAfterSeconds);
            this.pnlAutoHide.Controls.Add(this.chkShowUp);
            this.pnlAutoHide.Controls.Add(this.txtShowUpEvery);
            this.pnlAutoHide.Controls.Add(this.cmbBorderColor);
            this.pnlAutoHide.Controls.Add(this.label2);
            this.pnlAutoHide.Controls.Add(this.label7);
            this.pnlAutoHide.Controls.Add(this.txtShowUpFor);
            this.pnlAutoHide.Controls.Add(this.label3);
            this.pnlAutoHide.Controls.Add(this.label4);
            this.pnlAutoHide.Controls.Add(this.txtBorderPixel);
            this.pnlAutoHide.Controls.Add(this.label6);
            this.pnlAutoHide.Enabled = false;
            this.pnlAutoHide.Location = new System.Drawing.Point(6, 101);
            this.pnlAutoHide.Name = "pnlAutoHide";
            this.pnlAutoHide.Size = new System.Drawing.Size(491, 164);
            this.pnlAutoHide.TabIndex = 3;
            this.pnlAutoHide.TabStop = false;
            // 
            // chkToggleVisibility
            // 
            this.chkToggleVisibility.AutoSize = true;
            this.chkToggleVisibility.Location = new System.Drawing.Point(31, 137);
            this.chkToggleVisibility.Name = "chkToggleVisibility";
            this.chkToggleVisibility.Size = new System.Drawing.Size(166, 17);
            this.chkToggleVisibility.TabIndex = 13;
            this.chkToggleVisibility.Text = "Toggle time for visibility using";
            this.chkToggleVisibility.UseVisualStyleBackColor = true;
            this.chkToggleVisibility.CheckedChanged += new System.EventHandler(this.chkToggleVisibility_CheckedChanged);
            // 
            // cmbToggle
            // 
            this.cmbToggle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbToggle.FormattingEnabled = true;
            this.cmbToggle.Location = new System.Drawing.Point(219, 135);
            this.cmbToggle.Name = "cmbToggle";
            this.cmbToggle.Size = new System.Drawing.Size(181, 21);
            this.cmbToggle.TabIndex = 14;
            // 
            // chkHideAfter
            // 
            this.chkHideAfter.AutoSize = true;
            this.chkHideAfter.Location = new System.Drawing.Point(31, 23);
            this.chkHideAfter.Name = "chkHideAfter";
            this.chkHideAfter.Size = new System.Drawing.Size(182, 17);
            this.chkHideAfter.TabIndex = 0;
            this.chkHideAfter.Text = "Hide automatically after showing";
            this.chkHideAfter.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 82);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(166, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "When hiding at screen top, leave";
            // 
            // txtHideAfterSeconds
            // 
            this.txtHideAfterSeconds.Location = new System.Drawing.Point(219, 21);
            this.txtHideAfterSeconds.MaxValue = 30;
            this.txtHideAfterSeconds.MinValue = 1;
            this.txtHideAfterSeconds.Name = "txtHideAfterSeconds";
            this.txtHideAfterSeconds.Size = new System.Drawing.Size(48, 21);
            this.txtHideAfterSeconds.TabIndex = 1;
            this.txtHideAfterSeconds.Text = "1";
            this.txtHideAfterSeconds.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtHideAfterSeconds.Value = 1;
            // 
            // chkShowUp
            // 
            this.chkShowUp.AutoSize = true;
            this.chkShowUp.Location = new System.Drawing.Point(31, 52);
            this.chkShowUp.Name = "chkShowUp";
            this.chkShowUp.Size = new System.Drawing.Size(164, 17);
            this.chkShowUp.TabIndex = 3;
            this.chkShowUp.Text = "Show up automatically every";
            this.chkShowUp.UseVisualStyleBackColor = true;
            // 
            // txtShowUpEvery
            // 
            this.txtShowUpEvery.Location = new System.Drawing.Point(219, 51);
            this.txtShowUpEvery.MaxValue = 60;
            this.txtShowUpEvery.MinValue = 1;
            this.txtShowUpEvery.Name = "txtShowUpEvery";
            this.txtShowUpEvery.Size = new System.Drawing.Size(48, 21);
            this.txtShowUpEvery.TabIndex = 4;
            this.txtShowUpEvery.Text = "1";
            this.txtShowUpEvery.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtShowUpEvery.Value = 1;
            // 
            // cmbBorderColor
            // 
            this.cmbBorderColor.Color = System.Drawing.Color.Black;
            this.cmbBorderColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbBorderColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBorderColor.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.cmbBorderColor.Location = new System.Drawing.Point(219, 107);
            this.cmbBorderColor.Name = "cmbBorderColor";
            this.cmbBorderColor.Size = new System.Drawing.Size(181, 22);
            this.cmbBorderColor.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(273, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "minutes for";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(68, 110);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(126, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "Border at bottom in color";
            // 
            // txtShowUpFor
            // 
            this.txtShowUpFor.Location = new System.Drawing.Point(340, 51);
            this.txtShowUpFor.MaxValue = 60;
            this.txtShowUpFor.MinValue = 1;
            this.txtShowUpFor.Name = "txtShowUpFor";
            this.txtShowUpFor.Size = new System.Drawing.Size(48, 21);
            this.txtShowUpFor.TabIndex = 6;
            this.txtShowUpFor.Text = "1";
            this.txtShowUpFor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtShowUpFor.Value = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(394, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "seconds";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(273, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "seconds";
            // 
            // txtBorderPixel
            // 
            this.txtBorderPixel.Location = new System.Drawing.Point(219, 79);
            this.txtBorderPixel.MaxValue = 20;
            this.txtBorderPixel.MinValue = 1;
            this.txtBorderPixel.Name = "txtBorderPixel";
            this.txtBorderPixel.Size = new System.Drawing.Size(48, 21);
            this.txtBorderPixel.TabIndex = 9;
            this.txtBorderPixel.Text = "1";
            this.txtBorderPixel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBorderPixel.Value = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(273, 82);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(164, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "pixels of border at bottom visible";
            // 
            // chkAlwaysOnTop
            // 
            this.chkAlwaysOnTop.AutoSize = true;
            this.chkAlwaysOnTop.Location = new System.Drawing.Point(15, 19);
            this.chkAlwaysOnTop.Name = "chkAlwaysOnTop";
            this.chkAlwaysOnTop.Size = new System.Drawing.Size(96, 17);
            this.chkAlwaysOnTop.TabIndex = 0;
            this.chkAlwaysOnTop.Text = "Always on Top";
            this.chkAlwaysOnTop.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(283, 503);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.Location = new System.Drawing.Point(364, 503);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 2;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(445, 503);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AudibleSettings
            // 
            this.AudibleSettings.Controls.Add(this.cmbStopPlaying);
            this.AudibleSettings.Controls.Add(this.chkStopPlaying);
            this.AudibleSettings.Controls.Add(this.pnlPlaySoundMinute);
            this.AudibleSettings.Controls.Add(this.pnlPlaySoundHour);
            this.AudibleSettings.Location = new System.Drawing.Point(4, 22);
            this.AudibleSettings.Name = "AudibleSettings";
            this.AudibleSettings.Size = new System.Drawing.Size(503, 458);
            this.AudibleSettings.TabIndex = 2;
            this.AudibleSettings.Text = "Audible Settings";
            this.AudibleSettings.UseVisualStyleBackColor = true;
            // 
            // cmbStopPlaying
            // 
            this.cmbStopPlaying.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStopPlaying.FormattingEnabled = true;
            this.cmbStopPlaying.Location = new System.Drawing.Point(215, 272);
            this.cmbStopPlaying.Name = "cmbStopPlaying";
            this.cmbStopPlaying.Size = new System.Drawing.Size(231, 21);
            this.cmbStopPlaying.TabIndex = 3;
            // 
            // chkStopPlaying
            // 
            this.chkStopPlaying.AutoSize = true;
            this.chkStopPlaying.Location = new System.Drawing.Point(13, 274);
            this.chkStopPlaying.Name = "chkStopPlaying";
            this.chkStopPlaying.Size = new System.Drawing.Size(196, 17);
            this.chkStopPlaying.TabIndex = 2;
            this.chkStopPlaying.Text = "While sound is playing, stop it using";
            this.chkStopPlaying.UseVisualStyleBackColor = true;
            this.chkStopPlaying.CheckedChanged += new System.EventHandler(this.chkStopPlaying_CheckedChanged);
            // 
            // pnlPlaySoundMinute
            // 
            this.pnlPlaySoundMinute.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPlaySoundMinute.Controls.Add(this.btnSpeakMinuteHelp);
            this.pnlPlaySoundMinute.Controls.Add(this.txtSpeakMinute);
            this.pnlPlaySoundMinute.Controls.Add(this.label10);
            this.pnlPlaySoundMinute.Controls.Add(this.label5);
            this.pnlPlaySoundMinute.Controls.Add(this.label9);
            this.pnlPlaySoundMinute.Controls.Add(this.txtPlayMinuteEvery);
            this.pnlPlaySoundMinute.Controls.Add(this.btnTestSpeakMinute);
            this.pnlPlaySoundMinute.Controls.Add(this.chkSpeakTimeMinute);
            this.pnlPlaySoundMinute.Controls.Add(this.chkPlaySoundOnMinute);
            this.pnlPlaySoundMinute.Controls.Add(this.txtSoundMinute);
            this.pnlPlaySoundMinute.Controls.Add(this.txtPlayMinuteTimes);
            this.pnlPlaySoundMinute.Controls.Add(this.label8);
            this.pnlPlaySoundMinute.Controls.Add(this.btnSoundMinuteBrowse);
            this.pnlPlaySoundMinute.Controls.Add(this.btnSoundMinuteTest);
            this.pnlPlaySoundMinute.Location = new System.Drawing.Point(4, 128);
            this.pnlPlaySoundMinute.Name = "pnlPlaySoundMinute";
            this.pnlPlaySoundMinute.Size = new System.Drawing.Size(491, 128);
            this.pnlPlaySoundMinute.TabIndex = 1;
            this.pnlPlaySoundMinute.TabStop = false;
            this.pnlPlaySoundMinute.Text = "Action on whole minute";
            // 
            // btnSpeakMinuteHelp
            // 
            this.btnSpeakMinuteHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSpeakMinuteHelp.Location = new System.Drawing.Point(414, 92);
            this.btnSpeakMinuteHelp.Name = "btnSpeakMinuteHelp";
            this.btnSpeakMinuteHelp.Size = new System.Drawing.Size(28, 21);
            this.btnSpeakMinuteHelp.TabIndex = 17;
            this.btnSpeakMinuteHelp.Text = "?";
            this.btnSpeakMinuteHelp.UseVisualStyleBackColor = true;
            this.btnSpeakMinuteHelp.Click += new System.EventHandler(this.btnSpeakMinuteHelp_Click);
            // 
            // txtSpeakMinute
            // 
            this.txtSpeakMinute.Location = new System.Drawing.Point(63, 92);
            this.txtSpeakMinute.Name = "txtSpeakMinute";
            this.txtSpeakMinute.Size = new System.Drawing.Size(351, 21);
            this.txtSpeakMinute.TabIndex = 9;
            this.txtSpeakMinute.Text = "Time now is [hour] [minute]";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(208, 60);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(37, 13);
            this.label10.TabIndex = 14;
            this.label10.Text = "Sound";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "On every";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(114, 23);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(44, 13);
            this.label9.TabIndex = 13;
            this.label9.Text = "minutes";
            // 
            // txtPlayMinuteEvery
            // 
            this.txtPlayMinuteEvery.Location = new System.Drawing.Point(63, 20);
            this.txtPlayMinuteEvery.MaxValue = 60;
            this.txtPlayMinuteEvery.MinValue = 1;
            this.txtPlayMinuteEvery.Name = "txtPlayMinuteEvery";
            this.txtPlayMinuteEvery.Size = new System.Drawing.Size(45, 21);
            this.txtPlayMinuteEvery.TabIndex = 12;
            this.txtPlayMinuteEvery.Text = "1";
            this.txtPlayMinuteEvery.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPlayMinuteEvery.Value = 1;
            // 
            // btnTestSpeakMinute
            // 
            this.btnTestSpeakMinute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTestSpeakMinute.Location = new System.Drawing.Point(444, 91);
            this.btnTestSpeakMinute.Name = "btnTestSpeakMinute";
            this.btnTestSpeakMinute.Size = new System.Drawing.Size(41, 21);
            this.btnTestSpeakMinute.TabIndex = 10;
            this.btnTestSpeakMinute.Text = "Test";
            this.btnTestSpeakMinute.UseVisualStyleBackColor = true;
            this.btnTestSpeakMinute.Click += new System.EventHandler(this.btnTestSpeakMinute_Click);
            // 
            // chkSpeakTimeMinute
            // 
            this.chkSpeakTimeMinute.AutoSize = true;
            this.chkSpeakTimeMinute.Location = new System.Drawing.Point(9, 94);
            this.chkSpeakTimeMinute.Name = "chkSpeakTimeMinute";
            this.chkSpeakTimeMinute.Size = new System.Drawing.Size(55, 17);
            this.chkSpeakTimeMinute.TabIndex = 8;
            this.chkSpeakTimeMinute.Text = "Speak";
            this.chkSpeakTimeMinute.UseVisualStyleBackColor = true;
            // 
            // chkPlaySoundOnMinute
            // 
            this.chkPlaySoundOnMinute.AutoSize = true;
            this.chkPlaySoundOnMinute.Location = new System.Drawing.Point(9, 59);
            this.chkPlaySoundOnMinute.Name = "chkPlaySoundOnMinute";
            this.chkPlaySoundOnMinute.Size = new System.Drawing.Size(46, 17);
            this.chkPlaySoundOnMinute.TabIndex = 0;
            this.chkPlaySoundOnMinute.Text = "Play";
            this.chkPlaySoundOnMinute.UseVisualStyleBackColor = true;
            // 
            // txtSoundMinute
            // 
            this.txtSoundMinute.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSoundMinute.Location = new System.Drawing.Point(251, 57);
            this.txtSoundMinute.Name = "txtSoundMinute";
            this.txtSoundMinute.Size = new System.Drawing.Size(163, 21);
            this.txtSoundMinute.TabIndex = 5;
            this.txtSoundMinute.TextChanged += new System.EventHandler(this.txtSoundMinute_TextChanged);
            // 
            // txtPlayMinuteTimes
            // 
            this.txtPlayMinuteTimes.Location = new System.Drawing.Point(63, 57);
            this.txtPlayMinuteTimes.MaxValue = 10;
            this.txtPlayMinuteTimes.MinValue = 1;
            this.txtPlayMinuteTimes.Name = "txtPlayMinuteTimes";
            this.txtPlayMinuteTimes.Size = new System.Drawing.Size(45, 21);
            this.txtPlayMinuteTimes.TabIndex = 1;
            this.txtPlayMinuteTimes.Text = "1";
            this.txtPlayMinuteTimes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPlayMinuteTimes.Value = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(114, 60);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(27, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "time";
            // 
            // btnSoundMinuteBrowse
            // 
            this.btnSoundMinuteBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSoundMinuteBrowse.Location = new System.Drawing.Point(414, 56);
            this.btnSoundMinuteBrowse.Name = "btnSoundMinuteBrowse";
            this.btnSoundMinuteBrowse.Size = new System.Drawing.Size(28, 21);
            this.btnSoundMinuteBrowse.TabIndex = 6;
            this.btnSoundMinuteBrowse.Text = "...";
            this.btnSoundMinuteBrowse.UseVisualStyleBackColor = true;
            this.btnSoundMinuteBrowse.Click += new System.EventHandler(this.btnSoundMinuteBrowse_Click);
            // 
            // btnSoundMinuteTest
            // 
            this.btnSoundMinuteTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSoundMinuteTest.Location = new System.Drawing.Point(444, 56);
            this.btnSoundMinuteTest.Enabled = false;
            this.btnSoundMinuteTest.Name = "btnSoundMinuteTest";
            this.btnSoundMinuteTest.Size = new System.Drawing.Size(41, 21);
            this.btnSoundMinuteTest.TabIndex = 7;
            this.btnSoundMinuteTest.Text = "Test";
            this.btnSoundMinuteTest.UseVisualStyleBackColor = true;
            this.btnSoundMinuteTest.Click += new System.EventHandler(this.btnSoundMinuteTest_Click);
            // 
            // pnlPlaySoundHour
            // 
            this.pnlPlaySoundHour.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPlaySoundHour.Controls.Add(this.btnSpeakHourHelp);
            this.pnlPlaySoundHour.Controls.Add(this.label11);
            this.pnlPlaySoundHour.Controls.Add(this.btnTestSpeakHour);
            this.pnlPlaySoundHour.Controls.Add(this.txtSpeakHour);
            this.pnlPlaySoundHour.Controls.Add(this.chkSpeakTimeHour);
            this.pnlPlaySoundHour.Controls.Add(this.chkPlaySoundOnHour);
            this.pnlPlaySoundHour.Controls.Add(this.txtSoundHour);
            this.pnlPlaySoundHour.Controls.Add(this.btnSoundHourBrowse);
            this.pnlPlaySoundHour.Controls.Add(this.btnSoundHourTest);
            this.pnlPlaySoundHour.Controls.Add(this.cmbPlayHourTimes);
            this.pnlPlaySoundHour.Location = new System.Drawing.Point(4, 19);
            this.pnlPlaySoundHour.Name = "pnlPlaySoundHour";
            this.pnlPlaySoundHour.Size = new System.Drawing.Size(491, 95);
            this.pnlPlaySoundHour.TabIndex = 0;
            this.pnlPlaySoundHour.TabStop = false;
            this.pnlPlaySoundHour.Text = "Action on whole hour";
            // 
            // btnSpeakHourHelp
            // 
            this.btnSpeakHourHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSpeakHourHelp.Location = new System.Drawing.Point(414, 58);
            this.btnSpeakHourHelp.Name = "btnSpeakHourHelp";
            this.btnSpeakHourHelp.Size = new System.Drawing.Size(28, 21);
            this.btnSpeakHourHelp.TabIndex = 16;
            this.btnSpeakHourHelp.Text = "?";
            this.btnSpeakHourHelp.UseVisualStyleBackColor = true;
            this.btnSpeakHourHelp.Click += new System.EventHandler(this.btnSpeakHourHelp_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(211, 28);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(37, 13);
            this.label11.TabIndex = 15;
            this.label11.Text = "Sound";
            // 
            // btnTestSpeakHour
            // 
            this.btnTestSpeakHour.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTestSpeakHour.Location = new System.Drawing.Point(444, 58);
            this.btnTestSpeakHour.Name = "btnTestSpeakHour";
            this.btnTestSpeakHour.Size = new System.Drawing.Size(41, 21);
            this.btnTestSpeakHour.TabIndex = 7;
            this.btnTestSpeakHour.Text = "Test";
            this.btnTestSpeakHour.UseVisualStyleBackColor = true;
            this.btnTestSpeakHour.Click += new System.EventHandler(this.btnTestSpeakHour_Click);
            // 
            // txtSpeakHour
            // 
            this.txtSpeakHour.Location = new System.Drawing.Point(61, 59);
            this.txtSpeakHour.Name = "txtSpeakHour";
            this.txtSpeakHour.Size = new System.Drawing.Size(353, 21);
            this.txtSpeakHour.TabIndex = 6;
            this.txtSpeakHour.Text = "Time now is [hour] o\'clock";
            // 
            // chkSpeakTimeHour
            // 
            this.chkSpeakTimeHour.AutoSize = true;
            this.chkSpeakTimeHour.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSpeakTimeHour.Location = new System.Drawing.Point(9, 61);
            this.chkSpeakTimeHour.Name = "chkSpeakTimeHour";
            this.chkSpeakTimeHour.Size = new System.Drawing.Size(55, 17);
            this.chkSpeakTimeHour.TabIndex = 5;
            this.chkSpeakTimeHour.Text = "Speak";
            this.chkSpeakTimeHour.UseVisualStyleBackColor = true;
            // 
            // chkPlaySoundOnHour
            // 
            this.chkPlaySoundOnHour.AutoSize = true;
            this.chkPlaySoundOnHour.Location = new System.Drawing.Point(9, 26);
            this.chkPlaySoundOnHour.Name = "chkPlaySoundOnHour";
            this.chkPlaySoundOnHour.Size = new System.Drawing.Size(46, 17);
            this.chkPlaySoundOnHour.TabIndex = 0;
            this.chkPlaySoundOnHour.Text = "Play";
            this.chkPlaySoundOnHour.UseVisualStyleBackColor = true;
            // 
            // txtSoundHour
            // 
            this.txtSoundHour.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSoundHour.Location = new System.Drawing.Point(251, 24);
            this.txtSoundHour.Name = "txtSoundHour";
            this.txtSoundHour.Size = new System.Drawing.Size(163, 21);
            this.txtSoundHour.TabIndex = 2;
            this.txtSoundHour.TextChanged += new System.EventHandler(this.txtSoundHour_TextChanged);
            // 
            // btnSoundHourBrowse
            // 
            this.btnSoundHourBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSoundHourBrowse.Location = new System.Drawing.Point(414, 24);
            this.btnSoundHourBrowse.Name = "btnSoundHourBrowse";
            this.btnSoundHourBrowse.Size = new System.Drawing.Size(28, 21);
            this.btnSoundHourBrowse.TabIndex = 3;
            this.btnSoundHourBrowse.Text = "...";
            this.btnSoundHourBrowse.UseVisualStyleBackColor = true;
            this.btnSoundHourBrowse.Click += new System.EventHandler(this.btnSoundHourBrowse_Click);
            // 
            // btnSoundHourTest
            // 
            this.btnSoundHourTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSoundHourTest.Location = new System.Drawing.Point(444, 24);
            this.btnSoundHourTest.Enabled = false;
            this.btnSoundHourTest.Name = "btnSoundHourTest";
            this.btnSoundHourTest.Size = new System.Drawing.Size(41, 21);
            this.btnSoundHourTest.TabIndex = 4;
            this.btnSoundHourTest.Text = "Test";
            this.btnSoundHourTest.UseVisualStyleBackColor = true;
            this.btnSoundHourTest.Click += new System.EventHandler(this.btnSoundHourTest_Click);
            // 
            // cmbPlayHourTimes
            // 
            this.cmbPlayHourTimes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPlayHourTimes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPlayHourTimes.FormattingEnabled = true;
            this.cmbPlayHourTimes.Location = new System.Drawing.Point(61, 24);
            this.cmbPlayHourTimes.Name = "cmbPlayHourTimes";
            this.cmbPlayHourTimes.Size = new System.Drawing.Size(144, 21);
            this.cmbPlayHourTimes.TabIndex = 1;
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "mwt.chm";
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(536, 534);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            this.tabControl1.ResumeLayout(false);
            this.TimeSettings.ResumeLayout(false);
            this.TimeSettings.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlTime.ResumeLayout(false);
            this.pnlTime.PerformLayout();
            this.pnlDate.ResumeLayout(false);
            this.pnlDate.PerformLayout();
            this.pnlName.ResumeLayout(false);
            this.pnlName.PerformLayout();
            this.AudibleSettings.ResumeLayout(false);
            this.AudibleSettings.PerformLayout();
            this.pnlPlaySoundMinute.ResumeLayout(false);
            this.pnlPlaySoundMinute.PerformLayout();
            this.pnlPlaySoundHour.ResumeLayout(false);
            this.pnlPlaySoundHour.PerformLayout();
            this.VisualSettings.ResumeLayout(false);
            this.VisualSettings.PerformLayout();
            this.pnlAutoHide.ResumeLayout(false);
            this.pnlAutoHide.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Only the controls are built here. The settings objects are captured afterwards, and the
        /// controls are not filled until OnLoad.
        /// </summary>
        public OptionsForm(MainForm mainForm)
        {
            _mainForm = mainForm;
            InitializeComponent();
            _visualSettings = Settings.Instance.Visual;
            _audibleSettings = Settings.Instance.Audible;
            _timeSettingsList = Settings.Instance.TimeList;
        }

        /// <summary>
        /// base.OnLoad runs first, so Load event subscribers see the controls before any settings
        /// are copied into them.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitializeSettings();
        }

        /// <summary>
        /// Adds nothing beyond the base behaviour; closing does not collect or apply anything.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        /// <summary>
        /// Each step appends combo items, and the time step also appends list columns. Running this
        /// a second time on the same form therefore doubles those lists.
        /// </summary>
        public void InitializeSettings()
        {
            InitializeVisualSettings();
            InitializeAudibleSettings();
            InitializeTimeSettings();
        }

        /// <summary>
        /// Visual and audible values are written into their objects before the time list is
        /// checked. If CollectTimeSettings returns false, those writes remain even though
        /// ApplySettings is not called.
        /// </summary>
        private bool CollectSettings()
        {
            CollectVisualSettings();
            CollectAudibleSettings();
            return CollectTimeSettings();
        }

        /// <summary>
        /// The items must be added before SelectedIndex is set below. Index 0 means single click
        /// and 1 means double click, and a stored value outside -1 to 1 would make the ComboBox
        /// throw.
        /// </summary>
        private void InitializeVisualSettings()
        {
            cmbToggle.Items.AddRange(new string[] {"single mouse-click", "double mouse-click"});

            chkAlwaysOnTop.Checked = _visualSettings.AlwaysOnTop;
            chkShowTaskbarIcon.Checked = _visualSettings.ShowTaskbarIcon;
            // The designer starts the box unchecked, so storing true raises CheckedChanged, which
            // enables pnlAutoHide. Storing false raises nothing and the panel stays disabled.
            chkAutoHide.Checked = _visualSettings.AutoHide;
            chkHideAfter.Checked = _visualSettings.HideAfter;
            txtHideAfterSeconds.Value = _visualSettings.HideAfterSeconds;
            chkShowUp.Checked = _visualSettings.ShowUp;
            txtShowUpEvery.Value = _visualSettings.ShowUpEvery;
            txtShowUpFor.Value = _visualSettings.ShowUpFor;
            txtBorderPixel.Value = _visualSettings.BorderPixel;
            cmbBorderColor.Color = _visualSettings.BorderColor;
            chkToggleVisibility.Checked = _visualSettings.ToggleVisibility;
            cmbToggle.SelectedIndex = _visualSettings.ToggleVisibleOnMouseClick;
        }

        /// <summary>
        /// The combo items are added before the stored indexes are applied. For PlayHourTimes, 0
        /// means as many plays as the hour number and 1 to 5 mean that fixed count.
        /// </summary>
        private void InitializeAudibleSettings()
        {
            cmbPlayHourTimes.Items.AddRange(new [] { "as many times as hours","one time","two times","three times","four times","five times"});
            cmbStopPlaying.Items.AddRange(new [] { "single mouse-click", "double mouse-click" });

            chkPlaySoundOnHour.Checked = _audibleSettings.PlaySoundHour;
            // Setting Text raises TextChanged, which enables the hour Test button only for a
            // non-empty path. The same happens for the minute path below.
            txtSoundHour.Text = _audibleSettings.PlayHourSound;
            cmbPlayHourTimes.SelectedIndex = _audibleSettings.PlayHourTimes;
            chkSpeakTimeHour.Checked = _audibleSettings.SpeakTimeHour;
            txtSpeakHour.Text = _audibleSettings.SpeakHourText;

            chkPlaySoundOnMinute.Checked = _audibleSettings.PlaySoundMinute;
            txtSoundMinute.Text = _audibleSettings.PlayMinuteSound;
            txtPlayMinuteTimes.Value = _audibleSettings.PlayMinuteTimes;
            txtPlayMinuteEvery.Value = _audibleSettings.PlayMinuteEvery;
            chkSpeakTimeMinute.Checked = _audibleSettings.SpeakTimeMinute;
            txtSpeakMinute.Text = _audibleSettings.SpeakMinuteText;

            chkStopPlaying.Checked = _audibleSettings.StopPlayingSound;
            cmbStopPlaying.SelectedIndex = _audibleSettings.StopPlayingIndex;
        }

        /// <summary>
        /// Copies the control values straight into the shared object, with no checks of its own, in
        /// the same field order as InitializeVisualSettings.
        /// </summary>
        private void CollectVisualSettings()
        {
            _visualSettings.AlwaysOnTop = chkAlwaysOnTop.Checked;
            _visualSettings.ShowTaskbarIcon = chkShowTaskbarIcon.Checked;
            _visualSettings.AutoHide = chkAutoHide.Checked;
            _visualSettings.HideAfter = chkHideAfter.Checked;
            _visualSettings.HideAfterSeconds = txtHideAfterSeconds.Value;
            _visualSettings.ShowUp = chkShowUp.Checked;
            _visualSettings.ShowUpEvery = txtShowUpEvery.Value;
            _visualSettings.ShowUpFor = txtShowUpFor.Value;
            _visualSettings.BorderPixel = txtBorderPixel.Value;
            _visualSettings.BorderColor = cmbBorderColor.Color;
            _visualSettings.ToggleVisibility = chkToggleVisibility.Checked;
            _visualSettings.ToggleVisibleOnMouseClick = cmbToggle.SelectedIndex;
        }        
        
        /// <summary>
        /// Mirror of InitializeAudibleSettings. The combo SelectedIndex values are stored as the
        /// same indexes that were loaded.
        /// </summary>
        private void CollectAudibleSettings()
        {
            _audibleSettings.PlaySoundHour = chkPlaySoundOnHour.Checked;
            _audibleSettings.PlayHourSound = txtSoundHour.Text;
            _audibleSettings.PlayHourTimes = cmbPlayHourTimes.SelectedIndex;
            _audibleSettings.SpeakTimeHour = chkSpeakTimeHour.Checked;
            _audibleSettings.SpeakHourText = txtSpeakHour.Text;
            _audibleSettings.PlaySoundMinute = chkPlaySoundOnMinute.Checked;
            _audibleSettings.PlayMinuteSound = txtSoundMinute.Text;
            _audibleSettings.PlayMinuteTimes = txtPlayMinuteTimes.Value;
            _audibleSettings.PlayMinuteEvery = txtPlayMinuteEvery.Value;
            _audibleSettings.SpeakTimeMinute = chkSpeakTimeMinute.Checked;
            _audibleSettings.SpeakMinuteText = txtSpeakMinute.Text;
            _audibleSettings.StopPlayingSound = chkStopPlaying.Checked;
            _audibleSettings.StopPlayingIndex = cmbStopPlaying.SelectedIndex;
        }

        /// <summary>
        /// Fills the pick lists, then loads one list item per stored TimeSettings. Selecting the
        /// first item at the end fills the detail panel through SelectedIndexChanged.
        /// </summary>
        private void InitializeTimeSettings()
        {
            foreach (TimeZoneInfo info in TimeZoneInfo.GetSystemTimeZones())
            {
                // Each entry is "DisplayName - Id". UpdateCurrentTimeSettings recovers the Id from
                // the text after the last " - ", and cmbTimeZone is sorted, so entries appear in
                // string order.
                cmbTimeZone.Items.Add(info.DisplayName + " - " + info.Id);
            }

            // These are .NET custom date format strings. The combo keeps its default editable
            // style, so the user may type a format that is not in this list.
            cmbDateFormat.Items.AddRange(
                new[]
                    {
                        "MMM d ddd",
                        "ddd",
                        "M/d",
                        "M/d ddd",
                        "ddd M/d",
                        "MM/dd",
                        "d",
                        "M/d/yy",
                        "M/d/yy ddd",
                        "MM/dd/yyyy",
                        "dddd MM/dd/yyyy",
                        "yyyy-MM-dd",
                        "yyyy-MM-dd dddd"
                    });
            // A single t gives the first letter of the AM/PM designator and tt gives the whole
            // designator.
            cmbTimeFormat.Items.AddRange(
                new[]
                    {
                        "HH:mm:ss",
                        "HH:mm",
                        "hh:mm:ss t",
                        "hh:mm t",
                        "hh:mm:ss tt",
                        "hh:mm tt"
                    });
            // Stored as an index in BackColorGradient, so the order is significant: 0 is
            // Horizontal, 1 Vertical, 2 Forward Diagonal, 3 Backward Diagonal.
            cmbGradientDirection.Items.AddRange(
                new[]
                {
                    "Horizontal",
                    "Vertical",
                    "Forward Diagonal",
                    "Backward Diagonal"
                });
            // setting up list view appearance
            lvwTime.View = View.Details;
            // Replaces the designer's AllowDrop = true.
            lvwTime.AllowDrop = false;
            lvwTime.MultiSelect = false;
            // An item's check box is its TimeSettings.Visible flag, kept in step by
            // lvwTime_ItemChecked and by UpdateCurrentTimeSettings.
            lvwTime.CheckBoxes = true;
            lvwTime.HideSelection = false;
            lvwTime.FullRowSelect = true;
            // Renamed item text becomes TimeSettings.Name when UpdateCurrentTimeSettings next
            // runs.
            lvwTime.LabelEdit = true;
            lvwTime.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lvwTime.Columns.Add("Name", 100, HorizontalAlignment.Left);
            // A width of -2 sizes the column to its header. As the last column, it takes the
            // remaining width.
            lvwTime.Columns.Add("Time Zone", -2, HorizontalAlignment.Left);

            // populating time list view and select it
            lvwTime.Items.Clear();
            foreach (TimeSettings ts in _timeSettingsList.TimeList)
            {
                ListViewItem item = lvwTime.Items.Add(ts.Name);
                // Checked is set before Tag, so the ItemChecked event raised here finds no
                // TimeSettings and does nothing.
                item.Checked = ts.Visible;
                item.Tag = ts;
                item.SubItems.Add(ts.DisplayText);
            }
            if (lvwTime.Items.Count > 0)
            {
                // This raises SelectedIndexChanged, which sets _currentListViewItem and fills the
                // detail panel.
                lvwTime.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Rebuilds TimeList from the list items in their on-screen order, so moves and deletions
        /// take effect here. It returns false, leaving the dialog open, when the list is empty or
        /// no item is checked.
        /// </summary>
        private bool CollectTimeSettings()
        {
            if (lvwTime.Items.Count == 0)
            {
                MessageBox.Show("At least one time must be specified for display.");
                return false;
            }

            // The panel may hold unsaved edits for the current item, so they are written into its
            // TimeSettings before the list is rebuilt.
            UpdateCurrentTimeSettings();
            // Clearing and re-adding in ListView order is what drops deleted entries and applies
            // up and down moves.
            _timeSettingsList.TimeList.Clear();
            int visibleCount = 0;
            foreach (ListViewItem item in lvwTime.Items)
            {
                TimeSettings ts = item.Tag as TimeSettings;
                if (ts != null)
                {
                    if (ts.Visible)
                        visibleCount++;
                    _timeSettingsList.TimeList.Add(ts);
                }
            }

            // By this point TimeList has already been rebuilt, so this failure keeps the new order
            // but still skips ApplySettings.
            if (visibleCount == 0)
            {
                MessageBox.Show("At least one time must be checked for display.");
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// ApplySettings is called only after every collect step succeeded.
        /// </summary>
        private bool Apply()
        {
            if (!CollectSettings())
            {
                return false;
            }
            _mainForm.ApplySettings();
            return true;
        }

        /// <summary>
        /// The dialog stays open when validation failed, so the user can correct the time list.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Apply())
            {
                Close();
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            Apply();
        }

        /// <summary>
        /// Closes without collecting or applying. Edits already written into tagged TimeSettings
        /// objects by selection changes or check toggles are not undone.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSoundHourBrowse_Click(object sender, EventArgs e)
        {
            // The result replaces the path text. That raises TextChanged, which updates the Test
            // button's enabled state.
            txtSoundHour.Text = Common.Misc.Util.OpenFile(this, txtSoundHour.Text, "Wave files (*.wav)|*.wav|All files (*.*)|*.*");
        }

        private void btnSoundMinuteBrowse_Click(object sender, EventArgs e)
        {
            txtSoundMinute.Text = Common.Misc.Util.OpenFile(this, txtSoundMinute.Text, "Wave files (*.wav)|*.wav|All files (*.*)|*.*");
        }

        private void btnSoundHourTest_Click(object sender, EventArgs e)
        {
            // Plays whatever path is in the box. The button is enabled only while that text is
            // non-empty.
            Common.Misc.Sound.PlayAsync(txtSoundHour.Text);
        }

        private void btnSoundMinuteTest_Click(object sender, EventArgs e)
        {
            Common.Misc.Sound.PlayAsync(txtSoundMinute.Text);
        }

        private void txtSoundHour_TextChanged(object sender, EventArgs e)
        {
            // The Test button is enabled only when a path has been entered; an empty string
            // disables it.
            btnSoundHourTest.Enabled = txtSoundHour.Text.Length > 0;
        }

        private void txtSoundMinute_TextChanged(object sender, EventArgs e)
        {
            btnSoundMinuteTest.Enabled = txtSoundMinute.Text.Length > 0;
        }

        private void chkAutoHide_CheckedChanged(object sender, EventArgs e)
        {
            pnlAutoHide.Enabled = chkAutoHide.Checked;
        }

        /// <summary>
        /// A selection change first raises this event with nothing selected, and that early return
        /// keeps _currentListViewItem on the old item. The second event, with the new item
        /// selected, then flushes the old item and loads the new one.
        /// </summary>
        private void lvwTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvwTime.SelectedItems.Count == 0)
            {
                return;
            }

            // Without this step, edits made in the panel for the previously selected item would be
            // lost when the panel is refilled.
            UpdateCurrentTimeSettings();

            // collect and show the settings of the newly selected item
            _currentListViewItem = lvwTime.SelectedItems[0];
            TimeSettings ts = _currentListViewItem.Tag as TimeSettings;
            if (ts != null)
            {
                PopulateTimeSettings(ts);
            }
        }

        /// <summary>
        /// Keeps Visible in step with the check box at once, for any item, not only the one in the
        /// panel.
        /// </summary>
        private void lvwTime_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            TimeSettings ts = e.Item.Tag as TimeSettings;
            if (ts != null)
            {
                ts.Visible = e.Item.Checked;
            }
        }

        /// <summary>
        /// Both format combos are cleared first, so a list selection left over from the previous
        /// item does not hide a custom format. For example, if item A used "M/d" (index 2) and item
        /// B uses "dd.MM", the index becomes -1 and then the text becomes "dd.MM".
        /// </summary>
        private void PopulateTimeSettings(TimeSettings ts)
        {
            cmbDateFormat.SelectedIndex = -1;
            cmbTimeFormat.SelectedIndex = -1;

            chkShowName.Checked = ts.ShowName;
            txtNameFont.Font = ts.NameFont;
            txtNameColor.Color = ts.NameColor;
            // If DisplayText matches no "DisplayName - Id" entry, the index becomes -1 and nothing
            // is selected, and a later UpdateCurrentTimeSettings then stores the local zone. The
            // change also raises cmbTimeZone_SelectedIndexChanged, which rewrites the Time Zone
            // column of the item already set as current.
            cmbTimeZone.SelectedIndex = cmbTimeZone.FindStringExact(ts.DisplayText);
            txtAdjust.Value = ts.TimeZoneAdjust;

            chkShowDate.Checked = ts.ShowDate;
            chkHideDateIfSame.Checked = ts.HideDayIfSame;
            chkShowFirstDateOnly.Checked = ts.ShowDateFirstOnly;
            txtDateFont.Font = ts.DateFont;
            txtDateColor.Color = ts.DateColor;
            int formatIndex = cmbDateFormat.FindStringExact(ts.DateFormat);
            if (formatIndex != -1)
            {
                cmbDateFormat.SelectedIndex = formatIndex;
            }
            else
            {
                cmbDateFormat.Text = ts.DateFormat;
            }

            chkShowTime.Checked = ts.ShowTime;
            txtTimeFont.Font = ts.TimeFont;
            txtTimeColor.Color = ts.TimeColor;
            formatIndex = cmbTimeFormat.FindStringExact(ts.TimeFormat);
            if (formatIndex != -1)
            {
                cmbTimeFormat.SelectedIndex = formatIndex;
            }
            else
            {
                cmbTimeFormat.Text = ts.TimeFormat;
            }

            cmbBackColorFirst.Color = ts.BackColorFirst;
            cmbBackColorSecond.Color = ts.BackColorSecond;
            // The stored value must be -1 to 3, matching the four gradient entries.
            cmbGradientDirection.SelectedIndex = ts.BackColorGradient;
        }

        /// <summary>
        /// Writes every panel value, plus the item's check state and label text, into the
        /// TimeSettings tagged on _currentListViewItem.
        /// </summary>
        private void UpdateCurrentTimeSettings()
        {
            // update the settings of the old item
            if (_currentListViewItem == null)
            {
                return;
            }

            TimeSettings ts = _currentListViewItem.Tag as TimeSettings;
            ts.Visible = _currentListViewItem.Checked;
            ts.Name = _currentListViewItem.Text;
            
            ts.ShowName = chkShowName.Checked;
            ts.NameFont = txtNameFont.Font;
            ts.NameColor = txtNameColor.Color;
            if (cmbTimeZone.SelectedItem != null)
            {
                string selectedItem = cmbTimeZone.SelectedItem as string;
                // The text after the last " - " is the zone Id. For "(UTC) Coordinated Universal
                // Time - UTC", LastIndexOf finds the separator and adding 3 skips it, leaving
                // "UTC".
                ts.TimeZoneId = selectedItem.Substring(selectedItem.LastIndexOf(" - ") + 3);
            }
            else
            {
                // With no zone selected, the entry falls back to the machine's local time zone.
                ts.TimeZoneId = TimeZoneInfo.Local.Id;
            }
            ts.TimeZoneAdjust = txtAdjust.Value;

            ts.ShowDate = chkShowDate.Checked;
            ts.HideDayIfSame = chkHideDateIfSame.Checked;
            ts.ShowDateFirstOnly = chkShowFirstDateOnly.Checked;
            ts.DateFont = txtDateFont.Font;
            ts.DateColor = txtDateColor.Color;
            // An index of -1 means the user typed a format, so the raw text is stored; otherwise
            // the chosen list entry is stored.
            if (cmbDateFormat.SelectedIndex == -1)
            {
                ts.DateFormat = cmbDateFormat.Text;
            }
            else
            {
                ts.DateFormat = cmbDateFormat.SelectedItem.ToString();
            }

            ts.ShowTime = chkShowTime.Checked;
            ts.TimeFont = txtTimeFont.Font;
            ts.TimeColor = txtTimeColor.Color;
            if (cmbTimeFormat.SelectedIndex == -1)
            {
                ts.TimeFormat = cmbTimeFormat.Text;
            }
            else
            {
                ts.TimeFormat = cmbTimeFormat.SelectedItem.ToString();
            }

            ts.BackColorFirst = cmbBackColorFirst.Color;
            ts.BackColorSecond = cmbBackColorSecond.Color;
            ts.BackColorGradient = cmbGradientDirection.SelectedIndex;

            _currentListViewItem.Tag = ts;
        }

        /// <summary>
        /// Also keeps the second column of the current item showing the zone text now chosen, so
        /// the list updates as the zone changes.
        /// </summary>
        private void cmbTimeZone_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnTimeUp.Enabled = !lvwTime.IsFirstItem();
            btnTimeDown.Enabled = !lvwTime.IsLastItem();
            string selectedItem = cmbTimeZone.SelectedItem as string;
            if (_currentListViewItem != null)
            {
                _currentListViewItem.SubItems[1].Text = selectedItem;
            }
        }

        /// <summary>
        /// The new TimeSettings comes from _timeSettingsList.Add. Selecting the item flushes the
        /// old item's panel values and loads the new one, and BeginEdit then opens its name for
        /// renaming.
        /// </summary>
        private void btnAddTime_Click(object sender, EventArgs e)
        {
            TimeSettings ts = _timeSettingsList.Add();
            ListViewItem item = lvwTime.Items.Add(ts.Name);
            item.Tag = ts;
            item.SubItems.Add(ts.DisplayText);
            item.Selected = true;
            lvwTime.LabelEdit = true;
            item.BeginEdit();
        }

        private void btnEditTime_Click(object sender, EventArgs e)
        {
            if (_currentListViewItem != null)
            {
                lvwTime.LabelEdit = true;
                _currentListViewItem.BeginEdit();
            }
        }

        /// <summary>
        /// Clearing the reference stops UpdateCurrentTimeSettings from writing the panel into the
        /// removed item. The object leaves TimeList when CollectTimeSettings rebuilds it.
        /// </summary>
        private void btnDelTime_Click(object sender, EventArgs e)
        {
            if (_currentListViewItem != null)
            {
                lvwTime.Items.Remove(_currentListViewItem);
                _currentListViewItem = null;
            }
        }

        /// <summary>
        /// Only the list order changes here; CollectTimeSettings copies that order into TimeList.
        /// </summary>
        private void btnTimeUp_Click(object sender, EventArgs e)
        {
            lvwTime.MoveItemUp();
        }

        private void btnTimeDown_Click(object sender, EventArgs e)
        {
            lvwTime.MoveItemDown();
        }

        /// <summary>
        /// Nothing is done on rename. The new label is read from the item's Text in
        /// UpdateCurrentTimeSettings.
        /// </summary>
        private void lvwTime_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
        }

        /// <summary>
        /// pnlName also holds the time zone and adjust controls, so unchecking Show Name disables
        /// those as well.
        /// </summary>
        private void chkShowName_CheckedChanged(object sender, EventArgs e)
        {
            pnlName.Enabled = chkShowName.Checked;
        }

        private void chkShowDate_CheckedChanged(object sender, EventArgs e)
        {
            pnlDate.Enabled = chkShowDate.Checked;
        }

        private void chkShowTime_CheckedChanged(object sender, EventArgs e)
        {
            pnlTime.Enabled = chkShowTime.Checked;
        }

        #region Audible Settings

        /// <summary>
        /// These audible-tab controls are declared here but created and laid out in
        /// InitializeComponent like the rest.
        /// </summary>
        private GroupBox pnlPlaySoundMinute;
        private CheckBox chkSpeakTimeMinute;
        private TextBox txtSoundMinute;
        private Common.Ctrl.IntTextBox txtPlayMinuteTimes;
        private Label label8;
        private Button btnSoundMinuteBrowse;
        private Button btnSoundMinuteTest;
        private GroupBox pnlPlaySoundHour;
        private CheckBox chkSpeakTimeHour;
        private TextBox txtSoundHour;
        private Button btnSoundHourBrowse;
        private Button btnSoundHourTest;
        private ComboBox cmbPlayHourTimes;
        private Button btnTestSpeakMinute;
        private TextBox txtSpeakMinute;
        private Button btnTestSpeakHour;
        private TextBox txtSpeakHour;
        private Label label5;
        private Label label9;
        private Common.Ctrl.IntTextBox txtPlayMinuteEvery;
        private Label label10;
        private Label label11;
        private Button btnSpeakHourHelp;
        private Button btnSpeakMinuteHelp;

        #endregion

        /// <summary>
        /// Shows the date placeholder help in a popup anchored to the link. The text is
        /// informational only and is not checked against the format combo.
        /// </summary>
        private void lnkDateFormat_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var sb = new StringBuilder();
            sb.Append("Use format holder (case sensitive) as follows:\n");
            sb.Append("y  for year\n");
            sb.Append("    yy \tfor 2 digit year\n");
            sb.Append("    yyyy \tfor 4 digit year\n");
            sb.Append("M  for month\n");
            sb.Append("    M \tfor single digit month number\n");
            sb.Append("    MM \tfor double digits month number\n");
            sb.Append("    MMM \tfor short form of month name\n");
            sb.Append("    MMMM \tfor long form of month name\n");
            sb.Append("d  for day\n");
            sb.Append("    d \tfor single digit of day of month\n");
            sb.Append("    dd \tfor double digit of day of month\n");
            sb.Append("    ddd \tfor short form of day of week\n");
            sb.Append("    dddd \tfor long form of day of week");
            
            Common.Forms.PopupForm pform = new Common.Forms.PopupForm();
            pform.Show(lnkDateFormat, "Date Format", sb.ToString());
        }

        /// <summary>
        /// Same as the date help, but for the hour, minute, second and AM/PM placeholders.
        /// </summary>
        private void lnkTimeFormat_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var sb = new StringBuilder();
            sb.Append("Use format holder (case sensitive) as follows:\n");
            sb.Append("H  for hour in 24 hour format\n");
            sb.Append("    H \tfor single digit hour\n");
            sb.Append("    HH \tfor double digit hour\n");
            sb.Append("h  for hour in 12 hour format\n");
            sb.Append("    h \tfor single digit hour\n");
            sb.Append("    hh \tfor double digit hour\n");
            sb.Append("m  for minute\n");
            sb.Append("    m \tfor single digit minute\n");
            sb.Append("    mm \tfor double digit minute\n");
            sb.Append("s  for second\n");
            sb.Append("    s \tfor single digit second\n");
            sb.Append("    ss \tfor double digit second\n");
            sb.Append("t for AM or PM in 12 hour format\n");
            sb.Append("    t \tfor A or P\n");
            sb.Append("    tt \tfor AM or PM");

            Common.Forms.PopupForm pform = new Common.Forms.PopupForm();
            pform.Show(lnkTimeFormat, "Time Format", sb.ToString());
        }

        private void btnTestSpeakHour_Click(object sender, EventArgs e)
        {
            // [hour] becomes a format item; braces typed by the user are doubled first so they
            // are spoken as typed. The hour is 0 to 23; "Time now is [hour] o'clock" at 14:30
            // speaks "Time now is 14 o'clock".
            string speakText = txtSpeakHour.Text.Replace("{", "{{").Replace("}", "}}").Replace("[hour]", "{0}");
            speakText = String.Format(speakText, DateTime.Now.Hour);
            Common.Misc.Sound sound = new Common.Misc.Sound();
            sound.Speech(speakText);
        }

        private void btnTestSpeakMinute_Click(object sender, EventArgs e)
        {
            // Works like the hour test, with [minute] as a second format item. The numbers are not
            // padded, so "Time now is [hour] [minute]" at 9:05 speaks "Time now is 9 5".
            string speakText = txtSpeakMinute.Text.Replace("{", "{{").Replace("}", "}}").Replace("[hour]", "{0}").Replace("[minute]", "{1}");
            speakText = String.Format(speakText, DateTime.Now.Hour, DateTime.Now.Minute);
            Common.Misc.Sound sound = new Common.Misc.Sound();
            sound.Speech(speakText);
        }

        /// <summary>
        /// The stop-playing method can be chosen only while the option is checked.
        /// </summary>
        private void chkStopPlaying_CheckedChanged(object sender, EventArgs e)
        {
            cmbStopPlaying.Enabled = chkStopPlaying.Checked;
        }

        /// <summary>
        /// Explains the [hour] placeholder used by btnTestSpeakHour_Click, in a popup anchored to
        /// the button.
        /// </summary>
        private void btnSpeakHourHelp_Click(object sender, EventArgs e)
        {
            var sb = new StringBuilder();
            sb.Append("Do include [hour] for the actual hour to be spoken.\n\n");
            sb.Append("The default speach setting of your system is used. For trouble-shooting,\n");
            sb.Append("check it out at Control Panel > Speech > Text to Speech.");

            Common.Forms.PopupForm pform = new Common.Forms.PopupForm();
            pform.Show(btnSpeakHourHelp, "Speech", sb.ToString());
        }

        private void btnSpeakMinuteHelp_Click(object sender, EventArgs e)
        {
            var sb = new StringBuilder();
            sb.Append("Do include [hour] and [minute] for the actual hour and minute to be spoken.\n\n");
            sb.Append("The default speach setting of your system is used. For trouble-shooting,\n");
            sb.Append("check it out at Control Panel > Speech > Text to Speech.");

            Common.Forms.PopupForm pform = new Common.Forms.PopupForm();
            pform.Show(btnSpeakMinuteHelp, "Speech", sb.ToString());
        }

        /// <summary>
        /// The toggle click type can be chosen only while visibility toggling is checked.
        /// </summary>
        private void chkToggleVisibility_CheckedChanged(object sender, EventArgs e)
        {
            cmbToggle.Enabled = chkToggleVisibility.Checked;
        }
    }
}
