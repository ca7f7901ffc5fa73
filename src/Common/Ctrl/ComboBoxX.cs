/*
 * XComboBox is an owner-drawn combo box that paints each entry itself and widens its drop-down
 * list to fit the widest entry. XComboItem is the entry type it knows how to draw and measure, and
 * it carries text, an image index and a tag. OnDrawItem hands each XComboItem its own Draw call,
 * passing the box's ImageList when one is set, and writes plain ToString text for any other
 * object. On the first drop-down, GetFittedWidth measures the entries using the same per-item
 * rules, and the result is kept in _fittedWidth for every later drop-down.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Common.Ctrl
{
   public class XComboBox : ComboBox
   {
      /// <summary>
      /// Optional; when set, items draw their image from it through the two-argument Draw.
      /// </summary>
      private ImageList    _imageList;
      /// <summary>
      /// Zero means not yet measured; OnDropDown fills it once and reuses it afterwards.
      /// </summary>
      private int          _fittedWidth;

      public XComboBox()
      {
         // Fixed owner drawing is what makes OnDrawItem run for every entry.
         DrawMode                = DrawMode.OwnerDrawFixed;
      }
      public ImageList ImageList 
      { 
         get { return _imageList; }
         set { _imageList = value;}
      }

      protected override void OnDrawItem( DrawItemEventArgs e )
      {
         // A disabled box gets the plain control color instead of the selection background.
         if ( !Enabled )
         {
             e.Graphics.FillRectangle( System.Drawing.SystemBrushes.Control, e.Bounds );
         }
         else 
         {
             e.DrawBackground();
         }

         e.DrawFocusRectangle();

         // Index -1 is the edit area with no item behind it, so the box's own Text is drawn there.
         if ( e.Index == -1 )
         {
            using( SolidBrush brush = new SolidBrush(e.ForeColor) )
            {
               e.Graphics.DrawString(this.Text, e.Font, brush, e.Bounds.Location);
            }
            return;
         }

         XComboItem item = Items[e.Index] as XComboItem;
         if ( item != null )
         {
            // Without an image list the one-argument Draw is used, which subclasses can override.
            if ( _imageList == null )
               item.Draw(e);
            else
               item.Draw(e, _imageList);
         }
         else
         {
            using ( SolidBrush brush = new SolidBrush(e.ForeColor) )
            {
               e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, brush, e.Bounds.Location);
            }
         }
         base.OnDrawItem (e);
      }
      protected override void OnDropDown( EventArgs e )
      {
         if ( _fittedWidth == 0 )
            _fittedWidth = GetFittedWidth();
         DropDownWidth = _fittedWidth;
         base.OnDropDown(e);
      }
      protected int GetFittedWidth()
      {
         return GetFittedWidth(-1);
      }
      /// <summary>
      /// A maxItems of -1 means all items, and the result never drops below the box's own Width.
      /// Example: Width 100, MaxDropDownItems 8, ten items, a 17-pixel scroll bar and widest text
      /// 90 give 90 + 17 = 107.
      /// </summary>
      protected int GetFittedWidth( int maxItems )
      {
         if ( maxItems == -1 )
            maxItems = Items.Count;

         int scrollBarWidth = 0;
         // Once the list needs a scroll bar, its width is added to every item, since the bar takes
         // room beside the text.
         if ( Items.Count > this.MaxDropDownItems )
            scrollBarWidth = System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;

         int fittedWidth = this.Width;

         Graphics g = this.CreateGraphics();

         int itemWidth;
         foreach ( object comboItem in Items )
         {
            itemWidth = 0;
            if ( comboItem is XComboItem )
               itemWidth = (comboItem as XComboItem).GetRequiredWidth(g, this.Font);
            else
               itemWidth = g.MeasureString(comboItem.ToString(), this.Font).ToSize().Width;
            itemWidth += scrollBarWidth;

            if ( itemWidth > fittedWidth )
               fittedWidth = itemWidth;

            // The count is checked after measuring, so a non-empty list always has at least its
            // first item measured.
            if ( --maxItems <= 0 )
               break;
         }
         g.Dispose();
         return fittedWidth;
      }
   }

   public class XComboItem
   {
      protected string _text;
      protected int _imageIndex;
      protected object _tag;

      public XComboItem()
      {
      }
      public XComboItem( string text ) : this(text, -1, null)
      {
      }
      public XComboItem( string text, int imageIndex, object tag )
      {
         _text       = text;
         _imageIndex = imageIndex;
         _tag        = tag;
      }

      virtual public string Text { get { return _text; } set { _text = value; } }
      public int ImageIndex { get { return _imageIndex; } set { _imageIndex = value; } }
      public object Tag { get { return _tag; } set { _tag = value; } }

      virtual public void Draw( DrawItemEventArgs e )
      {
      }
      virtual public void Draw( DrawItemEventArgs e, ImageList imageList )
      {
         int x = e.Bounds.X;
         int y = e.Bounds.Y;

         if ( imageList != null && _imageIndex != -1 )
         {
            imageList.Draw( e.Graphics, e.Bounds.Location, _imageIndex );
            // Text starts 4 pixels past the image's right edge.
            x += imageList.ImageSize.Width + 4;
         }
         using ( SolidBrush brush = new SolidBrush(e.ForeColor) )
         {
            e.Graphics.DrawString(Text, e.Font, brush, x, y);
        }
      }
      /// <summary>
      /// Reserves 20 pixels for an image whenever an index is set, whatever the image list's size,
      /// then adds the measured text width and one pixel.
      /// </summary>
      virtual public int GetRequiredWidth( Graphics g, Font f )
      {
         int requiredWidth = 0;
         if ( _imageIndex != -1 )
            requiredWidth = 20;

         requiredWidth += (int)g.MeasureString(Text, f).Width + 1;

         return requiredWidth;
      }
      public override string ToString()
      {
         return Text;
      }
   }
}
