/// <summary>
/// Keeps the application's shared skin state, reached through GetInstance, and moves layout between
/// the live controls and an XML skin file. LoadSkin reads the file into CurrentSkin, falling back
/// to the default folder if that fails. It then loads the background images, pushes the stored
/// values onto the main form's controls through the ApplySettings overloads, and refreshes the open
/// BorderlessForm windows. SaveDefaultSkin runs the other way: the ReadSettings overloads copy the
/// current control layout into CurrentSkin, which is then serialized. Positions of right- or
/// bottom-anchored controls are stored as distances from the parent's far edge, so reading and
/// applying must share that convention. The image helpers load files into detached bitmaps and pick
/// mode- and culture-specific variants when they exist.
/// </summary>
internal sealed class AppContext
{
	public AlteTor.PanelSettings PanelHeaderStyle;

	public AlteTor.PanelSettings FormHeaderStyle;

	public AlteTor.PanelSettings FormStyle;

	/// <summary>
	/// Background images filled by LoadSkin through LoadSkinImage; each is null when no matching
	/// file exists or the file cannot be read.
	/// </summary>
	internal System.Drawing.Image PresetBackground;

	internal System.Drawing.Image PlaylistBackground;

	internal System.Drawing.Image MainBackground;

	internal System.Drawing.Image PopupBackground;

	/// <summary>
	/// Set by LoadCover. GetParentBackground compares parent images against this reference to
	/// decide between cropping and unscaled drawing.
	/// </summary>
	internal System.Drawing.Image CurrentCover;

	/// <summary>
	/// The float literal is widened to double, so the stored value is the float approximation of
	/// 0.99 rather than the exact decimal.
	/// </summary>
	internal double DefaultOpacity = 0.99f;

	/// <summary>
	/// Packed ARGB integer. LoadSkin overwrites it from the skin's CommonFormHeaderInactiveColor,
	/// and SaveDefaultSkin writes it back.
	/// </summary>
	public int InactiveHeaderColor = 8947848;

	public int HeaderPadding = 6;

	internal System.Globalization.CultureInfo NumberCulture = System.Globalization.CultureInfo.InvariantCulture;

	/// <summary>
	/// Joined to AppPaths.SkinsPath and to file names by plain concatenation, with no separator
	/// added here. FallBackToDefaultSkin resets it to this same initial value.
	/// </summary>
	internal string SkinFolder = StringDecoder.Decode(1657593917);

	/// <summary>
	/// Replaced as a whole by ReadSkinFile on a successful deserialization and filled field by
	/// field by SaveDefaultSkin.
	/// </summary>
	internal AlteTor.Skin1 CurrentSkin = new AlteTor.Skin1();

	/// <summary>
	/// Resources are looked up in the assembly that defines AppPaths, under the given base name.
	/// </summary>
	internal System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(StringDecoder.Decode(1657565049), typeof(AppPaths).Assembly);

	/// <summary>
	/// These header and form styles are only defaults. LoadSkin replaces them with the skin's
	/// Common* styles, and SaveDefaultSkin stores their current values into the skin.
	/// </summary>
	public AppContext()
	{
		PanelHeaderStyle.FontName = StringDecoder.Decode(1657565017);
		PanelHeaderStyle.FontSize = 9.75f;
		PanelHeaderStyle.FontStyle = System.Drawing.FontStyle.Bold;
		PanelHeaderStyle.ForeColor = 16777215;
		PanelHeaderStyle.TextAllign = AlteTor.TextAlignFormat.LeftTop;
		FormHeaderStyle.FontName = StringDecoder.Decode(1657587307);
		FormHeaderStyle.FontSize = 12f;
		FormHeaderStyle.FontStyle = System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic;
		FormHeaderStyle.ForeColor = 3426904;
		FormStyle.FontName = StringDecoder.Decode(1657565017);
		FormStyle.FontSize = 8.25f;
		FormStyle.FontStyle = System.Drawing.FontStyle.Regular;
		FormStyle.ForeColor = System.Drawing.Color.FromArgb(255, 50, 85, 153).ToArgb();
	}

	/// <summary>
	/// Static and shared across the process. GetModeSuffix and LoadSkin branch on it: 1 and 0 have
	/// their own cases, and any other value takes the default suffix and the non-zero layout.
	/// </summary>
	internal static int ViewMode = 1;

	/// <summary>
	/// Created by the static initializer. GetInstance() always returns this same object.
	/// </summary>
	private static AppContext instance = new AppContext();

	/// <summary>
	/// Read at every call, so a change to the thread's CurrentUICulture affects later skin and
	/// image lookups.
	/// </summary>
	private string GetUiCultureName()
	{
		return System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
	}

	public static AppContext GetInstance()
	{
		return instance;
	}

	/// <summary>
	/// ResourceManager.GetString returns null when the key is absent, which OpenWebPage checks with
	/// IsNullOrEmpty.
	/// </summary>
	internal string GetString(string key)
	{
		return Resources.GetString(key);
	}

