using System;
using System.Drawing;

public sealed partial class ParameterSlider
{
    private string skinName = string.Empty;

    /// <summary>
    /// Value from 0 to 100 at a pointer position. Horizontal sliders read only x, vertical ones
    /// only y (0 at the bottom), and round ones the angle around the arc's centre, at mid-width
    /// and half a thumb above the bottom.
    /// </summary>
    internal float GetValueAt(int x, int y)
    {
        float result;
        if (this.isRound)
        {
            // The inverse of OnPaint: angle π (left) gives 0 and angle 0 (right) gives 100. Points
            // below the centre count as the nearer end.
            int halfThumb = (this.thumbImage == null) ? 0 : this.thumbImage.Height / 2;
            double angle = Math.Atan2(this.Height - halfThumb - y, x - (this.Width / 2f));
            if (angle < 0d)
            {
                angle = (x < (this.Width / 2f)) ? Math.PI : 0d;
            }
            result = (float)(100d * (1d - (angle / Math.PI)));
        }
        else if (this.isHorizontal)
        {
            result = (100f * x) / this.Width;
        }
        else
        {
            result = (100f * (this.Height - y)) / this.Height;
        }
        return Math.Max(0f, Math.Min(100f, result));
    }

    /// <summary>
    /// Round slider, drawn as a half circle.
    /// </summary>
    public void SetInverted(bool value)
    {
        this.isRound = value;
        base.Refresh();
    }

    public bool IsInverted()
    {
        return this.isRound;
    }

    /// <summary>
    /// Draws the track line from the start to the thumb.
    /// </summary>
    public void SetShowValue(bool value)
    {
        this.showTrack = value;
        base.Refresh();
    }

    public void SetHorizontal(bool value)
    {
        this.isHorizontal = value;
        base.Refresh();
    }

    public bool IsHorizontal()
    {
        return this.isHorizontal;
    }

    /// <summary>
    /// Loads the background image of that name with its "_thumb" and "_drag" images.
    /// </summary>
    public void SetSkinName(string value)
    {
        this.skinName = value;
        this.LoadImages();
        base.Refresh();
    }

    public void SetBarColor(Color value)
    {
        this.trackColor = value;
        base.Refresh();
    }

    public Color GetBarColor()
    {
        return this.trackColor;
    }

    public void SetBorderWidth(float value)
    {
        this.trackWidth = value;
        base.Refresh();
    }

    public float GetBorderWidth()
    {
        return this.trackWidth;
    }

    /// <summary>
    /// Snaps the pointer to the centre while dragging.
    /// </summary>
    public void SetCentered(bool value)
    {
        this.snapToCenter = value;
    }

    /// <summary>
    /// Sets the value from code without raising the value-changed event.
    /// </summary>
    public void SetValue(double value)
    {
        this.value = (float)value;
        base.Refresh();
    }

    public double GetValue()
    {
        return this.value;
    }

    /// <summary>
    /// Raised on every release of the mouse button, with null arguments.
    /// </summary>
    public void AddValueChanged(EventHandler handler)
    {
        this.valueChanged += handler;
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
        this.appContext.LoadSkinImage(ref this.backgroundImage, this.skinName);
        this.appContext.LoadSkinImage(ref this.thumbImage, this.skinName + "_thumb");
        this.appContext.LoadSkinImage(ref this.dragImage, this.skinName + "_drag");
    }
}
