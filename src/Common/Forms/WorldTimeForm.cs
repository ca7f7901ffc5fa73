/*
 * Converts the date and time in the picker from the zone chosen in the first list to the zone
 * chosen in the second, and writes the result to the label. Both lists hold the same TimeZoneInfo
 * objects, shown as text through FormatZone. A change to the picker or to either list recomputes
 * the result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Common.Forms
{
   /// <summary>
   /// Shows a date and time of one time zone as it is in another.
   /// </summary>
   public class WorldTimeForm : Form
   {
      private DateTimePicker dtpTime;
      private ComboBox cmbFrom;
      private ComboBox cmbTo;
      private Label lblFrom;
      private Label lblTo;
      private Label lblResult;

      public WorldTimeForm()
      {
         this.dtpTime = new DateTimePicker();
         this.cmbFrom = new ComboBox();
         this.cmbTo = new ComboBox();
         this.lblFrom = new Label();
         this.lblTo = new Label();
         this.lblResult = new Label();

         this.lblFrom.Location = new Point(12, 15);
         this.lblFrom.Size = new Size(60, 20);
         this.lblFrom.Text = "From:";
         this.dtpTime.Location = new Point(75, 12);
         this.dtpTime.Size = new Size(150, 21);
         this.dtpTime.Format = DateTimePickerFormat.Custom;
         this.dtpTime.CustomFormat = "yyyy-MM-dd HH:mm";
         this.dtpTime.ValueChanged += new EventHandler(this.ShowConverted);
         this.cmbFrom.Location = new Point(231, 12);
         this.cmbFrom.Size = new Size(250, 21);
         this.cmbFrom.DropDownStyle = ComboBoxStyle.DropDownList;
         this.cmbFrom.FormattingEnabled = true;
         // Format fires only because FormattingEnabled is set just above; the handler turns each
         // TimeZoneInfo item into its shown text.
         this.cmbFrom.Format += new ListControlConvertEventHandler(this.FormatZone);
         this.cmbFrom.SelectedIndexChanged += new EventHandler(this.ShowConverted);
         this.lblTo.Location = new Point(12, 45);
         this.lblTo.Size = new Size(60, 20);
         this.lblTo.Text = "To:";
         this.lblResult.Location = new Point(75, 45);
         this.lblResult.Size = new Size(150, 21);
         this.cmbTo.Location = new Point(231, 42);
         this.cmbTo.Size = new Size(250, 21);
         this.cmbTo.DropDownStyle = ComboBoxStyle.DropDownList;
         this.cmbTo.FormattingEnabled = true;
         this.cmbTo.Format += new ListControlConvertEventHandler(this.FormatZone);
         this.cmbTo.SelectedIndexChanged += new EventHandler(this.ShowConverted);

         this.Controls.AddRange(new Control[] { this.lblFrom, this.dtpTime, this.cmbFrom, this.lblTo, this.lblResult, this.cmbTo });
         this.ClientSize = new Size(493, 75);
         this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
         this.StartPosition = FormStartPosition.CenterScreen;
         this.Text = "World Time Conversion";

         // Local time and UTC lead the list, from one to the other, as some systems list neither.
         List<TimeZoneInfo> zones = new List<TimeZoneInfo> { TimeZoneInfo.Local, TimeZoneInfo.Utc };
         foreach ( TimeZoneInfo zone in TimeZoneInfo.GetSystemTimeZones() )
         {
            // Matching by Id drops the system list's own copies of the local zone and UTC, so
            // neither appears twice.
            if ( !zones.Exists(z => z.Id == zone.Id) )
               zones.Add(zone);
         }
         this.cmbFrom.Items.AddRange(zones.ToArray());
         this.cmbTo.Items.AddRange(zones.ToArray());
         // Selecting From runs ShowConverted while To has no selection yet, so it returns early;
         // selecting To then fills in the result.
         this.cmbFrom.SelectedIndex = 0;
         this.cmbTo.SelectedIndex = 1;
      }

      private void FormatZone( object sender, ListControlConvertEventArgs e )
      {
         // Zones are shown as the Options dialog lists them.
         TimeZoneInfo zone = (TimeZoneInfo)e.ListItem;
         e.Value = zone.DisplayName + " - " + zone.Id;
      }

      private void ShowConverted( object sender, EventArgs e )
      {
         TimeZoneInfo from = this.cmbFrom.SelectedItem as TimeZoneInfo;
         TimeZoneInfo to   = this.cmbTo.SelectedItem as TimeZoneInfo;
         if ( from == null || to == null )
            return;
         // Marking the picked time Unspecified makes ConvertTime read it as a clock time in the
         // From zone. A Local or Utc kind would have to agree with the From zone, or ConvertTime
         // throws. Example: 12:00 from a zone at UTC+2 to UTC shows 10:00.
         DateTime time = DateTime.SpecifyKind(this.dtpTime.Value, DateTimeKind.Unspecified);
         // ConvertTime applies each zone's daylight saving rules for the picked date.
         this.lblResult.Text = TimeZoneInfo.ConvertTime(time, from, to).ToString("yyyy-MM-dd HH:mm");
      }
   }
}
