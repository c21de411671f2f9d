using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The main window: player, equalizer, effects, cover and preset controls. It owns the playlist
/// window and the paths of the program's data folder, which lies beside the program file.
/// </summary>
public partial class AppPaths : BorderlessForm
{
	internal static string DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data") + Path.DirectorySeparatorChar;
	internal static string SkinsPath = DataFolder + "Skins" + Path.DirectorySeparatorChar;
	internal static string ImagesPath = DataFolder + "Images" + Path.DirectorySeparatorChar;
	/// <summary>
	/// Root of the preset groups, with a trailing separator.
	/// </summary>
	internal static string DataRoot = DataFolder + "Presets" + Path.DirectorySeparatorChar;
	internal static string SoundFolder = DataFolder + "Sounds" + Path.DirectorySeparatorChar;

	internal ActionButton MenuButton, EnvironmentButton, EffectsButton, MinimizeButton, ExitButton;
	internal ActionButton PlaylistButton, ShuffleButton, RepeatCheckBox, EjectButton, PlayPauseButton, StopButton, PrevButton, NextButton, MuteButton;
	internal ActionButton EqCheckBox, EqPresetsButton, PrevEqPresetButton, NextEqPresetButton, OpenImageButton, PrevImageButton, NextImageButton;
	internal ActionButton EchoCheckBox, ReverbCheckBox, OptionsButton, SchedulerButton, RecordButton, MaxOpacityButton, PrevOpacityButton, NextOpacityButton;
	internal ActionButton TimerCheckBox, PowerCheckBox, AboutButton, NewThemeButton, StopThemeButton, ImportThemeButton, SaveThemeButton, EnvironmentMenuButton;
	internal ActionButton NewPresetButton, EditPresetButton, DeletePresetButton, StopAllPresetsButton, MutePresetsButton, ModeButton;
	internal ParameterSlider PositionBar, VolumeBar, PanBar, EchoBar, ReverbBar, SystemVolumeBar, TimerBar, PresetsVolumeBar, PresetsPanBar;
	internal ParameterSlider EqBar0, EqBar1, EqBar2, EqBar3, EqBar4, EqBar5, EqBar6, EqBar7, EqBar8, EqBar9;
	internal Label TimeLabel, TotalTimeLabel, TitleLabel, PositionLabel, ScheduledLabel, TimerLabel;
	internal PictureBox SpectrumBox, CoverBox;
	internal CustomListView MainListView;
	internal Panel EffectsPanel;
	internal ComponentFlowPanel PresetsPanel;
	internal SpectrumPainter SpectrumPainter;
	internal AlteTor.PlaylistForm Playlist;
	private Timer positionTimer;

	internal ArrayList EqualizerPresets = new ArrayList();
	private EQSettings activeEqualizer;
	/// <summary>
	/// Number of the cover shown; AppContext.LoadCover corrects it.
	/// </summary>
	internal int CoverIndex;

	/// <summary>
	/// Row of the playing item.
	/// </summary>
	internal int m_playingitemindex;
	/// <summary>
	/// Shuffle number (playlist column 3) of the playing item.
	/// </summary>
	internal int m_playingShuffleNumber;
	/// <summary>
	/// Row whose shuffle number is m_playingShuffleNumber.
	/// </summary>
	internal int m_playeditemindex;
	internal Random m_random = new Random();
	internal FileInfoFormatter m_currentlyopenedFile = new FileInfoFormatter();

	/// <summary>
	/// Builds the window and the playlist window, writes the default skin from this layout when the
	/// skin file is missing, and applies the skin.
	/// </summary>
	public AppPaths()
	{
		this.InitializeComponent();
		this.InitializePresets();
		this.InitializeScheduler();
		this.Playlist = new AlteTor.PlaylistForm();
		this.Playlist.Options = this;
		this.Playlist.StartPosition = FormStartPosition.Manual;
		// A user's close unchecks the playlist button; this handler runs after the playlist's own.
		this.Playlist.FormClosing += delegate(object sender, FormClosingEventArgs e) { if (e.Cancel) { this.PlaylistButton_CheckedChanged(null, null); } };
		AudioServices.Playlist = this.Playlist;
		AppContext context = AppContext.GetInstance();
		Directory.CreateDirectory(SkinsPath);
		if (!File.Exists(SkinsPath + context.SkinFolder + StringDecoder.Decode(1657587632)))
		{
			context.SaveDefaultSkin(this, this.Playlist);
		}
		context.LoadSkin(this, this.Playlist);
		this.ShowCover();
	}

