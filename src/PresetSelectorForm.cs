/*
 * Lets the user browse, preview, organise and export preset files kept in a three-level tree under
 * AppPaths.DataRoot: group directories appear as checkable buttons, their subfolders as a list
 * showing a count of .prs files, and the presets of the selected folder as a second list. Picking
 * a group fills the folder list, picking a folder fills the file list, and picking exactly one
 * file builds a preview panel. The groupName, folderName and fileName fields carry the current
 * selection between handlers, and RefreshGroups rebuilds the lists and reselects from them after
 * every change on disk. Renames and deletions are passed to UpdatePresetReferences, which rewrites
 * the saved .prg programs and the panels held by Options. The chosen group, folder, preview and
 * mute flags and the preview volume and pan are kept in AudioServices.Settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security.Permissions;
using System.Windows.Forms;
using AlteTor;

public sealed class PresetSelectorForm : BorderlessForm
{
	/// <summary>
	/// The preview panel for the single selected preset, hosted in playerPanel; null when no
	/// preview exists. ReleasePlayer disposes it before a new one is built, so there is at most one
	/// at a time.
	/// </summary>
	internal SoundPresetPanel Player;

	/// <summary>
	/// Set while OnDeletePresetClick removes list items one by one, so the selection-change events
	/// this raises do not build a preview for a preset that is being deleted.
	/// </summary>
	private bool isDeleting;

	private IContainer components;

	private FlowLayoutPanel groupFlowPanel;

	private CustomListView folderListView;

	private CaptionPanel fileListPanel;

	private CaptionPanel groupButtonPanel;

	private CaptionPanel folderListPanel;

	private ActionButton deleteFolderButton;

	private ActionButton renameFolderButton;

	private ActionButton addFolderButton;

	private ActionButton deletePresetButton;

	private ActionButton editPresetButton;

	private ActionButton newPresetButton;

	private ActionButton insertPresetButton;

	private CaptionPanel playerPanel;

	private CheckBox previewCheckBox;

	private ActionButton renamePresetButton;

	internal CheckBox muteCheckBox;

	private CustomListView fileListView;

	private ActionButton openFileButton;

	private ActionButton exportButton;

	private ActionButton helpButton;

	private AppContext appContext = AppContext.GetInstance();

	/// <summary>
	/// Current group, folder and file. They are passed by ref to Options.EditPreset, and
	/// RefreshGroups reselects whatever they hold afterwards.
	/// </summary>
	private string groupName = string.Empty;

	private string fileName = string.Empty;

	private string folderName = string.Empty;

	/// <summary>
	/// Adds one bit to the extended window style on top of what BorderlessForm already sets.
	/// </summary>
	protected override CreateParams CreateParams
	{
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		get
		{
			CreateParams createParams = base.CreateParams;
			createParams.ExStyle |= 128;
			return createParams;
		}
	}

	public PresetSelectorForm()
	{
		InitializeComponent();
	}

	internal string GetGroupName()
	{
		return groupName;
	}

	internal string GetFileName()
	{
		return fileName;
	}

	internal string GetFolderName()
	{
		return folderName;
	}

	private void OnFormLoad(object sender, EventArgs e)
	{
		// Below view mode 2 the open, export and help buttons are hidden, and the group panels are
		// made taller to fill the space they leave.
		if (AppContext.ViewMode < 2)
		{
			openFileButton.Visible = false;
			exportButton.Visible = false;
			helpButton.Visible = false;
			groupButtonPanel.Height = 455;
			groupFlowPanel.Height = 421;
		}
		previewCheckBox.Checked = AudioServices.Settings.PresetSelectorPreview;
		muteCheckBox.Checked = AudioServices.Settings.PresetSelectorMute;
		// Pushes the restored mute state onto Options.MutePresetsButton; setting Checked alone
		// does not fire the handler when the value stays the same.
		OnMuteChanged(null, null);
		// Drops DataRoot's last character, the separator that lets DataRoot + name form a path
		// elsewhere, so the directory can be checked and created.
		string rootPath = AppPaths.DataRoot.Substring(0, AppPaths.DataRoot.Length - 1);
		if (!Directory.Exists(rootPath))
		{
			Directory.CreateDirectory(rootPath);
		}
		string[] groupDirectories = Directory.GetDirectories(rootPath);
		string name;
		// When the saved group no longer exists on disk, the first group button is selected
		// instead. Otherwise the button whose text matches the saved name, ignoring case, is
		// selected.
		bool selectFirst = true;
		if (Directory.Exists(AppPaths.DataRoot + AudioServices.Settings.PresetSelectorGroup))
		{
			selectFirst = false;
		}
		foreach (string directory in groupDirectories)
		{
			name = Path.GetFileName(directory);
			ActionButton groupButton = new ActionButton
			{
				Text = name
			};
			groupButton.SetFlat(true);
			groupButton.Name = "Grp_" + name.Replace("Tornebex", string.Empty);
			groupButton.SetSkinName("uiLstGroup");
			groupButton.SetCheckable(true);
			groupButton.SetChecked(false);
			Font font = new Font(appContext.CurrentSkin.GroupButton.FontName, appContext.CurrentSkin.GroupButton.FontSize, appContext.CurrentSkin.GroupButton.FontStyle);
			groupButton.Font = font;
			groupButton.ForeColor = Color.FromArgb(appContext.CurrentSkin.GroupButton.ForeColor);
			groupButton.SetTextColor(Color.FromArgb(appContext.CurrentSkin.GroupButton.ForeColorChecked));
			groupButton.SetTextAlignment(appContext.CurrentSkin.GroupButton.TextAllign);
			groupButton.SetPadding(3);
			groupButton.AddCheckedChanged(new EventHandler(OnGroupButtonClick));
			groupFlowPanel.Controls.Add(groupButton);
			groupFlowPanel.SetFlowBreak(groupButton, value: true);
			// Selection goes through OnGroupButtonClick, which fills the folder list, so a group
			// is already showing before UpdateButtons runs.
			if (selectFirst || string.Compare(AudioServices.Settings.PresetSelectorGroup, name, ignoreCase: true, AppContext.GetInstance().NumberCulture) == 0)
			{
				OnGroupButtonClick(groupButton, e);
				selectFirst = false;
			}
		}
		UpdateButtons();
	}

	/// <summary>
	/// Checks the clicked button and unchecks all others, then rebuilds the folder list for that
	/// group. A null sender, used by RefreshGroups, means "reload the group that is already
	/// checked"; if none is checked it returns without touching the lists.
	/// </summary>
	private void OnGroupButtonClick(object sender, EventArgs e)
	{
		foreach (ActionButton control in groupFlowPanel.Controls)
		{
			if (sender != null)
			{
				control.SetChecked(sender == control);
				if (control.IsChecked())
				{
					groupFlowPanel.ScrollControlIntoView(control);
				}
			}
			else if (control.IsChecked())
			{
				sender = control;
			}
		}
		if (sender == null)
		{
			return;
		}
		// Selections are cleared before the items so both lists start empty. The file list stays
		// empty until a folder is selected again.
		folderListView.SelectedIndices.Clear();
		folderListView.Items.Clear();
		fileListView.SelectedIndices.Clear();
		fileListView.Items.Clear();
		groupName = (sender as ActionButton).Text;
		string[] directories = Directory.GetDirectories(AppPaths.DataRoot + groupName);
		foreach (string path in directories)
		{
			string folder = Path.GetFileName(path);
			// Folders whose name starts with "Tornebex" are kept out of the folder list.
			if (!folder.StartsWith("Tornebex"))
			{
				ListViewItem listViewItem = new ListViewItem(folder);
				string[] presetFiles = Directory.GetFiles(AppPaths.DataRoot + groupName + "\\" + folder, "*.prs");
				// The second column holds the number of .prs files in the folder, formatted with
				// the app's number culture.
				listViewItem.SubItems.Add(presetFiles.Length.ToString(AppContext.GetInstance().NumberCulture.NumberFormat));
				listViewItem = folderListView.Items.Add(listViewItem);
				// Setting Selected raises SelectedIndexChanged, so the folder saved in settings is
				// reopened and its files are listed by OnFolderSelectionChanged.
				if (string.Compare(AudioServices.Settings.PresetSelectorFolder, folder, ignoreCase: true, AppContext.GetInstance().NumberCulture) == 0)
				{
					listViewItem.Selected = true;
				}
			}
		}
	}

	/// <summary>
	/// Every button depends on a selected folder. Rename and edit need exactly one preset, while
	/// delete, export and insert need at least one. Example: with a folder and three presets
	/// selected, rename and edit are disabled and delete, export and insert are enabled. Add folder
	/// needs only one group button to exist.
	/// </summary>
	private void UpdateButtons()
	{
		addFolderButton.Enabled = groupFlowPanel.Controls.Count > 0;
		renameFolderButton.Enabled = folderListView.SelectedItems.Count > 0;
		deleteFolderButton.Enabled = renameFolderButton.Enabled;
		newPresetButton.Enabled = renameFolderButton.Enabled;
		renamePresetButton.Enabled = renameFolderButton.Enabled && fileListView.SelectedItems.Count == 1;
		editPresetButton.Enabled = renamePresetButton.Enabled;
		deletePresetButton.Enabled = renameFolderButton.Enabled && fileListView.SelectedItems.Count > 0;
		exportButton.Enabled = deletePresetButton.Enabled;
		insertPresetButton.Enabled = deletePresetButton.Enabled;
	}

	/// <summary>
	/// Lists the .prs files of the selected folder without their extension, and saves the folder to
	/// settings at once. With no selection, folderName becomes the literal {None}, which
	/// OnFormClosed then stores as the selector folder.
	/// </summary>
	private void OnFolderSelectionChanged(object sender, EventArgs e)
	{
		fileListView.SelectedIndices.Clear();
		fileListView.Items.Clear();
		if (folderListView.SelectedItems.Count > 0)
		{
			folderName = folderListView.SelectedItems[0].Text;
			AudioServices.Settings.PresetSelectorFolder = folderName;
			string[] files = Directory.GetFiles(AppPaths.DataRoot + groupName + "\\" + folderListView.SelectedItems[0].Text, "*.prs");
			foreach (string path in files)
			{
				fileListView.Items.Add(Path.GetFileNameWithoutExtension(path));
			}
		}
		else
		{
			folderName = "{None}";
		}
		UpdateButtons();
	}

	/// <summary>
	/// True only when a folder is selected and at least one preset is selected.
	/// </summary>
	private bool HasSelection()
	{
		if (folderListView.SelectedIndices.Count > 0)
		{
			return fileListView.SelectedIndices.Count > 0;
		}
		return false;
	}

	private void OnFileDoubleClick(object sender, MouseEventArgs e)
	{
		// A double-click inserts only when the insert button is visible; its enabled state is not
		// checked here, but OnInsertPresetClick checks the selection itself.
		if (insertPresetButton.Visible)
		{
			OnInsertPresetClick(sender, e);
		}
	}

	/// <summary>
	/// Clears the selection, then selects the first item whose text matches, ignoring case. If
	/// nothing matches, the list is left with no selection. Selecting raises SelectedIndexChanged
	/// like a user click would.
	/// </summary>
	private static void SelectItemByText(ListView listView, string text)
	{
		listView.SelectedIndices.Clear();
		for (int i = 0; i < listView.Items.Count; i++)
		{
			if (string.Compare(listView.Items[i].Text, text, ignoreCase: true, AppContext.GetInstance().NumberCulture) == 0)
			{
				listView.SelectedIndices.Add(i);
				break;
			}
		}
	}

	/// <summary>
	/// The folder must be reselected before the file, because selecting the folder is what fills
	/// the file list. This overrides the folder from settings that OnGroupButtonClick selected.
	/// </summary>
	internal void RefreshGroups()
	{
		OnGroupButtonClick(null, new EventArgs());
		SelectItemByText(folderListView, folderName);
		SelectItemByText(fileListView, fileName);
	}

	private void OnDeletePresetClick(object sender, EventArgs e)
	{
		if (!HasSelection())
		{
			return;
		}
		if (MessageBox.Show(Options, AppContext.GetInstance().GetString("Dl_Preset_Delete_p1"), AppContext.GetInstance().GetString("Dl_Preset_Delete_p2"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
		{
			try
			{
				isDeleting = true;
				folderName = folderListView.SelectedItems[0].Text;
				// Each pass deletes the first selected preset and removes its item, which shrinks
				// SelectedItems, until none are left.
				while (fileListView.SelectedItems.Count > 0)
				{
					fileName = fileListView.SelectedItems[0].Text;
					File.Delete(AppPaths.DataRoot + groupName + "\\" + folderName + "\\" + fileName + ".prs");
					fileListView.SelectedItems[0].Remove();
				}
				// All-empty arguments rename nothing; the call only drops program records and
				// panels whose preset file is now gone.
				UpdatePresetReferences(string.Empty, string.Empty, string.Empty, string.Empty);
			}
			catch (Exception)
			{
				MessageBox.Show(Options, AppContext.GetInstance().GetString("Desc_Preset_FileDelete"), AppContext.GetInstance().GetString("Desc_Preset_NG"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			isDeleting = false;
			// fileName is cleared so the refresh does not try to reselect a deleted preset.
			fileName = string.Empty;
			RefreshGroups();
		}
		Activate();
	}

	/// <summary>
	/// Rewrites every saved program so it follows the rename of a folder in the open group or of a
	/// preset in the open folder, and drops records whose preset file no longer exists. Empty old
	/// names mean "rename nothing", so a call with four empty strings only prunes records pointing
	/// at deleted presets.
	/// </summary>
	private void UpdatePresetReferences(string oldFolder, string newFolder, string oldFile, string newFile)
	{
		// Each .prg file is copied record by record into this temporary file, which then replaces
		// the original.
		string tempFileName = Path.GetTempFileName();
		string[] record = new string[6];
		ProgressOverlayForm progress = new ProgressOverlayForm();
		string[] files = Directory.GetFiles(Options.ProgramsPath, "*.prg");
		progress.SetMaximum(files.GetLength(0));
		progress.SetValue(0L);
		progress.Text = AppContext.GetInstance().GetString("Msg_BatchUpdate_p2");
		progress.Show(Options);
		// The form stays disabled while programs are rewritten and is enabled again after the
		// loop, with the progress window on top.
		Enabled = false;
		progress.Refresh();
		for (int i = 0; i < files.Length; i++)
		{
			string path = files[i];
			try
			{
				progress.SetValue(progress.GetValue() + 1);
				if (File.Exists(tempFileName))
				{
					File.Delete(tempFileName);
				}
				using (StreamWriter streamWriter = new StreamWriter(tempFileName))
				{
					using (StreamReader streamReader = new StreamReader(path))
					{
						while (!streamReader.EndOfStream)
						{
							// A record is six lines. The first three are the group, folder and
							// preset name that make up the path DataRoot\group\folder\preset.prs.
							for (int line = 0; line < 6; line++)
							{
								record[line] = streamReader.ReadLine();
							}
							// Names are compared case-insensitively with the app culture, matching
							// how folder and file names are matched elsewhere in this form. A folder
							// is renamed only in the open group, a preset only in the open folder.
							if (!string.IsNullOrEmpty(oldFolder) && string.Compare(oldFolder, record[1], ignoreCase: true, AppContext.GetInstance().NumberCulture) == 0 && string.Compare(groupName, record[0], ignoreCase: true, AppContext.GetInstance().NumberCulture) == 0)
							{
								record[1] = newFolder;
							}
							if (!string.IsNullOrEmpty(oldFile) && string.Compare(oldFile, record[2], ignoreCase: true, AppContext.GetInstance().NumberCulture) == 0 && string.Compare(groupName, record[0], ignoreCase: true, AppContext.GetInstance().NumberCulture) == 0 && string.Compare(folderName, record[1], ignoreCase: true, AppContext.GetInstance().NumberCulture) == 0)
							{
								record[2] = newFile;
							}
							// Callers move the file or directory before calling here. The
							// existence check then sees the new path, and records pointing at
							// deleted presets are left out.
							if (File.Exists(AppPaths.DataRoot + record[0] + "\\" + record[1] + "\\" + record[2] + ".prs"))
							{
								for (int line = 0; line < 6; line++)
								{
									streamWriter.WriteLine(record[line]);
								}
							}
						}
					}
				}
				// The original is replaced only after its temporary copy has been fully written
				// and closed by the using blocks.
				File.Delete(path);
				File.Move(tempFileName, path);
				Application.DoEvents();
			}
			catch
			{
			}
		}
		Enabled = true;
		progress.allowClose = true;
		progress.Close();
		Activate();
		// Applies the same renames and pruning to the panels in Options.PresetsPanel.
		int panelIndex = 0;
		while (panelIndex < Options.PresetsPanel.Controls.Count)
		{
			SoundPresetPanel panel = Options.PresetsPanel.Controls[panelIndex] as SoundPresetPanel;
			if (!string.IsNullOrEmpty(oldFolder) && string.Compare(oldFolder, panel.GetFolder(), ignoreCase: true, AppContext.GetInstance().NumberCulture) == 0 && string.Compare(groupName, panel.GetGroup(), ignoreCase: true, AppContext.GetInstance().NumberCulture) == 0)
			{
				panel.SetFolder(newFolder);
			}
			if (!string.IsNullOrEmpty(oldFile) && string.Compare(oldFile, panel.GetFile(), ignoreCase: true, AppContext.GetInstance().NumberCulture) == 0 && string.Compare(groupName, panel.GetGroup(), ignoreCase: true, AppContext.GetInstance().NumberCulture) == 0 && string.Compare(folderName, panel.GetFolder(), ignoreCase: true, AppContext.GetInstance().NumberCulture) == 0)
			{
				panel.SetFile(newFile);
			}
			// The index advances only when a panel is kept, because removing one shifts the next
			// into its slot. Example: with panels A, B and C where B's file is missing, B is
			// removed at index 1 and C, now at index 1, is checked next.
			if (!File.Exists(AppPaths.DataRoot + panel.GetGroup() + "\\" + panel.GetFolder() + "\\" + panel.GetFile() + ".prs"))
			{
				Options.RemovePresetPanel(panel);
				Options.LayoutPresetPanels();
			}
			else
			{
				panelIndex++;
			}
		}
	}

	private void OnEditPresetClick(object sender, EventArgs e)
	{
		if (HasSelection() && fileListView.SelectedItems.Count == 1)
		{
			folderName = folderListView.SelectedItems[0].Text;
			fileName = fileListView.SelectedItems[0].Text;
			// The editor may change these values, and RefreshGroups then reselects the preset it
			// leaves them pointing at.
			Options.EditPreset(ref groupName, ref folderName, ref fileName);
			RefreshGroups();
		}
	}

	private void OnNewPresetClick(object sender, EventArgs e)
	{
		if (folderListView.SelectedIndices.Count > 0)
		{
			folderName = folderListView.SelectedItems[0].Text;
			fileName = string.Empty;
			// An empty fileName is passed in for a new preset.
			Options.EditPreset(ref groupName, ref folderName, ref fileName);
			RefreshGroups();
		}
	}

	/// <summary>
	/// Shared by the add and rename folder buttons, with the sender telling them apart. Renaming
	/// needs a selected folder, adding does not.
	/// </summary>
	private void OnAddOrRenameFolderClick(object sender, EventArgs e)
	{
		if (sender != renameFolderButton || folderListView.SelectedIndices.Count > 0)
		{
			ItemNameDialog dialog = new ItemNameDialog();
			dialog.Text = ((sender != renameFolderButton) ? AppContext.GetInstance().GetString("Header_ListControl_AddGrp") : AppContext.GetInstance().GetString("Header_ListControl_RenameGrp"));
			// The dialog is given the names of all folders in the open group.
			dialog.SetDisplayItems(new string[folderListView.Items.Count]);
			for (int i = 0; i < folderListView.Items.Count; i++)
			{
				dialog.GetDisplayItems()[i] = folderListView.Items[i].Text;
			}
			dialog.NamePanel.Header = AppContext.GetInstance().GetString("Hdr_CtrlCheckName");
			if (sender == renameFolderButton)
			{
				dialog.NameTextBox.Text = folderListView.SelectedItems[0].Text;
			}
			dialog.ShowDialog(Options);
			Activate();
			if (!dialog.IsOK())
			{
				return;
			}
			try
			{
				string path = AppPaths.DataRoot + groupName + "\\";
				if (sender == renameFolderButton)
				{
					// The directory is moved before references are updated. The list is not
					// refreshed in between, so the selected item still holds the old name passed
					// as oldFolder.
					Directory.Move(path + folderListView.SelectedItems[0].Text, path + dialog.NameTextBox.Text);
					UpdatePresetReferences(folderListView.SelectedItems[0].Text, dialog.NameTextBox.Text, string.Empty, string.Empty);
					// The selected preset, if any, is remembered so the refresh can reselect it
					// inside the renamed folder.
					if (fileListView.SelectedItems.Count > 0)
					{
						fileName = fileListView.SelectedItems[0].Text;
					}
					else
					{
						fileName = string.Empty;
					}
				}
				else
				{
					Directory.CreateDirectory(path + dialog.NameTextBox.Text);
					fileName = string.Empty;
				}
				// Set on both paths so the refresh selects the new or renamed folder.
				folderName = dialog.NameTextBox.Text;
				RefreshGroups();
			}
			catch
			{
				string message;
				if (sender == renameFolderButton)
				{
					message = AppContext.GetInstance().GetString("Desc_Folder_GrpRenameFolder");
				}
				else
				{
					message = AppContext.GetInstance().GetString("Desc_Folder_GrpCreateFolder");
				}
				MessageBox.Show(Options, message, AppContext.GetInstance().GetString("Desc_Preset_NG"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Activate();
			}
		}
	}

	private void OnDeleteFolderClick(object sender, EventArgs e)
	{
		if (folderListView.SelectedIndices.Count > 0)
		{
			if (MessageBox.Show(Options, AppContext.GetInstance().GetString("Desc_Preset_WarningDeleteFolder"), AppContext.GetInstance().GetString("Dl_Preset_Delete_p2"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				try
				{
					// Deletes the folder with all its presets. Both names are then cleared so the
					// refresh selects neither.
					Directory.Delete(AppPaths.DataRoot + groupName + "\\" + folderListView.SelectedItems[0].Text, recursive: true);
					folderName = string.Empty;
					fileName = string.Empty;
					RefreshGroups();
				}
				catch
				{
					MessageBox.Show(Options, AppContext.GetInstance().GetString("Desc_Folder_Delete"), AppContext.GetInstance().GetString("Desc_Preset_NG"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			Activate();
		}
	}

	private void OnInsertPresetClick(object sender, EventArgs e)
	{
		if (HasSelection())
		{
			folderName = folderListView.SelectedItems[0].Text;
			// Each selected preset gets its own panel in Options, which is selected and started
			// playing. fileName is set on each pass so GetFileName returns the preset being added.
			for (int i = 0; i < fileListView.SelectedItems.Count; i++)
			{
				fileName = fileListView.SelectedItems[i].Text;
				SoundPresetPanel panel = Options.AddPresetPanel(GetGroupName(), GetFolderName(), GetFileName(), 90d, 50d);
				panel.Select();
				panel.PlayButton.SetChecked(true);
				panel.OnPlayClick(null, null);
				Options.LayoutPresetPanels();
			}
		}
	}

	internal void OnFileSelectionChanged(object sender, EventArgs e)
	{
		// The old preview is always released, even during a delete or when the new selection does
		// not allow a preview.
		ReleasePlayer();
		if (isDeleting)
		{
			return;
		}
		// A preview is built only for exactly one selected preset. It starts with the volume and
		// pan saved by the last ReleasePlayer.
		if (folderListView.SelectedIndices.Count > 0 && fileListView.SelectedIndices.Count == 1)
		{
			SoundPresetPanel panel = new SoundPresetPanel(Options, groupName, folderListView.SelectedItems[0].Text, fileListView.SelectedItems[0].Text, 999996L, AudioServices.Settings.PresetSelectorVol, AudioServices.Settings.PresetSelectorPan);
			panel.Name = "dummyPlayItem";
			panel.SetPlayerName("pm_dummyPlayItem");
			panel.Location = new Point(17, 29);
			panel.SetPreview(true);
			Player = panel;
			playerPanel.Controls.Add(Player);
			if (previewCheckBox.Checked)
			{
				// SkipPaint is set only while the play button is checked, and playback starts only
				// when the preview box is ticked.
				Player.PlayButton.SkipPaint = true;
				Player.PlayButton.SetChecked(true);
				Player.PlayButton.SkipPaint = false;
				Player.OnPlayClick(null, null);
			}
		}
		UpdateButtons();
	}

	/// <summary>
	/// Disposes the preview panel and writes its volume and pan back to settings for the next
	/// preview, then clears Player.
	/// </summary>
	private void ReleasePlayer()
	{
		if (Player != null)
		{
			Player.SetPreview(Player.IsPreview());
			Player.Dispose();
			AudioServices.Settings.PresetSelectorVol = Player.VolumeBar.GetValue();
			AudioServices.Settings.PresetSelectorPan = Player.PanBar.GetValue();
			Player = null;
		}
	}

	/// <summary>
	/// Saves the selector state for the next opening, with GetFolderName possibly being {None}. The
	/// preset mute button on Options is unchecked so muting set from this form ends when it closes.
	/// </summary>
	private void OnFormClosed(object sender, FormClosedEventArgs e)
	{
		ReleasePlayer();
		AudioServices.Settings.PresetSelectorPreview = previewCheckBox.Checked;
		AudioServices.Settings.PresetSelectorMute = muteCheckBox.Checked;
		AudioServices.Settings.PresetSelectorGroup = GetGroupName();
		AudioServices.Settings.PresetSelectorFolder = GetFolderName();
		Options.MutePresetsButton.SetChecked(false);
	}

	private void OnRenamePresetClick(object sender, EventArgs e)
	{
		if (!HasSelection() || fileListView.SelectedItems.Count != 1)
		{
			return;
		}
		folderName = folderListView.SelectedItems[0].Text;
		fileName = fileListView.SelectedItems[0].Text;
		ItemNameDialog nameDialog = new ItemNameDialog();
		nameDialog.Text = AppContext.GetInstance().GetString("Msg_PresetRename");
		nameDialog.SetDisplayItems(new string[fileListView.Items.Count]);
		for (int i = 0; i < fileListView.Items.Count; i++)
		{
			nameDialog.GetDisplayItems()[i] = fileListView.Items[i].Text;
		}
		nameDialog.NamePanel.Header = AppContext.GetInstance().GetString("Msg_PresetRename_Label");
		nameDialog.NameTextBox.Text = fileName;
		nameDialog.ShowDialog(Options);
		if (nameDialog.IsOK())
		{
			try
			{
				File.Move(AppPaths.DataRoot + groupName + "\\" + folderName + "\\" + fileName + ".prs", AppPaths.DataRoot + groupName + "\\" + folderName + "\\" + nameDialog.NameTextBox.Text + ".prs");
				UpdatePresetReferences(string.Empty, string.Empty, fileName, nameDialog.NameTextBox.Text);
				fileName = nameDialog.NameTextBox.Text;
				RefreshGroups();
			}
			catch (Exception)
			{
				MessageBox.Show(Options, AppContext.GetInstance().GetString("Desc_Preset_Rename"), AppContext.GetInstance().GetString("Desc_Preset_NG"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
		Activate();
	}

	/// <summary>
	/// Mirrors the mute box onto the preset mute button of Options.
	/// </summary>
	private void OnMuteChanged(object sender, EventArgs e)
	{
		Options.MutePresetsButton.SetChecked(muteCheckBox.Checked);
	}

	private void OnOpenFileClick(object sender, EventArgs e)
	{
		// Only in view mode 2 or higher. Multi-select is switched on for this shared dialog and
		// off again afterwards. The folder of the first chosen file is saved as the next starting
		// folder, and each chosen file is opened with OpenPackage.
		if (AppContext.ViewMode >= 2)
		{
			Options.PackageOpenDialog.Title = AppContext.GetInstance().GetString("Desc_Preset_PresetOpenTitle");
			Options.PackageOpenDialog.Filter = AppContext.GetInstance().GetString("Desc_Preset_PresetFilterName");
			Options.PackageOpenDialog.InitialDirectory = AudioServices.Settings.SkinOpenPath;
			Options.PackageOpenDialog.FileName = string.Empty;
			Options.PackageOpenDialog.Multiselect = true;
			if (Options.PackageOpenDialog.ShowDialog() == DialogResult.OK)
			{
				AudioServices.Settings.SkinOpenPath = Path.GetDirectoryName(Options.PackageOpenDialog.FileNames[0]);
				for (int i = 0; i < Options.PackageOpenDialog.FileNames.Length; i++)
				{
					Options.OpenPackage(Options.PackageOpenDialog.FileNames[i], 2);
				}
			}
			Options.PackageOpenDialog.Multiselect = false;
		}
	}

	private void OnHelpClick(object sender, EventArgs e)
	{
		// Opens the help page only in view mode 2 or higher.
		if (AppContext.ViewMode >= 2)
		{
			AppContext.GetInstance().OpenWebPage("https://tornebex.example/help/");
		}
	}

	/// <summary>
	/// Each selected preset gets its own save dialog, and cancelling skips only that preset. Any
	/// exception stops the whole loop and shows its message, so later presets are not exported.
	/// </summary>
	private void OnExportClick(object sender, EventArgs e)
	{
		if (AppContext.ViewMode < 2 || !HasSelection())
		{
			return;
		}
		Options.PackageSaveDialog.Title = AppContext.GetInstance().GetString("Desc_Preset_ExportAs");
		Options.PackageSaveDialog.Filter = AppContext.GetInstance().GetString("Desc_Preset_PresetFilterName");
		Options.PackageSaveDialog.DefaultExt = "hps";
		try
		{
			folderName = folderListView.SelectedItems[0].Text;
			string path = Path.GetTempPath() + "RennoroTemp";
			for (int i = 0; i < fileListView.SelectedItems.Count; i++)
			{
				fileName = fileListView.SelectedItems[i].Text;
				Options.PackageSaveDialog.FileName = GetFileName();
				if (Options.PackageSaveDialog.ShowDialog() == DialogResult.OK)
				{
					// Later dialogs open in the folder just used, with no default extension.
					Options.PackageSaveDialog.InitialDirectory = Path.GetDirectoryName(Options.PackageSaveDialog.FileName);
					Options.PackageSaveDialog.DefaultExt = string.Empty;
					// The temporary staging directory is emptied before each preset so every
					// package holds only that preset and its imports.
					if (Directory.Exists(path))
					{
						Directory.Delete(path, recursive: true);
					}
					Directory.CreateDirectory(path);
					string targetFolder = path + "\\" + GetGroupName() + "\\" + GetFolderName();
					Options.EnsureFolder(targetFolder);
					string sourceFileName = AppPaths.DataRoot + GetGroupName() + "\\" + GetFolderName() + "\\" + GetFileName() + ".prs";
					File.Copy(sourceFileName, targetFolder + "\\" + GetFileName() + ".prs", overwrite: true);
					// Every record read from the preset names a folder and file under the group's
					// _ExtLib. Each one is copied into _Imports\folder in the staging tree so the
					// package carries them.
					ArrayList records = new ArrayList();
					TimedRecordQueue.ReadRecords(ref records, sourceFileName);
					for (int j = 0; j < records.Count; j++)
					{
						targetFolder = path + "\\" + GetGroupName() + "\\_Imports";
						Options.EnsureFolder(targetFolder);
						targetFolder = targetFolder + "\\" + ((DrawRecord)records[j]).Folder;
						Options.EnsureFolder(targetFolder);
						File.Copy(AppPaths.DataRoot + GetGroupName() + "\\_ExtLib\\" + ((DrawRecord)records[j]).Folder + "\\" + ((DrawRecord)records[j]).Name + ".prs", targetFolder + "\\" + ((DrawRecord)records[j]).Name + ".prs", overwrite: true);
					}
					// Pack returns an error text, and an empty or null result means success. The
					// staging directory is deleted whether or not packing failed.
					string packError = AlteTor.MyPacker.Pack(path, Options.PackageSaveDialog.FileName, string.Empty, 2);
					if (!string.IsNullOrEmpty(packError))
					{
						MessageBox.Show(packError, AppContext.GetInstance().GetString("Desc_Preset_NG"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					Directory.Delete(path, recursive: true);
				}
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, AppContext.GetInstance().GetString("Desc_Preset_NG"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
		}
	}

	/// <summary>
	/// Disposes the designer container before the base form.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds and skins the child controls, loads their layout and tooltips from resources, and
	/// wires their events. Both lists send delete requests to the matching delete handler. The add
	/// and rename folder buttons share one handler. The preview and mute boxes start checked, but
	/// OnFormLoad replaces those values from settings.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PresetSelectorForm));
		this.fileListPanel = new CaptionPanel();
		this.renamePresetButton = new ActionButton();
		this.insertPresetButton = new ActionButton();
		this.deletePresetButton = new ActionButton();
		this.editPresetButton = new ActionButton();
		this.newPresetButton = new ActionButton();
		this.fileListView = new CustomListView();
		this.groupButtonPanel = new CaptionPanel();
		this.groupFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
		this.folderListPanel = new CaptionPanel();
		this.deleteFolderButton = new ActionButton();
		this.renameFolderButton = new ActionButton();
		this.addFolderButton = new ActionButton();
		this.folderListView = new CustomListView();
		this.playerPanel = new CaptionPanel();
		this.muteCheckBox = new System.Windows.Forms.CheckBox();
		this.previewCheckBox = new System.Windows.Forms.CheckBox();
		this.openFileButton = new ActionButton();
		this.exportButton = new ActionButton();
		this.helpButton = new ActionButton();
		this.fileListPanel.SuspendLayout();
		this.groupButtonPanel.SuspendLayout();
		this.folderListPanel.SuspendLayout();
		this.playerPanel.SuspendLayout();
		this.SuspendLayout();
		resources.ApplyResources(this.fileListPanel, "stgWrapper");
		this.fileListPanel.Controls.Add(this.renamePresetButton);
		this.fileListPanel.Controls.Add(this.insertPresetButton);
		this.fileListPanel.Controls.Add(this.deletePresetButton);
		this.fileListPanel.Controls.Add(this.editPresetButton);
		this.fileListPanel.Controls.Add(this.newPresetButton);
		this.fileListPanel.Controls.Add(this.fileListView);
		this.fileListPanel.SetImageName("stgInner");
		this.fileListPanel.Name = "stgWrapper";
		this.fileListPanel.SetTextAlignment(AlteTor.TextAlignFormat.CenterTop);
		this.fileListPanel.SetPadding(5);
		this.ToolTips.SetToolTip(this.fileListPanel, resources.GetString("stgWrapper.ToolTip"));
		resources.ApplyResources(this.renamePresetButton, "tkCtlPack");
		this.renamePresetButton.SetCheckable(false);
		this.renamePresetButton.SetChecked(false);
		this.renamePresetButton.SetTextColor(System.Drawing.Color.Black);
		this.renamePresetButton.SetSkinName("bLstRename");
		this.renamePresetButton.SetFlat(false);
		this.renamePresetButton.Name = "tkCtlPack";
		this.renamePresetButton.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.renamePresetButton.SetPadding(2);
		this.ToolTips.SetToolTip(this.renamePresetButton, resources.GetString("tkCtlPack.ToolTip"));
		this.renamePresetButton.SetAutoRepeat(false);
		this.renamePresetButton.SetHighlighted(false);
		this.renamePresetButton.Click += new System.EventHandler(this.OnRenamePresetClick);
		resources.ApplyResources(this.insertPresetButton, "tkCtlReplace");
		this.insertPresetButton.SetCheckable(false);
		this.insertPresetButton.SetChecked(false);
		this.insertPresetButton.SetTextColor(System.Drawing.Color.Black);
		this.insertPresetButton.SetSkinName("bLstReplace");
		this.insertPresetButton.SetFlat(false);
		this.insertPresetButton.Name = "tkCtlReplace";
		this.insertPresetButton.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.insertPresetButton.SetPadding(2);
		this.ToolTips.SetToolTip(this.insertPresetButton, resources.GetString("tkCtlReplace.ToolTip"));
		this.insertPresetButton.SetAutoRepeat(false);
		this.insertPresetButton.SetHighlighted(false);
		this.insertPresetButton.Click += new System.EventHandler(this.OnInsertPresetClick);
		resources.ApplyResources(this.deletePresetButton, "tkCtlInsert");
		this.deletePresetButton.SetCheckable(false);
		this.deletePresetButton.SetChecked(false);
		this.deletePresetButton.SetTextColor(System.Drawing.Color.Black);
		this.deletePresetButton.SetSkinName("bLstDelete");
		this.deletePresetButton.SetFlat(false);
		this.deletePresetButton.Name = "tkCtlInsert";
		this.deletePresetButton.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.deletePresetButton.SetPadding(2);
		this.ToolTips.SetToolTip(this.deletePresetButton, resources.GetString("tkCtlInsert.ToolTip"));
		this.deletePresetButton.SetAutoRepeat(false);
		this.deletePresetButton.SetHighlighted(false);
		this.deletePresetButton.Click += new System.EventHandler(this.OnDeletePresetClick);
		resources.ApplyResources(this.editPresetButton, "tkCtlRename");
		this.editPresetButton.SetCheckable(false);
		this.editPresetButton.SetChecked(false);
		this.editPresetButton.SetTextColor(System.Drawing.Color.Black);
		this.editPresetButton.SetSkinName("bLstRename");
		this.editPresetButton.SetFlat(false);
		this.editPresetButton.Name = "tkCtlRename";
		this.editPresetButton.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.editPresetButton.SetPadding(2);
		this.ToolTips.SetToolTip(this.editPresetButton, resources.GetString("tkCtlRename.ToolTip"));
		this.editPresetButton.SetAutoRepeat(false);
		this.editPresetButton.SetHighlighted(false);
		this.editPresetButton.Click += new System.EventHandler(this.OnEditPresetClick);
		resources.ApplyResources(this.newPresetButton, "tkCtlDelete");
		this.newPresetButton.SetCheckable(false);
		this.newPresetButton.SetChecked(false);
		this.newPresetButton.SetTextColor(System.Drawing.Color.Black);
		this.newPresetButton.SetSkinName("bLstAdd");
		this.newPresetButton.SetFlat(false);
		this.newPresetButton.Name = "tkCtlDelete";
		this.newPresetButton.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.newPresetButton.SetPadding(2);
		this.ToolTips.SetToolTip(this.newPresetButton, resources.GetString("tkCtlDelete.ToolTip"));
		this.newPresetButton.SetAutoRepeat(false);
		this.newPresetButton.SetHighlighted(false);
		this.newPresetButton.Click += new System.EventHandler(this.OnNewPresetClick);
		resources.ApplyResources(this.fileListView, "lstFile");
		this.fileListView.SetAllowReorder(false);
		this.fileListView.SetItemBackColor(System.Drawing.Color.Empty);
		this.fileListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.fileListView.SetFirstText((string)null);
		this.fileListView.SetSecondText((string)null);
		this.fileListView.SetDrawFocusRectangle(false);
		this.fileListView.SetShowSecondColumn(false);
		this.fileListView.SetItemForeColor(System.Drawing.Color.Empty);
		this.fileListView.FullRowSelect = true;
		this.fileListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
		this.fileListView.HideSelection = false;
		this.fileListView.SetMarkerColor(System.Drawing.Color.Red);
		this.fileListView.Name = "lstFile";
		this.fileListView.OwnerDraw = true;
		this.fileListView.SetItemRectColor(System.Drawing.Color.Empty);
		this.fileListView.ShowGroups = false;
		this.fileListView.ShowItemToolTips = true;
		this.fileListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
		this.ToolTips.SetToolTip(this.fileListView, resources.GetString("lstFile.ToolTip"));
		this.fileListView.UseCompatibleStateImageBehavior = false;
		this.fileListView.View = System.Windows.Forms.View.Details;
		this.fileListView.AddDeleteRequested(new System.EventHandler(this.OnDeletePresetClick));
		this.fileListView.SelectedIndexChanged += new System.EventHandler(this.OnFileSelectionChanged);
		this.fileListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnFileDoubleClick);
		resources.ApplyResources(this.groupButtonPanel, "stgPNFile");
		this.groupButtonPanel.Controls.Add(this.groupFlowPanel);
		this.groupButtonPanel.SetImageName("stgPanel");
		this.groupButtonPanel.Name = "stgPNFile";
		this.groupButtonPanel.SetTextAlignment(AlteTor.TextAlignFormat.CenterTop);
		this.groupButtonPanel.SetPadding(5);
		this.ToolTips.SetToolTip(this.groupButtonPanel, resources.GetString("stgPNFile.ToolTip"));
		resources.ApplyResources(this.groupFlowPanel, "pnFile");
		this.groupFlowPanel.Name = "pnFile";
		this.ToolTips.SetToolTip(this.groupFlowPanel, resources.GetString("pnFile.ToolTip"));
		resources.ApplyResources(this.folderListPanel, "stgWrapper");
		this.folderListPanel.Controls.Add(this.deleteFolderButton);
		this.folderListPanel.Controls.Add(this.renameFolderButton);
		this.folderListPanel.Controls.Add(this.addFolderButton);
		this.folderListPanel.Controls.Add(this.folderListView);
		this.folderListPanel.SetImageName("stgInner");
		this.folderListPanel.Name = "stgWrapper";
		this.folderListPanel.SetTextAlignment(AlteTor.TextAlignFormat.CenterTop);
		this.folderListPanel.SetPadding(5);
		this.ToolTips.SetToolTip(this.folderListPanel, resources.GetString("stgWrapper.ToolTip1"));
		resources.ApplyResources(this.deleteFolderButton, "tkCtlDelete");
		this.deleteFolderButton.SetCheckable(false);
		this.deleteFolderButton.SetChecked(false);
		this.deleteFolderButton.SetTextColor(System.Drawing.Color.Black);
		this.deleteFolderButton.SetSkinName("bLstDelete");
		this.deleteFolderButton.SetFlat(false);
		this.deleteFolderButton.Name = "tkCtlDelete";
		this.deleteFolderButton.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.deleteFolderButton.SetPadding(2);
		this.ToolTips.SetToolTip(this.deleteFolderButton, resources.GetString("tkCtlDelete.ToolTip1"));
		this.deleteFolderButton.SetAutoRepeat(false);
		this.deleteFolderButton.SetHighlighted(false);
		this.deleteFolderButton.Click += new System.EventHandler(this.OnDeleteFolderClick);
		resources.ApplyResources(this.renameFolderButton, "tkCtlRename");
		this.renameFolderButton.SetCheckable(false);
		this.renameFolderButton.SetChecked(false);
		this.renameFolderButton.SetTextColor(System.Drawing.Color.Black);
		this.renameFolderButton.SetSkinName("bLstRename");
		this.renameFolderButton.SetFlat(false);
		this.renameFolderButton.Name = "tkCtlRename";
		this.renameFolderButton.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.renameFolderButton.SetPadding(2);
		this.ToolTips.SetToolTip(this.renameFolderButton, resources.GetString("tkCtlRename.ToolTip1"));
		this.renameFolderButton.SetAutoRepeat(false);
		this.renameFolderButton.SetHighlighted(false);
		this.renameFolderButton.Click += new System.EventHandler(this.OnAddOrRenameFolderClick);
		resources.ApplyResources(this.addFolderButton, "tkCtlAdd");
		this.addFolderButton.SetCheckable(false);
		this.addFolderButton.SetChecked(false);
		this.addFolderButton.SetTextColor(System.Drawing.Color.Black);
		this.addFolderButton.SetSkinName("bLstAdd");
		this.addFolderButton.SetFlat(false);
		this.addFolderButton.Name = "tkCtlAdd";
		this.addFolderButton.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.addFolderButton.SetPadding(2);
		this.ToolTips.SetToolTip(this.addFolderButton, resources.GetString("tkCtlAdd.ToolTip"));
		this.addFolderButton.SetAutoRepeat(false);
		this.addFolderButton.SetHighlighted(false);
		this.addFolderButton.Click += new System.EventHandler(this.OnAddOrRenameFolderClick);
		resources.ApplyResources(this.folderListView, "lstGroup");
		this.folderListView.SetAllowReorder(false);
		this.folderListView.SetItemBackColor(System.Drawing.Color.Empty);
		this.folderListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.folderListView.SetFirstText((string)null);
		this.folderListView.SetSecondText((string)null);
		this.folderListView.SetDrawFocusRectangle(false);
		this.folderListView.SetShowSecondColumn(true);
		this.folderListView.SetItemForeColor(System.Drawing.Color.Empty);
		this.folderListView.FullRowSelect = true;
		this.folderListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
		this.folderListView.HideSelection = false;
		this.folderListView.SetMarkerColor(System.Drawing.Color.Red);
		this.folderListView.MultiSelect = false;
		this.folderListView.Name = "lstGroup";
		this.folderListView.OwnerDraw = true;
		this.folderListView.SetItemRectColor(System.Drawing.Color.Empty);
		this.folderListView.ShowGroups = false;
		this.folderListView.ShowItemToolTips = true;
		this.folderListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
		this.ToolTips.SetToolTip(this.folderListView, resources.GetString("lstGroup.ToolTip"));
		this.folderListView.UseCompatibleStateImageBehavior = false;
		this.folderListView.View = System.Windows.Forms.View.Details;
		this.folderListView.AddDeleteRequested(new System.EventHandler(this.OnDeleteFolderClick));
		this.folderListView.SelectedIndexChanged += new System.EventHandler(this.OnFolderSelectionChanged);
		resources.ApplyResources(this.playerPanel, "stgPlayer");
		this.playerPanel.Controls.Add(this.muteCheckBox);
		this.playerPanel.Controls.Add(this.previewCheckBox);
		this.playerPanel.SetImageName("stgPanel");
		this.playerPanel.Name = "stgPlayer";
		this.playerPanel.SetTextAlignment(AlteTor.TextAlignFormat.CenterTop);
		this.playerPanel.SetPadding(5);
		this.ToolTips.SetToolTip(this.playerPanel, resources.GetString("stgPlayer.ToolTip"));
		resources.ApplyResources(this.muteCheckBox, "cmMute");
		this.muteCheckBox.BackColor = System.Drawing.Color.Transparent;
		this.muteCheckBox.Checked = true;
		this.muteCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
		this.muteCheckBox.Name = "cmMute";
		this.ToolTips.SetToolTip(this.muteCheckBox, resources.GetString("cmMute.ToolTip"));
		this.muteCheckBox.UseVisualStyleBackColor = false;
		this.muteCheckBox.CheckedChanged += new System.EventHandler(this.OnMuteChanged);
		resources.ApplyResources(this.previewCheckBox, "cmPreview");
		this.previewCheckBox.BackColor = System.Drawing.Color.Transparent;
		this.previewCheckBox.Checked = true;
		this.previewCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
		this.previewCheckBox.Name = "cmPreview";
		this.ToolTips.SetToolTip(this.previewCheckBox, resources.GetString("cmPreview.ToolTip"));
		this.previewCheckBox.UseVisualStyleBackColor = false;
		resources.ApplyResources(this.openFileButton, "tkCtlOpenFile");
		this.openFileButton.SetCheckable(false);
		this.openFileButton.SetChecked(false);
		this.openFileButton.SetTextColor(System.Drawing.Color.Black);
		this.openFileButton.SetSkinName("bLstOpen");
		this.openFileButton.SetFlat(false);
		this.openFileButton.Name = "tkCtlOpenFile";
		this.openFileButton.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.openFileButton.SetPadding(2);
		this.ToolTips.SetToolTip(this.openFileButton, resources.GetString("tkCtlOpenFile.ToolTip"));
		this.openFileButton.SetAutoRepeat(false);
		this.openFileButton.SetHighlighted(false);
		this.openFileButton.Click += new System.EventHandler(this.OnOpenFileClick);
		resources.ApplyResources(this.exportButton, "tkCtlViewXLi");
		this.exportButton.SetCheckable(false);
		this.exportButton.SetChecked(false);
		this.exportButton.SetTextColor(System.Drawing.Color.Black);
		this.exportButton.SetSkinName("bLstOpenExt");
		this.exportButton.SetFlat(false);
		this.exportButton.Name = "tkCtlViewXLi";
		this.exportButton.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.exportButton.SetPadding(2);
		this.ToolTips.SetToolTip(this.exportButton, resources.GetString("tkCtlViewXLi.ToolTip"));
		this.exportButton.SetAutoRepeat(false);
		this.exportButton.SetHighlighted(false);
		this.exportButton.Click += new System.EventHandler(this.OnExportClick);
		resources.ApplyResources(this.helpButton, "tkCtlHelp");
		this.helpButton.SetCheckable(false);
		this.helpButton.SetChecked(false);
		this.helpButton.SetTextColor(System.Drawing.Color.Black);
		this.helpButton.SetSkinName("bLstHelp");
		this.helpButton.SetFlat(false);
		this.helpButton.Name = "tkCtlHelp";
		this.helpButton.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
		this.helpButton.SetPadding(2);
		this.ToolTips.SetToolTip(this.helpButton, resources.GetString("tkCtlHelp.ToolTip"));
		this.helpButton.SetAutoRepeat(false);
		this.helpButton.SetHighlighted(false);
		this.helpButton.Click += new System.EventHandler(this.OnHelpClick);
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.helpButton);
		this.Controls.Add(this.exportButton);
		this.Controls.Add(this.openFileButton);
		this.Controls.Add(this.playerPanel);
		this.Controls.Add(this.groupButtonPanel);
		this.Controls.Add(this.folderListPanel);
		this.Controls.Add(this.fileListPanel);
		this.ForeColor = System.Drawing.Color.White;
		this.MaximizeBox = false;
		this.Name = "formPreset";
		this.Opacity = 0.9900000095367432;
		this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
		this.ToolTips.SetToolTip(this, resources.GetString("$this.ToolTip"));
		this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
		this.Load += new System.EventHandler(this.OnFormLoad);
		this.Controls.SetChildIndex(this.fileListPanel, 0);
		this.Controls.SetChildIndex(this.folderListPanel, 0);
		this.Controls.SetChildIndex(this.groupButtonPanel, 0);
		this.Controls.SetChildIndex(this.playerPanel, 0);
		this.Controls.SetChildIndex(this.openFileButton, 0);
		this.Controls.SetChildIndex(this.exportButton, 0);
		this.Controls.SetChildIndex(this.helpButton, 0);
		this.fileListPanel.ResumeLayout(false);
		this.groupButtonPanel.ResumeLayout(false);
		this.folderListPanel.ResumeLayout(false);
		this.playerPanel.ResumeLayout(false);
		this.playerPanel.PerformLayout();
		this.ResumeLayout(false);
	}
}
