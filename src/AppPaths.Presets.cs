using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The main window's preset panels and controls, the preset selector and editor, and packages.
/// </summary>
public partial class AppPaths
{
	/// <summary>
	/// Folder of the saved programs (*.prg), with a trailing separator.
	/// </summary>
	internal string ProgramsPath;
	internal SaveFileDialog PackageSaveDialog;
	internal OpenFileDialog PackageOpenDialog;
	private PresetSelectorForm presetSelector;
	private SoundPresetPanel selectedPresetPanel;
	private long lastPresetPanelId;

	private void InitializePresets()
	{
		this.ProgramsPath = DataFolder + "Programs" + Path.DirectorySeparatorChar;
		this.EnsureFolder(this.ProgramsPath);
		this.PackageSaveDialog = new SaveFileDialog();
		this.PackageOpenDialog = new OpenFileDialog();
		this.NewPresetButton.Click += this.NewPresetButton_Click;
		this.EditPresetButton.Click += this.EditPresetButton_Click;
		this.DeletePresetButton.Click += this.DeletePresetButton_Click;
		this.StopAllPresetsButton.Click += this.StopAllPresetsButton_Click;
		this.MutePresetsButton.AddCheckedChanged(this.ApplyPresetsMute);
		this.PresetsVolumeBar.AddValueChanged(this.PresetsLevel_Changed);
		this.PresetsPanBar.AddValueChanged(this.PresetsLevel_Changed);
		this.PresetsLevel_Changed(null, null);
	}

	/// <summary>
	/// Opens the preset selector, or brings the open one forward. Its mute box sets MutePresetsButton
	/// from code, so the panels follow it after each of its mute changes and when it closes.
	/// </summary>
	private void NewPresetButton_Click(object sender, EventArgs e)
	{
		if (this.presetSelector == null || this.presetSelector.IsDisposed)
		{
			this.presetSelector = new PresetSelectorForm();
			this.presetSelector.Options = this;
			this.presetSelector.Load += this.ApplyPresetsMute;
			this.presetSelector.muteCheckBox.CheckedChanged += this.ApplyPresetsMute;
			this.presetSelector.FormClosed += this.ApplyPresetsMute;
			this.presetSelector.Show(this);
		}
		this.presetSelector.Activate();
	}

	/// <summary>
	/// Opens the selected panel's preset in the editor; the panel takes the names it was saved as and
	/// plays them again if it was playing.
	/// </summary>
	private void EditPresetButton_Click(object sender, EventArgs e)
	{
		SoundPresetPanel panel = this.selectedPresetPanel;
		if (panel != null)
		{
			string group = panel.GetGroup();
			string folder = panel.GetFolder();
			string file = panel.GetFile();
			this.EditPreset(ref group, ref folder, ref file);
			panel.SetFolder(folder);
			panel.SetFile(file);
			if (panel.PlayButton.IsChecked())
			{
				panel.OnPlayClick(null, null);
			}
		}
	}

	private void DeletePresetButton_Click(object sender, EventArgs e)
	{
		if (this.selectedPresetPanel != null)
		{
			this.RemovePresetPanel(this.selectedPresetPanel);
			this.LayoutPresetPanels();
		}
	}

	private void StopAllPresetsButton_Click(object sender, EventArgs e)
	{
		foreach (SoundPresetPanel panel in this.PresetsPanel.Controls)
		{
			panel.PlayButton.SetChecked(false);
			panel.OnPlayClick(null, null);
		}
	}

	private void ApplyPresetsMute(object sender, EventArgs e)
	{
		foreach (SoundPresetPanel panel in this.PresetsPanel.Controls)
		{
			panel.ApplyLevel();
		}
	}

	/// <summary>
	/// The presets' volume and pan are the sound queue's overall level and pan.
	/// </summary>
	private void PresetsLevel_Changed(object sender, EventArgs e)
	{
		AudioServices.RecordQueue.SetPrimaryLevel((int)Math.Round(this.PresetsVolumeBar.GetValue()));
		AudioServices.RecordQueue.SetSecondaryLevel((int)Math.Round(this.PresetsPanBar.GetValue()));
	}

	/// <summary>
	/// Adds a panel for the preset to PresetsPanel, with an id of its own, and selects it.
	/// </summary>
	internal SoundPresetPanel AddPresetPanel(string group, string folder, string file, double vol, double pan)
	{
		SoundPresetPanel panel = new SoundPresetPanel(this, group, folder, file, ++this.lastPresetPanelId, vol, pan);
		panel.Enter += delegate { this.selectedPresetPanel = panel; };
		panel.MouseDown += delegate { this.selectedPresetPanel = panel; };
		this.PresetsPanel.Controls.Add(panel);
		this.selectedPresetPanel = panel;
		return panel;
	}

	/// <summary>
	/// Takes the panel out of PresetsPanel; disposing it stops its sounds.
	/// </summary>
	internal void RemovePresetPanel(SoundPresetPanel panel)
	{
		this.PresetsPanel.Controls.Remove(panel);
		if (this.selectedPresetPanel == panel)
		{
			this.selectedPresetPanel = null;
		}
		panel.Dispose();
	}

	/// <summary>
	/// After panels are added or removed: lays them out and shows the selected one.
	/// </summary>
	internal void LayoutPresetPanels()
	{
		this.PresetsPanel.PerformLayout();
		if (this.selectedPresetPanel != null)
		{
			this.PresetsPanel.ScrollControlIntoView(this.selectedPresetPanel);
		}
	}

	/// <summary>
	/// Opens the preset editor on group and folder; an empty file starts a new preset. The names the
	/// preset was saved under come back through the references.
	/// </summary>
	internal void EditPreset(ref string group, ref string folder, ref string file)
	{
		PresetEditor editor = new PresetEditor();
		editor.Options = this;
		editor.SetPresetName(group);
		editor.SetFolderName(folder);
		editor.SetEditName(file);
		editor.ShowDialog(this);
		group = editor.GetPresetName();
		folder = editor.GetFolderName();
		file = editor.GetEditName();
		editor.Dispose();
	}

	internal void EnsureFolder(string dir)
	{
		Directory.CreateDirectory(dir);
	}

	/// <summary>
	/// Unpacks a package of format version expectedVersion into the preset root and shows the selector's
	/// group again. Errors are shown; ReadFormatVersion shows its own.
	/// </summary>
	internal void OpenPackage(string file, int expectedVersion)
	{
		int version = AlteTor.MyPacker.ReadFormatVersion(file);
		string error = string.Empty;
		if (version == expectedVersion)
		{
			error = AlteTor.MyPacker.Unpack(file, DataRoot);
		}
		else if (version != 0)
		{
			error = AppContext.GetInstance().GetString(StringDecoder.Decode(1657587573)) + Environment.NewLine + file;
		}
		if (!string.IsNullOrEmpty(error))
		{
			MessageBox.Show(this, error, AppContext.GetInstance().GetString(StringDecoder.Decode(1657597699)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		if (this.presetSelector != null && !this.presetSelector.IsDisposed)
		{
			this.presetSelector.RefreshGroups();
		}
	}
}
