/*
 * Renders a panel from a skin. RefreshImage composes a bitmap of the panel's size into
 * renderedImage and writes the header text on it. For the name "img1" that bitmap is the shared
 * main background with the skin image laid over it; otherwise it is the skin image, drawn either
 * unscaled or stretched as nine slices. The setters and OnResize rebuild the bitmap, and OnPaint
 * draws the parent's background first and then the cached bitmap, rebuilding it when its size no
 * longer matches. The parent background is cached in parentBackground and dropped whenever the
 * size or position changes. In design mode no skin image is loaded and a gray label with the
 * control's name is shown instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms;
using AlteTor;

public sealed class CaptionPanel : Panel
{
    private IContainer components = null;
    /// <summary>
    /// Holds the parent's background as returned by the app context for this panel; it is kept
    /// between paints and set to null whenever it must be fetched again.
    /// </summary>
    private Image parentBackground;
    /// <summary>
    /// Holds the bitmap composed by RefreshImage and drawn by OnPaint; the panel disposes it when
    /// replacing it and in Dispose. When it is null after composition, no skin image was found and
    /// OnPaint draws its placeholder.
    /// </summary>
    internal Image renderedImage;
    private string bgName = String.Empty;
    private string headerValue = String.Empty;
    private TextAlignFormat headerAlignment = TextAlignFormat.CenterTop;
    private AppContext appContext = AppContext.GetInstance();
    /// <summary>
    /// Sets the inset, in pixels, applied on every side of the header text rectangle.
    /// </summary>
    private Int32 borderX = 3;

    public CaptionPanel() : base()
    {
        // The panel paints its whole surface itself in OnPaint, with OnPaintBackground left empty,
        // and draws through a back buffer.
        this.SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null){
            this.components.Dispose();}

        if (this.renderedImage != null){
            this.renderedImage.Dispose();}

        base.Dispose(disposing);
    }

    public TextAlignFormat GetTextAlignment()
    {
        return this.headerAlignment;
    }

    public void SetTextAlignment(TextAlignFormat value)
    {
        this.headerAlignment = value;
        // The bitmap is recomposed before Refresh so that the repaint already shows the new
        // alignment.
        this.RefreshImage();
        this.Refresh();
    }

    public Int32 GetPadding()
    {
        return this.borderX;
    }

    public void SetPadding(Int32 value)
    {
        this.borderX = value;
        this.RefreshImage();
        this.Refresh();
    }

    public string GetImageName()
    {
        return this.bgName;
    }

    public void SetImageName(string value)
    {
        this.bgName = value;
        // Unlike the other setters, this one does not call Refresh, so the new image shows at the
        // next paint.
        this.RefreshImage();
    }

    public string GetHeaderText()
    {
        return this.headerValue;
    }

    /// <summary>
    /// Marked localizable so the designer keeps the header in resources; the property has no getter
    /// and is read through GetHeaderText.
    /// </summary>
    [Localizable(true)]
    public string Header
    {
        set {
            this.headerValue = value;
            this.RefreshImage();
            this.Refresh();
        }
    }

    public void RefreshImage()
    {
        // A panel squeezed to no width or height has no bitmap to compose.
        if (this.Width == 0 || this.Height == 0) return;

        // The "img1" name is composed over the application's main background, drawn from the
        // panel's top-left corner, rather than over the parent background.
        if (this.bgName == "img1" && AppContext.GetInstance().MainBackground != null) {
            if (this.renderedImage != null) {
                this.renderedImage.Dispose();
                this.renderedImage = null;
            }

            this.renderedImage = new Bitmap(this.Width, this.Height);
            using (Graphics graphics = Graphics.FromImage(this.renderedImage)) {
                graphics.DrawImageUnscaled(AppContext.GetInstance().MainBackground, 0, 0);

                Image image = null;
                // In design mode no skin image is loaded, so only the main background and the
                // header appear.
                if (!this.DesignMode) appContext.LoadSkinImage(ref image, this.bgName);

                if (image != null) {
                    graphics.DrawImageUnscaled(image, 0, 0);
                    image.Dispose();
                    image = null;
                }

                drawHeader(graphics);
            }
        }
        else {
            this.parentBackground = null;
            // renderedImage is passed by reference to receive the skin image named by bgName;
            // until the swap at the end it holds the source picture, not the composed one.
            if (!this.DesignMode) appContext.LoadSkinImage(ref this.renderedImage, this.bgName);

            Image composedImage = new Bitmap(this.Width, this.Height);
            using (Graphics graphics = Graphics.FromImage(composedImage)) {
                // "img1" and "size" images are copied unscaled from the top-left corner; any other
                // name is treated as a nine-slice frame.
                if ((this.bgName == "img1" || this.bgName == "size") && this.renderedImage != null) {
                    graphics.DrawImageUnscaled(this.renderedImage, 0, 0);
                }
                else if (this.renderedImage != null) {
                    // Each quarter of the source becomes a corner. For a 20x16 image on a 200x50
                    // panel, halfWidth is 10 and halfHeight 8, so the corners land at (0,0),
                    // (190,0), (0,42) and (190,42).
                    Int32 halfWidth = (int)Math.Round(this.renderedImage.Width / 2f);
                    Int32 halfHeight = (int)Math.Round(this.renderedImage.Height / 2f);

                    graphics.DrawImage(this.renderedImage, 0, 0, new Rectangle(0, 0, halfWidth, halfHeight), GraphicsUnit.Pixel);
                    graphics.DrawImage(this.renderedImage, this.Width - halfWidth, 0, new Rectangle(halfWidth, 0, halfWidth, halfHeight), GraphicsUnit.Pixel);
                    graphics.DrawImage(this.renderedImage, 0, this.Height - halfHeight, new Rectangle(0, halfHeight, halfWidth, halfHeight), GraphicsUnit.Pixel);
                    graphics.DrawImage(this.renderedImage, this.Width - halfWidth, this.Height - halfHeight, new Rectangle(halfWidth, halfHeight, this.renderedImage.Width - halfWidth, this.renderedImage.Height - halfHeight), GraphicsUnit.Pixel);
                    // Edges and centre are stretched from one-pixel strips at the source's middle
                    // column and row. In the example, the top edge is 180x8 drawn from column 10,
                    // the left edge 10x34 from row 8, and the centre 180x34 from the single pixel
                    // (10,8).
                    graphics.DrawImage(this.renderedImage, new Rectangle(halfWidth, 0, this.Width - (halfWidth * 2), halfHeight), new Rectangle(halfWidth, 0, 1, halfHeight), GraphicsUnit.Pixel);
                    graphics.DrawImage(this.renderedImage, new Rectangle(0, halfHeight, halfWidth, this.Height - (halfHeight * 2)), new Rectangle(0, halfHeight, halfWidth, 1), GraphicsUnit.Pixel);
                    graphics.DrawImage(this.renderedImage, new Rectangle(this.Width - halfWidth, halfHeight, halfWidth, this.Height - (halfHeight * 2)), new Rectangle(halfWidth, halfHeight, halfWidth, 1), GraphicsUnit.Pixel);
                    graphics.DrawImage(this.renderedImage, new Rectangle(halfWidth, this.Height - halfHeight, this.Width - (halfWidth * 2), halfHeight), new Rectangle(halfWidth, halfHeight, 1, halfHeight), GraphicsUnit.Pixel);
                    graphics.DrawImage(this.renderedImage, new Rectangle(halfWidth, halfHeight, this.Width - (halfWidth * 2), this.Height - (halfHeight * 2)), new Rectangle(halfWidth, halfHeight, 1, 1), GraphicsUnit.Pixel);
                }

                drawHeader(graphics);
            }

            // The loaded source is swapped for the composed bitmap. When no skin image was found,
            // the composed bitmap is discarded too and renderedImage ends null, sending OnPaint to
            // its placeholder.
            if (this.renderedImage != null) {
                this.renderedImage.Dispose();
                this.renderedImage = null;
            }
            else {
                composedImage.Dispose();
                composedImage = null;
            }
            this.renderedImage = composedImage;
        }

        // Every recomposition clears CachedImage on each child that is a SkinnedControl; other
        // children are left as they are.
        foreach (object obj in this.Controls)
        {
            SkinnedControl skinnedControl = obj as SkinnedControl;
            if (skinnedControl != null) {
                skinnedControl.CachedImage = null;
            }
        }
    }

    /// <summary>
    /// Draws the header only when there is text, using the font and colour of the app context's
    /// panel header style, inside the client area inset by borderX.
    /// </summary>
    private void drawHeader(Graphics gr)
    {
        if (!String.IsNullOrEmpty(this.headerValue))
        {
            PanelSettings settings = AppContext.GetInstance().PanelHeaderStyle;
            
            using (Font font = new Font(settings.FontName, settings.FontSize, settings.FontStyle)) {
                gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                // With borderX at 3 on a 100x30 panel, this gives the rectangle (3, 3, 94, 24).
                Rectangle aRect = new Rectangle(
                    this.ClientRectangle.X + borderX, 
                    this.ClientRectangle.Y + borderX, 
                    this.ClientRectangle.Width - (2 * borderX), 
                    this.ClientRectangle.Height - (2 * borderX));

                // Panels using the "size" image draw the text 2 pixels higher.
                if (this.bgName == "size") {
                    aRect.Y = aRect.Y - 2;
                }

                StringFormat stringFormat = AppContext.CreateStringFormat(this.headerAlignment);
                // The stored colour is forced to full opacity, whatever alpha it carries.
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, Color.FromArgb(settings.ForeColor)))) {
                    gr.DrawString(this.headerValue, font, brush, aRect, stringFormat);
                }
            }
        }
    }

    protected override void OnResize(EventArgs e)
    {
        // Clearing parentBackground makes OnPaint fetch it again for the new size.
        this.parentBackground = null;
        base.OnResize(e);
        RefreshImage();
    }

    protected override void OnLocationChanged(EventArgs e)
    {
        // The cached parent background is dropped so the next paint fetches it for the new
        // position; Update then paints any area already invalidated without waiting.
        this.parentBackground = null;
        base.OnLocationChanged(e);
        this.Update();
    }

    /// <summary>
    /// Left empty so that no background erase runs before OnPaint, which covers the whole surface
    /// itself.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Graphics g = e.Graphics;

        if (this.DesignMode)
        {
            g.Clear(Color.Gray);
            Rectangle rect = new Rectangle(this.ClientRectangle.X + 2, this.ClientRectangle.Y + 2, this.ClientRectangle.Width - 4, this.ClientRectangle.Height - 4);
            SolidBrush solidBrush = new SolidBrush(Color.White);
            using (Font font = new Font("Arial", 10f)) {
                g.DrawString("UnitPanelEx wit name = " + this.Name, font, solidBrush, rect, StringFormat.GenericDefault);
            }
            solidBrush.Dispose();
        }
        else
        {
            // Uses faster, lower-quality drawing settings; every image here is drawn unscaled.
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

            if (this.parentBackground == null)
                this.parentBackground = appContext.GetParentBackground(this);

            if (this.parentBackground != null)
                g.DrawImageUnscaled(this.parentBackground, 0, 0);

            // A missing bitmap, or one left over from an earlier size, is rebuilt; if it stays
            // null, the placeholder is drawn.
            if (this.renderedImage == null || this.renderedImage.Size != this.Size)
                this.RefreshImage();

            if (this.renderedImage != null)
            {
                g.DrawImageUnscaled(this.renderedImage, 0, 0);
            }
            else
            {
                // Without a composed bitmap, the panel shows its BackColor, a hatched one-pixel
                // border in ForeColor and the control's name, and still draws the header.
                g.Clear(this.BackColor);
                Brush hatchBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Percent50, this.ForeColor, this.BackColor);
                Pen pen = new Pen(hatchBrush);
                g.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);

                Rectangle rect = new Rectangle(this.ClientRectangle.X + 2, this.ClientRectangle.Y + 2, this.ClientRectangle.Width - 4, this.ClientRectangle.Height - 4);
                hatchBrush.Dispose();
                hatchBrush = new SolidBrush(this.ForeColor);
                using (Font font = new Font("Arial", 7.5f)) {
                    g.DrawString("UnitPanelEx wit name = " + this.Name, font, hatchBrush, rect, StringFormat.GenericDefault);
                }
                pen.Dispose();
                hatchBrush.Dispose();

                drawHeader(g);
            }
        }
    }
}
