using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Paints the main window's spectrum box in the four skin colours: background, band bars, their
/// peaks and the frame. No level data reaches it, so the bars stay at rest.
/// </summary>
internal sealed class SpectrumPainter
{
	private Control box;
	private Color backColor, barColor, peakColor, frameColor;

	internal SpectrumPainter(Control box)
	{
		this.box = box;
		box.Paint += this.Box_Paint;
	}

	internal void SetBackColor(Color value)
	{
		this.backColor = value;
		this.box.Invalidate();
	}

	internal void SetBarColor(Color value)
	{
		this.barColor = value;
		this.box.Invalidate();
	}

	internal void SetPeakColor(Color value)
	{
		this.peakColor = value;
		this.box.Invalidate();
	}

	internal void SetFrameColor(Color value)
	{
		this.frameColor = value;
		this.box.Invalidate();
	}

	/// <summary>
	/// Sixteen bands, each a bar two pixels high with its peak mark above it.
	/// </summary>
	private void Box_Paint(object sender, PaintEventArgs e)
	{
		Graphics graphics = e.Graphics;
		graphics.Clear(this.backColor);
		SolidBrush bar = new SolidBrush(this.barColor);
		SolidBrush peak = new SolidBrush(this.peakColor);
		float step = (this.box.Width - 2) / 16f;
		for (int i = 0; i < 16; i++)
		{
			float x = 2 + i * step;
			graphics.FillRectangle(bar, x, this.box.Height - 4, step - 2, 2);
			graphics.FillRectangle(peak, x, this.box.Height - 7, step - 2, 1);
		}
		Pen frame = new Pen(this.frameColor);
		graphics.DrawRectangle(frame, 0, 0, this.box.Width - 1, this.box.Height - 1);
		frame.Dispose();
		peak.Dispose();
		bar.Dispose();
	}
}
