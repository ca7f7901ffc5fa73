/*
 * Tests the shared controls and helpers one by one, each test self-contained. Persist must
 * round-trip public fields, nested objects and lists through a registry subkey. The remaining
 * tests cover the clamping and selection rules of the custom controls. Controls are put on a real
 * Form and shown, protected handlers are invoked by name through Ui.Call, and Ui.Pump lets the
 * message loop process layout and painting before assertions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Common.Ctrl;
using Common.Forms;
using Common.Misc;
using Xunit;

namespace MyWorldTime.Tests
{
    public class CommonTests
    {
        /// <summary>
        /// Covers the field types Persist must store besides numbers: a string, a Color and a Font.
        /// </summary>
        public class Part
        {
            public string _name = "part";
            public Color _color = Color.Red;
            public Font _font = new Font(FontFamily.GenericSansSerif, 9);
        }

        /// <summary>
        /// Covers int, bool and double fields, a nested object and a list of objects.
        /// </summary>
        public class Whole
        {
            public int _count = 1;
            public bool _on = true;
            public double _ratio = 0.5;
            public Part _part = new Part();
            public List<Part> _parts = new List<Part>();
        }

        [Fact]
        public void PersistSavesAndReadsBackFieldsNestedObjectsAndLists()
        {
            Ui.FirstRun();
            Whole saved = new Whole { _count = 7, _on = false, _ratio = 2.25 };
            saved._part._color = Color.Navy;
            saved._parts.Add(new Part { _name = "first", _font = new Font(FontFamily.GenericSerif, 14, FontStyle.Bold) });
            saved._parts.Add(new Part { _name = "second", _color = Color.Green });
            // Everything goes under the subkey "Whole"; the second save below reuses it to check
            // overwriting.
            Persist.Save(saved, Reg.SubKey("Whole"));

            Whole read = new Whole();
            // The target list starts with a stale entry, and only "first" and "second" are
            // expected after reading, so Read must replace the list's contents rather than append
            // to it.
            read._parts.Add(new Part { _name = "stale" });
            Persist.Read(read, Reg.SubKey("Whole"));

            Assert.Equal(7, read._count);
            Assert.False(read._on);
            Assert.Equal(2.25, read._ratio);
            Assert.Equal(Color.Navy, read._part._color);
            Assert.Equal(new[] { "first", "second" }, read._parts.ConvertAll(p => p._name));
            // Font size and style must both survive, not just the family.
            Assert.Equal(14, read._parts[0]._font.SizeInPoints);
            Assert.True(read._parts[0]._font.Bold);
            Assert.Equal(Color.Green, read._parts[1]._color);

            // A list saved shorter leaves no old entries behind; what was never stored keeps its default.
            saved._parts.RemoveAt(1);
            // Saving the same key again with one part must leave one part on reading, so entries
            // from the earlier longer save are not picked up.
            Persist.Save(saved, Reg.SubKey("Whole"));
            read = new Whole();
            Persist.Read(read, Reg.SubKey("Whole"));
            Assert.Single(read._parts);

            Whole untouched = new Whole();
            // A subkey never written leaves every field at its initializer: count 1 and an empty
            // list.
            Persist.Read(untouched, Reg.SubKey("Nothing"));
            Assert.Equal(1, untouched._count);
            Assert.Empty(untouched._parts);
        }

        [Fact]
        public void IntTextBoxKeepsItsValueWithinItsBounds()
        {
            // With bounds 1 to 30, text "45" clamps to 30 and Value 0 clamps to 1 and rewrites
            // Text as "1". After "abc", Value reads 1, which is both the minimum and the value
            // before, so this assertion does not tell those two cases apart.
            IntTextBox box = new IntTextBox { MinValue = 1, MaxValue = 30 };
            box.Text = "45";
            Assert.Equal(30, box.Value);
            box.Value = 0;
            Assert.Equal("1", box.Text);
            box.Text = "abc";
            Assert.Equal(1, box.Value);

            // Both bounds 0, as the adjustment box has them, leave it unbounded.
            IntTextBox adjust = new IntTextBox();
            // Only MinValue and MaxValue differ from the box above, so -90 staying -90 shows that
            // both bounds at 0 mean no clamping.
            adjust.Value = -90;
            Assert.Equal(-90, adjust.Value);
        }

        [Fact]
        public void ColorComboBoxSelectsAColourByName()
        {
            ColorComboBox box = new ColorComboBox();
            // A listed colour shows its name in the text and reads back equal.
            box.Color = Color.RoyalBlue;
            Assert.Equal("RoyalBlue", box.Text);
            Assert.Equal(Color.RoyalBlue, box.Color);

            // A colour not in the list clears the selection, which reads as black.
            box.Color = Color.FromArgb(1, 2, 3);
            // An ARGB value matching no entry gives SelectedIndex -1, and Color then reads
            // Color.Black.
            Assert.Equal(-1, box.SelectedIndex);
            Assert.Equal(Color.Black, box.Color);
        }

        [Fact]
        public void ComboBoxesRaiseDropDownAndFitTheirListPastTheScrollBar()
        {
            using (Form owner = new Form())
            {
                // Width 20 is far narrower than the long entry, so the drop-down must be widened
                // to fit it.
                XComboBox box = new XComboBox { Width = 20, MaxDropDownItems = 1 };
                box.Items.AddRange(new object[] { "A rather long entry", "B" });
                ColorComboBox colors = new ColorComboBox();
                owner.Controls.AddRange(new Control[] { box, colors });
                owner.Show();
                int dropDowns = 0;
                box.DropDown += (s, e) => dropDowns++;
                colors.DropDown += (s, e) => dropDowns++;
                // OnDropDown is protected, so it is called by name; each box must raise DropDown
                // exactly once, giving 2.
                Ui.Call(box, "OnDropDown", System.EventArgs.Empty);
                Ui.Call(colors, "OnDropDown", System.EventArgs.Empty);
                Assert.Equal(2, dropDowns);
                using (Graphics g = box.CreateGraphics())
                {
                    int text = (int)g.MeasureString("A rather long entry", box.Font).Width;
                    // Expected width is the long entry's measured width truncated to int plus the
                    // vertical scroll bar width, since MaxDropDownItems = 1 forces a scroll bar
                    // for two items.
                    Assert.Equal(text + SystemInformation.VerticalScrollBarWidth, box.DropDownWidth);
                }
            }
        }

        [Fact]
        public void ListViewSortsByEachItemsOwnTextAndRefusesOtherDrags()
        {
            using (Form owner = new Form())
            {
                XListView list = new XListView { Dock = DockStyle.Fill };
                list.Columns.Add("Name", 100);
                string[] names = { "d", "b", "e", "a", "c" };
                for (int i = 0; i < names.Length; i++)
                {
                    // Each item's Tag holds its insertion index, 0 to 4, while the texts are out
                    // of order.
                    list.Items.Add(names[i]).Tag = i;
                }
                owner.Controls.Add(list);
                owner.Show();
                // Lets the form create its handle and lay out the list before sorting and
                // hit-testing rows.
                Ui.Pump(100);

                // The first sort on a column is ascending; sorting the same column again reverses
                // it.
                list.SortColumn(0);
                Assert.Equal("a b c d e", string.Join(" ", list.Items.Cast<ListViewItem>().Select(i => i.Text)));
                list.SortColumn(0);
                Assert.Equal("e d c b a", string.Join(" ", list.Items.Cast<ListViewItem>().Select(i => i.Text)));

                // Text dragged in from another program over a row can't be dropped.
                Point row = list.PointToScreen(list.Items[1].Bounds.Location + new Size(5, 2));
                // Plain text data with Move proposed, positioned over the second row in screen
                // coordinates; OnDragOver must set the effect to None.
                DragEventArgs drag = new DragEventArgs(new DataObject(DataFormats.Text, "text"), 0, row.X, row.Y, DragDropEffects.All, DragDropEffects.Move);
                Ui.Call(list, "OnDragOver", drag);
                Assert.Equal(DragDropEffects.None, drag.Effect);
            }
        }

        [Fact]
        public void UtilReadsWholeNumbersOnlyAndKeepsOtherFontStyles()
        {
            // Leading and trailing spaces, a minus sign and a decimal part are accepted; trailing
            // letters are not.
            Assert.True(Util.IsNumber(" -12.5 "));
            Assert.False(Util.IsNumber("12abc"));

            Font font = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Italic | FontStyle.Underline);
            // SetFontBold adds Bold and keeps Italic and Underline; SetFontItalic with false
            // removes only Italic.
            Assert.Equal(FontStyle.Bold | FontStyle.Italic | FontStyle.Underline, Util.SetFontBold(font, true).Style);
            Assert.Equal(FontStyle.Underline, Util.SetFontItalic(font, false).Style);
        }

        [Fact]
        public void FontComboBoxShowsAndGivesBackItsFont()
        {
            Font font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);
            // With UseFont false, the box's own Font member returns the same object and shows it
            // as "size style name" in a single item, while the control's base Font stays
            // unchanged.
            FontComboBox box = new FontComboBox { UseFont = false };
            box.Font = font;
            Assert.Same(font, box.Font);
            Assert.Equal("12 Bold " + font.Name, box.Text);
            Assert.Single(box.Items);
            Assert.NotEqual(font, ((Control)box).Font);

            FontComboBox drawing = new FontComboBox();
            drawing.Font = font;
            // With UseFont at its default, the control's base Font becomes the chosen font.
            Assert.Equal(font, ((Control)drawing).Font);
        }

        [Fact]
        public void PopupFormAppearsBelowItsControlAndGoesWhenClicked()
        {
            using (Form owner = new Form())
            {
                Button button = new Button { Location = new Point(40, 30), Size = new Size(28, 21) };
                owner.Controls.Add(button);
                owner.Show();
                Ui.Pump(100);

                PopupForm popup = new PopupForm();
                // A title and a two-line body with a tab, shown against the button.
                popup.Show(button, "Speech", "Do include [hour]\n\tand [minute]");
                Ui.Pump(100);
                Assert.True(popup.Visible);
                // The popup's top left must be the button's bottom left in screen coordinates.
                Assert.Equal(button.PointToScreen(new Point(0, button.Height)), popup.Location);
                // More than three lines of the button's font tall, so the title and both body
                // lines are expected to take room.
                Assert.True(popup.Height > 3 * button.Font.Height);

                // A click on the popup must close and dispose it.
                Ui.Call(popup, "OnClick", System.EventArgs.Empty);
                Ui.Pump(100);
                Assert.True(popup.IsDisposed);
            }
        }
    }
}
