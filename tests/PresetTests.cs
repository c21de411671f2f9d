using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static Ui;

// Jobs 9, 10 and 13: the preset selector on a made preset root, its panels in the main window, and packages.
public class PresetTests : IDisposable
{
	private static readonly char Sep = Path.DirectorySeparatorChar;
	private readonly string dir = Path.Combine(Path.GetTempPath(), "PresetTests" + Guid.NewGuid().ToString("N")) + Sep;
	private readonly string oldRoot = AppPaths.DataRoot;
	private readonly string oldSounds = AppPaths.SoundFolder;
	private readonly AppPaths app;

	// Preset root with group G, folder F and preset P, whose one record plays the sound B_S of G.
	public PresetTests()
	{
		AppPaths.DataRoot = dir + "Presets" + Sep;
		AppPaths.SoundFolder = dir + "Sounds" + Sep;
		Directory.CreateDirectory(AppPaths.DataRoot + "G" + Sep + "F");
		Directory.CreateDirectory(AppPaths.SoundFolder + "G");
		ArrayList records = new ArrayList { new DrawRecord("B", "S") };
		TimedRecordQueue.WriteRecords(ref records, Preset("P"));
		// Ten silent MPEG-1 layer 3 frames, 128 kbit/s at 44.1 kHz: about a quarter second.
		byte[] frame = new byte[417];
		frame[0] = 0xFF;
		frame[1] = 0xFB;
		frame[2] = 0x90;
		File.WriteAllBytes(AppPaths.SoundFolder + "G" + Sep + "B_S.mp3", Enumerable.Repeat(frame, 10).SelectMany(f => f).ToArray());
		app = new AppPaths();
		app.ProgramsPath = dir;
	}

	public void Dispose()
	{
		app.Dispose();
		AudioServices.RecordQueue.CancelAll();
		AppPaths.DataRoot = oldRoot;
		AppPaths.SoundFolder = oldSounds;
		Directory.Delete(dir, true);
	}

	private static string Preset(string name)
	{
		return AppPaths.DataRoot + "G" + Sep + "F" + Sep + name + ".prs";
	}

