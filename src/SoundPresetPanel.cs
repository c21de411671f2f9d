using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// One preset in the main window's presets panel, or the selector's preview: icon, name and folder,
/// a play button that plays the preset's records through the sound queue, and its level and pan.
/// </summary>
public sealed class SoundPresetPanel : UserControl
{
	internal ParameterSlider VolumeBar;
	internal ParameterSlider PanBar;
	internal ActionButton PlayButton;
	/// <summary>
	/// The panel as drawn: parent background, icon and names. The child controls draw their part of it.
	/// </summary>
	internal Image PanelBackground;
	private Image icon;
	private AppPaths owner;
	private string group = string.Empty;
	private string folder = string.Empty;
	private string file = string.Empty;
	private long id;
	private bool preview;

	/// <summary>
	/// The designed layout, which AppContext reads into the default skin.
	/// </summary>
	public SoundPresetPanel()
	{
		this.InitializeComponent();
	}

	internal SoundPresetPanel(AppPaths owner, string group, string folder, string file, long id, double vol, double pan) : this()
	{
		this.owner = owner;
		this.group = group;
		this.folder = folder;
		this.file = file;
		this.id = id;
		this.VolumeBar.SetValue(vol);
		this.PanBar.SetValue(pan);
		this.VolumeBar.AddValueChanged(delegate { this.ApplyLevel(); });
		this.PanBar.AddValueChanged(delegate { this.ApplyLevel(); });
		this.PlayButton.AddCheckedChanged(this.OnPlayClick);
		this.LoadIcon();
		this.ChangeColor();
	}

	private void InitializeComponent()
	{
		this.VolumeBar = new ParameterSlider();
		this.PanBar = new ParameterSlider();
		this.PlayButton = new ActionButton();
		this.SuspendLayout();
		this.VolumeBar.SetHorizontal(true);
		this.VolumeBar.SetShowValue(true);
		this.VolumeBar.SetSkinName(StringDecoder.Decode(1657581369));
		this.VolumeBar.SetValue(80d);
		this.VolumeBar.SetBounds(58, 37, 80, 12);
		this.PanBar.SetHorizontal(true);
		this.PanBar.SetCentered(true);
		this.PanBar.SetSkinName(StringDecoder.Decode(1657581425));
		this.PanBar.SetValue(50d);
		this.PanBar.SetBounds(142, 37, 80, 12);
		this.PlayButton.SetCheckable(true);
		this.PlayButton.ForeColor = Color.FromArgb(27, 92, 137);
		this.PlayButton.Caption = "Play";
		this.PlayButton.SetTextColor(Color.White);
		this.PlayButton.SetSkinName(StringDecoder.Decode(1657581560));
		this.PlayButton.SetBounds(226, 13, 24, 24);
		this.Controls.Add(this.VolumeBar);
		this.Controls.Add(this.PanBar);
		this.Controls.Add(this.PlayButton);
		this.Size = new Size(252, 52);
		this.DoubleBuffered = true;
		this.ResumeLayout(false);
	}

	internal string GetGroup()
	{
		return this.group;
	}

	internal string GetFolder()
	{
		return this.folder;
	}

	internal void SetFolder(string value)
	{
		this.folder = value;
		this.LoadIcon();
		this.RenderBackground();
	}

	internal string GetFile()
	{
		return this.file;
	}

	internal void SetFile(string value)
	{
		this.file = value;
		this.RenderBackground();
	}

	/// <summary>
	/// Names the panel's player, its play button.
	/// </summary>
	internal void SetPlayerName(string name)
	{
		this.PlayButton.Name = name;
	}

	internal bool IsPreview()
	{
		return this.preview;
	}

	/// <summary>
	/// A preview panel keeps playing while the main window mutes its presets.
	/// </summary>
	internal void SetPreview(bool value)
	{
		this.preview = value;
		this.ApplyLevel();
	}

	/// <summary>
	/// Sends the panel's level and pan to its stack; level 0 while the main window mutes the presets.
	/// </summary>
	internal void ApplyLevel()
	{
		bool muted = !this.preview && this.owner.MutePresetsButton.IsChecked();
		AudioServices.RecordQueue.RecordSample(this.group, this.id, muted ? 0d : this.VolumeBar.GetValue(), this.PanBar.GetValue());
	}

