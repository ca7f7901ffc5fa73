namespace MyWorldTime
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuAlwaysOnTop;
        private System.Windows.Forms.ToolStripMenuItem mnuAutoHide;
        private System.Windows.Forms.ToolStripMenuItem mnuHide;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuChooseTime;
        private System.Windows.Forms.ToolStripMenuItem dummyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuTools;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsCalculator;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsCalendar;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsWorldTime;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsUnit;
        private System.Windows.Forms.ToolStripMenuItem mnuStopWatch;
        private System.Windows.Forms.ToolStripSeparator mnuDonateSep;
        private System.Windows.Forms.ToolStripMenuItem mnuDonate;
        private System.Windows.Forms.ToolStripMenuItem mnuOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuAbout;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAlwaysOnTop = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAutoHide = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHide = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuChooseTime = new System.Windows.Forms.ToolStripMenuItem();
            this.dummyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsCalculator = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsCalendar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsWorldTime = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuToolsUnit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStopWatch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDonateSep = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDonate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 1000;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ShowAlways = true;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAlwaysOnTop,
            this.mnuAutoHide,
            this.mnuHide,
            this.toolStripMenuItem2,
            this.mnuChooseTime,
            this.mnuTools,
            this.mnuOptions,
            this.toolStripMenuItem1,
            this.mnuAbout,
            this.mnuExit});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(177, 214);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // mnuAlwaysOnTop
            // 
            this.mnuAlwaysOnTop.Name = "mnuAlwaysOnTop";
            this.mnuAlwaysOnTop.Size = new System.Drawing.Size(176, 22);
            this.mnuAlwaysOnTop.Text = "Always on Top";
            this.mnuAlwaysOnTop.Click += new System.EventHandler(this.mnuAlwaysOnTop_Click);
            // 
            // mnuAutoHide
            // 
            this.mnuAutoHide.Name = "mnuAutoHide";
            this.mnuAutoHide.Size = new System.Drawing.Size(176, 22);
            this.mnuAutoHide.Text = "Auto Hide";
            this.mnuAutoHide.Click += new System.EventHandler(this.mnuAutoHide_Click);
            // 
            // mnuHide
            // 
            this.mnuHide.Name = "mnuHide";
            this.mnuHide.Size = new System.Drawing.Size(176, 22);
            this.mnuHide.Text = "Hide Time";
            this.mnuHide.Click += new System.EventHandler(this.mnuHide_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(173, 6);
            // 
            // mnuChooseTime
            // 
            this.mnuChooseTime.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dummyToolStripMenuItem});
            this.mnuChooseTime.Name = "mnuChooseTime";
            this.mnuChooseTime.Size = new System.Drawing.Size(176, 22);
            this.mnuChooseTime.Text = "Choose Time";
            this.mnuChooseTime.DropDownOpening += new System.EventHandler(this.mnuChooseTime_DropDownOpening);
            // 
            // dummyToolStripMenuItem
            // 
            this.dummyToolStripMenuItem.Name = "dummyToolStripMenuItem";
            this.dummyToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.dummyToolStripMenuItem.Text = "Dummy";
            // 
            // mnuTools
            // 
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToolsCalculator,
            this.mnuToolsCalendar,
            this.mnuToolsWorldTime,
            this.mnuToolsUnit,
            this.mnuStopWatch,
            this.mnuDonateSep,
            this.mnuDonate});
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Size = new System.Drawing.Size(176, 22);
            this.mnuTools.Text = "Tools";
            this.mnuTools.DropDownOpening += new System.EventHandler(this.mnuTools_DropDownOpening);
            // 
            // mnuToolsCalculator
            // 
            this.mnuToolsCalculator.Image = ((System.Drawing.Image)(resources.GetObject("mnuToolsCalculator.Image")));
            this.mnuToolsCalculator.Name = "mnuToolsCalculator";
            this.mnuToolsCalculator.Size = new System.Drawing.Size(184, 22);
            this.mnuToolsCalculator.Text = "Calculator";
            this.mnuToolsCalculator.Click += new System.EventHandler(this.mnuToolsCalculator_Click);
            // 
            // mnuToolsCalendar
            // 
            this.mnuToolsCalendar.Image = ((System.Drawing.Image)(resources.GetObject("mnuToolsCalendar.Image")));
            this.mnuToolsCalendar.Name = "mnuToolsCalendar";
            this.mnuToolsCalendar.Size = new System.Drawing.Size(184, 22);
            this.mnuToolsCalendar.Text = "Calendar";
            this.mnuToolsCalendar.Click += new System.EventHandler(this.mnuToolsCalendar_Click);
            // 
            // mnuToolsWorldTime
            // 
            this.mnuToolsWorldTime.Image = ((System.Drawing.Image)(resources.GetObject("mnuToolsWorldTime.Image")));
            this.mnuToolsWorldTime.Name = "mnuToolsWorldTime";
            this.mnuToolsWorldTime.Size = new System.Drawing.Size(184, 22);
            this.mnuToolsWorldTime.Text = "World Time Conversion";
            this.mnuToolsWorldTime.Click += new System.EventHandler(this.mnuToolsWorldTime_Click);
            // 
            // mnuToolsUnit
            // 
            this.mnuToolsUnit.Image = ((System.Drawing.Image)(resources.GetObject("mnuToolsUnit.Image")));
            this.mnuToolsUnit.Name = "mnuToolsUnit";
            this.mnuToolsUnit.Size = new System.Drawing.Size(184, 22);
            this.mnuToolsUnit.Text = "Unit Conversion";
            this.mnuToolsUnit.Click += new System.EventHandler(this.mnuToolsUnit_Click);
            // 
            // mnuStopWatch
            // 
            this.mnuStopWatch.Name = "mnuStopWatch";
            this.mnuStopWatch.Size = new System.Drawing.Size(184, 22);
            this.mnuStopWatch.Text = "Stop Watch";
            this.mnuStopWatch.Click += new System.EventHandler(this.mnuStopWatch_Click);
            // 
            // mnuDonateSep
            // 
            this.mnuDonateSep.Name = "mnuDonateSep";
            this.mnuDonateSep.Size = new System.Drawing.Size(181, 6);
            // 
            // mnuDonate
            // 
            this.mnuDonate.Name = "mnuDonate";
            this.mnuDonate.Size = new System.Drawing.Size(184, 22);
            this.mnuDonate.Text = "Enter Donation Code";
            this.mnuDonate.Click += new System.EventHandler(this.mnuDonate_Click);
            // 
            // mnuOptions
            // 
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Size = new System.Drawing.Size(176, 22);
            this.mnuOptions.Text = "Options...";
            this.mnuOptions.Click += new System.EventHandler(this.mnuOptions_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(173, 6);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new System.Drawing.Size(176, 22);
            this.mnuAbout.Text = "About My World Time";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(176, 22);
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.ShowInTaskbar = false;
            this.Text = "My World Time";
            this.toolTip1.SetToolTip(this, "My World Time");
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
