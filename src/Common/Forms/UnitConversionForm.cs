/*
 * Converts a typed number between units of one kind by passing it through that kind's first unit,
 * using a fixed table of scale and offset pairs. Choosing a kind refills both unit lists with that
 * kind's units and preselects the first two. Any change to the value, the From unit or the To unit
 * recomputes the result label. The kinds offered are the table's distinct Kind strings, in the
 * order they first appear.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Common.Misc;

namespace Common.Forms
{
   /// <summary>
   /// Converts a value from one unit to another of the same kind.
   /// </summary>
   public class UnitConversionForm : Form
   {
      /// <summary>
      /// A unit of a kind: a value in it times Scale plus Offset is the value in the kind's first
      /// unit.
      /// </summary>
      private class Unit
      {
         public string Kind;
         public string Name;
         public double Scale;
         public double Offset;

         public Unit( string kind, string name, double scale, double offset )
         {
            Kind   = kind;
            Name   = name;
            Scale  = scale;
            Offset = offset;
         }
         public override string ToString()
         {
            return Name;
         }
      }

      /// <summary>
      /// Each kind's first entry has scale 1 and offset 0 and serves as the base for that kind.
      /// Every kind has at least two units, which the To list's preselected index 1 relies on.
      /// </summary>
      private static readonly Unit[] s_units =
      {
         new Unit("Length", "Meter", 1, 0),
         new Unit("Length", "Kilometer", 1000, 0),
         new Unit("Length", "Centimeter", 0.01, 0),
         new Unit("Length", "Millimeter", 0.001, 0),
         new Unit("Length", "Mile", 1609.344, 0),
         new Unit("Length", "Yard", 0.9144, 0),
         new Unit("Length", "Foot", 0.3048, 0),
         new Unit("Length", "Inch", 0.0254, 0),
         new Unit("Weight", "Kilogram", 1, 0),
         new Unit("Weight", "Gram", 0.001, 0),
         new Unit("Weight", "Pound", 0.45359237, 0),
         new Unit("Weight", "Ounce", 0.028349523125, 0),
         new Unit("Volume", "Liter", 1, 0),
         new Unit("Volume", "Milliliter", 0.001, 0),
         new Unit("Volume", "Gallon (US)", 3.785411784, 0),
         new Unit("Volume", "Quart (US)", 0.946352946, 0),
         new Unit("Temperature", "Celsius", 1, 0),
         new Unit("Temperature", "Fahrenheit", 5.0 / 9, -160.0 / 9),
         new Unit("Temperature", "Kelvin", 1, -273.15),
      };

      private ComboBox cmbKind;
      private TextBox txtValue;
      private ComboBox cmbFrom;
      private Label lblResult;
      private ComboBox cmbTo;

      public UnitConversionForm()
      {
         this.cmbKind = new ComboBox();
         this.txtValue = new TextBox();
         this.cmbFrom = new ComboBox();
         this.lblResult = new Label();
         this.cmbTo = new ComboBox();

         this.cmbKind.Location = new Point(12, 12);
         this.cmbKind.Size = new Size(120, 21);
         this.cmbKind.DropDownStyle = ComboBoxStyle.DropDownList;
         this.cmbKind.SelectedIndexChanged += new EventHandler(this.cmbKind_SelectedIndexChanged);
         this.txtValue.Location = new Point(138, 12);
         this.txtValue.Size = new Size(100, 21);
         this.txtValue.TextAlign = HorizontalAlignment.Right;
         this.txtValue.Text = "1";
         // The text is set before its handler is attached, so no conversion runs before the unit
         // lists exist.
         this.txtValue.TextChanged += new EventHandler(this.ShowConverted);
         this.cmbFrom.Location = new Point(244, 12);
         this.cmbFrom.Size = new Size(120, 21);
         this.cmbFrom.DropDownStyle = ComboBoxStyle.DropDownList;
         this.cmbFrom.SelectedIndexChanged += new EventHandler(this.ShowConverted);
         this.lblResult.Location = new Point(138, 42);
         this.lblResult.Size = new Size(100, 21);
         this.lblResult.TextAlign = ContentAlignment.MiddleRight;
         this.cmbTo.Location = new Point(244, 42);
         this.cmbTo.Size = new Size(120, 21);
         this.cmbTo.DropDownStyle = ComboBoxStyle.DropDownList;
         this.cmbTo.SelectedIndexChanged += new EventHandler(this.ShowConverted);

         this.Controls.AddRange(new Control[] { this.cmbKind, this.txtValue, this.cmbFrom, this.lblResult, this.cmbTo });
         this.ClientSize = new Size(376, 75);
         this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
         this.StartPosition = FormStartPosition.CenterScreen;
         this.Text = "Unit Conversion";

         foreach ( Unit unit in s_units )
         {
            if ( !this.cmbKind.Items.Contains(unit.Kind) )
               this.cmbKind.Items.Add(unit.Kind);
         }
         // Selecting the first kind here runs cmbKind_SelectedIndexChanged, which fills both unit
         // lists and shows the first result.
         this.cmbKind.SelectedIndex = 0;
      }

      private void cmbKind_SelectedIndexChanged( object sender, EventArgs e )
      {
         this.cmbFrom.Items.Clear();
         this.cmbTo.Items.Clear();
         foreach ( Unit unit in s_units )
         {
            // The cast to string makes == a comparison of text rather than of references.
            if ( unit.Kind == (string)this.cmbKind.SelectedItem )
            {
               this.cmbFrom.Items.Add(unit);
               this.cmbTo.Items.Add(unit);
            }
         }
         // Selecting From runs ShowConverted while To is still empty, which only clears the label;
         // the To selection below then shows the result.
         this.cmbFrom.SelectedIndex = 0;
         this.cmbTo.SelectedIndex = 1;
      }

      private void ShowConverted( object sender, EventArgs e )
      {
         Unit from = this.cmbFrom.SelectedItem as Unit;
         Unit to   = this.cmbTo.SelectedItem as Unit;
         // Text that is not a number gives no result.
         double value = Util.ToDouble(this.txtValue.Text, double.NaN);
         if ( from == null || to == null || double.IsNaN(value) )
         {
            this.lblResult.Text = "";
            return;
         }
         // The value goes into the base unit as value × from.Scale + from.Offset, and comes back
         // out by subtracting to.Offset and dividing by to.Scale. Example: 100 Fahrenheit gives
         // 100 × 5/9 − 160/9 = 340/9 ≈ 37.78 Celsius, and 300 Kelvin gives 300 − 273.15 = 26.85
         // Celsius.
         double result = (value * from.Scale + from.Offset - to.Offset) / to.Scale;
         // Up to six decimals are shown, without trailing zeros, so 1 Mile to Kilometer shows
         // 1.609344.
         this.lblResult.Text = result.ToString("0.######");
      }
   }
}
