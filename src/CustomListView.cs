/*
 * Provides a single-column, owner-drawn list whose items can be dragged to a new position or into
 * another list of the same kind, with row colours taken from the current skin. A drag starts in
 * OnItemDrag, which passes the result of CreateDragData to DoDragDrop. OnDragEnter and OnDragOver
 * accept only DragItemData and draw an insertion marker straight onto the screen. OnDragDrop then
 * removes the source list's selected items and inserts the dragged ones. The marked row is kept in
 * dropTargetItem, and the marker is erased by invalidating the control. File drops, and lists with
 * allowReorder off, bypass all of this and go to the base handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AlteTor;

public sealed partial class CustomListView : ListView
{
    /// <summary>
    /// Row whose top edge carries the insertion marker during a drag. It is null while the pointer
    /// is below the last row or no drag is over the list.
    /// </summary>
    private ListViewItem dropTargetItem;
    /// <summary>
    /// When false, item drags and drop events go straight to the ListView base handlers and nothing
    /// is reordered.
    /// </summary>
    private bool allowReorder;
    private System.Drawing.Color markerColor;
    private ColumnHeader mainColumn;
    /// <summary>
    /// Raised by OnKeyDown when Delete is pressed, with this list as the sender.
    /// </summary>
    private EventHandler deletePressed;
    private bool showSecondColumn;
    private bool drawFocusRectangle;
    /// <summary>
    /// OnDrawItem sets firstText, secondText and the three item colours for each row before raising
    /// itemDrawing. It reads them back only afterwards, so any change made to them while that
    /// handler runs is what the row is drawn with.
    /// </summary>
    private string firstText;
    private string secondText;
    private System.Drawing.Color itemForeColor;
    private System.Drawing.Color itemBackColor;
    private System.Drawing.Color itemRectColor;
    /// <summary>
    /// Raised once per row in OnDrawItem; the sender is the row index, not the control, and the
    /// event args are null.
    /// </summary>
    private EventHandler itemDrawing;

    public CustomListView()
    {
        // The header is hidden and the single column is sized to the client width, so each row is
        // a full-width strip that OnDrawItem paints itself.
        this.DoubleBuffered = true;
        this.allowReorder = true;
        this.markerColor = System.Drawing.Color.Red;
        base.OwnerDraw = true;
        this.mainColumn = new ColumnHeader();
        base.HeaderStyle = ColumnHeaderStyle.None;
        base.FullRowSelect = true;
        base.Columns.AddRange(new ColumnHeader[] { this.mainColumn });
        base.ShowItemToolTips = true;
        this.mainColumn.Width = this.ClientRectangle.Width;
    }

    protected override void OnClientSizeChanged(EventArgs e)
    {
        this.mainColumn.Width = this.ClientRectangle.Width - 10;
        this.mainColumn.Width = this.ClientRectangle.Width;
        base.OnClientSizeChanged(e);
    }

    protected override void OnDragDrop(DragEventArgs e)
    {
        if (!this.allowReorder || e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            base.OnDragDrop(e);
            return;
        }
        // Drop coordinates arrive in screen space and must be mapped to client space before
        // hit-testing.
        System.Drawing.Point clientPoint = this.PointToClient(new System.Drawing.Point(e.X, e.Y));
        ListViewItem targetItem = base.GetItemAt(clientPoint.X, clientPoint.Y);
        // Anything other than a DragItemData with a source list and at least one item is ignored
        // here, without calling the base handler.
        if (!e.Data.GetDataPresent(typeof(DragItemData).ToString()) || ((DragItemData)e.Data.GetData(typeof(DragItemData).ToString())).ListView == null || ((DragItemData)e.Data.GetData(typeof(DragItemData).ToString())).DragItems.Count == 0)
        {
            return;
        }
        DragItemData dragData = (DragItemData)e.Data.GetData(typeof(DragItemData).ToString());
        // Dropping below the last row appends the dragged items at the end.
        if (targetItem == null)
        {
            for (int i = 0; i < dragData.DragItems.Count; i++)
            {
                ListViewItem item = (ListViewItem)dragData.DragItems[i];
                base.Items.Add(item);
            }
            if (dragData.ListView != null)
            {
                foreach (ListViewItem selectedItem in dragData.ListView.SelectedItems)
                {
                    dragData.ListView.Items.Remove(selectedItem);
                }
            }
        }
        else
        {
            // The items go in before the target row. Within the same list, each selected row above
            // the target is removed first, which shifts the target up by one. With A,B,C,D,E, B
            // and C selected and the drop on E, insertIndex goes from 4 to 2, which is E's index
            // once B and C are gone.
            int insertIndex = targetItem.Index;
            if (this == dragData.ListView && insertIndex > base.SelectedItems[0].Index)
            {
                foreach (ListViewItem selectedItem in base.SelectedItems)
                {
                    if (selectedItem.Index < targetItem.Index)
                    {
                        insertIndex--;
                    }
                }
            }
            if (dragData.ListView != null)
            {
                foreach (ListViewItem selectedItem in dragData.ListView.SelectedItems)
                {
                    dragData.ListView.Items.Remove(selectedItem);
                }
            }
            // Inserting from the last item to the first at one fixed index keeps the dragged
            // order. In the example above the list ends as A,D,B,C,E, with B and C selected again.
            for (int i = dragData.DragItems.Count - 1; i >= 0; i--)
            {
                ListViewItem item = (ListViewItem)dragData.DragItems[i];
                base.Items.Insert(insertIndex, item).Selected = true;
            }
        }
        if (this.dropTargetItem != null)
        {
            this.dropTargetItem = null;
        }
        // The marker lines were drawn outside the paint cycle, so this invalidate is what erases
        // them.
        this.Invalidate();
        base.OnDragDrop(e);
    }

    protected override void OnDragOver(DragEventArgs e)
    {
        if (!this.allowReorder || e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            base.OnDragOver(e);
            return;
        }
        if (!e.Data.GetDataPresent(typeof(DragItemData).ToString()))
        {
            e.Effect = DragDropEffects.None;
            return;
        }
        // An empty list shows no marker and simply accepts the move.
        if (base.Items.Count > 0)
        {
            System.Drawing.Point clientPoint = this.PointToClient(new System.Drawing.Point(e.X, e.Y));
            ListViewItem hoverItem = base.GetItemAt(clientPoint.X, clientPoint.Y);
            // The marker is drawn on a screen Graphics rather than in OnDrawItem, so it lasts only
            // until that area is next repainted.
            using (Graphics graphics = this.CreateGraphics())
            using (Pen pen = new Pen(this.markerColor, 2.0f))
            using (SolidBrush brush = new SolidBrush(this.markerColor))
            {
                // Below the last row the target is cleared. A line with a small right-pointing
                // triangle is drawn along the last row's bottom edge, matching the append done in
                // OnDragDrop.
                if (hoverItem == null)
                {
                    e.Effect = DragDropEffects.Move;
                    if (this.dropTargetItem != null)
                    {
                        this.dropTargetItem = null;
                        this.Invalidate();
                    }
                    hoverItem = base.Items[base.Items.Count - 1];
                    graphics.DrawLine(pen, new System.Drawing.Point(hoverItem.Bounds.X, hoverItem.Bounds.Y + hoverItem.Bounds.Height), new System.Drawing.Point(hoverItem.Bounds.X + this.Bounds.Width, hoverItem.Bounds.Y + hoverItem.Bounds.Height));
                    graphics.FillPolygon(brush, new System.Drawing.Point[] { new System.Drawing.Point(hoverItem.Bounds.X, hoverItem.Bounds.Y + hoverItem.Bounds.Height - 5), new System.Drawing.Point(hoverItem.Bounds.X + 5, hoverItem.Bounds.Y + hoverItem.Bounds.Height), new System.Drawing.Point(hoverItem.Bounds.X, hoverItem.Bounds.Y + hoverItem.Bounds.Height + 5) });
                    base.OnDragOver(e);
                    return;
                }
                // Repaints whenever the hovered row differs from the remembered one, so the
                // previous marker disappears.
                if (this.dropTargetItem != null && this.dropTargetItem != hoverItem || this.dropTargetItem == null)
                {
                    this.Invalidate();
                }
                this.dropTargetItem = hoverItem;
                // Bringing the row above into view lets the list scroll upward as the pointer
                // nears the top. Refresh repaints at once rather than queuing the paint.
                if (hoverItem.Index > 0)
                {
                    this.Items[hoverItem.Index - 1].EnsureVisible();
                    base.Refresh();
                }
                // The marker is drawn after that repaint, which would otherwise erase it.
                graphics.DrawLine(pen, new System.Drawing.Point(hoverItem.Bounds.X, hoverItem.Bounds.Y), new System.Drawing.Point(hoverItem.Bounds.X + this.Bounds.Width, hoverItem.Bounds.Y));
                graphics.FillPolygon(brush, new System.Drawing.Point[] { new System.Drawing.Point(hoverItem.Bounds.X, hoverItem.Bounds.Y - 5), new System.Drawing.Point(hoverItem.Bounds.X + 5, hoverItem.Bounds.Y), new System.Drawing.Point(hoverItem.Bounds.X, hoverItem.Bounds.Y + 5) });
                // Dropping onto a row that is itself selected is refused with
                // DragDropEffects.None.
                foreach (object selected in base.SelectedItems)
                {
                    if (((ListViewItem)selected).Index == hoverItem.Index)
                    {
                        e.Effect = DragDropEffects.None;
                        hoverItem.EnsureVisible();
                        return;
                    }
                }
                hoverItem.EnsureVisible();
            }
        }
        e.Effect = DragDropEffects.Move;
        base.OnDragOver(e);
    }

    protected override void OnDragEnter(DragEventArgs e)
    {
        // Uses the same filter as OnDragOver, so only DragItemData drags get the Move effect when
        // they enter.
        if (!this.allowReorder || e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            base.OnDragEnter(e);
            return;
        }
        if (!e.Data.GetDataPresent(typeof(DragItemData).ToString()))
        {
            e.Effect = DragDropEffects.None;
            return;
        }
        e.Effect = DragDropEffects.Move;
        base.OnDragEnter(e);
    }

    protected override void OnItemDrag(ItemDragEventArgs e)
    {
        if (!this.allowReorder)
        {
            base.OnItemDrag(e);
            return;
        }
        // DoDragDrop does not return until the drag ends, so the base OnItemDrag runs after the
        // drop has been handled.
        this.DoDragDrop(this.CreateDragData(), DragDropEffects.Move);
        base.OnItemDrag(e);
    }

    protected override void OnLostFocus(EventArgs e)
    {
        // Losing focus, like a drag leaving, calls ClearDropMarker and then invalidates, so any
        // marker drawn on the screen is painted over.
        this.ClearDropMarker();
        this.Invalidate();
        base.OnLostFocus(e);
    }

    protected override void OnDragLeave(EventArgs e)
    {
        this.ClearDropMarker();
        this.Invalidate();
        base.OnDragLeave(e);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        // Ctrl+A selects every item, but only when MultiSelect is on.
        if (base.MultiSelect && e.KeyCode == Keys.A && e.Control)
        {
            for (int i = 0; i < base.Items.Count; i++)
            {
                base.Items[i].Selected = true;
            }
        }
        if (e.KeyCode == Keys.Delete && this.deletePressed != null)
        {
            this.deletePressed(this, new System.EventArgs());
        }
        base.OnKeyDown(e);
    }

    protected override void OnItemCheck(ItemCheckEventArgs e)
    {
        // While Shift or Control is held the check state is kept, so modifier clicks used to
        // select rows do not toggle checkboxes.
        if ((Control.ModifierKeys & (System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control)) != 0)
        {
            e.NewValue = e.CurrentValue;
        }
        base.OnItemCheck(e);
    }

    /// <summary>
    /// Left empty so that no header is painted.
    /// </summary>
    protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
    {
    }

    protected override void OnDrawItem(DrawListViewItemEventArgs e)
    {
        // The row is painted across the whole client width, not just the column's bounds.
        System.Drawing.Rectangle bounds = e.Bounds;
        bounds.X = 0;
        bounds.Width = this.ClientRectangle.Width;
        // Rows that are selected and focused, selected only, or unselected each take their back,
        // rectangle and text colours from a separate skin entry.
        if (e.Item.Selected)
        {
            if (e.Item.Focused)
            {
                this.itemBackColor = System.Drawing.Color.FromArgb(AppContext.GetInstance().CurrentSkin.PLItemSelectedActive.BackColor);
                this.itemRectColor = System.Drawing.Color.FromArgb(AppContext.GetInstance().CurrentSkin.PLItemSelectedActive.RectColor);
                this.itemForeColor = System.Drawing.Color.FromArgb(AppContext.GetInstance().CurrentSkin.PLItemSelectedActive.ForeColor);
            }
            else
            {
                this.itemBackColor = System.Drawing.Color.FromArgb(AppContext.GetInstance().CurrentSkin.PLItemSelected.BackColor);
                this.itemRectColor = System.Drawing.Color.FromArgb(AppContext.GetInstance().CurrentSkin.PLItemSelected.RectColor);
                this.itemForeColor = System.Drawing.Color.FromArgb(AppContext.GetInstance().CurrentSkin.PLItemSelected.ForeColor);
            }
        }
        else
        {
            this.itemBackColor = System.Drawing.Color.FromArgb(AppContext.GetInstance().CurrentSkin.PLItem.BackColor);
            this.itemRectColor = System.Drawing.Color.FromArgb(AppContext.GetInstance().CurrentSkin.PLItem.RectColor);
            this.itemForeColor = System.Drawing.Color.FromArgb(AppContext.GetInstance().CurrentSkin.PLItem.ForeColor);
        }
        this.firstText = e.Item.SubItems[0].Text;
        if (e.Item.SubItems.Count > 1)
        {
            this.secondText = e.Item.SubItems[1].Text;
        }
        else
        {
            this.secondText = string.Empty;
        }
        if (this.itemDrawing != null)
        {
            this.itemDrawing(e.ItemIndex, null);
        }
        SolidBrush backBrush = new SolidBrush(this.itemBackColor);
        Pen rectPen = new Pen(this.itemRectColor);
        System.Drawing.Color textColor = this.itemForeColor;
        e.Graphics.FillRectangle(backBrush, bounds);
        int checkBoxWidth = 0;
        // A 26-pixel strip on the left is reserved for the check state whether or not both images
        // exist. A checked row shows PlaylistBackground there and an unchecked row shows
        // PresetBackground.
        if (this.CheckBoxes)
        {
            if ((AppContext.GetInstance().PlaylistBackground != null) && (AppContext.GetInstance().PresetBackground != null))
            {
                if (e.Item.Checked)
                {
                    e.Graphics.DrawImage(AppContext.GetInstance().PlaylistBackground, bounds.X, bounds.Y);
                }
                else
                {
                    e.Graphics.DrawImage(AppContext.GetInstance().PresetBackground, bounds.X, bounds.Y);
                }
            }
            checkBoxWidth = 0x1a;
            bounds.Width -= checkBoxWidth;
            bounds.X += checkBoxWidth;
        }
        int secondWidth = 0;
        StringFormat format = new StringFormat();
        format.Trimming = StringTrimming.EllipsisCharacter;
        format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
        format.FormatFlags = StringFormatFlags.NoWrap;
        e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        if (this.showSecondColumn)
        {
            // The second text gets its measured width plus 2, capped at 300 pixels, and the first
            // text gives up that much room on the right.
            secondWidth = (int)e.Graphics.MeasureString(this.secondText, this.Font).Width + 2;
            if (secondWidth > 0x12c)
            {
                secondWidth = 0x12c;
            }
            bounds.Width -= secondWidth;
        }
        using (SolidBrush textBrush = new SolidBrush(textColor))
        {
            e.Graphics.DrawString(this.firstText, this.Font, textBrush, bounds, format);
        }
        if (this.showSecondColumn)
        {
            // Example: a client width of 400 with checkboxes gives bounds X 26 and width 374. A
            // second text measuring 98 takes 100, leaving width 274, so the first text runs from
            // 26 to 300. The second text is placed at 274 + 26 = 300 with width 100.
            bounds.X = bounds.Width + checkBoxWidth;
            bounds.Width = secondWidth;
            using (SolidBrush textBrush = new SolidBrush(textColor))
            {
                e.Graphics.DrawString(this.secondText, this.Font, textBrush, bounds, format);
            }
            bounds.Width = this.ClientRectangle.Width;
        }
        if (this.drawFocusRectangle && e.Item.Focused)
        {
            bounds.X = 0;
            // Shrinking by one pixel keeps the rectangle's right and bottom edges inside the row,
            // since the outline covers width plus one pixels.
            bounds.Height--;
            bounds.Width--;
            e.Graphics.DrawRectangle(rectPen, bounds);
        }
        backBrush.Dispose();
        rectPen.Dispose();
        format.Dispose();
    }
}
