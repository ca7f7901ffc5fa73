/*
 * Holds a DashStyle for an image combo box item and paints it as a short sample line in that
 * style, followed by the style's name passed through ProperSpace. GetRequiredWidth reserves room
 * for the same layout that Draw paints.
 */
using Common.Misc;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Common.Ctrl
{
    public class LineStyleComboBoxItem: ImageComboBoxItem
    {
        public LineStyleComboBoxItem(DashStyle style)
        {
            _data = style;
        }

        public DashStyle Style
        {
            get { return (DashStyle)_data; }
            set { _data = value; }
        }

        public string Text
        {
            get { return _data.ToString().ProperSpace(); }
        }

        public override int GetRequiredWidth(Graphics g, Font f)
        {
            // The 33 extra pixels cover the sample line and gap before the text, which Draw starts
            // 20 pixels in.
            return g.MeasureString(Text, f).ToSize().Width + 33;
        }

        public override void Draw(DrawItemEventArgs e)
        {
            // The sample runs from 1 to 17 pixels in, at the vertical midpoint; bounds with top 10
            // and height 16 give y = 18.
            Point p1 = new Point(e.Bounds.Left + 1, e.Bounds.Top + e.Bounds.Height / 2);
            Point p2 = new Point(e.Bounds.Left + 17, p1.Y);

            using (Pen pen = new Pen(e.ForeColor))
            {
                pen.DashStyle = Style;
                e.Graphics.DrawLine(pen, p1, p2);
            }

            // The text starts 3 pixels past the line and is centred by halving the spare height;
            // height 16 with a 13-pixel font gives top + 1 after integer division.
            Point p3 = new Point(e.Bounds.Left + 20, e.Bounds.Top + (e.Bounds.Height - e.Font.Height) / 2);
            using (SolidBrush brush = new SolidBrush(e.ForeColor))
            {
                e.Graphics.DrawString(Text, e.Font, brush, p3);
            }
        }
    }
}
