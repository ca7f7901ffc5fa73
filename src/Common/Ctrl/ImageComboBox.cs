/*
 * ImageComboBox is a drop-down-only, owner-drawn, unsorted combo box that lets each
 * ImageComboBoxItem draw and measure itself, and it widens the list to the widest item on first
 * opening. ColorComboBox builds on it: it fills the list with one ColorComboBoxItem per KnownColor
 * value and exposes the selection as a Color.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Common.Ctrl
{
   /// <summary>
   /// ImageComboBox
   /// </summary>
   public class ImageComboBox : System.Windows.Forms.ComboBox
   {
      /// <summary>
      /// Zero means not measured yet; the first drop-down fills it and later drop-downs reuse it.
      /// </summary>
      int   _fittedWidth;

      public ImageComboBox()
      {
         DrawMode    = DrawMode.OwnerDrawFixed;
         DropDownStyle = ComboBoxStyle.DropDownList;
         Font = System.Windows.Forms.SystemInformation.MenuFont;
         Sorted = false;
      }

      protected override void OnDrawItem( DrawItemEventArgs e )
      {
         if ( !Enabled )
         {
             e.Graphics.FillRectangle( System.Drawing.SystemBrushes.Control, e.Bounds );
         }
         else 
         {
             e.DrawBackground();
         }
         e.DrawFocusRectangle();

         if ( e.Index == -1 )
         {
            using( SolidBrush brush = new SolidBrush(e.ForeColor) )
            {
               e.Graphics.DrawString(this.Text, e.Font, brush, e.Bounds.Location);
            }
            return;
         }

         // Items of any other type get only the background and focus rectangle, with no text.
         ImageComboBoxItem comboItem = Items[e.Index] as ImageComboBoxItem;
         if ( comboItem != null )
         {
            comboItem.Draw(e);
         }
         base.OnDrawItem (e);
      }
      protected override void OnDropDown( EventArgs e )
      {
         if ( _fittedWidth == 0 )
            _fittedWidth = GetFittedWidth(50);
         DropDownWidth = _fittedWidth;
         base.OnDropDown(e);
      }
      protected int GetFittedWidth()
      {
         return GetFittedWidth(-1);
      }
      protected int GetFittedWidth( int maxItems )
      {
         if ( maxItems == -1 )
            maxItems = Items.Count;

         int scrollBarWidth = 0;
         if ( Items.Count > this.MaxDropDownItems )
            scrollBarWidth = System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;

         int fittedWidth = this.Width;

         Graphics g = this.CreateGraphics();

         int itemWidth;
         // The foreach casts each entry to ImageComboBoxItem, so any other item type in the list
         // throws InvalidCastException here.
         foreach ( ImageComboBoxItem comboItem in Items )
         {
            itemWidth = comboItem.GetRequiredWidth(g, this.Font) + scrollBarWidth;

            if ( itemWidth > fittedWidth )
               fittedWidth = itemWidth;

            if ( --maxItems <= 0 )
               break;
         }
         g.Dispose();
         return fittedWidth;
      }
   }

   public class ColorComboBox : ImageComboBox
   {
      public ColorComboBox() : base()
      {
         Initialize();
      }
      /// <summary>
      /// Appends to the list, so each extra call adds another full set of colors after the one
      /// added by the constructor.
      /// </summary>
      public void Initialize()
      {
         foreach ( KnownColor col in Enum.GetValues(typeof(KnownColor)) )
         {
            Items.Add(new ColorComboBoxItem(Color.FromKnownColor(col)));
         }

      }
      public Color Color 
      { 
         get 
         {  
            ColorComboBoxItem item = SelectedItem as ColorComboBoxItem;
            // No selection reads as Black.
            if ( item == null ) return Color.Black;
            return item.Color;
         }
         set
         {
            // FindStringExact matches the color's Name against each item's displayed text; no
            // match returns -1, which clears the selection.
            SelectedIndex = FindStringExact(value.Name);
         }
      }
   }
}
