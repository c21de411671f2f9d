/*
 * Starts and disposes main windows to check the skin file, written on a first start and read on
 * the next, the fallback from an unreadable skin, cover stepping, the playlist toggle and shuffled
 * next. The skin folder is state in the AppContext singleton shared by all the tests, and SkinFile
 * joins the skins path, a folder and a fixed file name.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;
using static Ui;

public class StartTests
{
	private static string SkinFile(string folder)
	{
		return AppPaths.SkinsPath + folder + StringDecoder.Decode(1657587632);
	}

	[Fact]
	public void FirstStartWritesTheSkinAndTheNextStartLoadsIt()
	{
		string file = SkinFile(AppContext.GetInstance().SkinFolder);
		File.Delete(file);
		// With the file gone, this start writes it anew.
		new AppPaths().Dispose();
		XmlSerializer serializer = new XmlSerializer(typeof(AlteTor.Skin1));
		AlteTor.Skin1 skin;
		using (FileStream stream = File.OpenRead(file))
		{
			skin = (AlteTor.Skin1)serializer.Deserialize(stream);
		}
		// A moved volume bar must show up after the next start reads the file.
		skin.VolBar.Location = new Point(7, 9);
		using (FileStream stream = File.Create(file))
		{
			serializer.Serialize(stream, skin);
		}
		using (AppPaths app = new AppPaths())
		{
			Assert.Equal(new Point(7, 9), app.VolumeBar.Location);
			// A label anchored right and bottom is written and read back at the same place.
			app.TotalTimeLabel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
			Point place = app.TotalTimeLabel.Location;
			// Saving and loading back must keep a right- and bottom-anchored label at its place.
			AppContext.GetInstance().SaveDefaultSkin(app, app.Playlist);
			AppContext.GetInstance().LoadSkin(app, app.Playlist);
			Assert.Equal(place, app.TotalTimeLabel.Location);
		}
		File.Delete(file);
	}

	[Fact]
	public void UnreadableSkinFallsBackToTheDefaultFolder()
	{
		new AppPaths().Dispose();
		AppContext context = AppContext.GetInstance();
		string defaultFolder = context.SkinFolder;
		context.SkinFolder = "broken";
		// "?" is not XML, so reading this skin fails.
		File.WriteAllText(SkinFile("broken"), "?");
		// Closes LoadSkin's message.
		Timer closer = new Timer();
		closer.Interval = 100;
		closer.Tick += delegate
		{
			foreach (Form form in Application.OpenForms)
			{
				if (form.Modal)
				{
					form.Close();
					return;
				}
			}
		};
		closer.Start();
		new AppPaths().Dispose();
		closer.Dispose();
		File.Delete(SkinFile("broken"));
		// After the failure, the folder is back to the default one.
		Assert.Equal(defaultFolder, context.SkinFolder);
	}

	[Fact]
	public void CoverStepsWrapAround()
	{
		string cover = AppPaths.SkinsPath + AppContext.GetInstance().SkinFolder + StringDecoder.Decode(1657565142);
		using (AppPaths app = new AppPaths())
		{
			for (int i = 0; i < 3; i++)
			{
				File.WriteAllText(cover + i + StringDecoder.Decode(1657565131), string.Empty);
			}
			Click(app.PrevImageButton);
			// From cover 0, previous wraps to the last of the three, 2, and next from there wraps
			// to 0.
			Assert.Equal(2, app.CoverIndex);
			Click(app.NextImageButton);
			Assert.Equal(0, app.CoverIndex);
		}
		for (int i = 0; i < 3; i++)
		{
			File.Delete(cover + i + StringDecoder.Decode(1657565131));
		}
	}

	[Fact]
	public void ClosingThePlaylistHidesItAndItsButtonShowsIt()
	{
		using (AppPaths app = new AppPaths())
		{
			app.Show();
			Assert.True(app.Playlist.Visible);
			app.Playlist.Close();
			Assert.False(app.Playlist.Visible);
			Assert.False(app.PlaylistButton.IsChecked());
			Click(app.PlaylistButton);
			Assert.True(app.Playlist.Visible);
		}
	}

	[Fact]
	public void NextWithShuffleFollowsTheShuffleNumbersAndStartsOver()
	{
		using (AppPaths app = new AppPaths())
		{
			foreach (string number in new string[] { "1", "2", "0" })
			{
				// Title, path and shuffle number are the same, so the title shows which row plays.
				app.Playlist.PlaylistView.Items.Add(new ListViewItem(new string[] { number, "00:01", number, number }));
			}
			Click(app.ShuffleButton);
			Click(app.NextButton);
			// The first next plays the row with shuffle number 1.
			Assert.Equal("1", app.TitleLabel.Text);
			Click(app.NextButton);
			Click(app.NextButton);
			Assert.Equal(2, app.m_playingitemindex);
			// After shuffle number 2, next starts over at 0, which is row index 2.
			Assert.Equal("0", app.TitleLabel.Text);
		}
	}
}
