/*
 * Sizes a borderless, info-coloured window to fit a title and a text, both measured in the calling
 * control's font. It places the window at that control's lower left corner in screen coordinates
 * and shows it owned by the control's form. OnPaint draws a frame, then the title, then the text,
 * using the same tab stops as the measuring did. A click or a loss of activation closes the
 * window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Common.Forms
{
   /// <summary>
   /// A small borderless window shown just below a control, with a bold title over a text whose
   /// tabs and line breaks are kept. It goes when clicked or when it loses focus.
   /// </summary>
   public class PopupForm : Form
   {
      private const int Gap = 6;
      private string _title;
      private string _text;
      private Font _titleFont;
      private StringFormat _format = new StringFormat();

      public PopupForm()
      {
         FormBorderStyle = FormBorderStyle.None;
         StartPosition   = FormStartPosition.Manual;
         ShowInTaskbar   = false;
         BackColor       = SystemColors.Info;
         ForeColor       = SystemColors.InfoText;
         // Tab stops fall every 60 units from the start of a line, so tab-separated columns line
         // up the same way when the text is measured and when it is drawn.
         _format.SetTabStops(0, new float[] { 60 });
      }

      public void Show( Control control, string title, string text )
      {
         _title     = title;
         _text      = text;
         Font       = control.Font;
         _titleFont = new Font(Font, FontStyle.Bold);

         using ( Graphics g = CreateGraphics() )
         {
            Size titleSize = g.MeasureString(_title, _titleFont).ToSize();
            Size textSize  = g.MeasureString(_text, Font, 1000, _format).ToSize();
            // Example: a 90x15 title and a 200x45 text give a 212x78 client area, which is the
            // wider of the two plus a gap on each side, and a gap above, between and below.
            ClientSize = new Size(Math.Max(titleSize.Width, textSize.Width) + 2 * Gap,
                                  titleSize.Height + textSize.Height + 3 * Gap);
         }
         Text       = title;
         // The point (0, control.Height) is the control's bottom-left corner, and the Manual start
         // position set in the constructor is what lets this Location take effect.
         Location = control.PointToScreen(new Point(0, control.Height));
         Show(control.FindForm());
      }

      protected override void OnPaint( PaintEventArgs e )
      {
         base.OnPaint(e);
         e.Graphics.DrawRectangle(SystemPens.WindowFrame, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
         using ( SolidBrush brush = new SolidBrush(ForeColor) )
         {
            e.Graphics.DrawString(_title, _titleFont, brush, Gap, Gap);
            e.Graphics.DrawString(_text, Font, brush, new RectangleF(Gap, 2 * Gap + _titleFont.Height, ClientSize.Width, ClientSize.Height), _format);
         }
      }

      protected override void OnClick( EventArgs e )
      {
         base.OnClick(e);
         Close();
      }

      protected override void OnDeactivate( EventArgs e )
      {
         base.OnDeactivate(e);
         Close();
      }
   }
}