	private void InitializeComponent()
	{
		this.Options = this;
		this.ShowInTaskbar = true;
		this.CloseButton.Visible = false;
		this.ClientSize = new Size(600, 410);
		this.BackColor = Color.Black;
		this.ForeColor = Color.FromArgb(205, 228, 255);
		this.MenuButton = this.AddButton("Menu", 4, 4, 62);
		this.EnvironmentButton = this.AddButton("Environment", 70, 4, 62);
		this.EffectsButton = this.AddButton("Effects", 136, 4, 62);
		this.OptionsButton = this.AddButton("Options", 202, 4, 62);
		this.SchedulerButton = this.AddButton("Scheduler", 268, 4, 62);
		this.RecordButton = this.AddButton("Record", 334, 4, 62);
		this.AboutButton = this.AddButton("About", 400, 4, 62);
		this.PrevOpacityButton = this.AddButton("-", 466, 4, 22);
		this.MaxOpacityButton = this.AddButton("Max", 490, 4, 30);
		this.NextOpacityButton = this.AddButton("+", 522, 4, 22);
		this.MinimizeButton = this.AddButton("_", 550, 4, 22);
		this.ExitButton = this.AddButton("X", 574, 4, 22);
		this.TitleLabel = this.AddLabel(4, 28, 400);
		this.PositionLabel = this.AddLabel(408, 28, 60);
		this.TimeLabel = this.AddLabel(472, 28, 60);
		this.TotalTimeLabel = this.AddLabel(536, 28, 60);
		this.PositionBar = this.AddSlider(StringDecoder.Decode(1657581369), 4, 50, 592, 12, 0d);
		this.SpectrumBox = new PictureBox();
		this.SpectrumBox.SetBounds(4, 66, 200, 60);
		this.Controls.Add(this.SpectrumBox);
		this.SpectrumPainter = new SpectrumPainter(this.SpectrumBox);
		this.PrevButton = this.AddButton("Prev", 210, 66, 60);
		this.PlayPauseButton = this.AddButton("Play", 274, 66, 60);
		this.StopButton = this.AddButton("Stop", 338, 66, 60);
		this.NextButton = this.AddButton("Next", 402, 66, 60);
		this.EjectButton = this.AddButton("Eject", 466, 66, 60);
		this.PlaylistButton = this.AddCheckBox("Playlist", 210, 90, 60);
		this.PlaylistButton.SetChecked(true);
		this.ShuffleButton = this.AddCheckBox("Shuffle", 274, 90, 60);
		this.RepeatCheckBox = this.AddCheckBox("Repeat", 338, 90, 60);
		this.MuteButton = this.AddCheckBox("Mute", 402, 90, 60);
		this.VolumeBar = this.AddSlider(StringDecoder.Decode(1657581369), 466, 92, 130, 12, 80d);
		this.PanBar = this.AddSlider(StringDecoder.Decode(1657581425), 466, 108, 130, 12, 50d);
		this.ScheduledLabel = this.AddLabel(210, 112, 250);
		this.EqCheckBox = this.AddCheckBox("EQ", 4, 132, 62);
		this.EqPresetsButton = this.AddButton("Presets", 70, 132, 62);
		this.PrevEqPresetButton = this.AddButton("<", 136, 132, 30);
		this.NextEqPresetButton = this.AddButton(">", 170, 132, 30);
		this.EqBar0 = this.AddBand(0);
		this.EqBar1 = this.AddBand(1);
		this.EqBar2 = this.AddBand(2);
		this.EqBar3 = this.AddBand(3);
		this.EqBar4 = this.AddBand(4);
		this.EqBar5 = this.AddBand(5);
		this.EqBar6 = this.AddBand(6);
		this.EqBar7 = this.AddBand(7);
		this.EqBar8 = this.AddBand(8);
		this.EqBar9 = this.AddBand(9);
		this.EffectsPanel = new Panel();
		this.EffectsPanel.SetBounds(226, 130, 2, 110);
		this.Controls.Add(this.EffectsPanel);
		this.EchoCheckBox = this.AddCheckBox("Echo", 232, 132, 60);
		this.EchoBar = this.AddSlider(StringDecoder.Decode(1657581369), 296, 136, 100, 12, 0d);
		this.ReverbCheckBox = this.AddCheckBox("Reverb", 232, 156, 60);
		this.ReverbBar = this.AddSlider(StringDecoder.Decode(1657581369), 296, 160, 100, 12, 0d);
		this.SystemVolumeBar = this.AddSlider(StringDecoder.Decode(1657581369), 232, 184, 164, 12, 80d);
		this.TimerCheckBox = this.AddCheckBox("Timer", 232, 204, 60);
		this.PowerCheckBox = this.AddCheckBox("Power", 296, 204, 60);
		this.TimerLabel = this.AddLabel(360, 206, 36);
		this.TimerBar = this.AddSlider(StringDecoder.Decode(1657581369), 232, 228, 164, 12, 0d);
		this.CoverBox = new PictureBox();
		this.CoverBox.SizeMode = PictureBoxSizeMode.Zoom;
		this.CoverBox.SetBounds(404, 132, 192, 104);
		this.Controls.Add(this.CoverBox);
		this.OpenImageButton = this.AddButton("Image", 404, 240, 62);
		this.PrevImageButton = this.AddButton("<", 470, 240, 62);
		this.NextImageButton = this.AddButton(">", 536, 240, 60);
		this.MainListView = new CustomListView();
		this.MainListView.SetBounds(4, 266, 306, 114);
		this.MainListView.BackColor = Color.FromArgb(103, 128, 152);
		this.Controls.Add(this.MainListView);
		this.NewThemeButton = this.AddButton("New", 4, 386, 58);
		this.StopThemeButton = this.AddButton("Stop", 66, 386, 58);
		this.ImportThemeButton = this.AddButton("Import", 128, 386, 58);
		this.SaveThemeButton = this.AddButton("Save", 190, 386, 58);
		this.EnvironmentMenuButton = this.AddButton("Environment", 252, 386, 58);
		this.PresetsPanel = new ComponentFlowPanel();
		this.PresetsPanel.AutoScroll = true;
		this.PresetsPanel.SetBounds(316, 266, 280, 92);
		this.Controls.Add(this.PresetsPanel);
		this.NewPresetButton = this.AddButton("New", 316, 362, 60);
		this.EditPresetButton = this.AddButton("Edit", 380, 362, 60);
		this.DeletePresetButton = this.AddButton("Delete", 444, 362, 60);
		// The place below NewPresetButton stays free for ModeButton, which LoadSkin shows there in
		// view mode 0.
		this.StopAllPresetsButton = this.AddButton("Stop all", 380, 386, 60);
		this.MutePresetsButton = this.AddCheckBox("Mute all", 444, 386, 60);
		this.ModeButton = this.AddButton("Mode", 316, 386, 60);
		this.ModeButton.Visible = false;
		this.PresetsVolumeBar = this.AddSlider(StringDecoder.Decode(1657581369), 508, 366, 88, 12, 90d);
		this.PresetsPanBar = this.AddSlider(StringDecoder.Decode(1657581425), 508, 390, 88, 12, 50d);
		this.PlaylistButton.AddCheckedChanged(this.PlaylistButton_CheckedChanged);
		this.EqPresetsButton.Click += this.EqPresetsButton_Click;
		this.MinimizeButton.Click += delegate { this.WindowState = FormWindowState.Minimized; };
		this.ExitButton.Click += delegate { this.Close(); };
		this.PrevImageButton.Click += this.PrevImageButton_Click;
		this.NextImageButton.Click += this.NextImageButton_Click;
		this.PlayPauseButton.Click += this.ButtonPlay_Click;
		this.StopButton.Click += this.ButtonStop_Click;
		this.NextButton.Click += this.ButtonPlayNext_Click;
		this.positionTimer = new Timer();
		this.positionTimer.Interval = 250;
		this.positionTimer.Tick += this.PositionTimer_Tick;
		this.positionTimer.Start();
	}

