using System.Drawing;
using System.Windows.Forms;

namespace Common.Ctrl
{
   /// <summary>
   /// An item of ImageComboBox: draws its data as text; subclasses draw a picture beside it.
   /// </summary>
   public class ImageComboBoxItem
   {
      protected object _data;

      public virtual void Draw( DrawItemEventArgs e )
      {
         using ( SolidBrush brush = new SolidBrush(e.ForeColor) )
         {
            e.Graphics.DrawString(ToString(), e.Font, brush, e.Bounds.Location);
         }
      }
      public virtual int GetRequiredWidth( Graphics g, Font f )
      {
         return g.MeasureString(ToString(), f).ToSize().Width;
      }
      public override string ToString()
      {
         return _data == null ? string.Empty : _data.ToString();
      }
   }

   /// <summary>
   /// A colour with its name, drawn as a swatch followed by the name.
   /// </summary>
   public class ColorComboBoxItem : ImageComboBoxItem
   {
      public ColorComboBoxItem( Color color )
      {
         _data = color;
      }

      public Color Color
      {
         get { return (Color)_data; }
      }

      public override int GetRequiredWidth( Graphics g, Font f )
      {
         // The name starts 26 pixels in, after the 22-pixel swatch.
         return base.GetRequiredWidth(g, f) + 26;
      }
      public override void Draw( DrawItemEventArgs e )
      {
         Rectangle swatch = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 22, e.Bounds.Height - 5);
         using ( SolidBrush brush = new SolidBrush(Color) )
         {
            e.Graphics.FillRectangle(brush, swatch);
         }
         e.Graphics.DrawRectangle(Pens.Black, swatch);
         using ( SolidBrush brush = new SolidBrush(e.ForeColor) )
         {
            e.Graphics.DrawString(ToString(), e.Font, brush, e.Bounds.Left + 26, e.Bounds.Top + (e.Bounds.Height - e.Font.Height) / 2);
         }
      }
      public override string ToString()
      {
         return Color.Name;
      }
   }
}
