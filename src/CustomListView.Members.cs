using System;
using System.Drawing;
using System.Windows.Forms;
using AlteTor;

public sealed partial class CustomListView
{
    /// <summary>
    /// Drag data holding clones of the selected items, because OnDragDrop adds them before the
    /// originals are removed and a list item can belong to one list only.
    /// </summary>
    private object CreateDragData()
    {
        DragItemData data = new DragItemData(this);
        foreach (ListViewItem item in base.SelectedItems)
        {
            data.DragItems.Add(item.Clone());
        }
        return data;
    }

    private void ClearDropMarker()
    {
        this.dropTargetItem = null;
    }

    /// <summary>
    /// Lets the user reorder rows by dragging them.
    /// </summary>
    public void SetAllowReorder(bool value)
    {
        this.allowReorder = value;
    }

    public void SetItemBackColor(Color value)
    {
        this.itemBackColor = value;
    }

    /// <summary>
    /// Text of the row being drawn; an item-painting handler may replace it.
    /// </summary>
    public void SetFirstText(string value)
    {
        this.firstText = value;
    }

    /// <summary>
    /// Second-column text of the row being drawn.
    /// </summary>
    public void SetSecondText(string value)
    {
        this.secondText = value;
    }

    public string GetSecondText()
    {
        return this.secondText;
    }

    /// <summary>
    /// Draws the focus rectangle around the focused row.
    /// </summary>
    public void SetDrawFocusRectangle(bool value)
    {
        this.drawFocusRectangle = value;
    }

    /// <summary>
    /// Shows the second column, taken from SubItems[1].
    /// </summary>
    public void SetShowSecondColumn(bool value)
    {
        this.showSecondColumn = value;
    }

    public void SetItemForeColor(Color value)
    {
        this.itemForeColor = value;
    }

    /// <summary>
    /// Colour of the drop marker.
    /// </summary>
    public void SetMarkerColor(Color value)
    {
        this.markerColor = value;
    }

    public void SetItemRectColor(Color value)
    {
        this.itemRectColor = value;
    }

    /// <summary>
    /// Raised by the Delete key; the handler does the removing.
    /// </summary>
    public void AddDeleteRequested(EventHandler handler)
    {
        this.deletePressed += handler;
    }

    /// <summary>
    /// Raised for each row before it is drawn, with the row index as sender.
    /// </summary>
    public void AddItemPainting(EventHandler handler)
    {
        this.itemDrawing += handler;
    }
}
