using System;
using System.Drawing;
using System.Windows.Forms;

namespace Common.Ctrl
{
   /// <summary>
   /// Shows a chosen font as text such as "8.25 Regular Microsoft Sans Serif"; opening the list
   /// opens a FontDialog instead. With UseFont the box also draws in the chosen font.
   /// </summary>
   public class FontComboBox : ComboBox
   {
      private Font _font;
      private bool _useFont = true;

      public bool UseFont
      {
         get { return _useFont; }
         set { _useFont = value; }
      }

      public new Font Font
      {
         get { return _font; }
         set
         {
            _font = value;
            if ( _useFont )
               base.Font = value;
            Items.Clear();
            Items.Add(string.Format("{0} {1} {2}", value.SizeInPoints, value.Style, value.Name));
            SelectedIndex = 0;
         }
      }

      protected override void OnDropDown( EventArgs e )
      {
         base.OnDropDown(e);
         // The list is closed once it has opened, and the dialog is shown in its place.
         BeginInvoke(new MethodInvoker(ChooseFont));
      }

      private void ChooseFont()
      {
         DroppedDown = false;
         using ( FontDialog dialog = new FontDialog() )
         {
            dialog.Font = _font;
            if ( dialog.ShowDialog(FindForm()) == DialogResult.OK )
               Font = dialog.Font;
         }
      }
   }
}