	/// <summary>
	/// Opens the selector from the main window and selects group G, folder F and preset P.
	/// </summary>
	private PresetSelectorForm OpenSelector()
	{
		Click(app.NewPresetButton);
		PresetSelectorForm selector = Application.OpenForms.OfType<PresetSelectorForm>().Single();
		Click(Field<FlowLayoutPanel>(selector, "groupFlowPanel").Controls[0]);
		ListView folders = Field<ListView>(selector, "folderListView");
		Assert.Equal(new[] { "F", "1" }, folders.Items.Cast<ListViewItem>().Single().SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
		folders.Items[0].Selected = true;
		Field<ListView>(selector, "fileListView").Items[0].Selected = true;
		return selector;
	}

	private static double Level(string stack)
	{
		return (double)AudioServices.Engine.m_htStacks[stack + "CTList"];
	}

	/// <summary>
	/// Answers the next dialog of type T that opens.
	/// </summary>
	private static Timer Answer<T>(Action<T> answer) where T : Form
	{
		Timer timer = new Timer { Interval = 50 };
		timer.Tick += delegate
		{
			T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
			if (form != null)
			{
				timer.Stop();
				answer(form);
			}
		};
		timer.Start();
		return timer;
	}

	[Fact]
	public void SelectorInsertsAPanelThatPlaysAndTheMuteBoxMutesPanelsButNotThePreview()
	{
		PresetSelectorForm selector = OpenSelector();
		Assert.Equal("F", selector.Player.GetFolder());
		Click(Field<ActionButton>(selector, "insertPresetButton"));
		SoundPresetPanel panel = app.PresetsPanel.Controls.Cast<SoundPresetPanel>().Single();
		Assert.True(panel.PlayButton.IsChecked());
		Assert.True(AudioServices.Engine.IsPlaying("G"));
		Assert.Equal(90d, Level("G1"));
		selector.muteCheckBox.Checked = true;
		Assert.Equal(0d, Level("G1"));
		Assert.Equal(90d, Level("G999996"));
		selector.Close();
		Assert.Equal(90d, Level("G1"));
		Click(app.StopAllPresetsButton);
		Assert.False(AudioServices.Engine.IsPlaying("G"));
		Click(app.DeletePresetButton);
		Assert.Empty(app.PresetsPanel.Controls);
	}

	[Fact]
	public void RenamingAPresetUpdatesProgramsAndPanelsAndDropsRecordsOfMissingPresets()
	{
		File.WriteAllLines(dir + "x.prg", new[] { "G", "F", "P", "1", "2", "3", "G", "F", "Gone", "4", "5", "6", "G", "F2", "P", "7", "8", "9", "H", "F", "P", "0", "0", "0" });
		SoundPresetPanel panel = app.AddPresetPanel("G", "F", "P", 90d, 50d);
		PresetSelectorForm selector = OpenSelector();
		// Presets of the same name in folder F2 and in group H are other presets.
		Directory.CreateDirectory(AppPaths.DataRoot + "G" + Sep + "F2");
		Directory.CreateDirectory(AppPaths.DataRoot + "H" + Sep + "F");
		File.WriteAllText(AppPaths.DataRoot + "G" + Sep + "F2" + Sep + "P.prs", string.Empty);
		File.WriteAllText(AppPaths.DataRoot + "H" + Sep + "F" + Sep + "P.prs", string.Empty);
		SoundPresetPanel other = app.AddPresetPanel("G", "F2", "P", 90d, 50d);
		using (Answer<ItemNameDialog>(d => { d.NameTextBox.Text = "Q"; d.DialogResult = DialogResult.OK; }))
		{
			Click(Field<ActionButton>(selector, "renamePresetButton"));
		}
		Assert.True(File.Exists(Preset("Q")));
		Assert.Equal(new[] { "G", "F", "Q", "1", "2", "3", "G", "F2", "P", "7", "8", "9", "H", "F", "P", "0", "0", "0" }, File.ReadAllLines(dir + "x.prg"));
		Assert.Equal("Q", panel.GetFile());
		Assert.Equal("P", other.GetFile());
		Assert.Contains(other, app.PresetsPanel.Controls.Cast<SoundPresetPanel>());
		// Renaming folder F of group G leaves folder F of group H alone.
		using (Answer<ItemNameDialog>(d => { d.NameTextBox.Text = "E"; d.DialogResult = DialogResult.OK; }))
		{
			Click(Field<ActionButton>(selector, "renameFolderButton"));
		}
		Assert.Equal(new[] { "G", "E", "Q", "1", "2", "3", "G", "F2", "P", "7", "8", "9", "H", "F", "P", "0", "0", "0" }, File.ReadAllLines(dir + "x.prg"));
		selector.Close();
	}

	private string Package(string magic, uint crc, long length = 0L)
	{
		string file = dir + "p.hps";
		using (BinaryWriter w = new BinaryWriter(File.Create(file)))
		{
			w.Write(magic);
			long lengthAt = w.BaseStream.Position;
			w.Write(0L);
			w.Write(new byte[] { 0, 0, 2 });
			// One file of the given length, empty unless the package is cut short; Unpack finds the
			// data 18 bytes plus the header length from the start.
			w.Write(length);
			w.Write("a");
			long dataAt = w.BaseStream.Position;
			w.Write(crc);
			w.Seek((int)lengthAt, SeekOrigin.Begin);
			w.Write(dataAt - 18);
		}
		return file;
	}

	[Fact]
	public void PackagesAreCheckedAndAKeyedOneAsksForItsKey()
	{
		string magic = StringDecoder.Decode(1657587330);
		Assert.Equal(string.Empty, AlteTor.MyPacker.Unpack(Package(magic, 0u), dir + "out"));
		Assert.NotEqual(string.Empty, AlteTor.MyPacker.Unpack(Package(magic, 1u), dir + "out"));
		Assert.NotEqual(string.Empty, AlteTor.MyPacker.Unpack(Package("x" + magic, 0u), dir + "out"));
		// A package that ends before its file's data is refused, not read forever.
		Task<string> cut = Task.Run(() => AlteTor.MyPacker.Unpack(Package(magic, 0u, 9L), dir + "out"));
		Assert.True(cut.Wait(5000));
		Assert.NotEqual(string.Empty, cut.Result);
		Assert.Equal(string.Empty, AlteTor.MyPacker.Pack(AppPaths.DataRoot, dir + "k.hps", "key", 2));
		Assert.Equal(2, AlteTor.MyPacker.ReadFormatVersion(dir + "k.hps"));
		bool asked = false;
		using (Answer<PasswordForm>(f => { asked = true; f.TextBoxKey.Text = "key"; f.DialogResult = DialogResult.OK; }))
		{
			Assert.Equal(string.Empty, AlteTor.MyPacker.Unpack(dir + "k.hps", dir + "out"));
		}
		Assert.True(asked);
	}
}
