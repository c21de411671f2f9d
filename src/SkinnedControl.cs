/*
 * Serves as a base control that paints itself from a background image obtained through
 * GetParentBackground. The image is cached in CachedImage until the control is resized or moved.
 * Background erasing is turned off and all painting happens in OnPaint, double-buffered, so the
 * cached image fills the control before subclasses draw on top. Subclasses draw images through
 * DrawSkinImage and colours through GetDisplayColor, which grey them while the control is
 * disabled. SkipPaint is a flag subclasses can check to stop painting; RedrawSkin clears it, drops
 * the cache and repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

public class SkinnedControl : System.Windows.Forms.Control
{
    /// <summary>
    /// Colour matrix rows for disabled drawing: each output red, green and blue is a third of the
    /// input red plus green plus blue, so pixels turn grey, and alpha is halved.
    /// </summary>
    private static float[][] grayscaleValues = new float[][] { new float[] {    
    0.33333334f, 0.33333334f, 0.33333334f, 0f, 0f},
    new float[]  {
    0.33333334f, 0.33333334f, 0.33333334f, 0f, 0f},
    new float[] {    
    0.33333334f, 0.33333334f, 0.33333334f, 0f, 0f},
    new float[] {    
    0f, 0f, 0f, 0.5f, 0f},
    new float[] {    
    0f, 0f, 0f, 0f, 0.5f}};
    /// <summary>
    /// Null until the first paint outside design mode, and null again after a resize, a move or
    /// RedrawSkin.
    /// </summary>
    internal Image CachedImage;
    private AppContext appContext = AppContext.GetInstance();
    internal string Caption = string.Empty;
    internal bool SkipPaint;
    internal bool IsDirty;
    protected System.Drawing.Imaging.ColorMatrix GrayscaleMatrix = new System.Drawing.Imaging.ColorMatrix(grayscaleValues);

    public SkinnedControl()
    {
        // Opaque together with the empty OnPaintBackground skips background erasing, and
        // ResizeRedraw repaints the whole control on every resize.
        this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.Opaque | System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.DoubleBuffer, true);
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
    }

    protected override void OnResize(System.EventArgs e)
    {
        // The cached background is dropped so the next paint fetches a new one for the new size or
        // position.
        this.CachedImage = null;
        base.OnResize(e);
    }

    protected override void OnLocationChanged(System.EventArgs e)
    {
        this.CachedImage = null;
        base.OnLocationChanged(e);
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        System.Drawing.Graphics graphics = e.Graphics;
        // Speed-first quality settings; ParameterSlider switches SmoothingMode to anti-aliasing
        // itself before drawing its arc.
        graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
        graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
        graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
        // In the designer, a hatched border and a text built around the control's Name are drawn
        // instead of the skin.
        if (this.DesignMode)
        {
            graphics.Clear(System.Drawing.Color.LightGray);
            System.Drawing.Brush brush = new System.Drawing.Drawing2D.HatchBrush(
                System.Drawing.Drawing2D.HatchStyle.Percent50, 
                System.Drawing.Color.Black, System.Drawing.Color.LightGray);
            System.Drawing.Pen pen = new System.Drawing.Pen(brush);
            graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            System.Drawing.Rectangle textBounds = new System.Drawing.Rectangle(this.ClientRectangle.X + 2,
                this.ClientRectangle.Y + 2, this.ClientRectangle.Width - 4, this.ClientRectangle.Height - 4);
            brush.Dispose();
            brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.Font font = new System.Drawing.Font(StringDecoder.Decode(1657587307), 7.5f);
            graphics.DrawString(StringDecoder.Decode(1657587295) + this.Name + StringDecoder.Decode(1657587287), font, brush, textBounds, System.Drawing.StringFormat.GenericDefault);
            pen.Dispose();
            brush.Dispose();
            font.Dispose();
            return;
        }
        // If GetParentBackground returns null, nothing is drawn and rendering is tried again on every
        // paint.
        if (this.CachedImage == null)
        {
            this.CachedImage = this.appContext.GetParentBackground(this);
        }
        if (this.CachedImage != null)
        {
            graphics.DrawImageUnscaled(this.CachedImage, 0, 0);
        }
    }

    /// <summary>
    /// Ends a SkipPaint batch: the cached background is dropped and the control repaints at once.
    /// </summary>
    internal void RedrawSkin()
    {
        this.SkipPaint = false;
        this.CachedImage = null;
        this.Refresh();
    }

    /// <summary>
    /// Draws the image unscaled at (x, y); a disabled control draws it through GrayscaleMatrix.
    /// </summary>
    protected void DrawSkinImage(System.Drawing.Graphics graphics, System.Drawing.Image image, int x, int y)
    {
        if (this.Enabled)
        {
            graphics.DrawImageUnscaled(image, x, y);
            return;
        }
        System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes();
        attributes.SetColorMatrix(this.GrayscaleMatrix);
        graphics.DrawImage(image, new System.Drawing.Rectangle(x, y, image.Width, image.Height), 0, 0, image.Width, image.Height, System.Drawing.GraphicsUnit.Pixel, attributes);
        attributes.Dispose();
    }

    /// <summary>
    /// Returns the colour as it is, or greyed like GrayscaleMatrix when the control is disabled.
    /// </summary>
    protected System.Drawing.Color GetDisplayColor(System.Drawing.Color color)
    {
        if (this.Enabled)
        {
            return color;
        }
        // Example: (255, 105, 189, 69) gives grey (105 + 189 + 69) / 3 = 121 with alpha 127, the
        // same averaging and halving that GrayscaleMatrix applies.
        int grey = (color.R + color.G + color.B) / 3;
        return System.Drawing.Color.FromArgb(color.A / 2, grey, grey, grey);
    }
}