	/// <summary>
	/// The URL is built as base, then an optional localized segment plus separator, then page.
	/// Launch is tried three ways. A direct Process.Start on the URL comes first, then two
	/// alternate programs that receive the URL as an argument. Only an exception from the last
	/// attempt reaches the caller.
	/// </summary>
	internal void OpenWebPage(string page)
	{
		string url = StringDecoder.Decode(1657565004);
		// The segment is inserted only when the resource exists, is non-empty and differs from a
		// fixed excluded value. The same key is looked up again for the comparison and the
		// concatenation.
		if (!string.IsNullOrEmpty(this.GetString(StringDecoder.Decode(1657564978))) && this.GetString(StringDecoder.Decode(1657564978)) != StringDecoder.Decode(1657596035))
		{
			url = url + this.GetString(StringDecoder.Decode(1657564978)) + StringDecoder.Decode(1657564965);
		}
		url += page;
		try
		{
			System.Diagnostics.Process.Start(url);
		}
		catch
		{
			try
			{
				System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(StringDecoder.Decode(1657564957), url));
			}
			catch
			{
				System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(StringDecoder.Decode(1657564938), url));
			}
		}
	}

	/// <summary>
	/// Returns the suffix that LoadSkinImage inserts between image name and culture. ViewMode 1 and
	/// 0 get distinct suffixes, and other values keep the initial one.
	/// </summary>
	internal static string GetModeSuffix()
	{
		string suffix = StringDecoder.Decode(1657565175);
		if (ViewMode == 1)
		{
			suffix = StringDecoder.Decode(1657565164);
		}
		else if (ViewMode == 0)
		{
			suffix = StringDecoder.Decode(1657565153);
		}
		return suffix;
	}

	/// <summary>
	/// The image is cropped from the top-left to fill width by height without distortion. The
	/// smaller of the two source-to-target ratios is used for both axes, so the copied source
	/// rectangle keeps the target's aspect ratio. It returns null when the file is missing or
	/// unreadable, and the caller owns the returned bitmap.
	/// </summary>
	public static System.Drawing.Image LoadScaledImage(int width, int height, string path)
	{
		System.Drawing.Image source;
		System.Drawing.Image result = null;
		source = LoadImage(path);
		if (source != null)
		{
			result = new System.Drawing.Bitmap(width, height);
			// PhysicalDimension of a raster bitmap is in pixels. Example: source 800x400, target
			// 200x200 gives scaleX 4 and scaleY 2. Scale 2 copies the 400x400 top-left block,
			// shrunk to 200x200.
			float scaleX = (float)(source.PhysicalDimension.Width / width);
			float scaleY = (float)(source.PhysicalDimension.Height / height);
			float scale;
			if (scaleX < scaleY)
			{
				scale = scaleX;
			}
			else
			{
				scale = scaleY;
			}
			using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(result))
			{
				graphics.DrawImage(source, new System.Drawing.Rectangle(0, 0, width, height), 0f, 0f, (float)(width * scale), (float)(height * scale), System.Drawing.GraphicsUnit.Pixel);
			}
			// The loaded source is released here. Only the new bitmap leaves the method.
			source.Dispose();
			source = null;
		}
		return result;
	}

	/// <summary>
	/// Index selects a numbered cover file in the skin folder. A negative index means the last one,
	/// and an index with no file wraps to 0, so callers can step forward or backward past either
	/// end. The index is written back through ref.
	/// </summary>
	public void LoadCover(ref int index)
	{
		// Counts up from 0 while numbered files exist, then steps back one. Example: files 0, 1
		// and 2 exist, the loop stops at 3, and index becomes 2. With no files at all index
		// becomes -1, and the next check turns it into 0.
		if (index < 0)
		{
			index = 0;
			while (System.IO.File.Exists(AppPaths.SkinsPath + SkinFolder + StringDecoder.Decode(1657565142) + index.ToString(GetInstance().NumberCulture.NumberFormat) + StringDecoder.Decode(1657565131)))
			{
				index++;
			}
			index--;
		}
		// Example: with files 0 to 2, a request for 3 finds no file and resets to 0. If file 0 is
		// also missing, LoadImage returns null and CurrentCover becomes null.
		if (!System.IO.File.Exists(AppPaths.SkinsPath + SkinFolder + StringDecoder.Decode(1657565142) + index.ToString(GetInstance().NumberCulture.NumberFormat) + StringDecoder.Decode(1657565131)))
		{
			index = 0;
		}
		CurrentCover = LoadImage(AppPaths.SkinsPath + SkinFolder + StringDecoder.Decode(1657565142) + index.ToString(GetInstance().NumberCulture.NumberFormat) + StringDecoder.Decode(1657565131));
	}

	/// <summary>
	/// The previous image in the ref argument is replaced, not disposed. The result may be null
	/// when the file cannot be loaded.
	/// </summary>
	public void LoadThumbnail(int width, int height, ref System.Drawing.Image image, string name)
	{
		image = LoadScaledImage(width, height, AppPaths.ImagesPath + name + StringDecoder.Decode(1657565120));
	}

	/// <summary>
	/// Tries four file names from most to least specific: name with mode and culture, name with
	/// mode, name with culture, then the plain name. The first existing file is loaded. When none
	/// exists, the plain-name load returns null.
	/// </summary>
	public void LoadSkinImage(ref System.Drawing.Image image, string name)
	{
		string basePath = AppPaths.SkinsPath + SkinFolder + StringDecoder.Decode(1657596075) + name;
		string mode = GetModeSuffix();
		if (System.IO.File.Exists(basePath + StringDecoder.Decode(1657579172) + mode + StringDecoder.Decode(1657579172) + GetUiCultureName() + StringDecoder.Decode(1657565104)))
		{
			image = LoadImage(basePath + StringDecoder.Decode(1657579172) + mode + StringDecoder.Decode(1657579172) + GetUiCultureName() + StringDecoder.Decode(1657565104));
		}
		else if (System.IO.File.Exists(basePath + StringDecoder.Decode(1657579172) + mode + StringDecoder.Decode(1657565104)))
		{
			image = LoadImage(basePath + StringDecoder.Decode(1657579172) + mode + StringDecoder.Decode(1657565104));
		}
		else if (System.IO.File.Exists(basePath + StringDecoder.Decode(1657579172) + GetUiCultureName() + StringDecoder.Decode(1657565104)))
		{
			image = LoadImage(basePath + StringDecoder.Decode(1657579172) + GetUiCultureName() + StringDecoder.Decode(1657565104));
		}
		else
		{
			image = LoadImage(basePath + StringDecoder.Decode(1657565104));
		}
	}

	/// <summary>
	/// Any exception while reading or copying is swallowed and turned into null, so callers treat a
	/// missing file and a corrupt file the same.
	/// </summary>
	private static System.Drawing.Image LoadImage(string path)
	{
		try
		{
			if (!System.IO.File.Exists(path))
			{
				return null;
			}
			// GDI+ keeps a file-backed Bitmap's file locked while the object lives. Drawing it
			// into a fresh bitmap and disposing the original releases the file, so skin files can
			// be replaced while the app runs.
			System.Drawing.Bitmap original = new System.Drawing.Bitmap(path);
			System.Drawing.Bitmap copy = new System.Drawing.Bitmap(original.Width, original.Height);
			using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(copy))
			{
				graphics.DrawImageUnscaled(original, 0, 0);
			}
			original.Dispose();
			original = null;
			return copy;
		}
		catch
		{
			return null;
		}
	}

	/// <summary>
	/// The form's Region is computed from its current Width and Height, so it must be applied again
	/// after the form is resized. The background color is also set here.
	/// </summary>
	public void ApplyFormShape(System.Windows.Forms.Form form)
	{
		// Zero is treated as "not set" and replaced with black. Any other packed value, including
		// fully transparent colors other than zero, is used as stored.
		if (CurrentSkin.MainForm.BackColor != 0)
		{
			form.BackColor = System.Drawing.Color.FromArgb(CurrentSkin.MainForm.BackColor);
		}
		else
		{
			form.BackColor = System.Drawing.Color.Black;
		}
		int radius;
		// The first matching type wins. The main form type gets the main radius, PopupForm gets
		// the popup radius, and every other form gets the common radius.
		if (form is AppPaths)
		{
			radius = CurrentSkin.MainFormCornerRadius;
		}
		else if (form is PopupForm)
		{
			radius = CurrentSkin.PopupFormCornerRadius;
		}
		else
		{
			radius = CurrentSkin.CommonCornerRadius;
		}
		System.Drawing.Region region;
		if (radius > 0)
		{
			using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
			{
				// AddArc takes the bounding box of the ellipse, so the visible corner radius is
				// half of radius. Example: radius 10 gives 5-pixel rounded corners joined by the
				// straight edges.
				path.AddArc(0, 0, radius, radius, 180f, 90f);
				path.AddLine(radius, 0, form.Width - radius, 0);
				path.AddArc(form.Width - radius - 1, 0, radius, radius, 270f, 90f);
				path.AddLine(form.Width, radius, form.Width, form.Height - radius);
				path.AddArc(form.Width - radius - 1, form.Height - radius - 1, radius, radius, 0f, 90f);
				path.AddLine(form.Width - radius, form.Height, radius, form.Height);
				path.AddArc(0, form.Height - radius - 1, radius, radius, 90f, 90f);
				path.AddLine(0, form.Height - radius, 0, radius);
				region = new System.Drawing.Region(path);
			}
			// The form receives a clone because the local region is disposed after both branches.
			form.Region = region.Clone();
		}
		else
		{
			region = new System.Drawing.Region(new System.Drawing.Rectangle(0, 0, form.Width, form.Height));
			form.Region = region.Clone();
		}
		region.Dispose();
	}

	/// <summary>
	/// Strings drawn with this format stay on one line, trim with an ellipsis and show ampersands
	/// literally. The caller owns the returned StringFormat and should dispose it.
	/// </summary>
	internal static System.Drawing.StringFormat CreateStringFormat(AlteTor.TextAlignFormat align)
	{
		System.Drawing.StringFormat format = new System.Drawing.StringFormat
		{
			Trimming = System.Drawing.StringTrimming.EllipsisCharacter,
			HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None,
			FormatFlags = System.Drawing.StringFormatFlags.NoWrap
		};
		switch (align)
		{
		case AlteTor.TextAlignFormat.LeftTop:
			format.Alignment = System.Drawing.StringAlignment.Near;
			format.LineAlignment = System.Drawing.StringAlignment.Near;
			break;
		case AlteTor.TextAlignFormat.LeftMid:
			format.Alignment = System.Drawing.StringAlignment.Near;
			format.LineAlignment = System.Drawing.StringAlignment.Center;
			break;
		case AlteTor.TextAlignFormat.LeftBot:
			format.Alignment = System.Drawing.StringAlignment.Near;
			format.LineAlignment = System.Drawing.StringAlignment.Far;
			break;
		case AlteTor.TextAlignFormat.CenterTop:
			format.Alignment = System.Drawing.StringAlignment.Center;
			format.LineAlignment = System.Drawing.StringAlignment.Near;
			break;
		case AlteTor.TextAlignFormat.CenterMid:
			format.Alignment = System.Drawing.StringAlignment.Center;
			format.LineAlignment = System.Drawing.StringAlignment.Center;
			break;
		case AlteTor.TextAlignFormat.CenterBot:
			format.Alignment = System.Drawing.StringAlignment.Center;
			format.LineAlignment = System.Drawing.StringAlignment.Far;
			break;
		case AlteTor.TextAlignFormat.RightTop:
			format.Alignment = System.Drawing.StringAlignment.Far;
			format.LineAlignment = System.Drawing.StringAlignment.Near;
			break;
		case AlteTor.TextAlignFormat.RightMid:
			format.Alignment = System.Drawing.StringAlignment.Far;
			format.LineAlignment = System.Drawing.StringAlignment.Center;
			break;
		// Covers RightBot and any value not listed above, both aligned to the far edges.
		default:
			format.Alignment = System.Drawing.StringAlignment.Far;
			format.LineAlignment = System.Drawing.StringAlignment.Far;
			break;
		}
		return format;
	}

	/// <summary>
	/// Values are copied into struct fields, so later changes to the control do not alter the
	/// result. Labels anchored right or bottom store their distance from the parent's right or
	/// bottom edge, as buttons do, because ApplySettings reads them that way.
	/// </summary>
	private static AlteTor.LblSettings ReadSettings(System.Windows.Forms.Control control)
	{
		AlteTor.LblSettings result = default(AlteTor.LblSettings);
		result.Location = control.Location;
		if (control is System.Windows.Forms.Label)
		{
			if ((control.Anchor & System.Windows.Forms.AnchorStyles.Right) != 0)
			{
				// Example: a right-anchored label at X 350 in a 400-wide parent is stored as 50.
				result.Location.X = control.Parent.Width - control.Location.X;
			}
			if ((control.Anchor & System.Windows.Forms.AnchorStyles.Bottom) != 0)
			{
				result.Location.Y = control.Parent.Height - control.Location.Y;
			}
		}
		// Size is stored for every control, including forms, but ApplySettings ignores location
		// and size when applying to a Form.
		result.Size = control.Size;
		result.FontName = control.Font.Name;
		result.FontSize = control.Font.Size;
		result.FontStyle = control.Font.Style;
		result.ForeColor = control.ForeColor.ToArgb();
		result.BackColor = control.BackColor.ToArgb();
		return result;
	}

	/// <summary>
	/// Unlike labels, anchor conversion here applies to every button. Size is not stored, so a
	/// button keeps its own size when the skin is applied.
	/// </summary>
	private static AlteTor.BtnSettings ReadSettings(ActionButton button)
	{
		AlteTor.BtnSettings result = default(AlteTor.BtnSettings);
		result.Location = button.Location;
		if ((button.Anchor & System.Windows.Forms.AnchorStyles.Right) != 0)
		{
			result.Location.X = button.Parent.Width - button.Location.X;
		}
		if ((button.Anchor & System.Windows.Forms.AnchorStyles.Bottom) != 0)
		{
			result.Location.Y = button.Parent.Height - button.Location.Y;
		}
		result.FontName = button.Font.Name;
		result.FontSize = button.Font.Size;
		result.FontStyle = button.Font.Style;
		result.ForeColor = button.ForeColor.ToArgb();
		// The checked text color comes from the button's own accessor rather than from a Control
		// property.
		result.ForeColorChecked = button.GetTextColor().ToArgb();
		result.TextAllign = button.GetTextAlignment();
		return result;
	}

	/// <summary>
	/// Stores only the absolute location, shape flags and progress styling. Anchors are not
	/// converted and size is not kept.
	/// </summary>
	private static AlteTor.BarSettings ReadSettings(ParameterSlider bar)
	{
		AlteTor.BarSettings result = default(AlteTor.BarSettings);
		result.Location = bar.Location;
		result.Circle = bar.IsInverted();
		result.Horizontal = bar.IsHorizontal();
		result.ProgressColor = bar.GetBarColor().ToArgb();
		result.ProgressWidth = bar.GetBorderWidth();
		return result;
	}

	/// <summary>
	/// Panels keep absolute location and size with no anchor conversion, matching the PnlSettings
	/// overload of ApplySettings.
	/// </summary>
	private static AlteTor.PnlSettings ReadPanelSettings(System.Windows.Forms.Control control)
	{
		AlteTor.PnlSettings result = default(AlteTor.PnlSettings);
		result.Location = control.Location;
		result.Size = control.Size;
		result.BackColor = control.BackColor.ToArgb();
		return result;
	}

	/// <summary>
	/// Builds a complete skin from the controls as currently laid out, plus fixed defaults for
	/// parts with no live control, then writes it to the skin folder. The overload used for each
	/// control follows its static type. Forms and panels go through the label overload or
	/// ReadPanelSettings, and ActionButton or ParameterSlider go through their own.
	/// </summary>
	public void SaveDefaultSkin(AppPaths mainForm, AlteTor.PlaylistForm playlist)
	{
		// The same constant that LoadSkin compares against, so a file written here passes the
		// version check on the next load.
		CurrentSkin.SkinVersion = StringDecoder.Decode(1657565093);
		CurrentSkin.MainForm = ReadSettings(mainForm);
		CurrentSkin.MainFormCornerRadius = 0;
		CurrentSkin.MenuBtn = ReadSettings(mainForm.MenuButton);
		CurrentSkin.BtnEnvironment = ReadSettings(mainForm.EnvironmentButton);
		CurrentSkin.BtnEffects = ReadSettings(mainForm.EffectsButton);
		CurrentSkin.MinimizeBtn = ReadSettings(mainForm.MinimizeButton);
		CurrentSkin.ExitBtn = ReadSettings(mainForm.ExitButton);
		CurrentSkin.PanelEffects = ReadPanelSettings(mainForm.EffectsPanel);
		CurrentSkin.TimeLabel = ReadSettings(mainForm.TimeLabel);
		CurrentSkin.TotalTimeLabel = ReadSettings(mainForm.TotalTimeLabel);
		CurrentSkin.TitleLabel = ReadSettings(mainForm.TitleLabel);
		CurrentSkin.PosLabel = ReadSettings(mainForm.PositionLabel);
		CurrentSkin.PosBar = ReadSettings(mainForm.PositionBar);
		CurrentSkin.Spectrum = ReadSettings(mainForm.SpectrumBox);
		CurrentSkin.Col0 = System.Drawing.Color.FromArgb(255, 224, 224, 224).ToArgb();
		CurrentSkin.Col1 = System.Drawing.Color.FromArgb(255, 0, 149, 255).ToArgb();
		CurrentSkin.Col2 = System.Drawing.Color.FromArgb(255, 228, 78, 87).ToArgb();
		CurrentSkin.Col3 = System.Drawing.Color.FromArgb(255, 26, 91, 137).ToArgb();
		CurrentSkin.BtnPL = ReadSettings(mainForm.PlaylistButton);
		CurrentSkin.ShuffleCheckBox = ReadSettings(mainForm.ShuffleButton);
		CurrentSkin.RepeatCheckBox = ReadSettings(mainForm.RepeatCheckBox);
		CurrentSkin.BtnEject = ReadSettings(mainForm.EjectButton);
		CurrentSkin.BtnPlayPause = ReadSettings(mainForm.PlayPauseButton);
		CurrentSkin.BtnStop = ReadSettings(mainForm.StopButton);
		CurrentSkin.BtnPrev = ReadSettings(mainForm.PrevButton);
		CurrentSkin.BtnNext = ReadSettings(mainForm.NextButton);
		CurrentSkin.MuteBtn = ReadSettings(mainForm.MuteButton);
		CurrentSkin.VolBar = ReadSettings(mainForm.VolumeBar);
		CurrentSkin.PanBar = ReadSettings(mainForm.PanBar);
		CurrentSkin.EqCheckBox = ReadSettings(mainForm.EqCheckBox);
		CurrentSkin.EqBar = ReadSettings(mainForm.EqBar0);
		// Only EqBar0's settings are stored. The spacing between bar 0 and bar 1 becomes the step
		// that ApplyEqBarSettings multiplies by each bar's index.
		CurrentSkin.EqBarStepX = mainForm.EqBar1.Left - mainForm.EqBar0.Left;
		CurrentSkin.EqBarStepY = mainForm.EqBar1.Top - mainForm.EqBar0.Top;
		CurrentSkin.BtnEQPresets = ReadSettings(mainForm.EqPresetsButton);
		CurrentSkin.BtnPrevEQPreset = ReadSettings(mainForm.PrevEqPresetButton);
		CurrentSkin.BtnNextEQPreset = ReadSettings(mainForm.NextEqPresetButton);
		CurrentSkin.BtnOpenImage = ReadSettings(mainForm.OpenImageButton);
		CurrentSkin.BtnPrevImage = ReadSettings(mainForm.PrevImageButton);
		CurrentSkin.BtnNextImage = ReadSettings(mainForm.NextImageButton);
		CurrentSkin.EchoCheckBox = ReadSettings(mainForm.EchoCheckBox);
		CurrentSkin.EchoBar = ReadSettings(mainForm.EchoBar);
		CurrentSkin.ReverbCheckBox = ReadSettings(mainForm.ReverbCheckBox);
		CurrentSkin.ReverbBar = ReadSettings(mainForm.ReverbBar);
		CurrentSkin.BtnOptions = ReadSettings(mainForm.OptionsButton);
		CurrentSkin.BtnScheduler = ReadSettings(mainForm.SchedulerButton);
		CurrentSkin.BtnRec = ReadSettings(mainForm.RecordButton);
		CurrentSkin.SystemVolumeBar = ReadSettings(mainForm.SystemVolumeBar);
		CurrentSkin.BtnMaxOpacity = ReadSettings(mainForm.MaxOpacityButton);
		CurrentSkin.BtnPrevOpacity = ReadSettings(mainForm.PrevOpacityButton);
		CurrentSkin.BtnNextOpacity = ReadSettings(mainForm.NextOpacityButton);
		CurrentSkin.ScheduledLabel = ReadSettings(mainForm.ScheduledLabel);
		CurrentSkin.TimerCheckBox = ReadSettings(mainForm.TimerCheckBox);
		CurrentSkin.PowerCheckBox = ReadSettings(mainForm.PowerCheckBox);
		CurrentSkin.TimerLabel = ReadSettings(mainForm.TimerLabel);
		CurrentSkin.TimerBar = ReadSettings(mainForm.TimerBar);
		CurrentSkin.BtnAbout = ReadSettings(mainForm.AboutButton);
		CurrentSkin.CommonListView = ReadSettings(mainForm.MainListView);
		CurrentSkin.CommonButton = ReadSettings(playlist.TitleBar);
		// The group button and icon have no control to read from, so fixed values are assigned
		// field by field.
		CurrentSkin.GroupButton.Location = new System.Drawing.Point(0, 0);
		CurrentSkin.GroupButton.FontName = StringDecoder.Decode(1657587307);
		CurrentSkin.GroupButton.FontSize = 9f;
		CurrentSkin.GroupButton.FontStyle = System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic;
		CurrentSkin.GroupButton.ForeColor = System.Drawing.Color.FromArgb(170, 27, 92, 137).ToArgb();
		CurrentSkin.GroupButton.ForeColorChecked = System.Drawing.Color.FromArgb(255, 27, 92, 137).ToArgb();
		CurrentSkin.GroupButton.TextAllign = AlteTor.TextAlignFormat.CenterBot;
		CurrentSkin.GroupIcon.Size = new System.Drawing.Size(82, 48);
		CurrentSkin.GroupIcon.Location = new System.Drawing.Point(6, 5);
		CurrentSkin.GroupIcon.BackColor = System.Drawing.Color.Black.ToArgb();
		CurrentSkin.PresetControlLabel1.Location = new System.Drawing.Point(58, 4);
		CurrentSkin.PresetControlLabel1.Size = new System.Drawing.Size(164, 17);
		CurrentSkin.PresetControlLabel1.FontName = mainForm.MainListView.Font.Name;
		CurrentSkin.PresetControlLabel1.FontSize = 9f;
		CurrentSkin.PresetControlLabel1.FontStyle = System.Drawing.FontStyle.Bold;
		CurrentSkin.PresetControlLabel1.ForeColor = System.Drawing.Color.FromArgb(255, 22, 76, 114).ToArgb();
		CurrentSkin.PresetControlLabel1.BackColor = System.Drawing.Color.White.ToArgb();
		CurrentSkin.PresetControlLabel2.Location = new System.Drawing.Point(58, 19);
		CurrentSkin.PresetControlLabel2.Size = new System.Drawing.Size(164, 17);
		CurrentSkin.PresetControlLabel2.FontName = mainForm.MainListView.Font.Name;
		CurrentSkin.PresetControlLabel2.FontSize = 9f;
		CurrentSkin.PresetControlLabel2.FontStyle = System.Drawing.FontStyle.Regular;
		CurrentSkin.PresetControlLabel2.ForeColor = System.Drawing.Color.FromArgb(255, 205, 228, 255).ToArgb();
		CurrentSkin.PresetControlLabel2.BackColor = System.Drawing.Color.White.ToArgb();
		// A temporary panel is created only to read its designer layout and is disposed right
		// after.
		SoundPresetPanel presetPanel = new SoundPresetPanel();
		CurrentSkin.PresetControlVolBar = ReadSettings(presetPanel.VolumeBar);
		CurrentSkin.PresetControlPanBar = ReadSettings(presetPanel.PanBar);
		CurrentSkin.PresetControlButton = ReadSettings(presetPanel.PlayButton);
		presetPanel.Dispose();
		CurrentSkin.PresetControlIcon.Size = new System.Drawing.Size(45, 45);
		CurrentSkin.PresetControlIcon.Location = new System.Drawing.Point(4, 3);
		CurrentSkin.PresetControlIcon.BackColor = System.Drawing.Color.Black.ToArgb();
		// Color.FromArgb(int) on a value below 2^24 yields alpha 0. Wrapping it in FromArgb(255,
		// color) forces the stored color to be fully opaque.
		CurrentSkin.PLLineColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(26367)).ToArgb();
		CurrentSkin.PLItem.ForeColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(16777215)).ToArgb();
		CurrentSkin.PLItem.BackColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(6783128)).ToArgb();
		CurrentSkin.PLItem.RectColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(9288679)).ToArgb();
		CurrentSkin.PLItemActive.ForeColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(26316)).ToArgb();
		CurrentSkin.PLItemActive.BackColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(6783128)).ToArgb();
		CurrentSkin.PLItemActive.RectColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(9288679)).ToArgb();
		CurrentSkin.PLItemPlayed.ForeColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(14540253)).ToArgb();
		CurrentSkin.PLItemPlayed.BackColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(6783128)).ToArgb();
		CurrentSkin.PLItemPlayed.RectColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(9288679)).ToArgb();
		CurrentSkin.PLItemSelected.ForeColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(16777215)).ToArgb();
		CurrentSkin.PLItemSelected.BackColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(10340845)).ToArgb();
		CurrentSkin.PLItemSelected.RectColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(9288679)).ToArgb();
		CurrentSkin.PLItemSelectedActive.ForeColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(82536)).ToArgb();
		CurrentSkin.PLItemSelectedActive.BackColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(10340845)).ToArgb();
		CurrentSkin.PLItemSelectedActive.RectColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(9288679)).ToArgb();
		CurrentSkin.PresetsPanel = ReadSettings(mainForm.PresetsPanel);
		CurrentSkin.BtnNewTheme = ReadSettings(mainForm.NewThemeButton);
		CurrentSkin.BtnStopTheme = ReadSettings(mainForm.StopThemeButton);
		CurrentSkin.BtnImportTheme = ReadSettings(mainForm.ImportThemeButton);
		CurrentSkin.BtnSaveTheme = ReadSettings(mainForm.SaveThemeButton);
		CurrentSkin.BtnMenuEnvironment = ReadSettings(mainForm.EnvironmentMenuButton);
		CurrentSkin.BtnNewPreset = ReadSettings(mainForm.NewPresetButton);
		CurrentSkin.BtnEditPreset = ReadSettings(mainForm.EditPresetButton);
		CurrentSkin.BtnDeletePreset = ReadSettings(mainForm.DeletePresetButton);
		CurrentSkin.BtnStopAllPresets = ReadSettings(mainForm.StopAllPresetsButton);
		CurrentSkin.BtnMutePresets = ReadSettings(mainForm.MutePresetsButton);
		CurrentSkin.PresetsVolBar = ReadSettings(mainForm.PresetsVolumeBar);
		CurrentSkin.PresetsPanBar = ReadSettings(mainForm.PresetsPanBar);
		CurrentSkin.PopupFormCornerRadius = 10;
		// As with the preset panel, a throwaway PopupForm supplies the label layout and is
		// disposed afterwards.
		PopupForm popup = new PopupForm();
		CurrentSkin.PopupLabel1 = ReadSettings(popup.Label1);
		CurrentSkin.PopupLabel2 = ReadSettings(popup.Label2);
		CurrentSkin.PopupLabel3 = ReadSettings(popup.Label3);
		CurrentSkin.PopupLabel4 = ReadSettings(popup.Label4);
		CurrentSkin.PopupLabel5 = ReadSettings(popup.Label5);
		CurrentSkin.PopupLabel6 = ReadSettings(popup.Label6);
		popup.Dispose();
		// Copies the instance's current common styles into the skin, the reverse of the copy near
		// the end of LoadSkin.
		CurrentSkin.CommonPanelHeader = PanelHeaderStyle;
		CurrentSkin.CommonFormHeader = FormHeaderStyle;
		CurrentSkin.CommonForm = FormStyle;
		CurrentSkin.CommonFormHeaderInactiveColor = InactiveHeaderColor;
		CurrentSkin.CommonFormHeaderPadding = HeaderPadding;
		CurrentSkin.CommonBarProgressColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(1727369)).ToArgb();
		CurrentSkin.CommonBarProgressWidth = 1f;
		CurrentSkin.CommonCornerRadius = 5;
		try
		{
			// The serializer is built for the runtime type of CurrentSkin, which matches what
			// ReadSkinFile uses to read it back. The file name is the non-localized one that
			// ReadSkinFile falls back to.
			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(CurrentSkin.GetType());
			using (System.IO.StreamWriter writer = new System.IO.StreamWriter(AppPaths.SkinsPath + SkinFolder + StringDecoder.Decode(1657587632)))
			{
				serializer.Serialize(writer, CurrentSkin);
			}
		}
		catch (System.Exception ex)
		{
			// A write failure is reported in a message box only. CurrentSkin keeps the values
			// gathered above either way.
			System.Windows.Forms.MessageBox.Show(GetInstance().GetString(StringDecoder.Decode(1657565083)) + ex.Message, GetInstance().GetString(StringDecoder.Decode(1657597699)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
		}
	}

	/// <summary>
	/// The settings struct is passed by value, so the anchor conversion below changes only the
	/// local copy and never CurrentSkin. Example: stored X 50 in a 400-wide parent becomes X 350.
	/// </summary>
	internal static void ApplySettings(System.Windows.Forms.Control control, AlteTor.LblSettings settings)
	{
		if (control is System.Windows.Forms.Label)
		{
			if ((control.Anchor & System.Windows.Forms.AnchorStyles.Right) != 0)
			{
				settings.Location.X = control.Parent.Width - settings.Location.X;
			}
			if ((control.Anchor & System.Windows.Forms.AnchorStyles.Bottom) != 0)
			{
				settings.Location.Y = control.Parent.Height - settings.Location.Y;
			}
		}
		// For a form, location and size are skipped so the skin cannot move or resize the window,
		// but font and colors still apply.
		bool isForm = control is System.Windows.Forms.Form;
		if (!isForm)
		{
			control.Location = settings.Location;
		}
		if (!isForm)
		{
			control.Size = settings.Size;
		}
		// The control receives a clone, and the locally created font is disposed right away.
		System.Drawing.Font font = new System.Drawing.Font(settings.FontName, settings.FontSize, settings.FontStyle);
		control.Font = (System.Drawing.Font)font.Clone();
		font.Dispose();
		control.ForeColor = System.Drawing.Color.FromArgb(settings.ForeColor);
		control.BackColor = System.Drawing.Color.FromArgb(settings.BackColor);
	}

	/// <summary>
	/// SkipPaint is set before location, font and colors change, and RedrawSkin is called last,
	/// once every value is in place. Size is left untouched.
	/// </summary>
	internal static void ApplySettings(ActionButton button, AlteTor.BtnSettings settings)
	{
		button.SkipPaint = true;
		if ((button.Anchor & System.Windows.Forms.AnchorStyles.Right) != 0)
		{
			settings.Location.X = button.Parent.Width - settings.Location.X;
		}
		if ((button.Anchor & System.Windows.Forms.AnchorStyles.Bottom) != 0)
		{
			settings.Location.Y = button.Parent.Height - settings.Location.Y;
		}
		button.Location = settings.Location;
		System.Drawing.Font font = new System.Drawing.Font(settings.FontName, settings.FontSize, settings.FontStyle);
		button.Font = (System.Drawing.Font)font.Clone();
		font.Dispose();
		button.ForeColor = System.Drawing.Color.FromArgb(settings.ForeColor);
		button.SetTextColor(System.Drawing.Color.FromArgb(settings.ForeColorChecked));
		button.SetTextAlignment(settings.TextAllign);
		button.RedrawSkin();
	}

	/// <summary>
	/// Same pattern as the button overload: SkipPaint first, then location, shape, color and width,
	/// then RedrawSkin.
	/// </summary>
	internal static void ApplySettings(ParameterSlider bar, AlteTor.BarSettings settings)
	{
		bar.SkipPaint = true;
		bar.Location = settings.Location;
		bar.SetInverted(settings.Circle);
		bar.SetHorizontal(settings.Horizontal);
		bar.SetBarColor(System.Drawing.Color.FromArgb(settings.ProgressColor));
		bar.SetBorderWidth(settings.ProgressWidth);
		bar.RedrawSkin();
	}

	/// <summary>
	/// Applies absolute location, size and back color with no anchor conversion.
	/// </summary>
	private static void ApplySettings(System.Windows.Forms.Control control, AlteTor.PnlSettings settings)
	{
		control.Location = settings.Location;
		control.Size = settings.Size;
		control.BackColor = System.Drawing.Color.FromArgb(settings.BackColor);
	}

	/// <summary>
	/// Offsets the shared EqBar settings by index steps on the by-value copy. Example: EqBar at
	/// (20,100) with step (15,0) puts bar 3 at (65,100).
	/// </summary>
	private static void ApplyEqBarSettings(ParameterSlider bar, AlteTor.BarSettings settings, int stepX, int stepY, int index)
	{
		settings.Location.X += stepX * index;
		settings.Location.Y += stepY * index;
		ApplySettings(bar, settings);
	}

	/// <summary>
	/// Control flow: read the skin file, recover or exit on failure, check the version, load the
	/// backgrounds, apply settings to the main form and its controls, copy common styles into the
	/// instance, and refresh open forms. The main form is skinned before the playlist, which copies
	/// its font and color from the main list view.
	/// </summary>
	public void LoadSkin(AppPaths mainForm, AlteTor.PlaylistForm playlist)
	{
		try
		{
			ReadSkinFile();
		}
		catch (System.Exception readError)
		{
			// Reading the default folder can also fail. That second failure is logged, reported,
			// and ends the application, and the method returns without applying anything.
			try
			{
				mainForm.Log(StringDecoder.Decode(1657565059) + readError.Message);
				FallBackToDefaultSkin(GetInstance().GetString(StringDecoder.Decode(1657593889)));
			}
			catch (System.Exception defaultError)
			{
				mainForm.Log(StringDecoder.Decode(1657564269) + defaultError.Message);
				System.Windows.Forms.MessageBox.Show(GetInstance().GetString(StringDecoder.Decode(1657564247)), GetInstance().GetString(StringDecoder.Decode(1657597699)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
				System.Windows.Forms.Application.Exit();
				return;
			}
		}
		// A skin that loaded but carries a different version string is also replaced by the
		// default folder's skin, after a message.
		if (CurrentSkin.SkinVersion != StringDecoder.Decode(1657565093))
		{
			FallBackToDefaultSkin(GetInstance().GetString(StringDecoder.Decode(1657564227)));
		}
		// Images are loaded before any control is skinned, so GetParentBackground can already use
		// MainBackground while controls repaint.
		LoadSkinImage(ref MainBackground, StringDecoder.Decode(1657564199));
		LoadSkinImage(ref PopupBackground, StringDecoder.Decode(1657564186));
		LoadSkinImage(ref PresetBackground, StringDecoder.Decode(1657564175));
		LoadSkinImage(ref PlaylistBackground, StringDecoder.Decode(1657564160));
		ApplySettings(mainForm, CurrentSkin.MainForm);
		mainForm.BackColor = System.Drawing.Color.FromArgb(CurrentSkin.MainForm.BackColor);
		ApplySettings(mainForm.MenuButton, CurrentSkin.MenuBtn);
		ApplySettings(mainForm.EnvironmentButton, CurrentSkin.BtnEnvironment);
		ApplySettings(mainForm.EffectsButton, CurrentSkin.BtnEffects);
		ApplySettings(mainForm.MinimizeButton, CurrentSkin.MinimizeBtn);
		ApplySettings(mainForm.ExitButton, CurrentSkin.ExitBtn);
		ApplySettings(mainForm.EffectsPanel, CurrentSkin.PanelEffects);
		ApplySettings(mainForm.TimeLabel, CurrentSkin.TimeLabel);
		ApplySettings(mainForm.TotalTimeLabel, CurrentSkin.TotalTimeLabel);
		ApplySettings(mainForm.TitleLabel, CurrentSkin.TitleLabel);
		ApplySettings(mainForm.PositionLabel, CurrentSkin.PosLabel);
		ApplySettings(mainForm.PositionBar, CurrentSkin.PosBar);
		ApplySettings(mainForm.SpectrumBox, CurrentSkin.Spectrum);
		mainForm.SpectrumPainter.SetBackColor(System.Drawing.Color.FromArgb(CurrentSkin.Col0));
		mainForm.SpectrumPainter.SetBarColor(System.Drawing.Color.FromArgb(CurrentSkin.Col1));
		mainForm.SpectrumPainter.SetPeakColor(System.Drawing.Color.FromArgb(CurrentSkin.Col2));
		mainForm.SpectrumPainter.SetFrameColor(System.Drawing.Color.FromArgb(CurrentSkin.Col3));
		ApplySettings(mainForm.PlaylistButton, CurrentSkin.BtnPL);
		ApplySettings(mainForm.ShuffleButton, CurrentSkin.ShuffleCheckBox);
		ApplySettings(mainForm.RepeatCheckBox, CurrentSkin.RepeatCheckBox);
		ApplySettings(mainForm.EjectButton, CurrentSkin.BtnEject);
		ApplySettings(mainForm.PlayPauseButton, CurrentSkin.BtnPlayPause);
		ApplySettings(mainForm.StopButton, CurrentSkin.BtnStop);
		ApplySettings(mainForm.PrevButton, CurrentSkin.BtnPrev);
		ApplySettings(mainForm.NextButton, CurrentSkin.BtnNext);
		ApplySettings(mainForm.MuteButton, CurrentSkin.MuteBtn);
		ApplySettings(mainForm.VolumeBar, CurrentSkin.VolBar);
		ApplySettings(mainForm.PanBar, CurrentSkin.PanBar);
		ApplySettings(mainForm.EqCheckBox, CurrentSkin.EqCheckBox);
		// All ten bars share one BarSettings value and differ only by their index times the stored
		// step.
		ApplyEqBarSettings(mainForm.EqBar0, CurrentSkin.EqBar, CurrentSkin.EqBarStepX, CurrentSkin.EqBarStepY, 0);
		ApplyEqBarSettings(mainForm.EqBar1, CurrentSkin.EqBar, CurrentSkin.EqBarStepX, CurrentSkin.EqBarStepY, 1);
		ApplyEqBarSettings(mainForm.EqBar2, CurrentSkin.EqBar, CurrentSkin.EqBarStepX, CurrentSkin.EqBarStepY, 2);
		ApplyEqBarSettings(mainForm.EqBar3, CurrentSkin.EqBar, CurrentSkin.EqBarStepX, CurrentSkin.EqBarStepY, 3);
		ApplyEqBarSettings(mainForm.EqBar4, CurrentSkin.EqBar, CurrentSkin.EqBarStepX, CurrentSkin.EqBarStepY, 4);
		ApplyEqBarSettings(mainForm.EqBar5, CurrentSkin.EqBar, CurrentSkin.EqBarStepX, CurrentSkin.EqBarStepY, 5);
		ApplyEqBarSettings(mainForm.EqBar6, CurrentSkin.EqBar, CurrentSkin.EqBarStepX, CurrentSkin.EqBarStepY, 6);
		ApplyEqBarSettings(mainForm.EqBar7, CurrentSkin.EqBar, CurrentSkin.EqBarStepX, CurrentSkin.EqBarStepY, 7);
		ApplyEqBarSettings(mainForm.EqBar8, CurrentSkin.EqBar, CurrentSkin.EqBarStepX, CurrentSkin.EqBarStepY, 8);
		ApplyEqBarSettings(mainForm.EqBar9, CurrentSkin.EqBar, CurrentSkin.EqBarStepX, CurrentSkin.EqBarStepY, 9);
		ApplySettings(mainForm.EqPresetsButton, CurrentSkin.BtnEQPresets);
		ApplySettings(mainForm.PrevEqPresetButton, CurrentSkin.BtnPrevEQPreset);
		ApplySettings(mainForm.NextEqPresetButton, CurrentSkin.BtnNextEQPreset);
		ApplySettings(mainForm.OpenImageButton, CurrentSkin.BtnOpenImage);
		ApplySettings(mainForm.PrevImageButton, CurrentSkin.BtnPrevImage);
		ApplySettings(mainForm.NextImageButton, CurrentSkin.BtnNextImage);
		ApplySettings(mainForm.EchoCheckBox, CurrentSkin.EchoCheckBox);
		ApplySettings(mainForm.EchoBar, CurrentSkin.EchoBar);
		ApplySettings(mainForm.ReverbCheckBox, CurrentSkin.ReverbCheckBox);
		ApplySettings(mainForm.ReverbBar, CurrentSkin.ReverbBar);
		ApplySettings(mainForm.OptionsButton, CurrentSkin.BtnOptions);
		ApplySettings(mainForm.SchedulerButton, CurrentSkin.BtnScheduler);
		ApplySettings(mainForm.RecordButton, CurrentSkin.BtnRec);
		ApplySettings(mainForm.SystemVolumeBar, CurrentSkin.SystemVolumeBar);
		ApplySettings(mainForm.MaxOpacityButton, CurrentSkin.BtnMaxOpacity);
		ApplySettings(mainForm.PrevOpacityButton, CurrentSkin.BtnPrevOpacity);
		ApplySettings(mainForm.NextOpacityButton, CurrentSkin.BtnNextOpacity);
		ApplySettings(mainForm.ScheduledLabel, CurrentSkin.ScheduledLabel);
		ApplySettings(mainForm.TimerCheckBox, CurrentSkin.TimerCheckBox);
		ApplySettings(mainForm.PowerCheckBox, CurrentSkin.PowerCheckBox);
		ApplySettings(mainForm.TimerLabel, CurrentSkin.TimerLabel);
		ApplySettings(mainForm.TimerBar, CurrentSkin.TimerBar);
		ApplySettings(mainForm.AboutButton, CurrentSkin.BtnAbout);
		ApplySettings(mainForm.MainListView, CurrentSkin.CommonListView);
		// Must follow the main list view's ApplySettings, since the playlist view copies that
		// control's font and background color.
		playlist.PlaylistView.Font = mainForm.MainListView.Font;
		playlist.PlaylistView.BackColor = mainForm.MainListView.BackColor;
		playlist.PlaylistView.SetMarkerColor(System.Drawing.Color.FromArgb(CurrentSkin.PLLineColor));
		ApplySettings(mainForm.PresetsPanel, CurrentSkin.PresetsPanel);
		ApplySettings(mainForm.NewThemeButton, CurrentSkin.BtnNewTheme);
		ApplySettings(mainForm.StopThemeButton, CurrentSkin.BtnStopTheme);
		ApplySettings(mainForm.ImportThemeButton, CurrentSkin.BtnImportTheme);
		ApplySettings(mainForm.SaveThemeButton, CurrentSkin.BtnSaveTheme);
		ApplySettings(mainForm.EnvironmentMenuButton, CurrentSkin.BtnMenuEnvironment);
		// The order matters: SaveTheme takes StopTheme's position before StopTheme is moved onto
		// NewTheme's position.
		if (ViewMode == 0)
		{
			mainForm.SaveThemeButton.Location = mainForm.StopThemeButton.Location;
			mainForm.StopThemeButton.Location = mainForm.NewThemeButton.Location;
		}
		ApplySettings(mainForm.NewPresetButton, CurrentSkin.BtnNewPreset);
		ApplySettings(mainForm.EditPresetButton, CurrentSkin.BtnEditPreset);
		ApplySettings(mainForm.DeletePresetButton, CurrentSkin.BtnDeletePreset);
		ApplySettings(mainForm.StopAllPresetsButton, CurrentSkin.BtnStopAllPresets);
		ApplySettings(mainForm.MutePresetsButton, CurrentSkin.BtnMutePresets);
		ApplySettings(mainForm.PresetsVolumeBar, CurrentSkin.PresetsVolBar);
		ApplySettings(mainForm.PresetsPanBar, CurrentSkin.PresetsPanBar);
		// In mode 0 the mode button is shown. Its caption depends on whether a given file exists
		// in the skin folder, and it uses the common button style.
		if (ViewMode == 0)
		{
			if (System.IO.File.Exists(AppPaths.SkinsPath + SkinFolder + StringDecoder.Decode(1657564393)))
			{
				mainForm.ModeButton.Caption = StringDecoder.Decode(1657564361);
			}
			else
			{
				mainForm.ModeButton.Caption = StringDecoder.Decode(1657596573);
			}
			ApplySettings(mainForm.ModeButton, CurrentSkin.CommonButton);
			mainForm.ModeButton.Left = mainForm.NewPresetButton.Left;
			// Vertically centers the mode button on StopAllPresets with integer division. Example:
			// Top 200, height 30 and mode height 20 give 200 + 15 - 10 = 205.
			mainForm.ModeButton.Top = mainForm.StopAllPresetsButton.Top + mainForm.StopAllPresetsButton.Height / 2 - mainForm.ModeButton.Height / 2;
			mainForm.ModeButton.Visible = true;
		}
		else
		{
			mainForm.ModeButton.Visible = false;
		}
		// Other forms read these instance styles, so they are copied from the skin before
		// ApplySkinLayout and the refresh of open forms below.
		PanelHeaderStyle = CurrentSkin.CommonPanelHeader;
		FormHeaderStyle = CurrentSkin.CommonFormHeader;
		FormStyle = CurrentSkin.CommonForm;
		InactiveHeaderColor = CurrentSkin.CommonFormHeaderInactiveColor;
		HeaderPadding = CurrentSkin.CommonFormHeaderPadding;
		mainForm.ApplySkinLayout();
		int formIndex = 0;
		// OpenForms is re-counted on every pass. Index handling lets a form that throws during
		// refresh be skipped while the loop goes on.
		while (formIndex < System.Windows.Forms.Application.OpenForms.Count)
		{
			try
			{
				BorderlessForm form = System.Windows.Forms.Application.OpenForms[formIndex] as BorderlessForm;
				// Incremented before any call that could throw, so the catch's continue moves on
				// to the next form instead of retrying the same one forever.
				formIndex++;
				if (form == null)
				{
					continue;
				}
				form.RefreshTheme();
				ThemedBaseForm themedForm;
				// A ThemedBaseForm gets ApplyTheme and skips the EqPresetForm check. Other forms
				// are tested for EqPresetForm, whose preview is redrawn.
				if ((themedForm = form as ThemedBaseForm) != null)
				{
					themedForm.ApplyTheme();
					continue;
				}
				EqPresetForm presetForm = form as EqPresetForm;
				if (presetForm != null)
				{
					presetForm.DrawPreview(null, null);
				}
				continue;
			}
			catch
			{
				continue;
			}
		}
		playlist.LoadLogo();
	}

	/// <summary>
	/// Shows the message, resets SkinFolder to its initial value and reads that folder's skin.
	/// Exceptions from the read are not caught here and pass to the caller.
	/// </summary>
	private void FallBackToDefaultSkin(string message)
	{
		System.Windows.Forms.MessageBox.Show(message, GetInstance().GetString(StringDecoder.Decode(1657597699)), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
		SkinFolder = StringDecoder.Decode(1657593917);
		ReadSkinFile();
	}

	/// <summary>
	/// A culture-specific skin file is preferred, and the generic file written by SaveDefaultSkin
	/// is used otherwise. FileMode.Open throws when the chosen file is missing, which LoadSkin
	/// treats as a read failure.
	/// </summary>
	private void ReadSkinFile()
	{
		string skinFilePath = ((!System.IO.File.Exists(AppPaths.SkinsPath + SkinFolder + StringDecoder.Decode(1657564341) + GetUiCultureName() + StringDecoder.Decode(1657564328))) ? (AppPaths.SkinsPath + SkinFolder + StringDecoder.Decode(1657587632)) : (AppPaths.SkinsPath + SkinFolder + StringDecoder.Decode(1657564341) + GetUiCultureName() + StringDecoder.Decode(1657564328)));
		System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(CurrentSkin.GetType());
		using (System.IO.FileStream fileStream = new System.IO.FileStream(skinFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
		{
			// CurrentSkin is replaced only after Deserialize returns. If it throws, the previous
			// skin object stays in place.
			CurrentSkin = (AlteTor.Skin1)xmlSerializer.Deserialize(fileStream);
		}
	}

	/// <summary>
	/// Builds a background bitmap for control from whatever image its parent paints, so a control
	/// can draw over what lies behind it. It returns null when the parent has no usable image, and
	/// the caller owns the result.
	/// </summary>
	internal System.Drawing.Image GetParentBackground(System.Windows.Forms.Control control)
	{
		System.Drawing.Image image = null;
		System.Drawing.Image background = null;
		// The first matching test wins, so a parent that matches more than one of these types
		// takes the earliest branch.
		if (control.Parent is CaptionPanel)
		{
			image = (control.Parent as CaptionPanel).renderedImage;
		}
		else if (control.Parent is AppPaths)
		{
			image = MainBackground;
		}
		else if (control.Parent is BorderlessForm)
		{
			image = (control.Parent as BorderlessForm).Background;
		}
		else if (control.Parent is SoundPresetPanel)
		{
			image = (control.Parent as SoundPresetPanel).PanelBackground;
		}
		else if (control.Parent is System.Windows.Forms.FlowLayoutPanel)
		{
			// Flow layout panels have no image, so a control-sized bitmap filled with the panel's
			// back color is returned at once.
			image = new System.Drawing.Bitmap(control.Width, control.Height);
			using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(image))
			{
				graphics.Clear((control.Parent as System.Windows.Forms.FlowLayoutPanel).BackColor);
			}
			return image;
		}
		if (image != null)
		{
			background = new System.Drawing.Bitmap(control.Width, control.Height);
			using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(background))
			{
				// Ordinary parent images are cropped to the control's bounds. The cover image is
				// drawn whole from its top-left corner instead.
				if (image != CurrentCover)
				{
					// This overload copies the rectangle control.Bounds from the parent image to
					// the origin. Example: a control at (10,20) of size 50x30 gets the parent's
					// pixels from (10,20) to (60,50).
					graphics.DrawImage(image, 0, 0, control.Bounds, System.Drawing.GraphicsUnit.Pixel);
				}
				else
				{
					graphics.DrawImageUnscaled(image, 0, 0);
				}
			}
		}
		return background;
	}
}