	/// <summary>
	/// The play button's handler: checked, the preset's records are queued; unchecked, or when the
	/// preset can't be read, its sounds stop.
	/// </summary>
	internal void OnPlayClick(object sender, EventArgs e)
	{
		ArrayList records = new ArrayList();
		if (this.PlayButton.IsChecked() && TimedRecordQueue.ReadRecords(ref records, AppPaths.DataRoot + this.group + "\\" + this.folder + "\\" + this.file + ".prs"))
		{
			this.ApplyLevel();
			AudioServices.RecordQueue.QueueBatch(records, this.group, this.id);
		}
		else
		{
			AudioServices.RecordQueue.CancelByStamp(this.id);
			this.PlayButton.SetChecked(false);
		}
	}

	private void LoadIcon()
	{
		AlteTor.PnlSettings settings = AppContext.GetInstance().CurrentSkin.PresetControlIcon;
		AppContext.GetInstance().LoadThumbnail(settings.Size.Width, settings.Size.Height, ref this.icon, this.folder);
	}

	/// <summary>
	/// Applies the skin's preset control settings to the bars and the button and draws the panel again.
	/// </summary>
	internal void ChangeColor()
	{
		AlteTor.Skin1 skin = AppContext.GetInstance().CurrentSkin;
		AppContext.ApplySettings(this.VolumeBar, skin.PresetControlVolBar);
		AppContext.ApplySettings(this.PanBar, skin.PresetControlPanBar);
		AppContext.ApplySettings(this.PlayButton, skin.PresetControlButton);
		this.RenderBackground();
	}

	/// <summary>
	/// Builds PanelBackground from the parent's background, the icon box and the two names, then
	/// makes the child controls draw their part of it again.
	/// </summary>
	private void RenderBackground()
	{
		if (this.owner == null)
		{
			return;
		}
		AlteTor.Skin1 skin = AppContext.GetInstance().CurrentSkin;
		Image image = AppContext.GetInstance().GetParentBackground(this);
		if (image == null)
		{
			image = new Bitmap(this.Width, this.Height);
			Graphics.FromImage(image).Clear(this.BackColor);
		}
		Graphics graphics = Graphics.FromImage(image);
		SolidBrush brush = new SolidBrush(Color.FromArgb(skin.PresetControlIcon.BackColor));
		graphics.FillRectangle(brush, new Rectangle(skin.PresetControlIcon.Location, skin.PresetControlIcon.Size));
		brush.Dispose();
		if (this.icon != null)
		{
			graphics.DrawImageUnscaled(this.icon, skin.PresetControlIcon.Location);
		}
		DrawName(graphics, skin.PresetControlLabel1, this.file);
		DrawName(graphics, skin.PresetControlLabel2, this.folder);
		graphics.Dispose();
		if (this.PanelBackground != null)
		{
			this.PanelBackground.Dispose();
		}
		this.PanelBackground = image;
		foreach (Control control in this.Controls)
		{
			((SkinnedControl)control).RedrawSkin();
		}
		this.Invalidate();
	}

	private static void DrawName(Graphics graphics, AlteTor.LblSettings settings, string text)
	{
		Font font = new Font(settings.FontName, settings.FontSize, settings.FontStyle);
		SolidBrush brush = new SolidBrush(Color.FromArgb(settings.ForeColor));
		StringFormat format = AppContext.CreateStringFormat(AlteTor.TextAlignFormat.LeftMid);
		graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
		graphics.DrawString(text, font, brush, new Rectangle(settings.Location, settings.Size), format);
		format.Dispose();
		brush.Dispose();
		font.Dispose();
	}

	protected override void OnParentChanged(EventArgs e)
	{
		base.OnParentChanged(e);
		this.RenderBackground();
	}

	protected override void OnLocationChanged(EventArgs e)
	{
		base.OnLocationChanged(e);
		this.RenderBackground();
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		if (this.PanelBackground != null)
		{
			e.Graphics.DrawImageUnscaled(this.PanelBackground, 0, 0);
		}
	}

	/// <summary>
	/// A panel that is let go stops its sounds.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.PlayButton.IsChecked())
		{
			AudioServices.RecordQueue.CancelByStamp(this.id);
		}
		base.Dispose(disposing);
	}
}
