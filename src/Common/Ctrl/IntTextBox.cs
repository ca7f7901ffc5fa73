using System;
using System.Windows.Forms;

using Common.Misc;

namespace Common.Ctrl
{
   /// <summary>
   /// A text box for whole numbers. Value keeps within MinValue and MaxValue; both 0 leave it
   /// unbounded.
   /// </summary>
   public class IntTextBox : TextBox
   {
      private int _minValue;
      private int _maxValue;

      public int MinValue
      {
         get { return _minValue; }
         set { _minValue = value; }
      }
      public int MaxValue
      {
         get { return _maxValue; }
         set { _maxValue = value; }
      }
      public int Value
      {
         get { return Bound(Util.ToInt(Text)); }
         set { Text = Bound(value).ToString(); }
      }

      private int Bound( int value )
      {
         if ( _minValue == 0 && _maxValue == 0 )
            return value;
         return Math.Min(Math.Max(value, _minValue), _maxValue);
      }

      protected override void OnKeyPress( KeyPressEventArgs e )
      {
         // Only digits, a leading minus and editing keys are taken.
         if ( !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && !(e.KeyChar == '-' && SelectionStart == 0) )
            e.Handled = true;
         base.OnKeyPress(e);
      }
      protected override void OnValidating( System.ComponentModel.CancelEventArgs e )
      {
         // What was typed is shown as the value it stands for once the box is left.
         Value = Value;
         base.OnValidating(e);
      }
   }
}
