/*
 * Checks the playlist window of a main window: adding files and lists, sorting, removing rows,
 * saving a list with relative paths, and resizing. xUnit builds a new instance for each test, so
 * every test gets its own main window and its own temporary folder, and Dispose removes both. Row
 * adds a row whose four columns hold title, length, path and shuffle number, and Column reads one
 * of those columns over all rows. Song writes an empty file in the folder and returns its path.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static Ui;

// Jobs 4 to 7: the playlist window of a started main window.
public class PlaylistTests : IDisposable
{
	/// <summary>
	/// A GUID in the name keeps each test's folder apart from any other run's.
	/// </summary>
	private readonly string dir = Path.Combine(Path.GetTempPath(), "PlaylistTests" + Guid.NewGuid().ToString("N"));
	private readonly AppPaths app = new AppPaths();

	public PlaylistTests()
	{
		Directory.CreateDirectory(dir);
	}

	public void Dispose()
	{
		app.Dispose();
		// The recursive delete also removes the songs and lists the test wrote.
		Directory.Delete(dir, true);
	}

	private ListViewItem Row(string title, string length, string path, string shuffle)
	{
		// Column order is title, length, path, shuffle number; Column and the asserts index
		// subitems that way.
		return app.Playlist.PlaylistView.Items.Add(new ListViewItem(new[] { title, length, path, shuffle }));
	}

	private string[] Column(int index)
	{
		return app.Playlist.PlaylistView.Items.Cast<ListViewItem>().Select(item => item.SubItems[index].Text).ToArray();
	}

	private string Song(string name)
	{
		string path = Path.Combine(dir, name);
		// An empty file is enough for the path to exist.
		File.WriteAllText(path, string.Empty);
		return path;
	}

	[Fact]
	public void AddPathsTakesNoFileSinceTheSupportedExtensionsAreHidden()
	{
		Assert.True(app.Playlist.AddPaths(new[] { Song("a.wav") }));
		Assert.Empty(app.Playlist.PlaylistView.Items);
	}

	[Fact]
	public void AListSkipsBlankLinesAndMissingFilesQuietlyAndAddsTheRest()
	{
		// Ten silent MPEG-1 layer 3 frames, a file the file facts can read.
		byte[] frame = new byte[417];
		frame[0] = 0xFF;
		frame[1] = 0xFB;
		frame[2] = 0x90;
		// The frame is repeated ten times back to back into one file.
		File.WriteAllBytes(Path.Combine(dir, "a.mp3"), Enumerable.Repeat(frame, 10).SelectMany(f => f).ToArray());
		string list = Path.Combine(dir, "list.m3u");
		// A blank line, a song named relative to the list's folder, and a file that does not
		// exist.
		File.WriteAllLines(list, new[] { "", "a.mp3", "b.wav" });
		int shown = 0;
		EventHandler close = delegate
		{
			// ToArray takes a snapshot, so closing a box does not change the collection being
			// walked; each visible box closed is counted.
			foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToArray())
			{
				shown++;
				box.Close();
			}
		};
		Application.Idle += close;
		Call(app.Playlist, "AddPLItems_File_m3u", list);
		// The handler is removed so it cannot close boxes in later steps or tests.
		Application.Idle -= close;
		Assert.Equal(0, shown);
		// The relative line was resolved against the list's folder into a full path in the path
		// column.
		Assert.Equal(Path.Combine(dir, "a.mp3"), app.Playlist.PlaylistView.Items[0].SubItems[2].Text);
	}

	[Fact]
	public void SortByTitleIgnoresCaseAndKeepsThePlayingRow()
	{
		app.Show();
		Row("b", "00:01", "b", "0");
		Row("C", "00:01", "c", "1");
		Row("a", "00:01", "a", "2");
		// The playing row is "C", at index 1; sorting by title without case gives a, b, C, so it
		// must move to index 2.
		app.m_playingitemindex = 1;
		Call(Field<ToolStripMenuItem>(app.Playlist, "SortByTitleMenuItem"), "OnClick", EventArgs.Empty);
		Assert.Equal(new[] { "a", "b", "C" }, Column(0));
		Assert.Equal(2, app.m_playingitemindex);
	}

	[Fact]
	public void RemovingRowsRenumbersTheShuffleColumnAndTheIndices()
	{
		app.Show();
		Row("w", "00:01", "w", "0");
		Row("x", "00:01", "x", "3");
		Row("y", "00:01", "y", "1").Selected = true;
		Row("z", "00:01", "z", "2");
		// z is playing at index 3 with shuffle number 2, and y, with shuffle number 1, is the
		// selected row to remove.
		app.m_playingitemindex = 3;
		app.m_playingShuffleNumber = 2;
		Call(Field<ToolStripMenuItem>(app.Playlist, "RemoveMenuItem"), "OnClick", EventArgs.Empty);
		// Removing y shifts the shuffle numbers above 1 down by one: x goes 3 to 2 and z 2 to 1.
		Assert.Equal(new[] { "0", "2", "1" }, Column(3));
		// z moves up one row from 3 to 2, and its shuffle number falls from 2 to 1.
		Assert.Equal(2, app.m_playingitemindex);
		Assert.Equal(1, app.m_playingShuffleNumber);
	}

	[Fact]
	public void SavedListWritesPathsRelativeToItsFolderThatFixSongPathTurnsBack()
	{
		string list = Path.Combine(dir, "list.m3u");
		// A song beside the list: under Mono the volume separator is "/", so FixSongPath rebases
		// only a path without one.
		string song = Song("s.wav");
		Row("s", "01:05", song, "0");
		// The folder is dir plus "x", a sibling whose name starts with the list folder's name, so
		// the song is not under it.
		Row("t", "00:01", dir + "x" + Path.DirectorySeparatorChar + "t.wav", "1");
		// Answers the save dialog with the list's path.
		SaveFileDialog dialog = app.Playlist.SavePlaylistDialog;
		// The delegate is first set to null so it can refer to itself when it unsubscribes.
		EventHandler answer = null;
		answer = delegate
		{
			if (Application.OpenForms.Cast<Form>().Any(form => form.Modal))
			{
				// Unsubscribing before pressing save makes the answer run only once.
				Application.Idle -= answer;
				// Mono's dialog: its name box and its save button.
				((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = list;
				typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
			}
		};
		Application.Idle += answer;
		// SavePlaylist waits in the modal save dialog until the idle handler presses its save
		// button.
		app.Playlist.SavePlaylist(null, EventArgs.Empty);
		string[] lines = File.ReadAllLines(list);
		Assert.Equal(StringDecoder.Decode(1657591516) + "65" + StringDecoder.Decode(1657591501) + "s", lines[1]);
		Assert.Equal("s.wav", lines[2]);
		// FixSongPath, which the list loaders run on each path line, turns it back, also for a
		// song in a folder whose name starts with the list folder's name.
		MethodInfo fix = typeof(AlteTor.PlaylistForm).GetMethod("FixSongPath", BindingFlags.NonPublic | BindingFlags.Static);
		Assert.Equal(song, fix.Invoke(null, new object[] { lines[2], list }));
		Assert.Equal(dir + "x" + Path.DirectorySeparatorChar + "t.wav", fix.Invoke(null, new object[] { lines[4], list }));
	}

	[Fact]
	public void ResizingKeepsTheMinimumSizeAndSnapsToTheMainWindow()
	{
		app.Location = new System.Drawing.Point(500, 100);
		app.Playlist.Bounds = new System.Drawing.Rectangle(100, 100, 400, 300);
		PictureBox right = Field<PictureBox>(app.Playlist, "frmPLResizeRightPic");
		Call(right, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
		Call(right, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, -200, 0, 0));
		// Dragging the right edge 200 px left would leave 200 px; the minimum width holds it at
		// 335.
		Assert.Equal(335, app.Playlist.Width);
		// The right edge lands 5 px short of the main window's left edge and snaps to it.
		Call(right, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 60, 0, 0));
		// 335 + 60 puts the right edge at 100 + 395 = 495, 5 px short of the main window at 500,
		// so it snaps to a width of 400.
		Assert.Equal(400, app.Playlist.Width);
		PictureBox bottom = Field<PictureBox>(app.Playlist, "frmPLResizeBotPic");
		Call(bottom, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
		Call(bottom, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 0, -150, 0));
		// 300 − 150 would leave 150 px; the minimum height holds it at 200.
		Assert.Equal(200, app.Playlist.Height);
	}
}
