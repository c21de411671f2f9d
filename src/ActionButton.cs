using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Skinned button: its skin image with the caption on top. A checkable button toggles on a user's
/// click and shows its "_down" image and checked text colour while checked.
/// </summary>
public class ActionButton : SkinnedControl
{
    private Image image;
    private Image downImage;
    private string skinName = string.Empty;
    private bool checkable;
    private bool isChecked;
    private bool pressed;
    private bool flat;
    private bool autoRepeat;
    private bool highlighted;
    private int padding;
    private System.Drawing.Color checkedColor = Color.Black;
    private AlteTor.TextAlignFormat textAlign = AlteTor.TextAlignFormat.CenterMid;
    private System.EventHandler checkedChanged;

    protected override System.Drawing.Size DefaultSize
    {
        get
        {
            return new Size(75, 23);
        }
    }

    public void SetCheckable(bool value)
    {
        this.checkable = value;
    }

    /// <summary>
    /// Sets the state from code. It repaints but raises no checked-changed event.
    /// </summary>
    public void SetChecked(bool value)
    {
        this.isChecked = value;
        this.Refresh();
    }

    public bool IsChecked()
    {
        return this.isChecked;
    }

    /// <summary>
    /// Text colour used while the button is checked.
    /// </summary>
    public void SetTextColor(Color value)
    {
        this.checkedColor = value;
        this.Refresh();
    }

    public Color GetTextColor()
    {
        return this.checkedColor;
    }

    /// <summary>
    /// Loads the skin image of that name and its "_down" variant, drawn while pressed or checked.
    /// </summary>
    public void SetSkinName(string value)
    {
        this.skinName = value;
        this.LoadImages();
        this.Refresh();
    }

    /// <summary>
    /// Marks a group button, which takes the skin's group-button style.
    /// </summary>
    public void SetFlat(bool value)
    {
        this.flat = value;
    }

    public bool IsFlat()
    {
        return this.flat;
    }

    public void SetTextAlignment(AlteTor.TextAlignFormat value)
    {
        this.textAlign = value;
        this.Refresh();
    }

    public AlteTor.TextAlignFormat GetTextAlignment()
    {
        return this.textAlign;
    }

    /// <summary>
    /// Inset of the text from every edge.
    /// </summary>
    public void SetPadding(int value)
    {
        this.padding = value;
        this.Refresh();
    }

    public void SetAutoRepeat(bool value)
    {
        this.autoRepeat = value;
    }

    public void SetHighlighted(bool value)
    {
        this.highlighted = value;
    }

    /// <summary>
    /// Raised after a user's click has toggled a checkable button.
    /// </summary>
    public void AddCheckedChanged(EventHandler handler)
    {
        this.checkedChanged += handler;
    }

    /// <summary>
    /// Reloads the skin images from the current skin and repaints.
    /// </summary>
    internal void ReloadSkin()
    {
        this.LoadImages();
        this.RedrawSkin();
    }

    private void LoadImages()
    {
        AppContext.GetInstance().LoadSkinImage(ref this.image, this.skinName);
        AppContext.GetInstance().LoadSkinImage(ref this.downImage, this.skinName + "_down");
    }

    protected override void OnClick(EventArgs e)
    {
        // The state flips before the Click handlers run, so they already read the new state.
        if (this.checkable)
        {
            this.isChecked = !this.isChecked;
            this.Refresh();
            if (this.checkedChanged != null)
            {
                this.checkedChanged(this, EventArgs.Empty);
            }
        }
        base.OnClick(e);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        this.pressed = true;
        this.Refresh();
        base.OnMouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        this.pressed = false;
        this.Refresh();
        base.OnMouseUp(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        if (this.SkipPaint)
        {
            return;
        }
        base.OnPaint(e);
        if (this.DesignMode)
        {
            return;
        }
        Graphics graphics = e.Graphics;
        Image face = ((this.pressed || this.isChecked) && this.downImage != null) ? this.downImage : this.image;
        if (face != null)
        {
            this.DrawSkinImage(graphics, face, 0, 0);
        }
        else
        {
            // Without a skin image a plain frame marks the button.
            Pen pen = new Pen(this.GetDisplayColor(this.ForeColor));
            graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            pen.Dispose();
        }
        string text = (this.Caption.Length > 0) ? this.Caption : this.Text;
        Rectangle bounds = new Rectangle(this.padding, this.padding, this.Width - (2 * this.padding), this.Height - (2 * this.padding));
        StringFormat format = AppContext.CreateStringFormat(this.textAlign);
        SolidBrush brush = new SolidBrush(this.GetDisplayColor(this.isChecked ? this.checkedColor : this.ForeColor));
        graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
        graphics.DrawString(text, this.Font, brush, bounds, format);
        brush.Dispose();
        format.Dispose();
    }
}
