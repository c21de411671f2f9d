/*
 * Drives the equalizer preset window through its own handlers, answering each modal name dialog or
 * message box from a timer while a handler waits on it. Answer polls the open forms and hands the
 * first modal one to a callback, counting it in a one-element array the caller reads afterwards.
 * Open adds presets by title before showing the form owned by the main window, and Select leaves
 * exactly the row with that title selected. The tests check adding, renaming, applying and
 * removing, when apply is enabled, and the prompt on closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static Ui;

// Job 14: equalizer presets.
public class EqualizerTests
{
	/// <summary>
	/// Answers every modal window (name dialog or message box) that shows while the timer runs;
	/// asked[0] counts them.
	/// </summary>
	private static Timer Answer(int[] asked, Action<Form> answer)
	{
		// A Windows Forms timer ticks on the UI thread, so it also runs inside the modal loop a
		// clicked handler enters; disposing it in the caller's using block stops it.
		Timer timer = new Timer();
		timer.Interval = 100;
		timer.Tick += delegate
		{
			foreach (Form form in Application.OpenForms)
			{
				if (form.Modal)
				{
					// The count sits in an array so the delegate's increments are seen by the
					// caller after the using block ends.
					asked[0]++;
					answer(form);
					// At most one window is answered per tick, and a later modal window waits for
					// a later tick.
					return;
				}
			}
		};
		timer.Start();
		return timer;
	}

	private static void Name(Form dialog, string name)
	{
		((ItemNameDialog)dialog).NameTextBox.Text = name;
		// Setting DialogResult on a modal form closes it and makes its ShowDialog return OK.
		dialog.DialogResult = DialogResult.OK;
	}

	private static EqPresetForm Open(AppPaths app, params string[] titles)
	{
		foreach (string title in titles)
		{
			app.EqualizerPresets.Add(new EQSettings { Title = title });
		}
		EqPresetForm form = new EqPresetForm();
		form.Options = app;
		// The main window becomes the owner, as the button-opened form in the first test is.
		form.Show(app);
		return form;
	}

	private static void Select(EqPresetForm form, string title)
	{
		ListView list = Field<ListView>(form, "presetListView");
		list.SelectedItems.Clear();
		// FindItemWithText returns the first row whose text starts with the title.
		list.FindItemWithText(title).Selected = true;
	}

	[Fact]
	public void PresetIsAddedRenamedAppliedAndRemoved()
	{
		using (AppPaths app = new AppPaths())
		{
			app.Show();
			Click(app.EqPresetsButton);
			// The button's handler opens the preset form as the newest form owned by the main
			// window.
			EqPresetForm form = (EqPresetForm)app.OwnedForms[app.OwnedForms.Length - 1];
			Assert.Same(app, form.Options);
			ParameterSlider[] bars = { app.EqBar0, app.EqBar1, app.EqBar2, app.EqBar3, app.EqBar4, app.EqBar5, app.EqBar6, app.EqBar7, app.EqBar8, app.EqBar9 };
			for (int i = 0; i < 10; i++)
			{
				// Band i gets i times 10, so band 9 holds 90 and the added preset must store that.
				bars[i].SetValue(i * 10);
			}
			int[] asked = { 0 };
			using (Answer(asked, dialog => Name(dialog, "Rock")))
			{
				Click(Field<Control>(form, "addButton"));
			}
			EQSettings preset = (EQSettings)app.EqualizerPresets[0];
			Assert.Equal(90d, preset.bands[9]);
			Bitmap curve = (Bitmap)Field<PictureBox>(form, "previewPictureBox").Image;
			// The curve starts mid first column at the bottom margin, off the grid.
			Assert.NotEqual(Field<ListView>(form, "presetListView").BackColor.ToArgb(), curve.GetPixel(curve.Width / 20, curve.Height - 4).ToArgb());
			using (Answer(asked, dialog => Name(dialog, "Jazz")))
			{
				Click(Field<Control>(form, "renameButton"));
			}
			Assert.Equal("Jazz", preset.Title);
			// Band 9 is moved away from the stored 90 so that applying visibly puts it back.
			bars[9].SetValue(0);
			Click(Field<Control>(form, "applyButton"));
			Assert.Equal(90d, app.EqBar9.GetValue());
			Assert.Equal("Jazz", app.GetActiveEqualizer());
			// Reloading the skin redraws the preview, so the picture box gets a new bitmap.
			AppContext.GetInstance().LoadSkin(app, app.Playlist);
			Assert.NotSame(curve, Field<PictureBox>(form, "previewPictureBox").Image);
			using (Answer(asked, box => box.DialogResult = DialogResult.Yes))
			{
				Click(Field<Control>(form, "removeButton"));
			}
			Assert.Empty(app.EqualizerPresets);
			// Three windows were answered: the add name dialog, the rename name dialog and the
			// remove confirmation.
			Assert.Equal(3, asked[0]);
			form.Close();
		}
	}

	[Fact]
	public void AddIsRefusedWhileAnEqualizerIsActiveAndTakenAfterABandIsMoved()
	{
		using (AppPaths app = new AppPaths())
		using (EqPresetForm form = Open(app, "Rock"))
		{
			app.ApplyEqualizer("Rock");
			bool named = false;
			// Whatever modal window the refused add shows is closed, and named records whether it
			// was the name dialog.
			using (Answer(new int[1], box => { named = box is ItemNameDialog; box.Close(); }))
			{
				Click(Field<Control>(form, "addButton"));
			}
			Assert.False(named);
			Assert.Single(app.EqualizerPresets);
			app.EqBar3.SetValue(40d);
			// Moving a band clears the active equalizer name, after which add takes a name and
			// stores the bands.
			Assert.Equal(string.Empty, app.GetActiveEqualizer());
			using (Answer(new int[1], dialog => Name(dialog, "Mine")))
			{
				Click(Field<Control>(form, "addButton"));
			}
			// The new preset comes after Rock, so it is at index 1, with band 3 at 40.
			Assert.Equal(40d, ((EQSettings)app.EqualizerPresets[1]).bands[3]);
		}
	}

	[Fact]
	public void ApplyIsEnabledOnlyForAPresetOtherThanTheActiveOne()
	{
		using (AppPaths app = new AppPaths())
		{
			app.EqualizerPresets.Add(new EQSettings { Title = "Pop" });
			// Pop is applied by a name differing only in case before the form opens.
			app.ApplyEqualizer("pop");
			using (EqPresetForm form = Open(app, "Rock"))
			{
				Control apply = Field<Control>(form, "applyButton");
				Assert.False(apply.Enabled);
				Select(form, "Rock");
				// Selecting Rock, which is not active, enables apply; applying it makes it active
				// and turns apply off again.
				Assert.True(apply.Enabled);
				Click(Field<Control>(form, "applyButton"));
				Assert.False(apply.Enabled);
			}
		}
	}

	[Fact]
	public void RenameChangesTheFirstPresetMatchingIgnoringCase()
	{
		using (AppPaths app = new AppPaths())
		using (EqPresetForm form = Open(app, "Pop", "POP"))
		{
			Select(form, "POP");
			using (Answer(new int[1], dialog => Name(dialog, "Rock")))
			{
				Click(Field<Control>(form, "renameButton"));
			}
			// Both titles match "POP" when case is ignored, and only the first, "Pop", is renamed.
			Assert.Equal("Rock", ((EQSettings)app.EqualizerPresets[0]).Title);
			Assert.Equal("POP", ((EQSettings)app.EqualizerPresets[1]).Title);
		}
	}

	[Fact]
	public void ClosingAsksToApplyOnlyWhenApplyIsEnabled()
	{
		using (AppPaths app = new AppPaths())
		{
			int[] asked = { 0 };
			// One timer answers Yes for both closes, so asked counts every prompt.
			using (Answer(asked, box => box.DialogResult = DialogResult.Yes))
			{
				EqPresetForm form = Open(app, "Pop", "Rock");
				app.ApplyEqualizer("Pop");
				Select(form, "Pop");
				form.Close();
				// The selected preset is the active one, so closing asked nothing.
				Assert.Equal(0, asked[0]);
				// No titles are passed, so the reopened form lists Pop and Rock that are already
				// stored.
				form = Open(app);
				Select(form, "Rock");
				form.Close();
			}
			Assert.Equal(1, asked[0]);
			// The single prompt was answered Yes, which applied the selected Rock.
			Assert.Equal("Rock", app.GetActiveEqualizer());
		}
	}
}
