/*
 * Draws a skinned slider whose value, a percentage, appears as a thumb image over a background
 * image. The thumb moves along a horizontal or vertical line or around a half circle. Pressing the
 * mouse starts a drag and records the pointer, and each move updates that position and repaints.
 * Releasing converts the position with GetValueAt, stores it in value and raises valueChanged.
 * During a drag with a dragImage set, only that image is drawn at the pointer-derived position;
 * otherwise the coloured track and thumb show the stored value.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

public sealed partial class ParameterSlider : SkinnedControl
{
    private Image backgroundImage;
    private Image thumbImage;
    private Image dragImage;
    private bool isHorizontal = true;
    private bool showTrack = true;
    private bool isRound;
    private bool snapToCenter;
    /// <summary>
    /// Percentage read by OnPaint; it changes only when the mouse button is released.
    /// </summary>
    private float value;
    private bool isDragging;
    /// <summary>
    /// Last pointer position of the drag, possibly snapped to the centre; OnMouseUp turns it into
    /// the value.
    /// </summary>
    private int mouseX;
    private int mouseY;
    private System.Drawing.Color trackColor = Color.FromArgb(0xff, 0x69, 0xbd, 0x45);
    private float trackWidth = 4.0f;
    private AppContext appContext = AppContext.GetInstance();
    /// <summary>
    /// Returned by DefaultSize: 218 by 12 pixels.
    /// </summary>
    private System.Drawing.Size defaultSize = new Size(0xda, 12);
    private System.EventHandler valueChanged;

    public ParameterSlider()
    {
        base.Cursor = Cursors.Hand;
    }

    protected override System.Drawing.Size DefaultSize
    {
        get
        {
            return this.defaultSize;
        }
    }

    protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
    {
        this.isDragging = true;
        this.mouseX = e.X;
        this.mouseY = e.Y;
        base.Refresh();
        base.OnMouseDown(e);
    }

    protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
    {
        this.isDragging = false;
        // The value comes from the recorded position, not from the release point in e.
        this.value = this.GetValueAt(this.mouseX, this.mouseY);
        if (this.valueChanged != null)
        {
            this.valueChanged(this, null);
        }
        base.Refresh();
        base.OnMouseUp(e);
    }

    protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
    {
        if (this.isDragging)
        {
            // With snapToCenter, a pointer within 3 pixels of the middle is pulled to it: at width
            // 218, X from 106 to 112 becomes 109. Each snapping branch sets only the axis the
            // slider moves along.
            if (this.snapToCenter && this.isHorizontal && (Math.Abs(e.X - (this.Width / 2)) < 4))
            {
                this.mouseX = this.Width / 2;
            }
            else if (this.snapToCenter && !this.isHorizontal && (Math.Abs(e.Y - (this.Height / 2)) < 4))
            {
                this.mouseY = this.Height / 2;
            }
            else
            {
                this.mouseX = e.X;
                this.mouseY = e.Y;
            }
            base.Refresh();
        }
        base.OnMouseMove(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        // SkipPaint suppresses all drawing, including the background painted by the base class.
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
        if ((this.backgroundImage != null) && (this.thumbImage != null))
        {
            int thumbX, thumbY;
            float angle = 0f;
            int range = this.backgroundImage.Height - this.thumbImage.Height;
            int halfThumb = this.thumbImage.Height / 2;
            if (this.isRound)
            {
                // In round mode the angle runs from pi at 0 down to 0 at 100, so the thumb moves
                // from the left end over the top to the right. With range 40 and value 50 the
                // angle is pi/2 and the thumb sits at (40, 0); value 0 puts it at (0, 40).
                angle = 3.1415927f * (1f - (this.value / 100f));
                thumbX = (int)Math.Round((double)((range * Math.Cos((double)angle)) + range));
                thumbY = (int)Math.Round((double)((-1 * range) * Math.Sin((double)angle)) + range);
            }
            else
            {
                // Horizontal travel spans the width minus the thumb width, so width 218, thumb
                // width 18 and value 50 give 100. Vertical travel measures range up from the
                // bottom, with thumbY as the thumb's centre.
                thumbX = (int)Math.Round((double)((float)(((this.Width - this.thumbImage.Width) * this.value) / 100f)));
                thumbY = this.Height - halfThumb - (int)Math.Round((double)((float)((range * this.value) / 100f)));
            }
            this.DrawSkinImage(graphics, this.backgroundImage, 0, 0);
            System.Drawing.Pen trackPen = new System.Drawing.Pen(this.GetDisplayColor(this.trackColor));
            trackPen.Width = this.trackWidth;
            if ((!this.isDragging) || (this.dragImage == null))
            {
                if (this.isRound)
                {
                    if (this.showTrack)
                    {
                        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        // The arc starts at 180 degrees, the left end, and sweeps 180 times
                        // value/100 degrees clockwise, for example 90 at value 50. Its box is
                        // offset by half a thumb height. An exception from DrawArc is ignored, so
                        // the thumb is still drawn.
                        float sweepAngle = (float)Math.Round((double)(180f - ((180f * angle) / 3.1415927f)));
                        try
                        {
                            graphics.DrawArc(trackPen, (float)halfThumb, (float)halfThumb, (float)(2 * range), (float)(2 * range), 180f, sweepAngle);
                        }
                        catch
                        {
                        }
                    }
                    this.DrawSkinImage(graphics, this.thumbImage, thumbX, thumbY);
                }
                else if (this.isHorizontal)
                {
                    if (this.showTrack)
                    {
                        graphics.DrawLine(trackPen, halfThumb, this.backgroundImage.Height / 2, thumbX, this.backgroundImage.Height / 2);
                    }
                    this.DrawSkinImage(graphics, this.thumbImage, thumbX, 0);
                }
                else
                {
                    if (this.showTrack)
                    {
                        // The vertical track fills from the thumb down to the bottom end.
                        graphics.DrawLine(trackPen, this.backgroundImage.Width / 2, thumbY, this.backgroundImage.Width / 2, this.Height - halfThumb);
                    }
                    this.DrawSkinImage(graphics, this.thumbImage, 0, thumbY - halfThumb);
                }
            }
            else if (this.isRound)
            {
                // While dragging, the position comes from GetValueAt on the recorded pointer
                // instead of from value. The linear cases pass 0 for the axis they do not use.
                float dragAngle = 3.1415927f * (1f - (this.GetValueAt(this.mouseX, this.mouseY) / 100f));
                graphics.DrawImageUnscaled(this.dragImage, (int)Math.Round((double)((range * Math.Cos((double)dragAngle)) + range)), (int)Math.Round((double)((-1 * range) * Math.Sin((double)dragAngle)) + range));
            }
            else if (this.isHorizontal)
            {
                graphics.DrawImageUnscaled(this.dragImage, (int)Math.Round((double)((float)(((this.Width - this.thumbImage.Width) * this.GetValueAt(this.mouseX, 0)) / 100f))), 0);
            }
            else
            {
                graphics.DrawImageUnscaled(this.dragImage, 0, range - (int)Math.Round((double)((float)((range * this.GetValueAt(0, this.mouseY)) / 100f))));
            }
            trackPen.Dispose();
        }
    }
}
