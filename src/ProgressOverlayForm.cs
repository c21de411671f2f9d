using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class ProgressOverlayForm : BorderlessForm {
    public ProgressOverlayForm() {
        this.InitializeComponent();
    }

    /// <summary>
    /// Forces the range to be at least one wide so the fill ratio in RedrawBar never divides by
    /// zero, then pulls the current value back inside the new maximum.
    /// </summary>
    internal void SetMaximum(long value) {
        this.maximum = value;
        if (this.maximum <= this.minimum) {
            this.maximum = this.minimum + 1;
        }
        if (this.current > this.maximum) {
            this.current = this.maximum;
        }
        this.RedrawBar();
    }

    internal long GetValue() {
        return this.current;
    }

    /// <summary>
    /// Clamps into [minimum, maximum]; with the defaults 0 and 100, a value of 150 is stored as
    /// 100 and -5 as 0.
    /// </summary>
    internal void SetValue(long value) {
        this.current = value;
        if (this.current < this.minimum) {
            this.current = this.minimum;
        }
        if (this.current > this.maximum) {
            this.current = this.maximum;
        }
        this.RedrawBar();
    }

    /// <summary>
    /// Does nothing until the form has loaded, because windowGraphics is only created in settingsForm_Load.
    /// </summary>
    internal void RedrawBar() {
        if (this.windowGraphics != null) {
            using (Graphics graphics = Graphics.FromImage(this.barBuffer)) {
                // The full empty bar is drawn first, then the filled image is clipped to the value's
                // share of its width; with a 200 px wide fill image and value 25 of 0..100, 50 px are
                // shown.
                if (this.vol48 != null) {
                    graphics.DrawImageUnscaled(this.vol48, 0, 0, this.vol48.Width, this.vol48.Height);
                }
                if (this.vol10 != null) {
                    graphics.DrawImageUnscaledAndClipped(this.vol10, new Rectangle(0, 0, (int)Math.Round((float)this.vol10.Width * (float)(this.current - this.minimum) / (float)(this.maximum - this.minimum)), this.vol10.Height));
                }
            }
            // The composed bar is copied from the off-screen barBuffer to the window at a fixed offset
            // of 20, 48.
            this.windowGraphics.DrawImageUnscaled(this.barBuffer, 20, 48);
        }
    }

    protected override void OnPaint(PaintEventArgs e) {
        base.OnPaint(e);
        this.RedrawBar();
    }

    private void settingsForm_Load(object sender, EventArgs e) {
        AppContext.GetInstance().LoadSkinImage(ref this.vol10, "logo/volume10.png");
        AppContext.GetInstance().LoadSkinImage(ref this.vol48, "logo/volume48.png");
        // barBuffer is a copy of the empty-bar image used as the off-screen buffer, so it has the same
        // size as volume48.png.
        // Without that image, as in a skin that lacks it, windowGraphics stays null and no bar is drawn.
        if (this.vol48 != null) {
            this.barBuffer = (Image)this.vol48.Clone();
            this.windowGraphics = this.CreateGraphics();
        }
        this.CloseButton.Visible = false;
    }

    private void settingsForm_FormClosing(object sender, FormClosingEventArgs e) {
        // Closing is refused until allowClose is set, so the user cannot close the overlay while
        // it is in use.
        if (!this.allowClose) {
            e.Cancel = true;
        }
    }

    protected override void Dispose(bool disposing) {
        if (disposing && this.components != null) {
            this.components.Dispose();
        }
        // The window graphics, the buffer and the two skin images belong to this form alone.
        if (disposing && this.windowGraphics != null) {
            this.windowGraphics.Dispose();
            this.barBuffer.Dispose();
            this.vol48.Dispose();
        }
        if (disposing && this.vol10 != null) {
            this.vol10.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ProgressOverlayForm));
        this.SuspendLayout();
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ForeColor = Color.FromArgb(161, 237, 102);
        this.Name = "settingsForm";
        this.Opacity = 0.99;
        this.FormClosing += new FormClosingEventHandler(this.settingsForm_FormClosing);
        this.Load += new System.EventHandler(this.settingsForm_Load);
        this.ResumeLayout(false);
    }

    private Image vol10;
    private Image vol48;
    private Image barBuffer;
    private Graphics windowGraphics;
    internal bool allowClose;
    private long maximum = 100;
    private long minimum;
    private long current;
    private IContainer components = null;
}
