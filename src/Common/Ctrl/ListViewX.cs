/*
 * XListView is a single-select, full-row Details list. The user can drag a row to a new place,
 * moving it, or copying it when Ctrl is held, and rows can be sorted by column through the nested
 * ListViewComparer. A drag runs through shared fields. OnMouseDown records the pointer and row,
 * and OnItemDrag stores _dragItem and its bounds and starts DoDragDrop. OnDragOver keeps _dropItem
 * and _wasOnTopHalf current while highlighting the target and drawing a line cue, and OnDragDrop
 * hit-tests again and calls MoveItem or CopyItem before raising AfterItemDrop. The comparer is
 * created in OnHandleCreated, so the SortColumn methods need the handle to exist first.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

using Common.Misc;
using Common.Forms;

namespace Common.Ctrl
{
   /// <summary>
   /// A custom ListView control that lets you sort and rearrange the columns
   /// and which performs automatic sorting and subitem dragging.
   /// </summary>
   public class XListView : ListView
   {
      /// <summary>
      /// When true, the row under the pointer is shown in highlight colors during a drag, and its
      /// colors are restored afterwards.
      /// </summary>
      private bool             _highlightDropItem = true;
      /// <summary>
      /// When false, no comparer is installed and both SortColumn overloads return at once.
      /// </summary>
      private bool             _sortingEnabled    = true;
      /// <summary>
      /// When true, AdjustColWidth hides any fixed column 12 pixels wide or less by setting its
      /// width to 0.
      /// </summary>
      private bool             _hideIfEmpty       = true;

      [ DllImport("user32.dll", CharSet=CharSet.Auto) ]
      private static extern int SendMessage( IntPtr hWnd, int msg, int wParam, int lParam );

      private ListViewItem _mouseDownItem;
      /// <summary>
      /// Pointer position at mouse-down, in client coordinates; CreateDragCursor uses its offset
      /// inside the dragged row.
      /// </summary>
      private Point       _mouseDownPoint;
      private ListViewComparer _listViewComparer;
      
      protected ListViewItem _dragItem;
      /// <summary>
      /// Row currently targeted by the drag, or null when there is no target.
      /// </summary>
      protected ListViewItem _dropItem;
      /// <summary>
      /// Whether the pointer was over the upper half of _dropItem at the last drag-over; a drop
      /// inserts before the target when true.
      /// </summary>
      protected bool         _wasOnTopHalf;
      private Rectangle      _dragItemBounds;
      private DragDropEffects _lastEffect;
      /// <summary>
      /// Cached drag cursor, rebuilt when the effect changes and cleared at each drag start.
      /// </summary>
      private Cursor         _dragCursor;

      public event DragEventHandler AfterItemDrop;
      public event EventHandler ItemDoubleClick;

      public XListView()
      {
         AllowDrop       = true;
         HideSelection   = false;
         MultiSelect     = false;
         FullRowSelect   = true;
         View            = View.Details;
      }
      #region Sorted Columns
      protected override void OnHandleCreated( EventArgs e )
      {
         base.OnHandleCreated(e);

         // A recreated handle keeps the existing comparer and its sort column instead of getting a
         // fresh one set to column 0.
         if ( !RecreatingHandle && _sortingEnabled )
         {
            _listViewComparer = new ListViewComparer(this);
            ListViewItemSorter = _listViewComparer;
            // While Sorting is None the comparer reports every pair as equal, until SortColumn
            // sets an order.
            Sorting            = SortOrder.None;
         }
      }
      #endregion
      #region AfterItemDrop
      public virtual void OnAfterItemDrop( DragEventArgs e )
      {
         if ( AfterItemDrop != null )
            AfterItemDrop( this, e );
      }
      #endregion

      /// <summary>
      /// True while a drag has a target row, or after a drop landed on a row; OnDragLeave and each
      /// new drag reset it.
      /// </summary>
      public bool ItemDropped { get { return _dropItem != null; } }

      #region Mouse/Drag Events
      protected override void OnMouseDown( MouseEventArgs e )
      {
         base.OnMouseDown(e);
         _mouseDownPoint = new Point(e.X, e.Y);
         _mouseDownItem  = GetItemAt(e.X, e.Y);
      }
      protected override void OnDoubleClick( EventArgs e )
      {
         base.OnDoubleClick(e);

         // Double-click arguments carry no position, so the current pointer position is hit-tested
         // instead; a double-click on empty space raises nothing.
         Point pt = PointToClient(Control.MousePosition);
         ListViewItem item = GetItemAt(pt.X, pt.Y);
         if ( item != null )
            OnItemDoubleClick(e);
      }
      protected virtual void OnItemDoubleClick( EventArgs e )
      {
         if ( ItemDoubleClick != null )
            ItemDoubleClick( this, e );
      }
      protected override void OnItemDrag( ItemDragEventArgs e )
      {
         // Clearing _dropItem and _dragCursor makes this drag start without a stale target or a
         // cursor built for an earlier row.
         _dragItem       = (ListViewItem)e.Item;
         _dragItemBounds = _dragItem.Bounds;
         _dropItem       = null;
         _dragCursor     = null;
         // DoDragDrop returns only when the drag ends.
         DoDragDrop(_dragItem, DragDropEffects.Move | DragDropEffects.Copy);
      }
      protected override void OnDragEnter( DragEventArgs e )
      {
         if ( e.Data.GetDataPresent(typeof(ListViewItem)) )
         {
            // Bit 8 of KeyState is the Ctrl key, which turns the drag into a copy.
            if ( (e.KeyState & 8) == 8 )
               e.Effect = DragDropEffects.Copy;
            else
               e.Effect = DragDropEffects.Move;
         }
         else
            e.Effect = DragDropEffects.None;
      }
      protected override void OnDragDrop( DragEventArgs e )
      {
         // Undo the highlight before _dropItem is replaced below.
         if ( _highlightDropItem && _dropItem != null )
         {
            _dropItem.BackColor = BackColor;
            _dropItem.ForeColor = ForeColor;
         }
         Cursor = Cursors.Default;

         Point pt = PointToClient(new Point(e.X, e.Y));
         // The target is hit-tested again at the drop point, so dropping on empty space changes
         // nothing and raises no AfterItemDrop; _wasOnTopHalf still comes from the last
         // OnDragOver.
         _dropItem = GetItemAt(pt.X, pt.Y);


         if ( _dropItem != null )
         {
            // Without Ctrl the row is moved; with Ctrl a clone is inserted and the original stays.
            if ( (e.KeyState & 8) != 8 )
               MoveItem(_dragItem, _dropItem, _wasOnTopHalf);
            else
               CopyItem(_dragItem, _dropItem, _wasOnTopHalf);

            OnAfterItemDrop(e);
         }
      }
      protected override void OnDragLeave( EventArgs e  )
      {
         if ( _highlightDropItem && _dropItem != null )
         {
            _dropItem.BackColor = BackColor;
            _dropItem.ForeColor = ForeColor;
            _dropItem = null;
         }
         // Refresh repaints the list, which erases the cue line that DrawDropCue draws straight
         // onto the control.
         Refresh();
      }
      protected override void OnDragOver( DragEventArgs e )
      {
         // Only an item dragged from this list can be dropped; anything else from another
         // program is refused, as in OnDragEnter.
         if ( _dragItem == null || !e.Data.GetDataPresent(typeof(ListViewItem)) )
         {
            e.Effect = DragDropEffects.None;
            return;
         }
         Point pt = PointToClient(new Point(e.X, e.Y));

         // Scrolls one line when the pointer is within 10 pixels of the bottom, or of the top (30
         // pixels when a column header is shown).
         if ( (Height - pt.Y) < 10 )
            SendMessage( Handle, 0x115, 0x1, 0 );   // Scroll down
         else if ( pt.Y < 10 || ((HeaderStyle != ColumnHeaderStyle.None) && pt.Y < 30) )
            SendMessage( Handle, 0x115, 0x0, 0 );  // Scroll up

         // Over empty space, the previous effect and cue stay. The half test compares the pointer
         // with the row's midpoint: a row at Top 40 with Height 17 has its middle at 48, so y 47
         // is the top half and y 48 the bottom half.
         ListViewItem item = GetItemAt(pt.X, pt.Y);
         if ( item == null )
            return;

         // Cue depends on whether we are over upper or lower half of the drop item.
         bool onTopHalf = pt.Y < item.Bounds.Top + (item.Bounds.Height / 2);

         // Don't redraw is the drop item and drawing half has not changed.
         if ( item == _dropItem && onTopHalf == _wasOnTopHalf )
            return;

         // Only a change of row swaps the highlight; moving between the two halves of the same row
         // keeps it.
         if ( _highlightDropItem && _dropItem != item )
         {
            if ( _dropItem != null )
            {
               _dropItem.BackColor = BackColor;
               _dropItem.ForeColor = ForeColor;
            }
            item.BackColor = SystemColors.Highlight;
            item.ForeColor = SystemColors.HighlightText;
         }

         // Refresh clears the previous cue line before the new one is drawn.
         Refresh();

         // A drop that would leave the row where it already is gets the None effect and no cue.
         if ( IsValidDropItem(item, onTopHalf) )
         {
            DrawDropCue(item, onTopHalf);
            if ( (e.KeyState & 8) == 8 )
               e.Effect = DragDropEffects.Copy;
            else
               e.Effect = DragDropEffects.Move;
         }
         else
         {
            e.Effect = DragDropEffects.None;
         }

         // Stored even for refused targets, so the early return above also applies on the next
         // move over the same spot.
         _dropItem = item;
         _wasOnTopHalf = onTopHalf;
      }
      protected override void OnGiveFeedback( GiveFeedbackEventArgs e )
      {
         // Turning default cursors off lets the Cursor.Current set here stand during the drag.
         e.UseDefaultCursors = false;

         // Move is tested before Copy, so an effect with both bits set gets the move cursor.
         if ( (e.Effect & DragDropEffects.Move) == DragDropEffects.Move )
         {
            Cursor.Current = CreateDragCursor(DragDropEffects.Move);
            return;
         }
         if ( (e.Effect & DragDropEffects.Copy) == DragDropEffects.Copy )
         {
            Cursor.Current = CreateDragCursor(DragDropEffects.Copy);
            return;
         }
         Cursor.Current = CreateDragCursor(DragDropEffects.None);
      }
      /// <summary>
      /// Maps exactly Move, Copy and None to icon resource keys; any other value gives null.
      /// OnGiveFeedback only ever passes these three.
      /// </summary>
      private Icon LoadIcon( DragDropEffects effect )
      {
         string key = null;
         if ( effect == DragDropEffects.Move )
            key = "DragDropMove.ico";
         else if ( effect == DragDropEffects.Copy )
            key = "DragDropCopy.ico";
         else if ( effect == DragDropEffects.None )
            key = "DragDropStop.ico";
         else
            return null;

         return Common.Misc.Util.LoadIcon(key);
      }
      #endregion

      #region Custom Drag Cursor
      /// <summary>
      /// Builds a bitmap showing the dragged row's check box outline, image and text over a gray
      /// box, draws the effect icon where the pointer grabbed the row, and turns the bitmap into a
      /// cursor.
      /// </summary>
      private Cursor CreateDragCursor( DragDropEffects effect )
      {
         // The cursor is rebuilt only when the effect changes or a new drag starts; feedback fires
         // on every mouse move during a drag.
         if ( _lastEffect == effect && _dragCursor != null )
            return _dragCursor;

         // Calculate the width and height of the cursor.
         int cursorWidth  = 0;
         // The 26 and 20 leave at least that many pixels past the grab point, where the icon is
         // drawn. Example with no check boxes or image: a row at Left 0 with text 80 wide, grabbed
         // 30 pixels in, gives a width of 30 + max(80 - 30, 26) = 80; grabbed 5 pixels below its
         // Top, it gives a height of max(0, 5 + 20) = 25.
         int cursorHeight = 0;
         
         if ( CheckBoxes )
            cursorWidth += 12;

         Image dragItemImage = null;
         if ( _dragItem.ImageList != null )
         {
            int imgIndex      = _dragItem.ImageIndex;
            // An ImageIndex of -1 means the row has no image, so no room is reserved for one.
            dragItemImage     = (imgIndex == -1) ? null : _dragItem.ImageList.Images[imgIndex];

            if ( dragItemImage != null )
            {
               cursorWidth   += dragItemImage.Width + 2;
               cursorHeight   = dragItemImage.Height;
            }
         }
         int textWidth = GetTextWidth(_dragItem.Text);

         cursorWidth       += (_mouseDownPoint.X - _dragItemBounds.Left);
         cursorWidth       += Math.Max((_dragItemBounds.Left + textWidth) - _mouseDownPoint.X, 26);
         cursorHeight       = Math.Max(cursorHeight, (_mouseDownPoint.Y - _dragItemBounds.Top) + 20);

         // Make bitmap.
         Bitmap bm          = new Bitmap(cursorWidth, cursorHeight);

         Graphics g         = Graphics.FromImage(bm);
         // left walks across the bitmap: it starts at 1, moves past the 13-pixel check box, then
         // past the image and its 2-pixel gap, to where the text starts.
         int left           = 1;

         // Draw check box.
         if ( CheckBoxes ) 
         {
            Rectangle rc    = new Rectangle(left, 2, 11, 11);
            using( Pen pen = new Pen(SystemColors.WindowFrame, 2.0F) )
            {
               g.DrawRectangle(pen, rc);
            }
            left           += 13;
         }

         // Draw image.
         if ( dragItemImage != null ) 
         {
            g.DrawImage(dragItemImage, left, 0);
            left += dragItemImage.Width + 2;
         }

         // Draw Subitem bounds
         {
            // The gray box is the measured text width by the row's height, drawn at alpha 150 out
            // of 255.
            Rectangle rc    = new Rectangle(left, 0, textWidth, _dragItemBounds.Height);
            using( SolidBrush backgroundBrush = new SolidBrush( Color.FromArgb(150,Color.Gray)) )
            {
               g.FillRectangle(backgroundBrush, rc);
            }
         }
         
         // Draw text.
         {
            using(SolidBrush textBrush = new SolidBrush(this.ForeColor))
            {
               g.DrawString(_dragItem.Text, this.Font, textBrush, left, 1.0F);
            }
         }

         // Calculate drop icon position.
         int iconLeft = _mouseDownPoint.X - _dragItemBounds.Left;
         // The icon sits at the same offset inside the bitmap that the pointer had inside the row
         // at mouse-down.
         int iconTop  = _mouseDownPoint.Y - _dragItemBounds.Top;

         // Draw the drop icon and make the background transparent when converting to cursor.
         using ( Icon icon = LoadIcon(effect) )
            g.DrawIcon(icon, iconLeft, iconTop);
         g.Dispose();
         bm.MakeTransparent();

         // Remembering the effect lets later feedback calls reuse this cursor until the effect
         // changes.
         _lastEffect = effect;
         return _dragCursor = new Cursor(bm.GetHicon());
      }

      private int GetTextWidth( string text )
      {
         using ( Graphics g = CreateGraphics() )
            return (int)g.MeasureString(text, this.Font).Width;
      }
      #endregion

      #region Virtual Methods/Events
      /// <summary>
      /// Refuses the row itself and both spots that would put it back where it is. Example: with
      /// the dragged row at index 3, the lower half of row 2 and the upper half of row 4 are
      /// refused, while the upper half of row 2 moves it up one.
      /// </summary>
      protected virtual bool IsValidDropItem( ListViewItem item, bool onTopHalf )
      {
         bool isValid = item != _dragItem;
         // Check that we are not setting the drag item to
         // the greater than or less than the position of the
         // drop item.
         if ( isValid )
         {
            if ( (item.Index + 1 == _dragItem.Index && !onTopHalf) ||
                 (item.Index - 1 == _dragItem.Index && onTopHalf)  )
               isValid = false;
         }
         return isValid;
      }
      protected virtual void DrawDropCue( ListViewItem item, bool onTopHalf )
      {
         // Drawn straight onto the control surface, so any repaint removes it; OnDragOver and
         // OnDragLeave use Refresh for that.
         Graphics g     = CreateGraphics();
         int x          = item.Bounds.Left;
	 	   int y			   = !onTopHalf ? item.Bounds.Bottom : item.Bounds.Top;

         // Draw line to show drop point.
         using( Pen p = new Pen(Color.Green, 2.0F) )
         {
            // The line runs along the row's top or bottom edge, from the row's left edge to this
            // control's Right value.
            g.DrawLine( p, x, y, Right, y );
         }
         g.Dispose();
      }
      #endregion

      #region Common tasks: copy, move, delete, up, down
      /// <summary>
	   /// Copy the from list view item and add it either before or after the drop list item.
	   /// </summary>
      public ListViewItem CopyItem( ListViewItem fromItem, ListViewItem toItem, bool beforeToItem )
      {
         // The clone is what gets inserted; the source row is left in place.
         ListViewItem newItem = (ListViewItem)fromItem.Clone();
         int newItemIndex = -1;

         // Insertion index: a drop before the target goes at the target's index; a drop after a
         // row that is not last goes one past it; a drop after the last row appends.
         if ( beforeToItem )
         {
            newItemIndex = toItem.Index;
         }
         else if ( Items.Count - 1 > toItem.Index )
         {
            newItemIndex = toItem.Index + 1;
         }

         if ( newItemIndex == -1 )
            Items.Add(newItem);
         else
            Items.Insert(newItemIndex, newItem);
         // The clone inherits selection from its source.
         if ( fromItem.Selected )
            newItem.Selected = true;
         return newItem;
      }
      /// <summary>
	   /// Move the from list view item and add it either before or after the drop list item.
	   /// </summary>
      public ListViewItem MoveItem( ListViewItem fromItem, ListViewItem toItem, bool beforeToItem )
      {
         // The clone is inserted before the original is removed. Example: moving row 0 after row 2
         // inserts the clone at 3, then removes row 0, which leaves the clone at index 2.
         ListViewItem newItem = CopyItem(fromItem, toItem, beforeToItem);
         Items.Remove(fromItem);
         return newItem;
      }
      /// <summary>
      /// Move the currently selected ListViewItem up one position.
      /// </summary>
      public void MoveItemUp()
      {
         MoveItemUp(SelectedItem);
      }
      /// <summary>
      /// Move a specified Item up one position.
      /// </summary>
      /// <param name="item">The Item to be moved up.</param>
      public void MoveItemUp( ListViewItem item )
      {
         if ( item == null || IsFirstItem(item) )
            return; // No Item, or is already first Item.
         // Passing true puts the item before its predecessor.
         MoveItem( item, Items[item.Index-1], true );
      }
      /// <summary>
      /// Move the selected Item down one position.
      /// </summary>
      public void MoveItemDown()
      {
         MoveItemDown(SelectedItem);
      }
      /// <summary>
      /// Move an Item down one position.
      /// </summary>
      /// <param name="item">The Item to be moved down.</param>
      public void MoveItemDown( ListViewItem item )
      {
        if ( item == null || IsLastItem(item) )
            return; // No Item, or is already at last Item.

        // Example: row 2 moved after row 3 is cloned to index 4, then row 2 is removed, which
        // leaves it at 3. When the successor is the last row, the clone is appended.
        MoveItem(item, Items[item.Index+1], false);
      }
      /// <summary>
      /// Remove the selected Item.
      /// </summary>
      public void DeleteItem()
      {
         DeleteItem(SelectedItem);
      }
      /// <summary>
      /// Remove a specified Item.
      /// </summary>
      public void DeleteItem( ListViewItem item )
      {
         if (item == null )
            return;

         ListViewItem newItem = null;
         // Only a selected row passes its selection on: to the next row, or to the previous row
         // when it is last. A lone row leaves nothing selected.
         if ( item.Selected )
         {
            if ( !IsLastItem(item) )
               newItem = Items[item.Index+1];
            else if ( !IsFirstItem(item) )
               newItem = Items[item.Index-1];
         }
         Items.Remove(item);
         if ( newItem != null )
            newItem.Selected = true;
      }
      /// <summary>
      /// Reads the first selected row, or null. Setting only selects: null or an already selected
      /// row changes nothing, and no row is deselected.
      /// </summary>
      public ListViewItem SelectedItem
      { 
         get 
         {
            if ( SelectedItems.Count > 0 ) 
               return SelectedItems[0];
            return null;
         } 
         set 
         { 
            if ( value != null && !value.Selected )
               value.Selected = true;
         } 
      }
      public int SelectedIndex
      {
         get 
         {
            if ( SelectedIndices.Count > 0 ) 
               return SelectedIndices[0];
            return -1;
         }
         set 
         {
            // A value of -1 is ignored rather than clearing the selection; other out-of-range
            // values throw from the Items indexer.
            if ( value != -1 )
               Items[value].Selected = true;
         }
      }
      public bool IsFirstItem()
      {
         return IsFirstItem(SelectedItem);
      }
      public bool IsFirstItem( ListViewItem item )
      {
         // A null item counts as neither first nor last.
         return ((item != null) && (item.Index == 0));
      }
      public bool IsLastItem()
      {
         return IsLastItem(SelectedItem);
      }
      public bool IsLastItem( ListViewItem item )
      {
          return ((item != null) && (item.Index == (Items.Count-1))); 
      }
      #endregion

      /// <summary>
      /// Every column reports Text, so in Details view the comparer compares strings
      /// case-insensitively.
      /// </summary>
      public DataType GetColDataType( int col ) { return DataType.Text; }
      public string   GetItemData( int row, int col )
      {
         // Throws when the row or the column index is out of range.
         return Items[row].SubItems[col].Text;
      }
      public void ResizeColumns()
      {
      }

      #region Sorting Operations
      /// <summary>
      /// Does nothing on an empty list, or when the column and order already match. Otherwise it
      /// sets the column before the order.
      /// </summary>
      public void SortColumn(int col, SortOrder sortOrder)
      {
         if (Items.Count == 0 || !_sortingEnabled)
            return;
         // Dereferences _listViewComparer, which exists only after OnHandleCreated has run with
         // sorting enabled.
         if (sortOrder == Sorting && col == _listViewComparer.SortColumnIndex)
            return;

         _listViewComparer.SortColumnIndex = col;
         Sorting = sortOrder;
      }
      public void SortColumn(int col)
      {
         if (Items.Count == 0 || !_sortingEnabled)
            return;

         SortOrder newSortOrder  = Sorting;
         // Sorting is reset to None first and then set again. Example: an ascending column 2
         // clicked again becomes descending, a new column 1 starts ascending, and a column with
         // order None becomes ascending.
         Sorting                 = SortOrder.None;

         if ( col == _listViewComparer.SortColumnIndex ) 
         {
            if ( newSortOrder == SortOrder.Ascending ) 
            {
               Sorting = SortOrder.Descending;
            }
            else 
            {
               Sorting = SortOrder.Ascending;
            }
         }
         else 
         {
            _listViewComparer.SortColumnIndex = col;
            Sorting = SortOrder.Ascending;
         }
      }

      #region ListViewResizeColumnEventHandler
      /// <summary>
      /// Resize the columns one by one so that none of the columns is too narrow
      /// to display the data it contains.
      /// </summary>
      /// <remarks>
      /// A column whose width is set to auto size gets the remaining width of the
      /// list view, but at least the width needed to display its data.
      /// </remarks>
      public void AdjustColWidth()
      {
         int colSumWidth      = 0;
         int autoWidthCol     = -1;
         for(int col = 0; col < Columns.Count; col++ )
         {
            // -2 is the ListView auto-size width. If several columns have it, only the last one is
            // filled with the leftover width.
            if ( Columns[col].Width == -2 )
            {
               // Calculates the width of text in the columns of a List View control
               // based upon the contents of all items 
               autoWidthCol = col;
            }
            else
            {
               // Any width of 12 or less, including other negative values, hides the column by
               // setting its width to 0.
               if ( _hideIfEmpty && Columns[col].Width <= 12 )
               {
                  Columns[col].Width = 0;
               }
               else
               {
                  int autoWidth = GetColumnAutoWidth(col);
                  // Columns only grow here; a column already wider than its content keeps its
                  // width.
                  if ( Columns[col].Width < autoWidth )
                     Columns[col].Width = autoWidth;
              }
              colSumWidth  += Columns[col].Width;
            }
         }
         if ( autoWidthCol != -1 )
         {
            // If total column size is smaller than ListView width then use remaining width for the
            // column that is set to be auto size.
            int autoWidth = GetColumnAutoWidth(autoWidthCol);
            // Only applies when the other columns leave room; otherwise the auto-size column keeps
            // its width.
            if ( colSumWidth < this.Width )
            {
               int wd = this.Width - colSumWidth;
               int itemsHeight = Items.Count > 0 ? Items.Count * Items[0].Bounds.Height : 0;
               // Uses the first row's height to judge whether the rows overflow, and takes off the
               // scroll bar width if they do. Example: Width 400, other columns totalling 250, and
               // 30 rows of 17 (510) against a Height of 300 give 150 - 17 = 133, kept unless the
               // content needs more.
               if ( itemsHeight >= this.Height )
                  wd -= System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
               
               Columns[autoWidthCol].Width = Math.Max(wd, autoWidth);
            }
         }
      }
      /// <summary>
      /// Returns the widest of three values: the current width, every cell in the column with two
      /// characters of padding, and the header text with one extra character. Every row needs a
      /// subitem at col.
      /// </summary>
      protected int GetColumnAutoWidth( int col )
      {
         Graphics graphics = this.CreateGraphics();
         string   padding  = "00";
         int maxWidth = Columns[col].Width;
         for ( int i=0; i < Items.Count; i++)
         {
            int width = (int)graphics.MeasureString(Items[i].SubItems[col].Text + padding, this.Font).Width;
            if ( width > maxWidth )
               maxWidth = width;
         }
         int headerWidth = (int)graphics.MeasureString(Columns[col].Text + "M", this.Font).Width;
         if ( headerWidth > maxWidth )
            maxWidth = headerWidth;
         graphics.Dispose();

         return maxWidth;
      }
      public void SetHeader( string header, int defWidth, HorizontalAlignment defAlign )
      {
         // The format is name[,width[,align]] per column, with columns separated by semicolons.
         // Example: "Name,120,<;Size" adds Name 120 wide and left-aligned, then Size with defWidth
         // and defAlign. Empty segments, such as one left by a trailing semicolon, are skipped.
         string[] columns = header.Split(';');
         foreach ( string column in columns )
         {
            if ( column.Length == 0 )
               continue;

            string[] cdata = column.Split(',');
            string   colName  = cdata[0];
            int      colWidth = defWidth;
            if ( cdata.Length >= 2 )
               colWidth = Util.ToInt(cdata[1]);
            HorizontalAlignment colAlign = defAlign;
            if ( cdata.Length >= 3 )
               colAlign = GetAlignmentByString(cdata[2]);

            Columns.Add(colName, colWidth, colAlign);
         }
      }
      /// <summary>
      /// Accepts either the symbol or the word; an unknown string gives Center, not the caller's
      /// default alignment.
      /// </summary>
      private HorizontalAlignment GetAlignmentByString( string align )
      {
         switch ( align )
         {
            case "<" :
            case "Left"    : return HorizontalAlignment.Left;
            case "^" :
            case "Center"  : return HorizontalAlignment.Center;
            case ">" :
            case "Right"   : return HorizontalAlignment.Right;
         }
         return HorizontalAlignment.Center;
      }
      #endregion
      #region ListViewItemComparer
      // This class is an implementation of the 'IComparer' interface.
      private class ListViewComparer : IComparer
      {
         private XListView _listView;
         // Specifies how items are to be compared.
         private DataType _sortColumnDataType;
         // Specifies the column to be sorted.
         private int      _sortColumnIndex;

         public ListViewComparer(XListView lv)
         {
            _listView = lv;
         }
         public XListView XListView { get { return _listView; } }
         public int SortColumnIndex
         {
            get {return _sortColumnIndex; }
            // Changing the column also refreshes the data type that Compare switches on.
            set {_sortColumnIndex = value; _sortColumnDataType = _listView.GetColDataType(value); }
         }

         public int Compare(object a, object b)
         {
            // With no order set, every pair compares equal.
            if ( _listView.Sorting == System.Windows.Forms.SortOrder.None )
               return 0;

            ListViewItem lxItem1 = (ListViewItem) a;
            ListViewItem lxItem2 = (ListViewItem) b;

            // Descending order swaps the operands instead of negating the result.
            if ( _listView.Sorting == System.Windows.Forms.SortOrder.Descending )
            {
               ListViewItem temp = lxItem1;
               lxItem1 = lxItem2;
               lxItem2 = temp;
            }

            // Compare the two items.
            if ( _listView.View != System.Windows.Forms.View.Details )
               return CaseInsensitiveComparer.Default.Compare(lxItem1.Text, lxItem2.Text);

            // Each item's own text in the sort column is compared, wherever the item now sits.
            object item1 = lxItem1.SubItems[SortColumnIndex].Text;
            // Both rows need a subitem at SortColumnIndex, or the indexing throws.
            object item2 = lxItem2.SubItems[SortColumnIndex].Text;

            switch ( _sortColumnDataType )
            {
               case DataType.Text     :
                  return CompareStrings((string)item1, (string)item2);

               case DataType.Int:        // intentional fall-through
               case DataType.Long:       // intentional fall-through
               case DataType.Double:     // intentional fall-through
               case DataType.Currency:   // intentional fall-through
               {
                  double itemValue1 = (item1 == DBNull.Value) ? 0.0F : double.Parse(item1.ToString());
                  double itemValue2 = (item2 == DBNull.Value) ? 0.0F : double.Parse(item2.ToString());

                  return CompareNumbers(itemValue1, itemValue2);
               }
               case DataType.Decimal:
               {
                  // Compare the numbers stored in the sort key pair.
                  double itemValue1 = 0.0F;
                  double itemValue2 = 0.0F;
                  if ( item1 != DBNull.Value )
                     itemValue1 = double.Parse(item1.ToString());
                  if ( item2 != DBNull.Value )
                     itemValue2 = double.Parse(item2.ToString());

                  return CompareNumbers(itemValue1, itemValue2);
               }
               case DataType.DateTime:
                  // Compare the DateTime instances stored in the sort key pair.
                  return CompareDateTimes((System.DateTime)item1, (System.DateTime)item2);

               default :
                  return CaseInsensitiveComparer.Default.Compare(lxItem1.Text, lxItem2.Text);
            }
         }
         /// <summary>
         /// CaseInsensitiveComparer.Default compares using the current culture.
         /// </summary>
         public int CompareStrings( string s1, string s2 )
         {
            return CaseInsensitiveComparer.Default.Compare(s1, s2);
         }
         public int CompareNumbers( double d1, double d2 )
         {
            return d1.CompareTo(d2);
         }
         public int CompareDateTimes( DateTime d1, DateTime d2 )
         {
            return d1.CompareTo(d2);
         }
      }
      #endregion
      #endregion
   }

   public class ColumnHeaderX : ColumnHeader
   {
      public ColumnHeaderX()
      {
      }
   }

   public class ListViewItemX : ListViewItem
   {
      public ListViewItemX()
      {
      }
   }
}
