/*
 * Builds a fixed-size, topmost popup of six transparent labels that trim long text with an
 * ellipsis. GetThemedLabels returns them in order so that the base form can style each one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The popup of a firing alarm. Its six labels are styled by the skin's PopupLabel1..6.
/// </summary>
public sealed class PopupForm : ThemedBaseForm {
    public PopupForm() {
        this.InitializeComponent();
    }

    protected override Control[] GetThemedLabels() {
        return new Control[] { this.Label1, this.Label2, this.Label3, this.Label4, this.Label5, this.Label6 };
    }

    private Label AddLabel(int top, int height) {
        Label label = new Label() { AutoEllipsis = true, BackColor = Color.Transparent };
        label.SetBounds(12, top, 276, height);
        this.Controls.Add(label);
        return label;
    }

    /// <summary>
    /// Rows sit 2 pixels apart. Label3 is 40 pixels tall instead of 20, so Label4 starts at 74 + 40
    /// + 2 = 116.
    /// </summary>
    private void InitializeComponent() {
        this.SuspendLayout();
        this.Label1 = this.AddLabel(30, 20);
        this.Label2 = this.AddLabel(52, 20);
        this.Label3 = this.AddLabel(74, 40);
        this.Label4 = this.AddLabel(116, 20);
        this.Label5 = this.AddLabel(138, 20);
        this.Label6 = this.AddLabel(160, 20);
        this.ClientSize = new Size(300, 188);
        this.ForeColor = Color.FromArgb(205, 228, 255);
        this.Name = "PopupForm";
        this.TopMost = true;
        this.ResumeLayout(false);
    }

    internal Label Label1;
    internal Label Label2;
    internal Label Label3;
    internal Label Label4;
    internal Label Label5;
    internal Label Label6;
}
