/*
 * Edits presets for the program's audio engine. Banks are subdirectories under the data root for
 * presetName, entries are files of one extension inside a bank, and the preset itself is
 * checkedEntries, a list of DrawRecord values read and written by TimedRecordQueue. Selecting a
 * bank reloads the entry list, and RefreshCheckMarks recounts checked entries per bank and ticks
 * those in the selected bank. Selecting an entry pushes its DrawRecord into the parameter controls
 * through ShowEntry, and control changes flow back through PresetComposited and UpdatePreset, with
 * suppressEvents blocking that path while the code itself sets controls. The enabled state of
 * btnSaveOnOK doubles as the unsaved-changes flag, and renaming or deleting banks and entries
 * rewrites stored preset files through TreatPlayLists.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

using AlteTor;

/// <summary>
/// 프리셋 편집기
/// </summary>
public sealed partial class PresetEditor : BorderlessForm
{
    // 체크되지 않은 채 선택된 항목
    internal DrawRecord pendingEntry;
    // 코드에서 값을 바꾸는 동안 이벤트를 무시함
    private bool suppressEvents;
    /// <summary>
    /// Folder where preset files are read and written. It is built in OnPresetLoad from the data
    /// root, presetName and folderName, so it is unset until the form loads.
    /// </summary>
    private string presetDirectory;
    // 항목 삭제 중 플래그
    private bool deleting;
    // 프리셋에 포함된 항목들
    internal ArrayList checkedEntries = new ArrayList();
    // 목록을 다시 읽은 뒤 선택할 뱅크
    internal string pendingBankSelect = StringDecoder.Decode(1657597035);
    /// <summary>
    /// Backing field for GetPresetName and SetPresetName. It is also the subdirectory of the data
    /// root that holds the banks, so every bank and entry path below is built from it.
    /// </summary>
    private string presetName = string.Empty;
    /// <summary>
    /// Preset file name that OnPresetLoad copies into lblEditName. OnFormClosed copies the label
    /// back, and the save dialogs may have changed it in between.
    /// </summary>
    private string editName = string.Empty;
    /// <summary>
    /// Used only to build presetDirectory in OnPresetLoad, so changing it after load does not move
    /// where presets are saved.
    /// </summary>
    private string folderName = string.Empty;

    /// <summary>
    /// Only builds the controls; the bank and entry lists are filled in OnPresetLoad because they
    /// depend on presetName.
    /// </summary>
    public PresetEditor()
    {
        InitializeComponent();
    }

    internal string GetPresetName()
    {
        return presetName;
    }

    /// <summary>
    /// Sets the field and mirrors it into lblPresetName. It does not reload the bank lists, which
    /// are read when the form loads.
    /// </summary>
    internal void SetPresetName(string name)
    {
        presetName = name;
        lblPresetName.Text = presetName;
    }

    internal string GetEditName()
    {
        return editName;
    }

    /// <summary>
    /// While the form is open, EnsureEditName and the save and load paths read lblEditName.Text
    /// rather than this field, so the label is the live value until OnFormClosed copies it back.
    /// </summary>
    internal void SetEditName(string name)
    {
        editName = name;
        lblEditName.Text = editName;
    }

    internal string GetFolderName()
    {
        return folderName;
    }

    internal void SetFolderName(string name)
    {
        folderName = name;
        lblFolderName.Text = folderName;
    }

    /// <summary>
    /// 뱅크별 체크 수와 항목의 체크 상태를 갱신한다
    /// </summary>
    private void RefreshCheckMarks()
    {
        // Raised so the Checked changes below do not reach OnListDispPlayListItemCheck, which
        // would otherwise add or remove records in checkedEntries while this loop reads it.
        suppressEvents = true;
        // Every bank count goes back to zero before the recount, so counts never build up across
        // calls.
        for (int i = 0; i < listDispCategoryList.Items.Count; i++)
        {
            listDispCategoryList.Items[i].SubItems[1].Text = AlteTor.PlaylistForm.FormatInt(0);
        }
        for (int i = 0; i < listDispPlayList.Items.Count; i++)
        {
            listDispPlayList.Items[i].Checked = false;
        }
        for (int i = 0; i < checkedEntries.Count; i++)
        {
            DrawRecord entry = (DrawRecord)checkedEntries[i];
            for (int bankIndex = 0; bankIndex < listDispCategoryList.Items.Count; bankIndex++)
            {
                ListViewItem bank = listDispCategoryList.Items[bankIndex];
                // Banks match entries by folder name ignoring case. Only the first matching bank
                // is counted, so an entry whose bank is not listed is counted nowhere.
                if (string.Compare(bank.Text, entry.Folder, true, AppContext.GetInstance().NumberCulture) == 0)
                {
                    // Increments the count text in place by parsing and rewriting it; for a bank
                    // holding three checked entries the text goes 0, 1, 2, 3 over the outer loop.
                    bank.SubItems[1].Text = (Convert.ToInt32(bank.SubItems[1].Text, AppContext.GetInstance().NumberCulture.NumberFormat) + 1).ToString(AppContext.GetInstance().NumberCulture.NumberFormat);
                    // Only the selected bank's entries are on screen, so ticks are set only for
                    // entries of that bank; item names also compare ignoring case.
                    if (bank.Selected)
                    {
                        for (int itemIndex = 0; itemIndex < listDispPlayList.Items.Count; itemIndex++)
                        {
                            if (string.Compare(listDispPlayList.Items[itemIndex].Text, entry.Name, true, AppContext.GetInstance().NumberCulture) == 0)
                            {
                                listDispPlayList.Items[itemIndex].Checked = true;
                                break;
                            }
                        }
                    }
                    break;
                }
            }
        }
        // Sets false rather than restoring an earlier value, so a caller that raised the flag
        // itself, such as LoadPreset, sees it already lowered on return.
        suppressEvents = false;
    }

    /// <summary>
    /// 프리셋 디렉토리를 준비하고 저장할 이름을 정한다
    /// </summary>
    /// <returns>성공 여부</returns>
    private bool EnsureEditName()
    {
        // 프리셋을 관리하는 디렉토리가 없으면 만듦
        if (!Directory.Exists(presetDirectory))
        {
            // If the folder cannot be created, an error is shown and false is returned, which
            // makes SavePreset show its own warning as well.
            try
            {
                Directory.CreateDirectory(presetDirectory);
            }
            catch
            {
                MessageBox.Show(AppContext.GetInstance().GetString(StringDecoder.Decode(1657590670)), AppContext.GetInstance().GetString(StringDecoder.Decode(1657597699)), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0);
                return false;
            }
        }
        // The label, not editName, decides whether a name must be asked for; Save As empties it to
        // force this dialog.
        if (string.IsNullOrEmpty(lblEditName.Text))
        {
            ItemNameDialog frm = new ItemNameDialog();
            frm.Text = AppContext.GetInstance().GetString(StringDecoder.Decode(1657589872));
            frm.NamePanel.Header = AppContext.GetInstance().GetString(StringDecoder.Decode(1657589844));
            // Existing preset files in the folder, listed without their extension, are handed to
            // the name dialog as its display items.
            string[] presetFiles = Directory.GetFiles(presetDirectory, StringDecoder.Decode(1657589821));
            frm.SetDisplayItems(new string[presetFiles.Length]);
            for (int i = 0; i < presetFiles.Length; i++)
            {
                frm.GetDisplayItems()[i] = Path.GetFileNameWithoutExtension(presetFiles[i]);
            }
            frm.ShowDialog(this);
            // Cancelling leaves the label empty and returns false, so nothing is written.
            if (frm.IsOK())
            {
                lblEditName.Text = frm.NameTextBox.Text;
            }
            else
            {
                return false;
            }
        }
        return true;
    }

    private void SavePreset()
    {
        if (EnsureEditName())
        {
            // Writes the whole checkedEntries list to the file named by the label inside
            // presetDirectory. Only a successful write disables btnSaveOnOK and so clears the
            // unsaved state; a failed write keeps the save prompt on close.
            if (TimedRecordQueue.WriteRecords(ref checkedEntries, presetDirectory + StringDecoder.Decode(1657596075) + lblEditName.Text + StringDecoder.Decode(1657601564)))
            {
                btnSaveOnOK.Enabled = false;
            }
        }
        else
        {
            // Shown for a cancelled name dialog as well as for a folder that could not be created.
            MessageBox.Show(AppContext.GetInstance().GetString(StringDecoder.Decode(1657589806)), AppContext.GetInstance().GetString(StringDecoder.Decode(1657595803)), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, 0);
        }
    }

    private void LoadPreset()
    {
        listDispPlayList.SelectedIndices.Clear();
        suppressEvents = true;
        // A fresh list replaces the old one before reading, so records from a previous preset
        // never mix in; with an empty label nothing is read and the preset starts empty.
        checkedEntries = new ArrayList();
        if (!string.IsNullOrEmpty(lblEditName.Text) && TimedRecordQueue.ReadRecords(ref checkedEntries, presetDirectory + StringDecoder.Decode(1657596075) + lblEditName.Text + StringDecoder.Decode(1657601564)))
        {
            // After a successful read the preset matches its file, so it starts unchanged, and the
            // bank counts and ticks are rebuilt from it.
            btnSaveOnOK.Enabled = false;
            RefreshCheckMarks();
        }
        suppressEvents = false;
    }

    private void OnBtnSaveAsClick(object sender, EventArgs e)
    {
        // The label is emptied so EnsureEditName asks for a name. If that dialog is cancelled the
        // label is still empty afterwards and the earlier name is put back, so the current file
        // stays the save target.
        string previousName = lblEditName.Text;
        lblEditName.Text = string.Empty;
        SavePreset();
        if (string.IsNullOrEmpty(lblEditName.Text))
        {
            lblEditName.Text = previousName;
        }
    }

    private void OnBtnSaveOkClick(object sender, EventArgs e)
    {
        SavePreset();
    }

    private void OnBtnDeleteEntryClick(object sender, EventArgs e)
    {
        if (listDispPlayList.SelectedItems.Count > 0)
        {
            // Auto play is switched off for the delete so the list reloads below start no preview,
            // and the saved value is put back in the finally block.
            bool nowAutoPlay = cBoxAutoPlay.Checked;
            if (MessageBox.Show(AppContext.GetInstance().GetString(StringDecoder.Decode(1657589776)), AppContext.GetInstance().GetString(StringDecoder.Decode(1657597352)),
                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, 0) == DialogResult.Yes)
            {
                // While this flag is set, the entry selection handler returns at once. It and the
                // auto play setting are restored even when a delete fails.
                deleting = true;
                try
                {
                    StopPreview();
                    cBoxAutoPlay.Checked = false;
                    for (int i = 0; i < listDispPlayList.SelectedItems.Count; i++)
                    {
                        // Deletes each selected entry's file in the selected bank; the path is
                        // data root, presetName, bank name, entry name and the entry extension.
                        File.Delete(AppPaths.DataRoot + presetName + StringDecoder.Decode(1657601790) + listDispCategoryList.SelectedItems[0].Text + StringDecoder.Decode(1657596075) + listDispPlayList.SelectedItems[i].Text + StringDecoder.Decode(1657601773));
                    }
                    // With all names empty, TreatPlayLists renames nothing and only drops records,
                    // in saved presets and in checkedEntries, whose file no longer exists.
                    TreatPlayLists(string.Empty, string.Empty, string.Empty, string.Empty);
                    // Rebuilds the entry list from the bank folder, so deleted items disappear and
                    // the bank's file count is refreshed.
                    OnListDispCategoryListSelectedIndexChanged(null, null);
                }
                finally
                {
                    deleting = false;
                    // Runs after the flag is lowered, so selecting the first remaining item goes
                    // through the selection handler normally and the controls show a real entry.
                    if (listDispPlayList.Items.Count > 0)
                    {
                        listDispPlayList.Items[0].Selected = true;
                    }
                    cBoxAutoPlay.Checked = nowAutoPlay;
                }
            }
        }
    }

    private void OnBtnImportClick(object sender, EventArgs e)
    {
        // An import needs a target bank, so the file dialog is not shown without a selected bank.
        if (listDispCategoryList.SelectedItems.Count > 0)
        {
            presetFileDialog.Title = AppContext.GetInstance().GetString(StringDecoder.Decode(1657590007));
            presetFileDialog.Filter = AudioServices.Playlist.BuildOpenFilter(false);
            presetFileDialog.InitialDirectory = AudioServices.Settings.SampleOpenPath;
            presetFileDialog.FileName = string.Empty;
            if (presetFileDialog.ShowDialog() == DialogResult.OK)
            {
                ImportFiles(presetFileDialog.FileNames);
                // With several files chosen, FileName holds the first one; its folder becomes the
                // start folder next time.
                AudioServices.Settings.SampleOpenPath = Path.GetDirectoryName(presetFileDialog.FileName);
            }
        }
    }

    private void SetChangable(bool changable)
    {
        // Parameters can be edited only for entries that are part of the preset. The entry labels
        // stay visible whenever something is selected, so an unchecked entry still shows its name
        // and file info.
        panelParameters.Enabled = changable;
        panelMode.Enabled = changable;
        btnPlayButton.Enabled = changable;
        lblFileInfo.Visible = changable || listDispPlayList.SelectedItems.Count > 0;
        lblEntryName.Visible = changable || listDispPlayList.SelectedItems.Count > 0;
        lblEntryCaption.Visible = changable || listDispPlayList.SelectedItems.Count > 0;
    }

    private void OnListDispPlayListSelectedIndexChanged(object sender, EventArgs e)
    {
        // Set by the delete handler so its list reloads neither show entries nor start previews
        // midway.
        if (deleting)
        {
            return;
        }
        if (listDispPlayList.SelectedItems.Count == 1)
        {
            // Raised so the control updates in ShowEntry neither mark the preset unsaved nor write
            // values back into the entry through UpdatePreset.
            suppressEvents = true;
            listDispPlayList.SelectedItems[0].Focused = true;
            SetChangable(listDispPlayList.SelectedItems[0].Checked);
            // An unchecked entry is shown from a new DrawRecord for this bank and name kept in
            // pendingEntry. It is not in checkedEntries, and ticking the entry later adds a
            // separate new record.
            if (!listDispPlayList.SelectedItems[0].Checked)
            {
                pendingEntry = new DrawRecord(listDispCategoryList.SelectedItems[0].Text, listDispPlayList.SelectedItems[0].Text);
            }
            ShowEntry(GetSelectedEntry());
            suppressEvents = false;
        }
        else
        {
            // With no item or several items selected, the editing panels are disabled.
            SetChangable(false);
        }
        // Auto play previews only a single selection; any other selection change stops playback.
        if (cBoxAutoPlay.Checked && listDispPlayList.SelectedIndices.Count == 1)
        {
            RestartPreview(sender, e);
        }
        else
        {
            StopPreview();
        }
        UpdateButtons();
    }

    /// <summary>
    /// Returns the checkedEntries record whose bank and name match the selection ignoring case,
    /// pendingEntry for an unchecked selection, and null when nothing is selected or a checked item
    /// has no matching record. The record itself is returned, so UpdatePreset's changes land in
    /// checkedEntries directly.
    /// </summary>
    private DrawRecord GetSelectedEntry()
    {
        if (listDispPlayList.SelectedItems.Count > 0)
        {
            if (listDispPlayList.SelectedItems[0].Checked)
            {
                for (int i = 0; i < checkedEntries.Count; i++)
                {
                    DrawRecord entry = (DrawRecord)checkedEntries[i];
                    if (string.Compare(entry.Folder, listDispCategoryList.SelectedItems[0].Text, true, AppContext.GetInstance().NumberCulture) == 0
                        && string.Compare(entry.Name, listDispPlayList.SelectedItems[0].Text, true, AppContext.GetInstance().NumberCulture) == 0)
                    {
                        return entry;
                    }
                }
            }
            else
            {
                return pendingEntry;
            }
        }
        return null;
    }

    /// <summary>
    /// Expects a non-null entry. A level of 500 is the stored marker for the default: the matching
    /// box is ticked and the slider keeps its current value. For example, Level2 of 500 ticks
    /// cBoxDefault2 and leaves sliderLevel2 alone, while Level2 of 40 clears the box and moves the
    /// slider to 40.
    /// </summary>
    private void ShowEntry(DrawRecord entry)
    {
        lblEntryName.Text = entry.Name;
        cBoxDefault1.Checked = entry.Level1 == 500d;
        if (!cBoxDefault1.Checked)
        {
            sliderLevel1.SetValue(entry.Level1);
        }
        cBoxDefault2.Checked = entry.Level2 == 500d;
        if (!cBoxDefault2.Checked)
        {
            sliderLevel2.SetValue(entry.Level2);
        }
        cBoxDefault3.Checked = entry.Level3 == 500d;
        if (!cBoxDefault3.Checked)
        {
            sliderLevel3.SetValue(entry.Level3);
        }
        cBoxDefault4.Checked = entry.Level4 == 500d;
        if (!cBoxDefault4.Checked)
        {
            sliderLevel4.SetValue(entry.Level4);
        }
        // The ten band values map one to one onto sliderBand0 through sliderBand9, so entry.Bands
        // needs at least ten items.
        sliderBand0.SetValue(entry.Bands[0]);
        sliderBand1.SetValue(entry.Bands[1]);
        sliderBand2.SetValue(entry.Bands[2]);
        sliderBand3.SetValue(entry.Bands[3]);
        sliderBand4.SetValue(entry.Bands[4]);
        sliderBand5.SetValue(entry.Bands[5]);
        sliderBand6.SetValue(entry.Bands[6]);
        sliderBand7.SetValue(entry.Bands[7]);
        sliderBand8.SetValue(entry.Bands[8]);
        sliderBand9.SetValue(entry.Bands[9]);
        // Each radio change fires PresetComposited, which sets which mode controls are visible; a
        // Mode outside 0 to 2 leaves all three buttons unchecked.
        radioMode0.Checked = entry.Mode == 0;
        radioMode1.Checked = entry.Mode == 1;
        radioMode2.Checked = entry.Mode == 2;
        // NumericUpDown throws if the value lies outside the control's minimum and maximum.
        numericModeCount.Value = entry.ModeCount;
        sliderModeValue.SetValue(entry.ModeValue);
        // The file info comes from the entry's audio file, using the same path pattern as delete,
        // rename and import.
        lblFileInfo.Text = FileInfoFormatter.Describe(AppPaths.DataRoot + presetName + StringDecoder.Decode(1657601790) + entry.Folder + StringDecoder.Decode(1657596075) + entry.Name + StringDecoder.Decode(1657601773));
    }

    /// <summary>
    /// Asks about saving only while btnSaveOnOK is enabled, that is while there are unsaved
    /// changes; Yes runs the normal save.
    /// </summary>
    private void OnBtnSaveClick(object sender, EventArgs e)
    {
        if (btnSaveOnOK.Enabled &&
            MessageBox.Show(AppContext.GetInstance().GetString(StringDecoder.Decode(1657589977)), AppContext.GetInstance().GetString(StringDecoder.Decode(1657597352)),
            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, 0) == DialogResult.Yes)
        {
            OnBtnSaveOkClick(sender, e);
        }
    }

    private void OnListDispPlayListItemCheck(object sender, ItemCheckEventArgs e)
    {
        // Ignored while the code itself changes ticks, as RefreshCheckMarks and LoadPreset do.
        if (!suppressEvents)
        {
            // e.NewValue is read because ItemCheck fires before the item's Checked property
            // changes. A tick adds a new record for the selected bank and this name, with
            // DrawRecord's initial values.
            if (e.NewValue == CheckState.Checked)
            {
                checkedEntries.Add(new DrawRecord(listDispCategoryList.SelectedItems[0].Text, listDispPlayList.Items[e.Index].Text));
            }
            else
            {
                // Unticking removes only the first record with the same name and bank, ignoring
                // case.
                for (int i = 0; i < checkedEntries.Count; i++)
                {
                    DrawRecord entry = (DrawRecord)checkedEntries[i];
                    if (string.Compare(entry.Name, listDispPlayList.Items[e.Index].Text, true, AppContext.GetInstance().NumberCulture) == 0
                        && string.Compare(entry.Folder, listDispCategoryList.SelectedItems[0].Text, true, AppContext.GetInstance().NumberCulture) == 0)
                    {
                        checkedEntries.RemoveAt(i);
                        break;
                    }
                }
            }
            // Any tick change marks the preset unsaved, then the counts and ticks are rebuilt from
            // the list.
            btnSaveOnOK.Enabled = true;
            RefreshCheckMarks();
            if (listDispPlayList.SelectedItems.Count == 1)
            {
                SetChangable(listDispPlayList.SelectedItems[0].Checked);
                return;
            }
            SetChangable(false);
        }
    }

    /// <summary>
    /// Shared change handler for every parameter control. Radio senders set which mode controls are
    /// visible: the count for mode 1, the value slider and its labels for mode 2, neither for mode
    /// 0. Checkbox senders enable each level slider only when its default box is clear.
    /// </summary>
    private void PresetComposited(object sender, EventArgs e)
    {
        if (sender is RadioButton)
        {
            numericModeCount.Visible = radioMode1.Checked;
            lblModeCountCaption.Visible = numericModeCount.Visible;
            sliderModeValue.Visible = radioMode2.Checked;
            lblModeValue.Visible = sliderModeValue.Visible;
            lblModeValueCaption.Visible = sliderModeValue.Visible;
        }
        if (sender is CheckBox)
        {
            sliderLevel1.Enabled = !cBoxDefault1.Checked;
            sliderLevel2.Enabled = !cBoxDefault2.Checked;
            sliderLevel3.Enabled = !cBoxDefault3.Checked;
            sliderLevel4.Enabled = !cBoxDefault4.Checked;
        }
        // Playback stops on every change, even while suppressEvents is raised; OnParameterMouseUp
        // starts a fresh preview when the mouse is released.
        StopPreview();
        if (!suppressEvents)
        {
            // Only user changes mark the preset unsaved; changes made by ShowEntry under the flag
            // do not.
            btnSaveOnOK.Enabled = true;
        }
        UpdatePreset();
    }

    /// <summary>
    /// 컨트롤의 값을 선택한 항목에 반영한다
    /// </summary>
    private void UpdatePreset()
    {
        // Copies the controls into the entry from GetSelectedEntry; for an unchecked selection
        // that is pendingEntry, so nothing in checkedEntries changes.
        if (!suppressEvents && listDispPlayList.SelectedItems.Count > 0)
        {
            DrawRecord entry = GetSelectedEntry();
            // A ticked default box stores 500, the marker ShowEntry reads back as the default,
            // instead of the slider value.
            if (!cBoxDefault1.Checked)
            {
                entry.Level1 = sliderLevel1.GetValue();
            }
            else
            {
                entry.Level1 = 500d;
            }
            if (!cBoxDefault2.Checked)
            {
                entry.Level2 = sliderLevel2.GetValue();
            }
            else
            {
                entry.Level2 = 500d;
            }
            if (!cBoxDefault3.Checked)
            {
                entry.Level3 = sliderLevel3.GetValue();
            }
            else
            {
                entry.Level3 = 500d;
            }
            if (!cBoxDefault4.Checked)
            {
                entry.Level4 = sliderLevel4.GetValue();
            }
            else
            {
                entry.Level4 = 500d;
            }
            entry.Bands[0] = sliderBand0.GetValue();
            entry.Bands[1] = sliderBand1.GetValue();
            entry.Bands[2] = sliderBand2.GetValue();
            entry.Bands[3] = sliderBand3.GetValue();
            entry.Bands[4] = sliderBand4.GetValue();
            entry.Bands[5] = sliderBand5.GetValue();
            entry.Bands[6] = sliderBand6.GetValue();
            entry.Bands[7] = sliderBand7.GetValue();
            entry.Bands[8] = sliderBand8.GetValue();
            entry.Bands[9] = sliderBand9.GetValue();
            // Band offsets are reset to zero on every write, so offsets loaded with the entry are
            // dropped once any parameter changes.
            for (int i = 0; i < 10; i++)
            {
                entry.BandOffsets[i] = 0d;
            }
            // Mode 2 is the fallback when neither of the first two buttons is checked.
            if (radioMode0.Checked)
            {
                entry.Mode = 0;
            }
            else if (radioMode1.Checked)
            {
                entry.Mode = 1;
            }
            else
            {
                entry.Mode = 2;
            }
            entry.ModeCount = numericModeCount.Value;
            entry.ModeValue = sliderModeValue.GetValue();
        }
    }

    #region 미리 듣기

    private void OnBtnPlayButtonClick(object sender, EventArgs e)
    {
        // Runs on the button's checked change, so unchecking it, or pressing it with no selected
        // entry, only stops playback.
        if (!btnPlayButton.IsChecked() || listDispPlayList.SelectedItems.Count <= 0)
        {
            StopPreview();
            return;
        }
        StopPreview();
        // Sends the sample level and pan first so the preview uses the current sample sliders.
        OnSampleChanged(sender, e);
        // Uses the same fixed id 999998 as OnSampleChanged and play all; the loop box decides
        // whether the preview repeats.
        AudioServices.RecordQueue.ResetAndSend(GetSelectedEntry(), presetName, 999998L, cBoxLoopPreview.Checked);
        // The buttons are set again because StopPreview above unchecked both of them.
        btnPlayButton.SetChecked(true);
        btnPlayAll.SetChecked(false);
        // From here the timer polls the engine every 250 ms and resets the buttons once playback
        // ends.
        preview_Timer.Start();
    }

    private void OnFormClosed(object sender, FormClosedEventArgs e)
    {
        // Playback stops first. An unsaved preset then triggers the save prompt, and the edit name
        // and the three preview options are stored for the next time the form opens.
        StopPreview();
        OnBtnSaveClick(sender, e);
        editName = lblEditName.Text;
        AudioServices.Settings.PresetEditAutoPlay = cBoxAutoPlay.Checked;
        AudioServices.Settings.PresetEditPreviewLoop = cBoxLoopPreview.Checked;
        AudioServices.Settings.PresetEditPreviewChanges = cBoxPreview.Checked;
    }

    private void OnTimer(object sender, EventArgs e)
    {
        // Polls by preset name, so the buttons reset as soon as the engine reports nothing playing
        // for it.
        if (!AudioServices.Engine.IsPlaying(presetName))
        {
            StopPreview();
        }
    }

    private void StopPreview()
    {
        // Cancels every queued preview and resets both play buttons and the timer. Most edit,
        // delete and rename paths call this first, so nothing keeps playing a file that is being
        // changed.
        AudioServices.RecordQueue.CancelAll();
        btnPlayButton.SetChecked(false);
        btnPlayAll.SetChecked(false);
        preview_Timer.Stop();
    }

    #endregion
    #region 파일 가져오기

    private void OnListDispPlayListDragEnter(object sender, DragEventArgs e)
    {
        // Brings the form to the front during the drag. Only file drops get the copy effect; other
        // data keeps the default effect and is refused.
        Activate();
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            e.Effect = DragDropEffects.Copy;
        }
    }

    private void OnListDispPlayListDragDrop(object sender, DragEventArgs e)
    {
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            // Dropped folders are expanded inside ImportFiles, the same as folders chosen in the
            // dialog.
            ImportFiles((string[])e.Data.GetData(DataFormats.FileDrop));
        }
    }

    private void ImportFiles(string[] files)
    {
        // A selected bank is the destination, so nothing is imported without one.
        if (listDispCategoryList.SelectedItems.Count <= 0)
        {
            return;
        }
        string destination;
        // Conversion options come from the recording settings: the quality setting minus one, the
        // rate when resampling is on, and a downmix option when it is enabled. They are built once
        // and used for every file in this call.
        string parameters = StringDecoder.Decode(1657589951) + AlteTor.PlaylistForm.FormatInt(AudioServices.Settings.OptRecQuality - 1);
        if (AudioServices.Settings.OptRecResampling)
        {
            parameters = parameters + StringDecoder.Decode(1657589941) + AlteTor.PlaylistForm.FormatInt(AudioServices.Settings.OptRecRate);
        }
        if (AudioServices.Settings.OptRecDownMix)
        {
            parameters += StringDecoder.Decode(1657589922);
        }
        foreach (string file in files)
        {
            // A folder is imported by recursing over every file below it, and each file is handled
            // like a directly chosen one.
            if (Directory.Exists(file))
            {
                string[] subFiles = Directory.GetFiles(file, StringDecoder.Decode(1657587340), SearchOption.AllDirectories);
                ImportFiles(subFiles);
            }
            else if (!AlteTor.PlaylistForm.BuildExtensionList(false).Contains(Path.GetExtension(file).ToLower(AppContext.GetInstance().NumberCulture)))
            {
                // For an unsupported extension, OK skips just this file and Cancel stops the whole
                // import.
                if (MessageBox.Show(AppContext.GetInstance().GetString(StringDecoder.Decode(1657589905)) + Environment.NewLine + Path.GetFileName(file), AppContext.GetInstance().GetString(StringDecoder.Decode(1657597699)),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0) == DialogResult.Cancel)
                {
                    return;
                }
            }
            else
            {
                using (ItemNameDialog frm = new ItemNameDialog())
                {
                    frm.Text = AppContext.GetInstance().GetString(StringDecoder.Decode(1657590136)) + Environment.NewLine + Path.GetFileName(file);
                    // Turns the file name into a proposed entry name. Each character that is not a
                    // letter, digit or space becomes a space and the ends are trimmed, so
                    // "my_song-01" becomes "my song 01"; a name that ends up empty, such as "__",
                    // falls back to a localized default.
                    string name = Path.GetFileNameWithoutExtension(file);
                    string originalName = name;
                    for (int i = 0; i < originalName.Length; i++)
                    {
                        char ch = originalName[i];
                        if (!char.IsLetterOrDigit(ch) && ch != ' ')
                        {
                            name = name.Replace(ch, ' ');
                        }
                    }
                    name = name.Trim();
                    if (string.IsNullOrEmpty(name))
                    {
                        name = AppContext.GetInstance().GetString(StringDecoder.Decode(1657590108));
                    }
                    frm.NameTextBox.Text = name;
                    // The current entry names go to the dialog as its display items.
                    frm.SetDisplayItems(new string[listDispPlayList.Items.Count]);
                    for (int i = 0; i < listDispPlayList.Items.Count; i++)
                    {
                        frm.GetDisplayItems()[i] = listDispPlayList.Items[i].Text;
                    }
                    frm.ShowDialog(this);
                    // Cancelling the name dialog stops this file and all remaining ones.
                    if (!frm.IsOK())
                    {
                        break;
                    }
                    try
                    {
                        destination = AppPaths.DataRoot + presetName + StringDecoder.Decode(1657601790) + listDispCategoryList.SelectedItems[0].Text + StringDecoder.Decode(1657596075) + frm.NameTextBox.Text + StringDecoder.Decode(1657601773);
                        // Files in another format are converted into the destination with the
                        // options above, and files already in the entry format are copied.
                        // File.Copy throws if the destination exists, which the outer catch
                        // reports.
                        if (string.Compare(Path.GetExtension(file), StringDecoder.Decode(1657601773), true, AppContext.GetInstance().NumberCulture) != 0)
                        {
                            ProgressOverlayForm currDlg = new ProgressOverlayForm();
                            currDlg.SetMaximum(1L);
                            currDlg.SetValue(0L);
                            currDlg.Text = AppContext.GetInstance().GetString(StringDecoder.Decode(1657590092));
                            currDlg.Show();
                            // The form is disabled while converting and re-enabled in finally,
                            // which also runs when the catch moves on to the next file.
                            Enabled = false;
                            currDlg.Refresh();
                            try
                            {
                                AudioServices.Engine.ConvertFile(file, destination, parameters, ref currDlg);
                            }
                            catch
                            {
                                MessageBox.Show(AppContext.GetInstance().GetString(StringDecoder.Decode(1657590069)), AppContext.GetInstance().GetString(StringDecoder.Decode(1657597699)), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0);
                                // A file that could not be converted gets no list entry.
                                continue;
                            }
                            finally
                            {
                                Enabled = true;
                                currDlg.allowClose = true;
                                currDlg.Close();
                            }
                        }
                        else
                        {
                            File.Copy(file, destination);
                        }
                        // After a successful copy or conversion, the new item is added and
                        // selected, which runs the selection handler, and the bank's file count is
                        // re-read from disk.
                        RefreshCheckMarks();
                        listDispPlayList.SelectedIndices.Clear();
                        listDispPlayList.Items.Add(frm.NameTextBox.Text).Selected = true;
                        listDispCategoryList.SelectedItems[0].SubItems[2].Text = Directory.GetFiles(AppPaths.DataRoot + presetName + StringDecoder.Decode(1657601790) + listDispCategoryList.SelectedItems[0].Text).Length.ToString(AppContext.GetInstance().NumberCulture.NumberFormat);
                    }
                    catch
                    {
                        // A failed copy or list update shows one error, and the loop goes on to
                        // the next file.
                        MessageBox.Show(AppContext.GetInstance().GetString(StringDecoder.Decode(1657590040)), AppContext.GetInstance().GetString(StringDecoder.Decode(1657597699)), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0);
                    }
                }
            }
        }
    }

    #endregion
    #region 출력 전처리

    private void OnCBoxLoopPreviewCheckedChanged(object sender, EventArgs e)
    {
        // Only a running single preview is restarted, so the new loop setting applies at once and
        // an idle form starts nothing when the box is set.
        if (btnPlayButton.IsChecked())
        {
            RestartPreview(sender, e);
        }
    }

    private void OnParameterMouseUp(object sender, MouseEventArgs e)
    {
        // Restarting on mouse release rather than on every value change plays the edited entry
        // once per adjustment; e is null when this is called from the reset button.
        if (cBoxPreview.Checked)
        {
            RestartPreview(sender, e);
        }
    }

    private void RestartPreview(object sender, EventArgs e)
    {
        StopPreview();
        // The button is checked first because OnBtnPlayButtonClick treats an unchecked button as a
        // stop request.
        btnPlayButton.SetChecked(true);
        OnBtnPlayButtonClick(sender, e);
    }

    private void OnBtnPlayAllClick(object sender, EventArgs e)
    {
        if (!btnPlayAll.IsChecked())
        {
            StopPreview();
            return;
        }
        // The timer is stopped, not started, so the play all button stays down until it is pressed
        // again or StopPreview runs.
        preview_Timer.Stop();
        OnSampleChanged(sender, e);
        // Queues every record in checkedEntries, in list order, under the same fixed id as the
        // single preview.
        AudioServices.RecordQueue.QueueBatch(checkedEntries, presetName, 999998L);
        btnPlayButton.SetChecked(false);
        btnPlayAll.SetChecked(true);
    }

    private void OnModeValueMouseMove(object sender, MouseEventArgs e)
    {
        // Only a drag with a mouse button held updates the readout.
        if (e.Button != MouseButtons.None)
        {
            ShowModeValue(e);
        }
    }

    private void ShowModeValue(MouseEventArgs e)
    {
        // Shows round(6000 × e^(−0.064 × v)) / 10, where v is the slider value at the mouse
        // position rather than the stored value. For example, v = 0 gives 600 and v = 50 gives
        // round(244.57) = 245, shown as 24.5.
        lblModeValue.Text = AppContext.GetInstance().GetString(StringDecoder.Decode(1657590270)) + (Math.Round(6000d * Math.Exp(-0.064 * sliderModeValue.GetValueAt(e.X, e.Y))) / 10d).ToString(StringDecoder.Decode(1657590248), AppContext.GetInstance().NumberCulture.NumberFormat);
    }

    private void OnModeValueMouseDown(object sender, MouseEventArgs e)
    {
        ShowModeValue(e);
    }

    private void OnModeValueMouseUp(object sender, MouseEventArgs e)
    {
        // The readout is shown only while dragging.
        lblModeValue.Text = string.Empty;
    }

    private void OnSampleChanged(object sender, EventArgs e)
    {
        // Sends the current sample level and pan for the preview id; it runs on each sample slider
        // change and before every preview.
        AudioServices.RecordQueue.RecordSample(presetName, 999998L, sliderSampleLevel.GetValue(), sliderSamplePan.GetValue());
    }

    #endregion
    #region 뱅크 편집

    private void OnBtnBankNameClick(object sender, EventArgs e)
    {
        // Serves both the rename and the new bank buttons, and the sender decides which action
        // runs; a rename needs a selected bank.
        if (btnRenameBank == sender && listDispCategoryList.SelectedIndices.Count <= 0)
        {
            return;
        }

        ItemNameDialog frm = new ItemNameDialog();
        if (btnRenameBank == sender)
        {
            frm.Text = AppContext.GetInstance().GetString(StringDecoder.Decode(1657590238));
        }
        else
        {
            frm.Text = AppContext.GetInstance().GetString(StringDecoder.Decode(1657590202));
        }
        // The existing bank names go to the dialog, and for a rename the current name is filled
        // in.
        frm.SetDisplayItems(new string[listDispCategoryList.Items.Count]);
        for (int i = 0; i < listDispCategoryList.Items.Count; i++)
        {
            frm.GetDisplayItems()[i] = listDispCategoryList.Items[i].Text;
        }
        frm.NamePanel.Header = AppContext.GetInstance().GetString(StringDecoder.Decode(1657590172));

        if (btnRenameBank == sender)
        {
            frm.NameTextBox.Text = listDispCategoryList.SelectedItems[0].Text;
        }

        frm.ShowDialog(this);

        if (frm.IsOK())
        {
            try
            {
                StopPreview();
                if (btnRenameBank == sender)
                {
                    // The bank folder is moved before TreatPlayLists runs, so its existence checks
                    // find the files at the new path and keep the renamed records.
                    Directory.Move(AppPaths.DataRoot + presetName + StringDecoder.Decode(1657601790) + listDispCategoryList.SelectedItems[0].Text, AppPaths.DataRoot + presetName + StringDecoder.Decode(1657601790) + frm.NameTextBox.Text);
                    TreatPlayLists(listDispCategoryList.SelectedItems[0].Text, frm.NameTextBox.Text, string.Empty, string.Empty);
                }
                else
                {
                    Directory.CreateDirectory(AppPaths.DataRoot + presetName + StringDecoder.Decode(1657601790) + frm.NameTextBox.Text);
                }
                // RefreshPlayLists selects the bank with this name after reloading.
                pendingBankSelect = frm.NameTextBox.Text;
            }
            catch
            {
                string message;
                if (btnRenameBank == sender)
                {
                    message = AppContext.GetInstance().GetString(StringDecoder.Decode(1657590149));
                }
                else
                {
                    message = AppContext.GetInstance().GetString(StringDecoder.Decode(1657590670));
                }
                MessageBox.Show(message, AppContext.GetInstance().GetString(StringDecoder.Decode(1657597699)), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0);
                // On failure the default marker makes the reload select the first bank.
                pendingBankSelect = StringDecoder.Decode(1657597035);
            }

            RefreshPlayLists(sender, e);
        }
    }

    private void OnPresetLoad(object sender, EventArgs e)
    {
        lblEditName.Text = string.Empty;
        RefreshPlayLists(sender, e);
        // The folder is built after the bank lists are loaded, and the saved edit name is then
        // restored and its preset read.
        presetDirectory = AppPaths.DataRoot + presetName + StringDecoder.Decode(1657596075) + folderName;
        lblEditName.Text = editName;
        StopPreview();
        LoadPreset();

        // The options are restored last, after StopPreview, so setting the loop box cannot start a
        // preview.
        cBoxAutoPlay.Checked = AudioServices.Settings.PresetEditAutoPlay;
        cBoxLoopPreview.Checked = AudioServices.Settings.PresetEditPreviewLoop;
        cBoxPreview.Checked = AudioServices.Settings.PresetEditPreviewChanges;
    }

    private void RefreshPlayLists(object sender, EventArgs e)
    {
        // Both lists are emptied first, which also drops the current entry selection.
        listDispPlayList.SelectedIndices.Clear();
        listDispPlayList.Items.Clear();
        listDispCategoryList.SelectedIndices.Clear();
        listDispCategoryList.Items.Clear();

        try
        {
            foreach (string bankPath in Directory.GetDirectories(AppPaths.DataRoot + presetName + StringDecoder.Decode(1657601550)))
            {
                // Each bank row holds the name, a checked-entry count starting at zero, and the
                // number of files in the bank folder.
                ListViewItem bankItem = new ListViewItem(Path.GetFileName(bankPath), 0);

                bankItem.SubItems.Add(AlteTor.PlaylistForm.FormatInt(0));
                bankItem.SubItems.Add(Directory.GetFiles(bankPath).Length.ToString(AppContext.GetInstance().NumberCulture.NumberFormat));
                listDispCategoryList.Items.Add(bankItem);
            }
            if (listDispCategoryList.Items.Count > 0)
            {
                // The default marker selects the first bank. Any other value selects the bank
                // whose name matches it ignoring case, and no bank if none matches.
                if (pendingBankSelect == StringDecoder.Decode(1657597035))
                {
                    listDispCategoryList.Items[0].Selected = true;
                }
                else
                {
                    for (int i = 0; i < listDispCategoryList.Items.Count; i++)
                    {
                        if (string.Compare(pendingBankSelect, listDispCategoryList.Items[i].Text, true, AppContext.GetInstance().NumberCulture) == 0)
                        {
                            listDispCategoryList.Items[i].Selected = true;
                            break;
                        }
                    }
                }
                // Called directly as well, so the entry list and buttons are rebuilt for whatever
                // selection resulted.
                OnListDispCategoryListSelectedIndexChanged(sender, e);
            }
        }
        catch
        {
            // Any failure while reading the folders leaves an empty bank list.
            listDispCategoryList.Items.Clear();
        }
        // The pending name is used once; the next reload selects the first bank unless a caller
        // sets it again.
        pendingBankSelect = StringDecoder.Decode(1657597035);
    }

    private void OnListDispCategoryListSelectedIndexChanged(object sender, EventArgs e)
    {
        listDispPlayList.SelectedIndices.Clear();
        listDispPlayList.Items.Clear();
        if (listDispCategoryList.SelectedItems.Count > 0)
        {
            try
            {
                string[] bankFiles = Directory.GetFiles(AppPaths.DataRoot + presetName + StringDecoder.Decode(1657601790) + listDispCategoryList.SelectedItems[0].Text);
                // The count in the third column covers every file in the folder, while the list
                // below shows only files with the entry extension.
                listDispCategoryList.SelectedItems[0].SubItems[2].Text = bankFiles.Length.ToString(AppContext.GetInstance().NumberCulture.NumberFormat);
                foreach (string fullPath in bankFiles)
                {
                    if (string.Compare(Path.GetExtension(fullPath), StringDecoder.Decode(1657601773), true, AppContext.GetInstance().NumberCulture) == 0)
                    {
                        listDispPlayList.Items.Add(Path.GetFileNameWithoutExtension(fullPath));
                    }
                }
                // Ticks are applied after the items exist, because RefreshCheckMarks matches
                // against the list items.
                RefreshCheckMarks();
            }
            catch
            {
                listDispPlayList.Items.Clear();
            }
        }
        // A newly selected bank always starts with no entry selected, so the editing panels are
        // switched off.
        SetChangable(false);
        UpdateButtons();
    }

    private void UpdateButtons()
    {
        // The bank actions and import need a selected bank; delete needs at least one selected
        // entry, and rename exactly one.
        btnImport.Enabled = listDispCategoryList.SelectedItems.Count > 0;
        btnRenameBank.Enabled = btnImport.Enabled;
        btnDeleteBank.Enabled = btnImport.Enabled;
        btnDeleteEntry.Enabled = btnImport.Enabled && listDispPlayList.SelectedItems.Count > 0;
        btnRenameEntry.Enabled = btnImport.Enabled && listDispPlayList.SelectedItems.Count == 1;
    }

    private void OnBtnDeleteBankClick(object sender, EventArgs e)
    {
        // Also raised by the bank list's delete request. After confirmation, the bank folder is
        // deleted with everything inside it.
        if (listDispCategoryList.SelectedItems.Count > 0 &&
            MessageBox.Show(AppContext.GetInstance().GetString(StringDecoder.Decode(1657581159)) + Environment.NewLine +
            listDispCategoryList.SelectedItems[0].Text, AppContext.GetInstance().GetString(StringDecoder.Decode(1657597352)),
            MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, 0) == DialogResult.Yes)
        {
            try
            {
                StopPreview();
                Directory.Delete(AppPaths.DataRoot + presetName + StringDecoder.Decode(1657601790) + listDispCategoryList.SelectedItems[0].Text, true);
                // Drops the removed bank's records from the preset files and from checkedEntries,
                // since their files are gone.
                TreatPlayLists(string.Empty, string.Empty, string.Empty, string.Empty);
            }
            catch
            {
                MessageBox.Show(AppContext.GetInstance().GetString(StringDecoder.Decode(1657581134)), AppContext.GetInstance().GetString(StringDecoder.Decode(1657597699)), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0);
            }
            // The reload runs after both success and failure, and it selects the first bank.
            pendingBankSelect = StringDecoder.Decode(1657597035);
            RefreshPlayLists(sender, e);
        }
    }

    private void OnCountTimerTick(object sender, EventArgs e)
    {
        // Driven by a timer, so the count label can lag behind changes by up to one tick.
        if (checkedEntries != null)
        {
            lblCheckedCount.Text = checkedEntries.Count.ToString(AppContext.GetInstance().NumberCulture.NumberFormat);
        }
    }

    #endregion
    #region 다중 프리셋 편집

    /// <summary>
    /// 저장된 모든 프리셋에서 뱅크나 항목의 이름을 바꾸고 없어진 항목을 지운다
    /// </summary>
    private void TreatPlayLists(string oldBank, string newBank, string oldEntry, string newEntry)
    {
        // One temp file is reused for every preset; it is deleted before each use and then moved
        // over the preset.
        string tempFile = Path.GetTempFileName();
        string[] recordLines = new string[29];
        int i;

        ProgressOverlayForm currDlg = new ProgressOverlayForm();
        // Every preset file under the preset's data folder, in any subfolder, is rewritten, not
        // only those in presetDirectory.
        string[] presetFiles = Directory.GetFiles(AppPaths.DataRoot + presetName, StringDecoder.Decode(1657589821), SearchOption.AllDirectories);
        currDlg.SetMaximum(presetFiles.GetLength(0));
        currDlg.SetValue(0L);
        currDlg.Text = AppContext.GetInstance().GetString(StringDecoder.Decode(1657581107));
        currDlg.Show();
        Enabled = false;
        currDlg.Refresh();
        foreach (string presetFile in presetFiles)
        {
            try
            {
                currDlg.SetValue(currDlg.GetValue() + 1L);

                if (File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }

                StreamWriter sw = new StreamWriter(tempFile);
                try
                {
                    StreamReader sr = new StreamReader(presetFile);
                    try
                    {
                        while (!sr.EndOfStream)
                        {
                            for (i = 0; i < 29; i++)
                            {
                                recordLines[i] = sr.ReadLine();
                            }
                            // Bank renames ignore case: with oldBank "Drums", a record whose bank
                            // reads "drums" gets newBank.
                            if (!string.IsNullOrEmpty(oldBank) && string.Compare(oldBank, recordLines[0], true, AppContext.GetInstance().NumberCulture) == 0)
                            {
                                recordLines[0] = newBank;
                            }
                            // An entry is renamed only in its own bank, the one selected.
                            if (!string.IsNullOrEmpty(oldEntry) && string.Compare(oldEntry, recordLines[1], true, AppContext.GetInstance().NumberCulture) == 0 && string.Compare(listDispCategoryList.SelectedItems[0].Text, recordLines[0], true, AppContext.GetInstance().NumberCulture) == 0)
                            {
                                recordLines[1] = newEntry;
                            }
                            // A record is kept only if its file exists under the possibly new bank
                            // and name, so records of deleted entries and deleted banks are
                            // dropped.
                            if (File.Exists(AppPaths.DataRoot + presetName + StringDecoder.Decode(1657601790) + recordLines[0] + StringDecoder.Decode(1657596075) + recordLines[1] + StringDecoder.Decode(1657601773)))
                            {
                                for (i = 0; i < 29; i++)
                                {
                                    sw.WriteLine(recordLines[i]);
                                }
                            }
                        }
                    }
                    finally
                    {
                        sr.Dispose();
                    }
                }
                finally
                {
                    sw.Dispose();
                }

                // The rewritten temp file replaces the original. An exception on one preset is
                // swallowed and the loop goes on to the next file.
                File.Delete(presetFile);
                File.Move(tempFile, presetFile);
                // Lets the progress dialog repaint between files while the form is disabled.
                Application.DoEvents();
            }
            catch
            {
            }
        }
        Enabled = true;
        currDlg.allowClose = true;
        currDlg.Close();

        // The same renaming and pruning is applied to checkedEntries in memory. The index advances
        // only when nothing was removed, so the record that moves into the freed slot is not
        // skipped.
        i = 0;
        while (i < checkedEntries.Count)
        {
            DrawRecord entry = (DrawRecord)checkedEntries[i];
            if (!string.IsNullOrEmpty(oldBank) && string.Compare(oldBank, entry.Folder, true, AppContext.GetInstance().NumberCulture) == 0)
            {
                entry.Folder = newBank;
            }
            if (!string.IsNullOrEmpty(oldEntry) && string.Compare(oldEntry, entry.Name, true, AppContext.GetInstance().NumberCulture) == 0 && string.Compare(listDispCategoryList.SelectedItems[0].Text, entry.Folder, true, AppContext.GetInstance().NumberCulture) == 0)
            {
                entry.Name = newEntry;
            }
            if (!File.Exists(AppPaths.DataRoot + presetName + StringDecoder.Decode(1657601790) + entry.Folder + StringDecoder.Decode(1657596075) + entry.Name + StringDecoder.Decode(1657601773)))
            {
                checkedEntries.RemoveAt(i);
            }
            else
            {
                i++;
            }
        }
    }

    #endregion
    #region 항목 편집

    private void OnBtnRenameEntryClick(object sender, EventArgs e)
    {
        // A rename works on exactly one selected entry.
        if (listDispPlayList.SelectedItems.Count == 1)
        {
            ItemNameDialog frm = new ItemNameDialog();
            frm.Text = AppContext.GetInstance().GetString(StringDecoder.Decode(1657581081));
            frm.SetDisplayItems(new string[listDispPlayList.Items.Count]);
            for (int i = 0; i < listDispPlayList.Items.Count; i++)
            {
                frm.GetDisplayItems()[i] = listDispPlayList.Items[i].Text;
            }
            frm.NamePanel.Header = AppContext.GetInstance().GetString(StringDecoder.Decode(1657581303));
            frm.NameTextBox.Text = listDispPlayList.SelectedItems[0].Text;
            frm.ShowDialog(this);
            // Auto play is saved and turned off so that reloading the list starts no preview; it
            // is restored after both success and failure.
            bool nowAutoPlay = cBoxAutoPlay.Checked;
            if (frm.IsOK())
            {
                try
                {
                    StopPreview();
                    cBoxAutoPlay.Checked = false;
                    // The file is moved first so that TreatPlayLists' existence check keeps the
                    // renamed records.
                    File.Move(AppPaths.DataRoot + presetName + StringDecoder.Decode(1657601790) + listDispCategoryList.SelectedItems[0].Text + StringDecoder.Decode(1657596075) + listDispPlayList.SelectedItems[0].Text + StringDecoder.Decode(1657601773),
                        AppPaths.DataRoot + presetName + StringDecoder.Decode(1657601790) + listDispCategoryList.SelectedItems[0].Text + StringDecoder.Decode(1657596075) + frm.NameTextBox.Text + StringDecoder.Decode(1657601773));
                    TreatPlayLists(string.Empty, string.Empty,
                        listDispPlayList.SelectedItems[0].Text, frm.NameTextBox.Text);
                    // Reloads the entries and then reselects the renamed item by name, ignoring
                    // case, which runs the selection handler while auto play is still off.
                    OnListDispCategoryListSelectedIndexChanged(null, null);
                    for (int i = 0; i < listDispPlayList.Items.Count; i++)
                    {
                        if (string.Compare(listDispPlayList.Items[i].Text, frm.NameTextBox.Text, true, AppContext.GetInstance().NumberCulture) == 0)
                        {
                            listDispPlayList.SelectedIndices.Add(i);
                            break;
                        }
                    }
                }
                catch
                {
                    MessageBox.Show(AppContext.GetInstance().GetString(StringDecoder.Decode(1657581280)),
                        AppContext.GetInstance().GetString(StringDecoder.Decode(1657597699)),
                        MessageBoxButtons.OK, MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1, 0);
                }
                cBoxAutoPlay.Checked = nowAutoPlay;
            }
        }
    }

    private void OnListDispCategoryListItemPainting(object sender, EventArgs e)
    {
        // The list passes the row index as the sender. The second text joins the checked count and
        // the file count with a separator.
        int row = (int)sender;
        listDispCategoryList.SetSecondText(listDispCategoryList.Items[row].SubItems[1].Text + StringDecoder.Decode(1657581250) + listDispCategoryList.Items[row].SubItems[2].Text);

        // Rows whose count text equals a fixed value and that are not selected get the skin's
        // colors for played items.
        if ((listDispCategoryList.Items[row].SubItems[1].Text == StringDecoder.Decode(1657587694))
            && (!listDispCategoryList.Items[row].Selected))
        {
            listDispCategoryList.SetItemBackColor(Color.FromArgb(AppContext.GetInstance().CurrentSkin.PLItemPlayed.BackColor));
            listDispCategoryList.SetItemRectColor(Color.FromArgb(AppContext.GetInstance().CurrentSkin.PLItemPlayed.RectColor));
            listDispCategoryList.SetItemForeColor(Color.FromArgb(AppContext.GetInstance().CurrentSkin.PLItemPlayed.ForeColor));
        }
    }

    private void OnButtonResetClick(object sender, EventArgs e)
    {
        // 50 is the starting value the designer gives the centered band sliders.
        sliderBand0.SetValue(50d);
        sliderBand1.SetValue(50d);
        sliderBand2.SetValue(50d);
        sliderBand3.SetValue(50d);
        sliderBand4.SetValue(50d);
        sliderBand5.SetValue(50d);
        sliderBand6.SetValue(50d);
        sliderBand7.SetValue(50d);
        sliderBand8.SetValue(50d);
        sliderBand9.SetValue(50d);
        // Routed through the change handler so the new values are written into the entry and the
        // preset is marked unsaved; a preview then starts if previews on change are enabled.
        PresetComposited(sender, e);
        OnParameterMouseUp(sender, null);
    }

    #endregion
}
