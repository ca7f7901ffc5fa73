/*
 * Builds a fixed tool window, centred on screen, that holds a single month calendar showing today.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Common.Forms
{
   /// <summary>
   /// A month calendar, opening on today.
   /// </summary>
   public class CalendarForm : Form
   {
      private MonthCalendar calendar;

      public CalendarForm()
      {
         this.calendar = new MonthCalendar();
         this.calendar.Location = new Point(8, 8);
         this.calendar.SetDate(DateTime.Today);
         this.Controls.Add(this.calendar);
         // The 16 extra pixels match the calendar's 8-pixel offset, leaving equal margins on every
         // side.
         this.ClientSize = new Size(this.calendar.Width + 16, this.calendar.Height + 16);
         this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
         this.StartPosition = FormStartPosition.CenterScreen;
         this.Text = "Calendar";
      }
   }
}
