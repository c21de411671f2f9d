/*
 * Runs the preset editor against a throwaway data tree. The constructor points AppPaths.DataRoot
 * and SoundFolder at a GUID-named temporary folder, creates group G with folder F and a short MP3
 * for bank B, entry S, and then builds the main window. Dispose closes that window, cancels every
 * queued sound and restores both paths. The tests reach the editor's private lists, sliders and
 * boxes through Field and drive them with Click and Call. When registers a callback for a form
 * type name, which the tests use to act inside the editors and dialogs they open.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Ui;

// Job 12: the preset editor for group G and folder F, opened as the selector's new and edit open it.
public class EditorTests : IDisposable
{
	/// <summary>
	/// The trailing separator is needed because the paths below are built by plain concatenation.
	/// </summary>
	private readonly string dir = Path.Combine(Path.GetTempPath(), "EditorTests" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
	/// <summary>
	/// The static paths are saved first so that Dispose can put them back for other test classes.
	/// </summary>
	private readonly string oldRoot = AppPaths.DataRoot;
	private readonly string oldSounds = AppPaths.SoundFolder;
	private readonly AppPaths app;

	public EditorTests()
	{
		AppPaths.DataRoot = dir + "Presets" + Path.DirectorySeparatorChar;
		AppPaths.SoundFolder = dir + "Sounds" + Path.DirectorySeparatorChar;
		Directory.CreateDirectory(AppPaths.DataRoot + "G" + Path.DirectorySeparatorChar + "F");
		Directory.CreateDirectory(AppPaths.SoundFolder + "G");
		// Ten silent MPEG-1 layer 3 frames: the sound the queue plays for entry S of bank B.
		byte[] frame = new byte[417];
		// Each frame is 417 bytes, with only its first three bytes set.
		frame[0] = 0xFF;
		frame[1] = 0xFB;
		frame[2] = 0x90;
		File.WriteAllBytes(AppPaths.SoundFolder + "G" + Path.DirectorySeparatorChar + "B_S.mp3", Enumerable.Repeat(frame, 10).SelectMany(f => f).ToArray());
		// The main window is created only after the paths have been redirected.
		app = new AppPaths();
	}

	public void Dispose()
	{
		app.Dispose();
		// The record queue is shared and static, so cancelling all of it keeps one test's sounds
		// out of the next.
		AudioServices.RecordQueue.CancelAll();
		AppPaths.DataRoot = oldRoot;
		AppPaths.SoundFolder = oldSounds;
		Directory.Delete(dir, true);
	}

	private PresetEditor Open()
	{
		// Options ties the editor to the main window, and an empty edit name opens it as a new
		// preset.
		PresetEditor editor = new PresetEditor { Options = app };
		editor.SetPresetName("G");
		editor.SetFolderName("F");
		editor.SetEditName(string.Empty);
		editor.Show(app);
		return editor;
	}

	/// <summary>
	/// Shows bank B with entry S, ticked and selected. Their paths are hidden, so they don't list by
	/// themselves.
	/// </summary>
	private static DrawRecord Tick(PresetEditor editor)
	{
		// The bank row is a name plus two zero columns. It is selected before the entry is added,
		// so the entry belongs to bank B.
		Field<ListView>(editor, "listDispCategoryList").Items.Add(new ListViewItem(new[] { "B", "0", "0" })).Selected = true;
		ListViewItem entry = Field<ListView>(editor, "listDispPlayList").Items.Add("S");
		entry.Checked = true;
		entry.Selected = true;
		// Ticking the entry puts its record into checkedEntries, and that record is returned for
		// the test to change or inspect.
		return (DrawRecord)editor.checkedEntries[0];
	}

	[Fact]
	public void NewPresetPreviewsSavesAsAndReopensFromEdit()
	{
		string group = "G", folder = "F", file = string.Empty;
		bool played = false;
		// EditPreset fills its ref arguments only after the editor closes, so the editor's work
		// runs in this callback and played is captured before the Close.
		When("PresetEditor", f =>
		{
			PresetEditor editor = (PresetEditor)f;
			Tick(editor);
			Click(Field<ActionButton>(editor, "btnPlayButton"));
			played = AudioServices.Engine.IsPlaying("G");
			// The name dialog is answered N and OK, so Save As stores the preset and EditPreset
			// hands back N as the file.
			When("ItemNameDialog", d => { ((ItemNameDialog)d).NameTextBox.Text = "N"; d.DialogResult = DialogResult.OK; });
			Click(Field<ActionButton>(editor, "btnSaveAs"));
			editor.Close();
		});
		app.EditPreset(ref group, ref folder, ref file);
		Assert.True(played);
		Assert.Equal("N", file);
		DrawRecord loaded = null;
		// Reopening with the saved name loads its records, and the first ticked entry is again
		// bank B, entry S.
		When("PresetEditor", f => { loaded = (DrawRecord)((PresetEditor)f).checkedEntries[0]; f.Close(); });
		app.EditPreset(ref group, ref folder, ref file);
		Assert.Equal("B", loaded.Folder);
		Assert.Equal("S", loaded.Name);
	}

	[Fact]
	public void DefaultBoxStores500AndA500LevelTicksItsBox()
	{
		PresetEditor editor = Open();
		DrawRecord record = Tick(editor);
		// Ticking Default stores 500 in Level1 and disables the slider.
		Field<CheckBox>(editor, "cBoxDefault1").Checked = true;
		Assert.Equal(500d, record.Level1);
		Assert.False(Field<ParameterSlider>(editor, "sliderLevel1").Enabled);
		record.Level1 = 20d;
		record.Level4 = 500d;
		ListViewItem entry = Field<ListView>(editor, "listDispPlayList").Items[0];
		// Deselecting and reselecting the entry reloads its levels into the controls: 20 unticks
		// box 1 and shows 20 on the slider, and 500 ticks box 4.
		entry.Selected = false;
		entry.Selected = true;
		Assert.False(Field<CheckBox>(editor, "cBoxDefault1").Checked);
		Assert.Equal(20d, Field<ParameterSlider>(editor, "sliderLevel1").GetValue());
		Assert.True(Field<CheckBox>(editor, "cBoxDefault4").Checked);
		editor.Dispose();
	}

	[Fact]
	public void BandResetSetsAllBandsTo50AndClearsTheOffsets()
	{
		PresetEditor editor = Open();
		DrawRecord record = Tick(editor);
		record.BandOffsets[3] = 5d;
		// The slider is moved off 50 and an offset is set so the reset has something to undo.
		editor.sliderBand3.SetValue(20d);
		Click(editor.buttonReset);
		Assert.Equal(50d, editor.sliderBand3.GetValue());
		Assert.All(record.Bands, b => Assert.Equal(50d, b));
		Assert.Equal(0d, record.BandOffsets[3]);
		editor.Dispose();
	}

	[Fact]
	public void ModeShowsTheCountForMode1AndTheValueForMode2Only()
	{
		PresetEditor editor = Open();
		DrawRecord record = Tick(editor);
		Control count = Field<Control>(editor, "numericModeCount"), value = Field<Control>(editor, "sliderModeValue");
		// With mode 0, the default, neither control is shown.
		Assert.False(count.Visible || value.Visible);
		Field<RadioButton>(editor, "radioMode1").Checked = true;
		Assert.True(count.Visible && !value.Visible);
		Field<RadioButton>(editor, "radioMode2").Checked = true;
		Assert.True(!count.Visible && value.Visible);
		Assert.Equal(2, record.Mode);
		editor.Dispose();
	}

	[Fact]
	public void TreatPlayListsRenamesABankInPresetFilesAndDropsRecordsWithoutSound()
	{
		PresetEditor editor = Open();
		// The preset file name and the parts of the sound path come from StringDecoder entries;
		// the test only needs them to match what the editor builds.
		string preset = AppPaths.DataRoot + "G" + Path.DirectorySeparatorChar + "F" + Path.DirectorySeparatorChar + StringDecoder.Decode(1657589821);
		ArrayList records = new ArrayList { new DrawRecord("B", "S"), new DrawRecord("B", "Gone") };
		TimedRecordQueue.WriteRecords(ref records, preset);
		// sound(bank, entry) builds an entry's file path under group G from those decoded parts.
		Func<string, string, string> sound = (bank, entry) => AppPaths.DataRoot + "G" + StringDecoder.Decode(1657601790) + bank + StringDecoder.Decode(1657596075) + entry + StringDecoder.Decode(1657601773);
		File.WriteAllText(sound("C", "S"), string.Empty);
		editor.checkedEntries = new ArrayList { new DrawRecord("B", "S"), new DrawRecord("B", "Gone") };
		// Lowercase b still renames bank B, so the match ignores case. S survives under C because
		// its file exists, while Gone has no file and is dropped from both the preset file and the
		// checked list.
		Call(editor, "TreatPlayLists", "b", "C", string.Empty, string.Empty);
		records = new ArrayList();
		TimedRecordQueue.ReadRecords(ref records, preset);
		Assert.Equal("C S", string.Join(";", records.Cast<DrawRecord>().Select(r => r.Folder + " " + r.Name)));
		Assert.Equal("C S", string.Join(";", editor.checkedEntries.Cast<DrawRecord>().Select(r => r.Folder + " " + r.Name)));
		// Renaming entry S of the selected bank C leaves entry S of bank D alone.
		Field<ListView>(editor, "listDispCategoryList").Items.Add(new ListViewItem(new[] { "C", "0", "0" })).Selected = true;
		// Entry S of bank C becomes T on disk, and bank D gets its own S file, so its record is
		// kept.
		File.Move(sound("C", "S"), sound("C", "T"));
		File.WriteAllText(sound("D", "S"), string.Empty);
		records = new ArrayList { new DrawRecord("C", "S"), new DrawRecord("D", "S") };
		TimedRecordQueue.WriteRecords(ref records, preset);
		editor.checkedEntries = new ArrayList { new DrawRecord("C", "S"), new DrawRecord("D", "S") };
		// Renaming entry s to T applies only to the selected bank C.
		Call(editor, "TreatPlayLists", string.Empty, string.Empty, "s", "T");
		records = new ArrayList();
		TimedRecordQueue.ReadRecords(ref records, preset);
		Assert.Equal("C T;D S", string.Join(";", records.Cast<DrawRecord>().Select(r => r.Folder + " " + r.Name)));
		Assert.Equal("C T;D S", string.Join(";", editor.checkedEntries.Cast<DrawRecord>().Select(r => r.Folder + " " + r.Name)));
		editor.Dispose();
	}

	[Fact]
	public void AFailedEntryDeleteLeavesSelectionAndAutoPlayWorking()
	{
		PresetEditor editor = Open();
		Tick(editor);
		Field<CheckBox>(editor, "cBoxAutoPlay").Checked = true;
		// A folder where the entry's file should be cannot be deleted as a file.
		Directory.CreateDirectory(AppPaths.DataRoot + "G" + StringDecoder.Decode(1657601790) + "B" + StringDecoder.Decode(1657596075) + "S" + StringDecoder.Decode(1657601773));
		// The confirmation is answered Yes so the delete goes ahead and reaches the directory.
		When("MessageBoxForm", f => f.DialogResult = DialogResult.Yes);
		Assert.ThrowsAny<Exception>(() => Click(Field<ActionButton>(editor, "btnDeleteEntry")));
		// After the throw, AutoPlay is still ticked and selecting the new row U still sets
		// pendingEntry.
		Assert.True(Field<CheckBox>(editor, "cBoxAutoPlay").Checked);
		ListView entries = Field<ListView>(editor, "listDispPlayList");
		entries.SelectedItems.Clear();
		entries.Items.Add("U").Selected = true;
		Assert.Equal("U", editor.pendingEntry.Name);
		editor.Dispose();
	}

	[Fact]
	public void ClosingAsksToSaveOnlyAfterAChange()
	{
		int asked = 0;
		// On each idle, every visible MessageBoxForm is counted and answered No, so closing goes
		// ahead without saving.
		EventHandler no = delegate
		{
			foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToArray())
			{
				asked++;
				box.DialogResult = DialogResult.No;
			}
		};
		Application.Idle += no;
		// An unchanged editor closes without asking. After an entry is ticked, closing asks
		// exactly once.
		Open().Close();
		Assert.Equal(0, asked);
		PresetEditor editor = Open();
		Tick(editor);
		editor.Close();
		Application.Idle -= no;
		Assert.Equal(1, asked);
	}
}