	private ActionButton AddButton(string caption, int x, int y, int width)
	{
		ActionButton button = new ActionButton();
		button.Caption = caption;
		button.SetSkinName(caption);
		button.SetBounds(x, y, width, 20);
		this.Controls.Add(button);
		return button;
	}

	private ActionButton AddCheckBox(string caption, int x, int y, int width)
	{
		ActionButton button = this.AddButton(caption, x, y, width);
		button.SetCheckable(true);
		return button;
	}

	/// <summary>
	/// A slider longer than high is horizontal. The centred ones start at 50 and snap to the middle.
	/// </summary>
	private ParameterSlider AddSlider(string skin, int x, int y, int width, int height, double value)
	{
		ParameterSlider slider = new ParameterSlider();
		slider.SetSkinName(skin);
		slider.SetHorizontal(width > height);
		slider.SetCentered(value == 50d);
		slider.SetShowValue(value != 50d);
		slider.SetValue(value);
		slider.SetBounds(x, y, width, height);
		this.Controls.Add(slider);
		return slider;
	}

	/// <summary>
	/// Equalizer band slider; moving one by hand keeps the applied equalizer preset active.
	/// </summary>
	private ParameterSlider AddBand(int index)
	{
		return this.AddSlider(StringDecoder.Decode(1657580697), 4 + index * 22, 156, 16, 84, 50d);
	}

