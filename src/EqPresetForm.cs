/*
 * Shows the equalizer presets held in Options.EqualizerPresets, and lets the user add, rename,
 * remove and apply them while a curve of the selected preset is previewed. Each list row is tied
 * to its preset only by title, compared case-insensitively with AppContext's NumberCulture. After
 * each change, FillList rebuilds the rows from the collection. Selection changes go to
 * DrawPreview, which redraws the bitmap and then calls UpdateButtons, so button state always
 * follows the selection. Closing while a different preset is selected asks whether to apply it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using AlteTor;

public sealed class EqPresetForm : BorderlessForm
{
	private IContainer components;
	private CaptionPanel captionPanel;
	private ActionButton removeButton;
	private ActionButton renameButton;
	private ActionButton applyButton;
	private ActionButton addButton;
	private PictureBox previewPictureBox;
	private CustomListView presetListView;

	public EqPresetForm()
	{
		this.InitializeComponent();
	}

	/// <summary>
	/// ORs one extra bit into the base extended style, so the flags set by the base form are kept.
	/// </summary>
	protected override CreateParams CreateParams
	{
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		get
		{
			CreateParams cParams = base.CreateParams;
			cParams.ExStyle |= 0x80;
			return cParams;
		}
	}

	/// <summary>
	/// Selecting the active preset's row raises SelectedIndexChanged, which draws the preview. When
	/// no equalizer is active nothing gets selected, so the preview is drawn directly to show the
	/// placeholder.
	/// </summary>
	private void EqPresetForm_Load(object sender, EventArgs e)
	{
		FillList(string.Empty);

		string current = Options.GetActiveEqualizer();
		if (!string.IsNullOrEmpty(current))
		{
			for (int i = 0; i < presetListView.Items.Count; ++i)
			{
				if (string.Compare(presetListView.Items[i].SubItems[0].Text, current, true, AppContext.GetInstance().NumberCulture) == 0)
				{
					// Clearing first leaves exactly one row selected, so UpdateButtons sees a
					// single selection.
					presetListView.SelectedIndices.Clear();
					presetListView.Items[i].Selected = true;
					presetListView.Items[i].EnsureVisible();
					break;
				}
			}
		}
		else
			DrawPreview(null, null);
	}

	/// <summary>
	/// Shared by the add and rename buttons; sender decides which one runs. Rename needs exactly
	/// one selected row.
	/// </summary>
	private void AddOrRenameButton_Click(object sender, EventArgs e)
	{
		if (sender == renameButton && presetListView.SelectedIndices.Count != 1)
			return;

		// Adding is refused while an equalizer is active; the message names the active title.
		if (sender == addButton)
		{
			string activeTitle = Options.GetActiveEqualizer();
			if (!string.IsNullOrEmpty(activeTitle))
			{
				MessageBox.Show(Options, AppContext.GetInstance().GetString("How to change?") + Environment.NewLine + activeTitle, AppContext.GetInstance().GetString("Equalizer Error"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
		}

		using (ItemNameDialog dialog = new ItemNameDialog())
		{
			if (sender == renameButton)
				dialog.Text = AppContext.GetInstance().GetString("Rename Equalizer");
			else
				dialog.Text = AppContext.GetInstance().GetString("New Equalizer");

			// The dialog receives a copy of every title currently in the list.
			dialog.SetDisplayItems(new string[presetListView.Items.Count]);
			for (int index = 0; index < presetListView.Items.Count; ++index)
				dialog.GetDisplayItems()[index] = presetListView.Items[index].Text;

			dialog.NamePanel.Header = AppContext.GetInstance().GetString("New Title name:");

			if (sender == renameButton)
				dialog.NameTextBox.Text = presetListView.SelectedItems[0].Text;


			dialog.ShowDialog(Options);
			// Gives focus back to this form once the modal dialog closes.
			this.Activate();
			if (dialog.IsOK())
			{
				try
				{
					if (sender == renameButton)
					{
						// modify exists one
						foreach (EQSettings preset in Options.EqualizerPresets)
						{
							// Only the first preset whose title matches is renamed.
							if (string.Compare(preset.Title, presetListView.SelectedItems[0].Text, true, AppContext.GetInstance().NumberCulture) == 0)
							{
								preset.Title = dialog.NameTextBox.Text;
								break;
							}
						}
					}
					else
					{
						// add one
						EQSettings eQ = new EQSettings();

						eQ.Title = dialog.NameTextBox.Text;

						// Slider EqBar0..EqBar9 fill bands[0]..bands[9] in order.
						eQ.bands[0] = Options.EqBar0.GetValue();
						eQ.bands[1] = Options.EqBar1.GetValue();
						eQ.bands[2] = Options.EqBar2.GetValue();
						eQ.bands[3] = Options.EqBar3.GetValue();
						eQ.bands[4] = Options.EqBar4.GetValue();
						eQ.bands[5] = Options.EqBar5.GetValue();
						eQ.bands[6] = Options.EqBar6.GetValue();
						eQ.bands[7] = Options.EqBar7.GetValue();
						eQ.bands[8] = Options.EqBar8.GetValue();
						eQ.bands[9] = Options.EqBar9.GetValue();

						// The list is sorted ascending, so the new row appears alphabetically
						// whatever its position in the collection.
						Options.EqualizerPresets.Add(eQ);
					}

					// Rebuilds the rows and reselects the new or renamed title, which refreshes
					// the preview through the selection event.
					FillList(dialog.NameTextBox.Text);
				}
				catch
				{
					// Any exception from the steps above ends here. The message adds the clicked
					// button's tooltip to say which action failed.
					MessageBox.Show(Options, AppContext.GetInstance().GetString("Unable Change Settings..") + Environment.NewLine + this.ToolTips.GetToolTip(sender as ActionButton), AppContext.GetInstance().GetString("Equalizer Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.Activate();
				}
			}
		}
	}


	/// <summary>
	/// The rows come from the preset collection in collection order, then the list's ascending sort
	/// orders them. Every preset whose title matches selectTitle case-insensitively is selected. An
	/// empty selectTitle selects nothing.
	/// </summary>
	private void FillList(string selectTitle)
	{
		presetListView.SelectedItems.Clear();
		presetListView.Items.Clear();
		foreach (EQSettings preset in Options.EqualizerPresets)
		{
			ListViewItem item = presetListView.Items.Add(preset.Title);
			if (!string.IsNullOrEmpty(selectTitle) && string.Compare(preset.Title, selectTitle, true, AppContext.GetInstance().NumberCulture) == 0)
			{
				item.Selected = true;
				item.EnsureVisible();
			}
		}
	}

	/// <summary>
	/// Also reached through the list's delete request. The confirmation defaults to No.
	/// </summary>
	private void RemoveButton_Click(object sender, EventArgs e)
	{
		if (presetListView.SelectedItems.Count > 0)
		{
			if (MessageBox.Show(Options, AppContext.GetInstance().GetString("Are you sure to remove?"), AppContext.GetInstance().GetString("Equalizer Error"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				// The rows stay unchanged during this loop because the list is rebuilt only
				// afterwards. For each selected row, the first preset with that title is removed.
				for (int selected = 0; selected < presetListView.SelectedItems.Count; ++selected)
				{
					for (int i = 0; i < Options.EqualizerPresets.Count; ++i)
					{
						if (string.Compare((Options.EqualizerPresets[i] as EQSettings).Title, presetListView.SelectedItems[selected].Text, true, AppContext.GetInstance().NumberCulture) == 0)
						{
							Options.EqualizerPresets.RemoveAt(i);
							break;
						}
					}
				}

				FillList(string.Empty);
			}

			// Runs whether or not removal was confirmed.
			this.Activate();
		}
	}


	private void ApplyButton_Click(object sender, EventArgs e)
	{
		// Does nothing unless exactly one row is selected. UpdateButtons then runs, so Apply turns
		// off once the selection becomes the active equalizer.
		if (presetListView.SelectedItems.Count == 1)
			Options.ApplyEqualizer(presetListView.SelectedItems[0].Text);

		UpdateButtons();
	}

	/// <summary>
	/// Draws onto a fresh bitmap the size of the picture box: nine vertical grid lines at tenths of
	/// the width, a horizontal midline and a border.
	/// </summary>
	internal void DrawPreview(object sender, EventArgs e)
	{
		Color curveColor = Color.FromArgb(AppContext.GetInstance().CurrentSkin.Col2);
		Color gridColor = Color.FromArgb(AppContext.GetInstance().CurrentSkin.Col3);
		Image img = new Bitmap(previewPictureBox.Width, previewPictureBox.Height);
		using (Graphics g = Graphics.FromImage(img))
		{
			g.Clear(presetListView.BackColor);
			g.SmoothingMode = SmoothingMode.HighQuality;

			using (Pen pen = new Pen(gridColor, 1.0f))
			{
				// For example, a width of 200 gives pos 20 and grid lines at x 20, 40 … 180.
				float pos = img.Width / 10.0f;
				for (int i = 1; i < 10; ++i)
				{
					g.DrawLine(pen, new Point((int)Math.Round(i * pos), 0), new Point((int)Math.Round(i * pos), img.Height));
				}
				g.DrawLine(pen, new Point(0, img.Height / 2), new Point(img.Width, img.Height / 2));
				g.DrawRectangle(pen, new Rectangle(0, 0, img.Width - 1, img.Height - 1));

				pen.Color = curveColor;
				pen.Width = 3f;
				// With zero or several rows selected, the "No Preview" text is shown instead. If
				// the one selected title matches no preset, only the grid is drawn.
				if (presetListView.SelectedItems.Count == 1)
				{
					Point[] points = new Point[10];
					// get current eqs:
					foreach (EQSettings preset in Options.EqualizerPresets)
					{
						if (string.Compare(preset.Title, presetListView.SelectedItems[0].Text, true, AppContext.GetInstance().NumberCulture) == 0)
						{
							// The offset centres each point in its tenth. With pos 20, h is 10 and
							// x runs 10, 30 … 190.
							int h = (int)pos / 2;
							for (int i = 0; i < 10; ++i)
							{
								// A band of 0 maps to 4 px above the bottom and 100 to 4 px below
								// the top. For example, with height 108, a band of 50 gives y =
								// 108 - 4 - 0.5 * 100 = 54.
								points[i] = new Point(h + (int)Math.Round(i * pos), (int)Math.Round(img.Height - 4 - preset.bands[i] / 100d * (img.Height - 8f)));
							}
							g.DrawCurve(pen, points);
							break;
						}
					}
				}
				else
				{
					g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
					Rectangle rect = new Rectangle(0, 0, img.Width, img.Height);
					using (StringFormat strF = new StringFormat())
					using (SolidBrush brush = new SolidBrush(presetListView.ForeColor))
					{
						strF.Trimming = StringTrimming.EllipsisCharacter;
						strF.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
						strF.FormatFlags = StringFormatFlags.NoWrap;
						strF.Alignment = StringAlignment.Center;
						strF.LineAlignment = StringAlignment.Center;

						g.DrawString("No Preview", this.Font, brush, rect, strF);
					}
				}
			}
		}

		// The bitmap shown before is used by nothing else, so it is released once replaced.
		Image previous = previewPictureBox.Image;
		previewPictureBox.Image = img;
		if (previous != null)
			previous.Dispose();

		UpdateButtons();
	}


	/// <summary>
	/// Rename needs exactly one selected row and Remove at least one. Apply needs one selected row
	/// whose title differs, case-insensitively, from the active equalizer.
	/// </summary>
	internal void UpdateButtons()
	{
		renameButton.Enabled = presetListView.SelectedItems.Count == 1;
		removeButton.Enabled = presetListView.SelectedItems.Count > 0;
		if (renameButton.Enabled)
			applyButton.Enabled = string.Compare(Options.GetActiveEqualizer(), presetListView.SelectedItems[0].SubItems[0].Text, true, AppContext.GetInstance().NumberCulture) != 0;
		else
			applyButton.Enabled = false;
	}

	/// <summary>
	/// ApplyButton_Click ignores a multi-row selection, so the form may close with nothing applied.
	/// </summary>
	private void PresetList_DoubleClick(object sender, EventArgs e)
	{
		if (presetListView.SelectedItems.Count > 0)
		{
			ApplyButton_Click(null, null);

			this.Close();
		}
	}

	private void EqPresetForm_FormClosed(object sender, FormClosedEventArgs e)
	{
		// The Apply button is enabled only when a single selected preset is not the active one. A
		// double-click apply has already disabled it, so no prompt follows.
		if (applyButton.Enabled)
		{
			if (MessageBox.Show(Options, AppContext.GetInstance().GetString("Apply your Equalizer changes -or- Do you wish to apply the selected Equalizer?"), AppContext.GetInstance().GetString("Equalizer Error"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				ApplyButton_Click(null, null);
			}
		}
	}


	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}


	/// <summary>
	/// Builds and wires the controls. Add and rename share one handler, the list's delete request
	/// goes to RemoveButton_Click, and list selection changes go to DrawPreview. Layout stays
	/// suspended until every property is set.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(EqPresetForm));
		this.captionPanel = new CaptionPanel();
		this.previewPictureBox = new PictureBox();
		this.addButton = new ActionButton();
		this.applyButton = new ActionButton();
		this.removeButton = new ActionButton();
		this.renameButton = new ActionButton();
		this.presetListView = new CustomListView();
		this.captionPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).BeginInit();
		this.SuspendLayout();
		// 
		// captionPanel
		// 
		resources.ApplyResources(this.captionPanel, "\u006cӎ\u0378ɑ͢Αͣی");
		this.captionPanel.Controls.Add(this.previewPictureBox);
		this.captionPanel.Controls.Add(this.addButton);
		this.captionPanel.Controls.Add(this.applyButton);
		this.captionPanel.Controls.Add(this.removeButton);
		this.captionPanel.Controls.Add(this.renameButton);
		this.captionPanel.Controls.Add(this.presetListView);
		this.captionPanel.ForeColor = System.Drawing.Color.FromArgb(0, 204, 255, 102);
		this.captionPanel.SetImageName(StringDecoder.Decode(1657596502));
		this.captionPanel.Name = "\u006cӎ\u0378ɑ͢Αͣی";
		this.captionPanel.SetTextAlignment(TextAlignFormat.CenterTop);
		this.captionPanel.SetPadding(5);
		this.ToolTips.SetToolTip(this.captionPanel, resources.GetString("\u006cӎ\u0378ɑ͢Αͣی.ToolTip"));
		// 
		// previewPictureBox
		// 
		resources.ApplyResources(this.previewPictureBox, "");
		this.previewPictureBox.Name = "";
		this.previewPictureBox.TabStop = false;
		this.ToolTips.SetToolTip(this.previewPictureBox, resources.GetString(".ToolTip"));
		// 
		// addButton
		// 
		resources.ApplyResources(this.addButton, "\u0068͉̉̎ӅӎӏӉ");
		this.addButton.SetCheckable(false);
		this.addButton.SetChecked(false);
		this.addButton.SetTextColor(System.Drawing.Color.Black);
		this.addButton.SetSkinName("\u006cӎˎ͊ʈɋˋ̍");
		this.addButton.SetFlat(false);
		this.addButton.Name = "\u0068͉̉̎ӅӎӏӉ";
		this.addButton.SetTextAlignment(TextAlignFormat.CenterMid);
		this.addButton.SetPadding(2);
		this.ToolTips.SetToolTip(this.addButton, resources.GetString("\u0068͉̉̎ӅӎӏӉ.ToolTip"));
		this.addButton.SetAutoRepeat(false);
		this.addButton.SetHighlighted(false);
		this.addButton.Click += new System.EventHandler(this.AddOrRenameButton_Click);
		// 
		// applyButton
		// 
		resources.ApplyResources(this.applyButton, "\u0068ὨǿᾆᾐὢἉ");
		this.applyButton.SetCheckable(false);
		this.applyButton.SetChecked(false);
		this.applyButton.ForeColor = Color.FromArgb(0, 75, 0);
		this.applyButton.SetTextColor(System.Drawing.Color.Black);
		this.applyButton.SetSkinName("\u006cͯ");
		this.applyButton.SetFlat(false);
		this.applyButton.Name = "\u0068ὨǿᾆᾐὢἉ";
		this.applyButton.SetTextAlignment(TextAlignFormat.CenterMid);
		this.applyButton.SetPadding(2);
		this.ToolTips.SetToolTip(this.applyButton, resources.GetString("\u0068ὨǿᾆᾐὢἉ.ToolTip"));
		this.applyButton.SetAutoRepeat(false);
		this.applyButton.SetHighlighted(false);
		this.applyButton.Click += new System.EventHandler(this.ApplyButton_Click);
		// 
		// removeButton
		// 
		resources.ApplyResources(this.removeButton, "\u0068ࡋݿञԞण");
		this.removeButton.SetCheckable(false);
		this.removeButton.SetChecked(false);
		this.removeButton.SetTextColor(System.Drawing.Color.Black);
		this.removeButton.SetSkinName("\u006cௌ");
		this.removeButton.SetFlat(false);
		this.removeButton.Name = "\u0068ࡋݿञԞण";
		this.removeButton.SetTextAlignment(TextAlignFormat.CenterMid);
		this.removeButton.SetPadding(2);
		this.ToolTips.SetToolTip(this.removeButton, resources.GetString("\u0068ࡋݿञԞण.ToolTip"));
		this.removeButton.SetAutoRepeat(false);
		this.removeButton.SetHighlighted(false);
		this.removeButton.Click += new System.EventHandler(this.RemoveButton_Click);
		// 
		// renameButton
		// 
		resources.ApplyResources(this.renameButton, "\u0068ׁכפתق٪");
		this.renameButton.SetCheckable(false);
		this.renameButton.SetChecked(false);
		this.renameButton.SetTextColor(System.Drawing.Color.Black);
		this.renameButton.SetSkinName("\u006cϛϐ");
		this.renameButton.SetFlat(false);
		this.renameButton.Name = "\u0068ׁכפתق٪";
		this.renameButton.SetTextAlignment(TextAlignFormat.CenterMid);
		this.renameButton.SetPadding(2);
		this.ToolTips.SetToolTip(this.renameButton, resources.GetString("\u0068ׁכפתق٪.ToolTip"));
		this.renameButton.SetAutoRepeat(false);
		this.renameButton.SetHighlighted(false);
		this.renameButton.Click += new System.EventHandler(this.AddOrRenameButton_Click);
		// 
		// presetListView
		// 
		resources.ApplyResources(this.presetListView, "\u0068֠؜أ༦ਫ");
		this.presetListView.SetAllowReorder(false);
		this.presetListView.SetItemBackColor(System.Drawing.Color.Empty);
		this.presetListView.BorderStyle = BorderStyle.None;
		this.presetListView.SetFirstText(null);
		this.presetListView.SetSecondText(null);
		this.presetListView.SetDrawFocusRectangle(false);
		this.presetListView.SetShowSecondColumn(false);
		this.presetListView.SetItemForeColor(System.Drawing.Color.Empty);
		this.presetListView.FullRowSelect = true;
		this.presetListView.HeaderStyle = ColumnHeaderStyle.None;
		this.presetListView.HideSelection = false;
		this.presetListView.SetMarkerColor(Color.Red);
		this.presetListView.Name = "\u0068֠؜أ༦ਫ";
		this.presetListView.OwnerDraw = true;
		this.presetListView.SetItemRectColor(System.Drawing.Color.Empty);
		this.presetListView.ShowGroups = false;
		this.presetListView.ShowItemToolTips = true;
		this.presetListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
		this.ToolTips.SetToolTip(this.presetListView, resources.GetString("\u0068֠؜أ༦ਫ.ToolTip"));
		this.presetListView.UseCompatibleStateImageBehavior = false;
		this.presetListView.View = View.Details;
		this.presetListView.AddDeleteRequested(new System.EventHandler(this.RemoveButton_Click));
		this.presetListView.SelectedIndexChanged += new System.EventHandler(this.DrawPreview);
		this.presetListView.DoubleClick += new System.EventHandler(this.PresetList_DoubleClick);
		// 
		// EqPresetForm
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.captionPanel);
		this.ForeColor = System.Drawing.Color.FromArgb(161, 237, 102);
		this.Name = "\u0068̃̊˔ʎ̌ʉ";
		base.Opacity = 0.9900000095367432D;
		this.ToolTips.SetToolTip(this, resources.GetString("\u0068̃̊˔ʎ̌ʉ.ToolTip"));
		this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EqPresetForm_FormClosed);
		this.Load += new System.EventHandler(this.EqPresetForm_Load);
		this.Controls.SetChildIndex(this.captionPanel, 0);
		this.captionPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).EndInit();
		this.ResumeLayout(false);
	}

}
