/*
 * Times with a Stopwatch whose reading ShowElapsed copies to a large label. The start/stop button
 * toggles the watch, and a 100 ms timer refreshes the label only while the watch runs. Reset
 * zeroes the watch whether or not it is running. Each button handler also repaints the label at
 * once, so the shown time updates without waiting for a tick.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Common.Forms
{
   /// <summary>
   /// A stop watch: the elapsed time, with start/stop and reset.
   /// </summary>
   public class StopWatchForm : Form
   {
      private Stopwatch _stopwatch = new Stopwatch();
      private System.ComponentModel.IContainer components;
      private Label lblElapsed;
      private Button btnStartStop;
      private Button btnReset;
      private Timer timer1;

      public StopWatchForm()
      {
         this.components = new System.ComponentModel.Container();
         this.lblElapsed = new Label();
         this.btnStartStop = new Button();
         this.btnReset = new Button();
         // Creating the timer in components ties its lifetime to the form, so Dispose releases the
         // timer along with the container.
         this.timer1 = new Timer(this.components);

         this.lblElapsed.Font = new Font("Tahoma", 20F, FontStyle.Bold);
         this.lblElapsed.Location = new Point(12, 9);
         this.lblElapsed.Size = new Size(200, 40);
         this.lblElapsed.TextAlign = ContentAlignment.MiddleCenter;
         this.btnStartStop.Location = new Point(30, 55);
         this.btnStartStop.Size = new Size(75, 23);
         this.btnStartStop.Text = "Start";
         this.btnStartStop.Click += new EventHandler(this.btnStartStop_Click);
         this.btnReset.Location = new Point(119, 55);
         this.btnReset.Size = new Size(75, 23);
         this.btnReset.Text = "Reset";
         this.btnReset.Click += new EventHandler(this.btnReset_Click);
         this.timer1.Interval = 100;
         this.timer1.Tick += new EventHandler(this.timer1_Tick);

         this.Controls.AddRange(new Control[] { this.lblElapsed, this.btnStartStop, this.btnReset });
         this.ClientSize = new Size(224, 90);
         this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
         this.StartPosition = FormStartPosition.CenterScreen;
         this.Text = "Stop Watch";
         // Shows 00:00:00.0 before the watch is first started.
         ShowElapsed();
      }

      protected override void Dispose( bool disposing )
      {
         if ( disposing && components != null )
            components.Dispose();
         base.Dispose(disposing);
      }

      private void btnStartStop_Click( object sender, EventArgs e )
      {
         if ( _stopwatch.IsRunning )
            _stopwatch.Stop();
         else
            _stopwatch.Start();
         // This is read after the toggle, so the timer runs exactly while the watch does.
         this.timer1.Enabled = _stopwatch.IsRunning;
         this.btnStartStop.Text = _stopwatch.IsRunning ? "Stop" : "Start";
         // Shows the exact time at which the watch stopped, since no further ticks will come.
         ShowElapsed();
      }

      private void btnReset_Click( object sender, EventArgs e )
      {
         // A running watch goes on from zero.
         if ( _stopwatch.IsRunning )
            _stopwatch.Restart();
         else
            _stopwatch.Reset();
         ShowElapsed();
      }

      private void timer1_Tick( object sender, EventArgs e )
      {
         ShowElapsed();
      }

      private void ShowElapsed()
      {
         // The colons and the dot are escaped because custom TimeSpan formats need literal
         // characters escaped. The hh specifier is the hours part only, so 25 hours elapsed shows
         // as 01:00:00.0.
         this.lblElapsed.Text = _stopwatch.Elapsed.ToString(@"hh\:mm\:ss\.f");
      }
   }
}