	private Label AddLabel(int x, int y, int width)
	{
		Label label = new Label();
		label.AutoSize = false;
		label.SetBounds(x, y, width, 18);
		this.Controls.Add(label);
		return label;
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		this.Playlist.Location = new Point(this.Right, this.Top);
		this.Playlist.Show(this);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			this.positionTimer.Dispose();
			this.Playlist.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Shows the skin's main background at its size after LoadSkin has placed the controls.
	/// </summary>
	internal void ApplySkinLayout()
	{
		AppContext context = AppContext.GetInstance();
		this.BackgroundImage = context.MainBackground;
		if (context.MainBackground != null)
		{
			this.ClientSize = context.MainBackground.Size;
		}
		context.ApplyFormShape(this);
		this.Invalidate(true);
	}

	internal void Log(string text)
	{
		System.Diagnostics.Trace.WriteLine(text);
	}

	/// <summary>
	/// Shows the playlist window while the button is checked. Also called when the playlist closes,
	/// since unchecking from code raises no event.
	/// </summary>
	private void PlaylistButton_CheckedChanged(object sender, EventArgs e)
	{
		this.Playlist.Visible = this.PlaylistButton.IsChecked();
	}

	private void EqPresetsButton_Click(object sender, EventArgs e)
	{
		EqPresetForm form = new EqPresetForm();
		form.Options = this;
		form.Show(this);
	}

	private void PrevImageButton_Click(object sender, EventArgs e)
	{
		this.CoverIndex--;
		this.ShowCover();
	}

	private void NextImageButton_Click(object sender, EventArgs e)
	{
		this.CoverIndex++;
		this.ShowCover();
	}

	private void ShowCover()
	{
		AppContext.GetInstance().LoadCover(ref this.CoverIndex);
		this.CoverBox.Image = AppContext.GetInstance().CurrentCover;
	}

	/// <summary>
	/// Title of the last applied equalizer preset, or empty while none has been applied, it has
	/// been removed since, or a band slider no longer holds its value. A rename of the applied
	/// preset keeps it applied under its new title.
	/// </summary>
	internal string GetActiveEqualizer()
	{
		if (this.activeEqualizer != null && this.EqualizerPresets.Contains(this.activeEqualizer))
		{
			ParameterSlider[] bands = this.GetEqBars();
			for (int i = 0; i < 10; i++)
			{
				// The sliders keep floats, so both sides are compared as floats.
				if ((float)bands[i].GetValue() != (float)this.activeEqualizer.bands[i])
				{
					return string.Empty;
				}
			}
			return this.activeEqualizer.Title;
		}
		return string.Empty;
	}

	private ParameterSlider[] GetEqBars()
	{
		return new ParameterSlider[] { this.EqBar0, this.EqBar1, this.EqBar2, this.EqBar3, this.EqBar4, this.EqBar5, this.EqBar6, this.EqBar7, this.EqBar8, this.EqBar9 };
	}

	/// <summary>
	/// Sets the band sliders from the first preset of that title, ignoring case, and makes it the
	/// applied one.
	/// </summary>
	internal void ApplyEqualizer(string title)
	{
		foreach (EQSettings preset in this.EqualizerPresets)
		{
			if (string.Compare(preset.Title, title, true, AppContext.GetInstance().NumberCulture) == 0)
			{
				ParameterSlider[] bands = this.GetEqBars();
				for (int i = 0; i < 10; i++)
				{
					bands[i].SetValue(preset.bands[i]);
				}
				this.activeEqualizer = preset;
				return;
			}
		}
	}

	/// <summary>
	/// Finds the row whose shuffle number (playlist column 3) is number and makes it the played row.
	/// Returns that row, or the row count when no row has the number.
	/// </summary>
	internal int RefreshPlayingLabel(int number)
	{
		ListView.ListViewItemCollection items = this.Playlist.PlaylistView.Items;
		for (int i = 0; i < items.Count; i++)
		{
			if (AlteTor.PlaylistForm.ParseInt(items[i].SubItems[3].Text) == number)
			{
				this.m_playeditemindex = i;
				this.ShowPlaying();
				return i;
			}
		}
		return items.Count;
	}

	/// <summary>
	/// An index outside the list starts over: at the first row, or with shuffle at shuffle number 0.
	/// Then the shuffle indices follow the playing row and the labels show it.
	/// </summary>
	internal void FormatPlayingLabel()
	{
		ListView.ListViewItemCollection items = this.Playlist.PlaylistView.Items;
		if (this.m_playingitemindex < 0 || this.m_playingitemindex >= items.Count)
		{
			this.m_playingitemindex = this.ShuffleButton.IsChecked() ? this.RefreshPlayingLabel(0) : 0;
		}
		if (items.Count > 0)
		{
			this.m_playeditemindex = this.m_playingitemindex;
			this.m_playingShuffleNumber = AlteTor.PlaylistForm.ParseInt(items[this.m_playingitemindex].SubItems[3].Text);
		}
		this.ShowPlaying();
	}

	/// <summary>
	/// Title, length and place of the playing row, or empty labels when there is none.
	/// </summary>
	private void ShowPlaying()
	{
		ListView.ListViewItemCollection items = this.Playlist.PlaylistView.Items;
		bool shown = this.m_playingitemindex >= 0 && this.m_playingitemindex < items.Count;
		this.TitleLabel.Text = shown ? items[this.m_playingitemindex].Text : string.Empty;
		this.TotalTimeLabel.Text = shown ? items[this.m_playingitemindex].SubItems[1].Text : string.Empty;
		this.PositionLabel.Text = shown ? AlteTor.PlaylistForm.FormatInt(this.m_playingitemindex + 1) + "/" + AlteTor.PlaylistForm.FormatInt(items.Count) : string.Empty;
	}

	/// <summary>
	/// Opens and plays the playing row's file.
	/// </summary>
	private void StartPlaying()
	{
		this.FormatPlayingLabel();
		ListView.ListViewItemCollection items = this.Playlist.PlaylistView.Items;
		if (items.Count > 0 && this.m_currentlyopenedFile.Open(items[this.m_playingitemindex].SubItems[2].Text))
		{
			this.m_currentlyopenedFile.Channel.Play();
		}
		this.Playlist.PlaylistView.Invalidate();
	}

	/// <summary>
	/// Plays the selected playlist row.
	/// </summary>
	internal void KeySelect_Click(object sender, EventArgs e)
	{
		if (this.Playlist.PlaylistView.SelectedItems.Count > 0)
		{
			this.m_playingitemindex = this.Playlist.PlaylistView.SelectedItems[0].Index;
			this.StartPlaying();
		}
	}

	/// <summary>
	/// Pauses a playing file, resumes a paused one, or else plays the playing row.
	/// </summary>
	internal void ButtonPlay_Click(object sender, EventArgs e)
	{
		SoundDevice channel = this.m_currentlyopenedFile.Channel;
		if (channel != null && channel.IsPlaying)
		{
			channel.Pause();
		}
		else if (channel != null && channel.Position > 0d)
		{
			channel.Play();
		}
		else
		{
			this.StartPlaying();
		}
	}

	internal void ButtonStop_Click(object sender, EventArgs e)
	{
		if (this.m_currentlyopenedFile.Channel != null)
		{
			this.m_currentlyopenedFile.Channel.Stop();
		}
		this.PositionBar.SetValue(0d);
		this.TimeLabel.Text = FileInfoFormatter.FancyTimeText(0d);
	}

	/// <summary>
	/// Moves on to the next row, or with shuffle to the next shuffle number, and plays it if a file
	/// was playing.
	/// </summary>
	internal void ButtonPlayNext_Click(object sender, EventArgs e)
	{
		bool playing = !this.m_currentlyopenedFile.endsWithoutFileTypeLoaded() && this.m_currentlyopenedFile.FileTypePlays();
		this.MoveNext();
		if (playing)
		{
			this.StartPlaying();
		}
	}

	private void MoveNext()
	{
		if (this.ShuffleButton.IsChecked())
		{
			this.m_playingitemindex = this.RefreshPlayingLabel(this.m_playingShuffleNumber + 1);
		}
		else
		{
			this.m_playingitemindex++;
		}
		this.FormatPlayingLabel();
	}

	/// <summary>
	/// Shows the position of the open file and plays the next row when it has ended.
	/// </summary>
	private void PositionTimer_Tick(object sender, EventArgs e)
	{
		SoundDevice channel = this.m_currentlyopenedFile.Channel;
		if (channel != null)
		{
			this.TimeLabel.Text = FileInfoFormatter.FancyTimeText(channel.Position);
			this.PositionBar.SetValue(channel.Position * 100d / channel.Length);
			if (channel.Position >= channel.Length)
			{
				this.MoveNext();
				this.StartPlaying();
			}
		}
	}
}
