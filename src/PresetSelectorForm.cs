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
	internal SoundPresetPanel Player;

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

	private AppContext appContext = AppContext.aur();

	private string groupName = string.Empty;

	private string fileName = string.Empty;

	private string folderName = string.Empty;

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
		// Below level 2 the open, export and help buttons are hidden and the group panel grows to
		// fill their space.
		if (AppContext.atz < 2)
		{
			openFileButton.Visible = false;
			exportButton.Visible = false;
			helpButton.Visible = false;
			groupButtonPanel.Height = 455;
			groupFlowPanel.Height = 421;
		}
		previewCheckBox.Checked = Options.qb.PresetSelectorPreview;
		muteCheckBox.Checked = Options.qb.PresetSelectorMute;
		// Called directly because setting Checked to the value it already has raises no
		// CheckedChanged event, and the mute state must still be pushed out.
		OnMuteChanged(null, null);
		// Drops the trailing separator from the preset root path before it is created and listed.
		string rootPath = AppPaths.qc.Substring(0, AppPaths.qc.Length - 1);
		if (!Directory.Exists(rootPath))
		{
			Directory.CreateDirectory(rootPath);
		}
		string[] groupDirectories = Directory.GetDirectories(rootPath);
		string name;
		bool selectFirst = true;
		// If the remembered group folder no longer exists, the first group found is selected
		// instead.
		if (Directory.Exists(AppPaths.qc + Options.qb.PresetSelectorGroup))
		{
			selectFirst = false;
		}
		string[] array = groupDirectories;
		foreach (string text in array)
		{
			name = Path.GetFileName(text);
			ActionButton button = new ActionButton
			{
				Text = name
			};
			button.aia(true);
			button.Name = "Grp_" + name.Replace("Tornebex", string.Empty);
			button.ft("uiLstGroup");
			button.aif(true);
			button.aie(false);
			ActionButton groupButton = button;
			Font font = new Font(appContext.aui.GroupButton.FontName, appContext.aui.GroupButton.FontSize, appContext.aui.GroupButton.FontStyle);
			groupButton.Font = font;
			groupButton.ForeColor = Color.FromArgb(appContext.aui.GroupButton.ForeColor);
			groupButton.aia(Color.FromArgb(appContext.aui.GroupButton.ForeColorChecked));
			groupButton.aia(appContext.aui.GroupButton.TextAllign);
			groupButton.aia(3);
			groupButton.aia(new EventHandler(OnGroupButtonClick));
			groupFlowPanel.Controls.Add(groupButton);
			groupFlowPanel.SetFlowBreak(groupButton, value: true);
			// Only the first match selects a group; selectFirst is cleared so later buttons are
			// not clicked too.
			if (selectFirst || string.Compare(Options.qb.PresetSelectorGroup, name, ignoreCase: true, AppContext.aur().aug) == 0)
			{
				OnGroupButtonClick(groupButton, e);
				selectFirst = false;
			}
		}
		UpdateButtons();
	}

	/// <summary>
	/// With a null sender the currently checked group button is found and reloaded, which is how
	/// RefreshGroups re-reads the disk without changing the group.
	/// </summary>
	private void OnGroupButtonClick(object sender, EventArgs e)
	{
		foreach (ActionButton control in groupFlowPanel.Controls)
		{
			if (sender != null)
			{
				control.aie(sender == control);
				if (control.aie())
				{
					groupFlowPanel.ScrollControlIntoView(control);
				}
			}
			else if (control.aie())
			{
				sender = control;
			}
		}
		if (sender == null)
		{
			return;
		}
		folderListView.SelectedIndices.Clear();
		folderListView.Items.Clear();
		fileListView.SelectedIndices.Clear();
		fileListView.Items.Clear();
		groupName = (sender as ActionButton).Text;
		string[] directories = Directory.GetDirectories(AppPaths.qc + groupName);
		foreach (string path in directories)
		{
			string text = Path.GetFileName(path);
			// Folders whose name starts with "Tornebex" are kept out of the folder list.
			if (!text.StartsWith("Tornebex"))
			{
				ListViewItem listViewItem = new ListViewItem(text);
				directories = Directory.GetFiles(AppPaths.qc + groupName + "\\" + text, "*.prs");
				// The second column shows the number of .prs files in the folder.
				listViewItem.SubItems.Add(directories.Length.ToString(AppContext.aur().aug.NumberFormat));
				listViewItem = folderListView.Items.Add(listViewItem);
				if (string.Compare(Options.qb.PresetSelectorFolder, text, ignoreCase: true, AppContext.aur().aug) == 0)
				{
					listViewItem.Selected = true;
				}
			}
		}
	}

	/// <summary>
	/// Folder actions need a selected folder; rename and edit need exactly one preset, while
	/// delete, export and insert accept several.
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

	private void OnFolderSelectionChanged(object sender, EventArgs e)
	{
		fileListView.SelectedIndices.Clear();
		fileListView.Items.Clear();
		if (folderListView.SelectedItems.Count > 0)
		{
			folderName = folderListView.SelectedItems[0].Text;
			Options.qb.PresetSelectorFolder = folderName;
			string[] files = Directory.GetFiles(AppPaths.qc + groupName + "\\" + folderListView.SelectedItems[0].Text, "*.prs");
			foreach (string path in files)
			{
				fileListView.Items.Add(Path.GetFileNameWithoutExtension(path));
			}
		}
		else
		{
			// "{None}" is remembered as the folder when nothing is selected, and is saved as the
			// folder on close.
			folderName = "{None}";
		}
		UpdateButtons();
	}

	private bool HasSelection()
	{
		if (folderListView.SelectedIndices.Count > 0)
		{
			return fileListView.SelectedIndices.Count > 0;
		}
		return false;
	}

	/// <summary>
	/// Double-click inserts only while the insert button is shown.
	/// </summary>
	private void OnFileDoubleClick(object sender, MouseEventArgs e)
	{
		if (insertPresetButton.Visible)
		{
			OnInsertPresetClick(sender, e);
		}
	}

	private static void SelectItemByText(ListView listView, string text)
	{
		listView.SelectedIndices.Clear();
		for (int i = 0; i < listView.Items.Count; i++)
		{
			if (string.Compare(listView.Items[i].Text, text, ignoreCase: true, AppContext.aur().aug) == 0)
			{
				listView.SelectedIndices.Add(i);
				break;
			}
		}
	}

	/// <summary>
	/// Reloads the current group from disk and reselects the remembered folder and preset by name,
	/// since list items are recreated and their indices may change.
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
		if (MessageBox.Show(Options, AppContext.aur().aus("Dl_Preset_Delete_p1"), AppContext.aur().aus("Dl_Preset_Delete_p2"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
		{
			try
			{
				// While this flag is set, the selection changes caused by removing list items do
				// not rebuild the preview player.
				isDeleting = true;
				folderName = folderListView.SelectedItems[0].Text;
				// Always takes the first selected item, because removing it shrinks SelectedItems;
				// indexing forward would skip presets.
				while (fileListView.SelectedItems.Count > 0)
				{
					fileName = fileListView.SelectedItems[0].Text;
					File.Delete(AppPaths.qc + groupName + "\\" + folderName + "\\" + fileName + ".prs");
					fileListView.SelectedItems[0].Remove();
				}
				// With no rename, this call only removes references to the presets just deleted.
				UpdatePresetReferences(string.Empty, string.Empty, string.Empty, string.Empty);
			}
			catch (Exception)
			{
				MessageBox.Show(Options, AppContext.aur().aus("Desc_Preset_FileDelete"), AppContext.aur().aus("Desc_Preset_NG"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			isDeleting = false;
			fileName = string.Empty;
			RefreshGroups();
		}
		Activate();
	}

	/// <summary>
	/// Rewrites every saved program so it follows a folder or preset rename, and drops records
	/// whose preset file no longer exists. Empty old names mean "rename nothing", so a call with
	/// four empty strings only prunes records pointing at deleted presets.
	/// </summary>
	private void UpdatePresetReferences(string oldFolder, string newFolder, string oldFile, string newFile)
	{
		// Each program is rebuilt in this temp file and then moved over the original, so a reader
		// never sees a half-written program.
		string tempFileName = Path.GetTempFileName();
		string[] array = new string[6];
		ProgressOverlayForm progress = new ProgressOverlayForm();
		string[] files = Directory.GetFiles(Options.qe, "*.prg");
		progress.SetMaximum(files.GetLength(0));
		progress.SetValue(0L);
		progress.Text = AppContext.aur().aus("Msg_BatchUpdate_p2");
		progress.Show(Options);
		Enabled = false;
		progress.Refresh();
		for (int i = 0; i < files.Length; i++)
		{
			string path = files[i];
			try
			{
				ProgressOverlayForm counter = progress;
				counter.SetValue(counter.GetValue() + 1);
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
							for (int num = 0; num < 6; num++)
							{
								array[num] = streamReader.ReadLine();
							}
							// Names are compared case-insensitively with the app culture, matching
							// how folder and file names are matched elsewhere in this form.
							if (!string.IsNullOrEmpty(oldFolder) && string.Compare(oldFolder, array[1], ignoreCase: true, AppContext.aur().aug) == 0)
							{
								array[1] = newFolder;
							}
							if (!string.IsNullOrEmpty(oldFile) && string.Compare(oldFile, array[2], ignoreCase: true, AppContext.aur().aug) == 0)
							{
								array[2] = newFile;
							}
							// Program files are read as records of six lines: line 0 is the group,
							// 1 the folder and 2 the preset file name; the other three are copied
							// through unchanged.
							if (File.Exists(AppPaths.qc + array[0] + "\\" + array[1] + "\\" + array[2] + ".prs"))
							{
								for (int num2 = 0; num2 < 6; num2++)
								{
									streamWriter.WriteLine(array[num2]);
								}
							}
						}
					}
				}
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
		int num3 = 0;
		// The index advances only when a panel is kept, because removing a panel shifts the
		// following ones down into the same slot.
		while (num3 < Options.uw.Controls.Count)
		{
			SoundPresetPanel panel = Options.uw.Controls[num3] as SoundPresetPanel;
			if (!string.IsNullOrEmpty(oldFolder) && string.Compare(oldFolder, panel.atu(), ignoreCase: true, AppContext.aur().aug) == 0)
			{
				panel.atv(newFolder);
			}
			if (!string.IsNullOrEmpty(oldFile) && string.Compare(oldFile, panel.atw(), ignoreCase: true, AppContext.aur().aug) == 0)
			{
				panel.atx(newFile);
			}
			// Open panels get the same treatment as saved programs: renamed names are applied
			// first, then panels whose preset file is gone are removed.
			if (!File.Exists(AppPaths.qc + panel.att() + "\\" + panel.atu() + "\\" + panel.atw() + ".prs"))
			{
				Options.ye(panel);
				Options.zc();
			}
			else
			{
				num3++;
			}
		}
	}

	private void OnEditPresetClick(object sender, EventArgs e)
	{
		if (HasSelection() && fileListView.SelectedItems.Count == 1)
		{
			folderName = folderListView.SelectedItems[0].Text;
			fileName = fileListView.SelectedItems[0].Text;
			Options.ye(ref groupName, ref folderName, ref fileName);
			RefreshGroups();
		}
	}

	private void OnNewPresetClick(object sender, EventArgs e)
	{
		if (folderListView.SelectedIndices.Count > 0)
		{
			folderName = folderListView.SelectedItems[0].Text;
			fileName = string.Empty;
			Options.ye(ref groupName, ref folderName, ref fileName);
			RefreshGroups();
		}
	}

	private void OnAddOrRenameFolderClick(object sender, EventArgs e)
	{
		if (sender != renameFolderButton || folderListView.SelectedIndices.Count > 0)
		{
			ItemNameDialog dialog = new ItemNameDialog();
			dialog.Text = ((sender != renameFolderButton) ? AppContext.aur().aus("Header_ListControl_AddGrp") : AppContext.aur().aus("Header_ListControl_RenameGrp"));
			dialog.aiw(new string[folderListView.Items.Count]);
			for (int i = 0; i < folderListView.Items.Count; i++)
			{
				dialog.aiv()[i] = folderListView.Items[i].Text;
			}
			dialog.ais.Header = AppContext.aur().aus("Hdr_CtrlCheckName");
			if (sender == renameFolderButton)
			{
				dialog.aim.Text = folderListView.SelectedItems[0].Text;
			}
			dialog.ShowDialog(Options);
			Activate();
			if (!dialog.aiu())
			{
				return;
			}
			try
			{
				string path = AppPaths.qc + groupName + "\\";
				if (sender == renameFolderButton)
				{
					// The old folder name is still read from the list selection here, so the list
					// must not be refreshed before UpdatePresetReferences runs.
					Directory.Move(path + folderListView.SelectedItems[0].Text, path + dialog.aim.Text);
					UpdatePresetReferences(folderListView.SelectedItems[0].Text, dialog.aim.Text, string.Empty, string.Empty);
					// Keeps the selected preset name so RefreshGroups can reselect it inside the
					// renamed folder.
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
					Directory.CreateDirectory(path + dialog.aim.Text);
					fileName = string.Empty;
				}
				folderName = dialog.aim.Text;
				RefreshGroups();
			}
			catch
			{
				string text;
				if (sender == renameFolderButton)
				{
					text = AppContext.aur().aus("Desc_Folder_GrpRenameFolder");
				}
				else
				{
					text = AppContext.aur().aus("Desc_Folder_GrpCreateFolder");
				}
				MessageBox.Show(Options, text, AppContext.aur().aus("Desc_Preset_NG"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Activate();
			}
		}
	}

	private void OnDeleteFolderClick(object sender, EventArgs e)
	{
		if (folderListView.SelectedIndices.Count > 0)
		{
			if (MessageBox.Show(Options, AppContext.aur().aus("Desc_Preset_WarningDeleteFolder"), AppContext.aur().aus("Dl_Preset_Delete_p2"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				try
				{
					Directory.Delete(AppPaths.qc + groupName + "\\" + folderListView.SelectedItems[0].Text, recursive: true);
					folderName = string.Empty;
					fileName = string.Empty;
					RefreshGroups();
				}
				catch
				{
					MessageBox.Show(Options, AppContext.aur().aus("Desc_Folder_Delete"), AppContext.aur().aus("Desc_Preset_NG"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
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
			// Each selected preset is added as its own panel at the same starting position 90, 50.
			for (int i = 0; i < fileListView.SelectedItems.Count; i++)
			{
				fileName = fileListView.SelectedItems[i].Text;
				SoundPresetPanel panel = Options.ye(GetGroupName(), GetFolderName(), GetFileName(), 90d, 50d);
				panel.Select();
				panel.ato.aie(true);
				panel.atx(null, null);
				Options.ze();
			}
		}
	}

	internal void OnFileSelectionChanged(object sender, EventArgs e)
	{
		// The old preview is always released first so at most one preview player sits in the
		// player panel.
		ReleasePlayer();
		if (isDeleting)
		{
			return;
		}
		if (folderListView.SelectedIndices.Count > 0 && fileListView.SelectedIndices.Count == 1)
		{
			PresetSelectorForm form = this;
			// The preview panel uses the remembered volume and pan, which ReleasePlayer stores
			// back when the preview is replaced or the form closes.
			SoundPresetPanel panel = new SoundPresetPanel(Options, groupName, folderListView.SelectedItems[0].Text, fileListView.SelectedItems[0].Text, 999996L, Options.qb.PresetSelectorVol, Options.qb.PresetSelectorPan);
			panel.Name = "dummyPlayItem";
			panel.atq("pm_dummyPlayItem");
			panel.Location = new Point(17, 29);
			panel.ats(true);
			form.Player = panel;
			playerPanel.Controls.Add(Player);
			if (previewCheckBox.Checked)
			{
				Player.ato.fp = true;
				Player.ato.aie(true);
				Player.ato.fp = false;
				Player.atx(null, null);
			}
		}
		UpdateButtons();
	}

	/// <summary>
	/// Saves the preview volume and pan into options so the next preview starts with the same
	/// settings.
	/// </summary>
	private void ReleasePlayer()
	{
		if (Player != null)
		{
			Player.ats(Player.atq());
			Player.Dispose();
			Options.qb.PresetSelectorVol = Player.atm.gu();
			Options.qb.PresetSelectorPan = Player.atn.gu();
			Player = null;
		}
	}

	private void OnFormClosed(object sender, FormClosedEventArgs e)
	{
		ReleasePlayer();
		// Preview, mute, group and folder are saved here so the next opening restores the same
		// view.
		Options.qb.PresetSelectorPreview = previewCheckBox.Checked;
		Options.qb.PresetSelectorMute = muteCheckBox.Checked;
		Options.qb.PresetSelectorGroup = GetGroupName();
		Options.qb.PresetSelectorFolder = GetFolderName();
		Options.ur.aie(false);
	}

	private void OnRenamePresetClick(object sender, EventArgs e)
	{
		if (!HasSelection() || fileListView.SelectedItems.Count != 1)
		{
			return;
		}
		folderName = folderListView.SelectedItems[0].Text;
		fileName = fileListView.SelectedItems[0].Text;
		ItemNameDialog dialog = new ItemNameDialog();
		dialog.Text = AppContext.aur().aus("Msg_PresetRename");
		dialog.aiw(new string[fileListView.Items.Count]);
		ItemNameDialog nameDialog = dialog;
		for (int i = 0; i < fileListView.Items.Count; i++)
		{
			nameDialog.aiv()[i] = fileListView.Items[i].Text;
		}
		nameDialog.ais.Header = AppContext.aur().aus("Msg_PresetRename_Label");
		nameDialog.aim.Text = fileName;
		nameDialog.ShowDialog(Options);
		if (nameDialog.aiu())
		{
			try
			{
				// The file is renamed on disk before programs are updated, so programs referencing
				// the new name find an existing file and are kept.
				File.Move(AppPaths.qc + groupName + "\\" + folderName + "\\" + fileName + ".prs", AppPaths.qc + groupName + "\\" + folderName + "\\" + nameDialog.aim.Text + ".prs");
				UpdatePresetReferences(string.Empty, string.Empty, fileName, nameDialog.aim.Text);
				fileName = nameDialog.aim.Text;
				RefreshGroups();
			}
			catch (Exception)
			{
				MessageBox.Show(Options, AppContext.aur().aus("Desc_Preset_Rename"), AppContext.aur().aus("Desc_Preset_NG"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
		Activate();
	}

	private void OnMuteChanged(object sender, EventArgs e)
	{
		Options.ur.aie(muteCheckBox.Checked);
	}

	private void OnOpenFileClick(object sender, EventArgs e)
	{
		if (AppContext.atz >= 2)
		{
			Options.xe.Title = AppContext.aur().aus("Desc_Preset_PresetOpenTitle");
			Options.xe.Filter = AppContext.aur().aus("Desc_Preset_PresetFilterName");
			Options.xe.InitialDirectory = Options.qb.SkinOpenPath;
			Options.xe.FileName = string.Empty;
			Options.xe.Multiselect = true;
			if (Options.xe.ShowDialog() == DialogResult.OK)
			{
				// The folder of the first chosen file is remembered as the start folder for the
				// next open dialog.
				Options.qb.SkinOpenPath = Path.GetDirectoryName(Options.xe.FileNames[0]);
				for (int i = 0; i < Options.xe.FileNames.Length; i++)
				{
					Options.ye(Options.xe.FileNames[i], 2);
				}
			}
			// Multiselect is turned off again because this dialog object is shared through
			// Options.
			Options.xe.Multiselect = false;
		}
	}

	private void OnHelpClick(object sender, EventArgs e)
	{
		if (AppContext.atz >= 2)
		{
			AppContext.aur().auq("https://tornebex.example/help/");
		}
	}

	private void OnExportClick(object sender, EventArgs e)
	{
		if (AppContext.atz < 2 || !HasSelection())
		{
			return;
		}
		Options.xd.Title = AppContext.aur().aus("Desc_Preset_ExportAs");
		Options.xd.Filter = AppContext.aur().aus("Desc_Preset_PresetFilterName");
		Options.xd.DefaultExt = "hps";
		try
		{
			folderName = folderListView.SelectedItems[0].Text;
			// The staging folder is wiped and recreated for every exported preset, so each package
			// holds exactly one preset plus the imports it uses.
			string path = Path.GetTempPath() + "RennoroTemp";
			for (int i = 0; i < fileListView.SelectedItems.Count; i++)
			{
				fileName = fileListView.SelectedItems[i].Text;
				Options.xd.FileName = GetFileName();
				if (Options.xd.ShowDialog() == DialogResult.OK)
				{
					Options.xd.InitialDirectory = Path.GetDirectoryName(Options.xd.FileName);
					// The default extension is cleared after the first accepted save dialog; later
					// saves in the same export use the names as typed.
					Options.xd.DefaultExt = string.Empty;
					if (Directory.Exists(path))
					{
						Directory.Delete(path, recursive: true);
					}
					Directory.CreateDirectory(path);
					string text = path + "\\" + GetGroupName() + "\\" + GetFolderName();
					Options.yo(text);
					string sourceFileName = AppPaths.qc + GetGroupName() + "\\" + GetFolderName() + "\\" + GetFileName() + ".prs";
					File.Copy(sourceFileName, text + "\\" + GetFileName() + ".prs", overwrite: true);
					ArrayList records = new ArrayList();
					// Every record read from the preset names an _ExtLib folder and file that is
					// copied into _Imports so the package carries what the preset depends on.
					TimedRecordQueue.ReadRecords(ref records, sourceFileName);
					for (int j = 0; j < records.Count; j++)
					{
						text = path + "\\" + GetGroupName() + "\\_Imports";
						Options.yo(text);
						text = text + "\\" + ((DrawRecord)records[j]).arf;
						Options.yo(text);
						File.Copy(AppPaths.qc + GetGroupName() + "\\_ExtLib\\" + ((DrawRecord)records[j]).arf + "\\" + ((DrawRecord)records[j]).arg + ".prs", text + "\\" + ((DrawRecord)records[j]).arg + ".prs", overwrite: true);
					}
					string text2 = AlteTor.MyPacker.bey(path, Options.xd.FileName, string.Empty, 2);
					if (!string.IsNullOrEmpty(text2))
					{
						MessageBox.Show(text2, AppContext.aur().aus("Desc_Preset_NG"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					Directory.Delete(path, recursive: true);
				}
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, AppContext.aur().aus("Desc_Preset_NG"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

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
		this.renamePresetButton.aif(false);
		this.renamePresetButton.aie(false);
		this.renamePresetButton.aia(System.Drawing.Color.Black);
		this.renamePresetButton.ft("bLstRename");
		this.renamePresetButton.aia(false);
		this.renamePresetButton.Name = "tkCtlPack";
		this.renamePresetButton.aia(AlteTor.TextAlignFormat.CenterMid);
		this.renamePresetButton.aia(2);
		this.ToolTips.SetToolTip(this.renamePresetButton, resources.GetString("tkCtlPack.ToolTip"));
		this.renamePresetButton.aih(false);
		this.renamePresetButton.aig(false);
		this.renamePresetButton.Click += new System.EventHandler(this.OnRenamePresetClick);
		resources.ApplyResources(this.insertPresetButton, "tkCtlReplace");
		this.insertPresetButton.aif(false);
		this.insertPresetButton.aie(false);
		this.insertPresetButton.aia(System.Drawing.Color.Black);
		this.insertPresetButton.ft("bLstReplace");
		this.insertPresetButton.aia(false);
		this.insertPresetButton.Name = "tkCtlReplace";
		this.insertPresetButton.aia(AlteTor.TextAlignFormat.CenterMid);
		this.insertPresetButton.aia(2);
		this.ToolTips.SetToolTip(this.insertPresetButton, resources.GetString("tkCtlReplace.ToolTip"));
		this.insertPresetButton.aih(false);
		this.insertPresetButton.aig(false);
		this.insertPresetButton.Click += new System.EventHandler(this.OnInsertPresetClick);
		resources.ApplyResources(this.deletePresetButton, "tkCtlInsert");
		this.deletePresetButton.aif(false);
		this.deletePresetButton.aie(false);
		this.deletePresetButton.aia(System.Drawing.Color.Black);
		this.deletePresetButton.ft("bLstDelete");
		this.deletePresetButton.aia(false);
		this.deletePresetButton.Name = "tkCtlInsert";
		this.deletePresetButton.aia(AlteTor.TextAlignFormat.CenterMid);
		this.deletePresetButton.aia(2);
		this.ToolTips.SetToolTip(this.deletePresetButton, resources.GetString("tkCtlInsert.ToolTip"));
		this.deletePresetButton.aih(false);
		this.deletePresetButton.aig(false);
		this.deletePresetButton.Click += new System.EventHandler(this.OnDeletePresetClick);
		resources.ApplyResources(this.editPresetButton, "tkCtlRename");
		this.editPresetButton.aif(false);
		this.editPresetButton.aie(false);
		this.editPresetButton.aia(System.Drawing.Color.Black);
		this.editPresetButton.ft("bLstRename");
		this.editPresetButton.aia(false);
		this.editPresetButton.Name = "tkCtlRename";
		this.editPresetButton.aia(AlteTor.TextAlignFormat.CenterMid);
		this.editPresetButton.aia(2);
		this.ToolTips.SetToolTip(this.editPresetButton, resources.GetString("tkCtlRename.ToolTip"));
		this.editPresetButton.aih(false);
		this.editPresetButton.aig(false);
		this.editPresetButton.Click += new System.EventHandler(this.OnEditPresetClick);
		resources.ApplyResources(this.newPresetButton, "tkCtlDelete");
		this.newPresetButton.aif(false);
		this.newPresetButton.aie(false);
		this.newPresetButton.aia(System.Drawing.Color.Black);
		this.newPresetButton.ft("bLstAdd");
		this.newPresetButton.aia(false);
		this.newPresetButton.Name = "tkCtlDelete";
		this.newPresetButton.aia(AlteTor.TextAlignFormat.CenterMid);
		this.newPresetButton.aia(2);
		this.ToolTips.SetToolTip(this.newPresetButton, resources.GetString("tkCtlDelete.ToolTip"));
		this.newPresetButton.aih(false);
		this.newPresetButton.aig(false);
		this.newPresetButton.Click += new System.EventHandler(this.OnNewPresetClick);
		resources.ApplyResources(this.fileListView, "lstFile");
		this.fileListView.hj(false);
		this.fileListView.hm(System.Drawing.Color.Empty);
		this.fileListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.fileListView.hj((string)null);
		this.fileListView.hi((string)null);
		this.fileListView.hm(false);
		this.fileListView.hi(false);
		this.fileListView.hi(System.Drawing.Color.Empty);
		this.fileListView.FullRowSelect = true;
		this.fileListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
		this.fileListView.HideSelection = false;
		this.fileListView.hj(System.Drawing.Color.Red);
		this.fileListView.Name = "lstFile";
		this.fileListView.OwnerDraw = true;
		this.fileListView.hn(System.Drawing.Color.Empty);
		this.fileListView.ShowGroups = false;
		this.fileListView.ShowItemToolTips = true;
		this.fileListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
		this.ToolTips.SetToolTip(this.fileListView, resources.GetString("lstFile.ToolTip"));
		this.fileListView.UseCompatibleStateImageBehavior = false;
		this.fileListView.View = System.Windows.Forms.View.Details;
		this.fileListView.hj(new System.EventHandler(this.OnDeletePresetClick));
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
		this.deleteFolderButton.aif(false);
		this.deleteFolderButton.aie(false);
		this.deleteFolderButton.aia(System.Drawing.Color.Black);
		this.deleteFolderButton.ft("bLstDelete");
		this.deleteFolderButton.aia(false);
		this.deleteFolderButton.Name = "tkCtlDelete";
		this.deleteFolderButton.aia(AlteTor.TextAlignFormat.CenterMid);
		this.deleteFolderButton.aia(2);
		this.ToolTips.SetToolTip(this.deleteFolderButton, resources.GetString("tkCtlDelete.ToolTip1"));
		this.deleteFolderButton.aih(false);
		this.deleteFolderButton.aig(false);
		this.deleteFolderButton.Click += new System.EventHandler(this.OnDeleteFolderClick);
		resources.ApplyResources(this.renameFolderButton, "tkCtlRename");
		this.renameFolderButton.aif(false);
		this.renameFolderButton.aie(false);
		this.renameFolderButton.aia(System.Drawing.Color.Black);
		this.renameFolderButton.ft("bLstRename");
		this.renameFolderButton.aia(false);
		this.renameFolderButton.Name = "tkCtlRename";
		this.renameFolderButton.aia(AlteTor.TextAlignFormat.CenterMid);
		this.renameFolderButton.aia(2);
		this.ToolTips.SetToolTip(this.renameFolderButton, resources.GetString("tkCtlRename.ToolTip1"));
		this.renameFolderButton.aih(false);
		this.renameFolderButton.aig(false);
		this.renameFolderButton.Click += new System.EventHandler(this.OnAddOrRenameFolderClick);
		resources.ApplyResources(this.addFolderButton, "tkCtlAdd");
		this.addFolderButton.aif(false);
		this.addFolderButton.aie(false);
		this.addFolderButton.aia(System.Drawing.Color.Black);
		this.addFolderButton.ft("bLstAdd");
		this.addFolderButton.aia(false);
		this.addFolderButton.Name = "tkCtlAdd";
		this.addFolderButton.aia(AlteTor.TextAlignFormat.CenterMid);
		this.addFolderButton.aia(2);
		this.ToolTips.SetToolTip(this.addFolderButton, resources.GetString("tkCtlAdd.ToolTip"));
		this.addFolderButton.aih(false);
		this.addFolderButton.aig(false);
		this.addFolderButton.Click += new System.EventHandler(this.OnAddOrRenameFolderClick);
		resources.ApplyResources(this.folderListView, "lstGroup");
		this.folderListView.hj(false);
		this.folderListView.hm(System.Drawing.Color.Empty);
		this.folderListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.folderListView.hj((string)null);
		this.folderListView.hi((string)null);
		this.folderListView.hm(false);
		this.folderListView.hi(true);
		this.folderListView.hi(System.Drawing.Color.Empty);
		this.folderListView.FullRowSelect = true;
		this.folderListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
		this.folderListView.HideSelection = false;
		this.folderListView.hj(System.Drawing.Color.Red);
		this.folderListView.MultiSelect = false;
		this.folderListView.Name = "lstGroup";
		this.folderListView.OwnerDraw = true;
		this.folderListView.hn(System.Drawing.Color.Empty);
		this.folderListView.ShowGroups = false;
		this.folderListView.ShowItemToolTips = true;
		this.folderListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
		this.ToolTips.SetToolTip(this.folderListView, resources.GetString("lstGroup.ToolTip"));
		this.folderListView.UseCompatibleStateImageBehavior = false;
		this.folderListView.View = System.Windows.Forms.View.Details;
		this.folderListView.hj(new System.EventHandler(this.OnDeleteFolderClick));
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
		this.openFileButton.aif(false);
		this.openFileButton.aie(false);
		this.openFileButton.aia(System.Drawing.Color.Black);
		this.openFileButton.ft("bLstOpen");
		this.openFileButton.aia(false);
		this.openFileButton.Name = "tkCtlOpenFile";
		this.openFileButton.aia(AlteTor.TextAlignFormat.CenterMid);
		this.openFileButton.aia(2);
		this.ToolTips.SetToolTip(this.openFileButton, resources.GetString("tkCtlOpenFile.ToolTip"));
		this.openFileButton.aih(false);
		this.openFileButton.aig(false);
		this.openFileButton.Click += new System.EventHandler(this.OnOpenFileClick);
		resources.ApplyResources(this.exportButton, "tkCtlViewXLi");
		this.exportButton.aif(false);
		this.exportButton.aie(false);
		this.exportButton.aia(System.Drawing.Color.Black);
		this.exportButton.ft("bLstOpenExt");
		this.exportButton.aia(false);
		this.exportButton.Name = "tkCtlViewXLi";
		this.exportButton.aia(AlteTor.TextAlignFormat.CenterMid);
		this.exportButton.aia(2);
		this.ToolTips.SetToolTip(this.exportButton, resources.GetString("tkCtlViewXLi.ToolTip"));
		this.exportButton.aih(false);
		this.exportButton.aig(false);
		this.exportButton.Click += new System.EventHandler(this.OnExportClick);
		resources.ApplyResources(this.helpButton, "tkCtlHelp");
		this.helpButton.aif(false);
		this.helpButton.aie(false);
		this.helpButton.aia(System.Drawing.Color.Black);
		this.helpButton.ft("bLstHelp");
		this.helpButton.aia(false);
		this.helpButton.Name = "tkCtlHelp";
		this.helpButton.aia(AlteTor.TextAlignFormat.CenterMid);
		this.helpButton.aia(2);
		this.ToolTips.SetToolTip(this.helpButton, resources.GetString("tkCtlHelp.ToolTip"));
		this.helpButton.aih(false);
		this.helpButton.aig(false);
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
