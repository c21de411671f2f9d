/*
 * Runs a borderless playlist window. It turns dropped or chosen files, folders and two playlist
 * file formats into list rows, saves the rows back out as a playlist file, and sorts, shuffles and
 * removes rows. It also lets the user move and resize the window with snapping. Each row holds a
 * title, a length, a path and, in its fourth column, a shuffle number. The playing row is tracked
 * through shared fields on the inherited Options member, so every step that reorders or removes
 * rows must find that row again and refresh it through Options. The supported-extension list is
 * built in the Load handler, and AddPaths depends on it.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Threading;
using System.Globalization;

namespace AlteTor
{
	/// <summary>
	/// Options, PaintSuspended, CloseButton and ToolTips are not declared here. They are inherited
	/// from BorderlessForm, and Options is passed as a dialog owner, so it is a window instance.
	/// </summary>
	public sealed class PlaylistForm : BorderlessForm
	{
		#region Local fields

		/// <summary>
		/// Upper-cased text built from the parenthesised extensions of every m_SupportedFiles
		/// entry. PlaylistForm_Load fills it, and it is null until then, so ExtensionIsSupported
		/// gives usable answers only after Load has run.
		/// </summary>
		private string m_supportedextensions;
		/// <summary>
		/// True while a drag of rows inside the list is over the view. DragEnter and DragOver set
		/// it, and a drop or a DragLeave clears it.
		/// </summary>
		internal bool InternalDragActive;
		/// <summary>
		/// Set by PL_DragLeave when an internal drag leaves the view. PL_QueryContinueDrag reads it
		/// once, cancels the drag and resets it.
		/// </summary>
		internal bool CancelDrag;

		/// <summary>
		/// Mouse position inside the grabbed control at mouse down. Resize_MouseMove measures the
		/// drag as the offset of e.X and e.Y from these values.
		/// </summary>
		private int m_mouse_x;
		private int m_mouse_y;
		/// <summary>
		/// Gate for Resize_MouseMove. Move_MouseDown sets it and Resize_MouseUp clears it, so moves
		/// without a held button do nothing.
		/// </summary>
		private bool m_mouse_moving;

		/// <summary>
		/// Re-entrancy flag for AddFiles. A second call made while one is still running returns at
		/// once.
		/// </summary>
		private bool m_oneditstatus;
		/// <summary>
		/// Fourth-column text of the playing row, captured in PL_DragEnter. After the view reorders
		/// rows, PL_DragDrop finds the playing row again by this value, because the row index may
		/// have changed.
		/// </summary>
		private string m_playingItemKey = string.Empty;
		private AppContext m_appContext = AppContext.GetInstance();

		/// <summary>
		/// Owns the context menu. Dispose releases it.
		/// </summary>
		private IContainer frmPLComponents;
		internal SaveFileDialog SavePlaylistDialog;
		internal OpenFileDialog OpenMediaDialog;
		private FolderBrowserDialog frmPLAddFolderDlg;
		private PictureBox frmPLMovePLPic;
		internal CustomListView PlaylistView;
		private PictureBox frmPLResizeTopPic;
		private PictureBox frmPLResizeLeftPic;
		private PictureBox frmPLResizeRightPic;
		private PictureBox frmPLResizeBotPic;
		internal ToolStripMenuItem ReplaceFilesMenuItem;
		internal ToolStripMenuItem AddFilesMenuItem;
		private ToolStripMenuItem ReplaceFolderMenuItem;
		private ToolStripMenuItem AddFolderMenuItem;
		private ToolStripSeparator frmPLSep1MI;
		private ToolStripMenuItem SaveMenuItem;
		private ToolStripSeparator frmPLSep2MI;
		private ToolStripMenuItem RemoveMenuItem;
		private ToolStripMenuItem ClearMenuItem;
		private ToolStripSeparator frmPLSep3MI;
		private ToolStripMenuItem ShuffleMenuItem;
		private ToolStripMenuItem SortMenuItem;
		private ToolStripMenuItem SortByTitleMenuItem;
		private ToolStripMenuItem SortByPathMenuItem;
		private ToolStripMenuItem SortByLengthMenuItem;
		internal ToolStripMenuItem CaseInsensitiveMenuItem;
		internal ToolStripMenuItem DescendingMenuItem;
		internal ContextMenuStrip PlaylistContextMenu;
		internal ActionButton TitleBar;
		internal Label StatusLabel;
		private CaptionPanel frmPLPanel;

		#endregion


		#region Constructor

		public PlaylistForm()
		{
			this.InitializeComponent();
		}

		#endregion


		#region Archivos soportados

		/// <summary>
		/// Tipos de archivo soportados: cada elemento lleva una descripción seguida de sus extensiones entre paréntesis,
		/// separadas por punto y coma.
		/// </summary>
		private static string[] m_SupportedFiles = new string[] { 
		StringDecoder.Decode(1657592771),
		StringDecoder.Decode(1657592740),
		StringDecoder.Decode(1657592710),
		StringDecoder.Decode(1657591870),
		StringDecoder.Decode(1657591823),
		StringDecoder.Decode(1657592027),
		StringDecoder.Decode(1657591995),
		StringDecoder.Decode(1657591948),
		StringDecoder.Decode(1657592169),
		StringDecoder.Decode(1657592126),
		StringDecoder.Decode(1657592085),
		StringDecoder.Decode(1657592310),
		StringDecoder.Decode(1657592274),
		StringDecoder.Decode(1657592248),
		StringDecoder.Decode(1657592222),
		StringDecoder.Decode(1657591423),
		StringDecoder.Decode(1657591398),
		StringDecoder.Decode(1657591370)
		};

		/// <summary>
		/// Converts with the NumberCulture format of AppContext, the counterpart of FormatInt, so
		/// shuffle numbers and times survive a round trip through row text. Non-numeric text makes
		/// Convert.ToInt32 throw a FormatException, and null yields 0.
		/// </summary>
		internal static int ParseInt(string value)
		{
			return Convert.ToInt32(value, AppContext.GetInstance().NumberCulture.NumberFormat);
		}

		/// <summary>
		/// Formats with the same culture that ParseInt reads, so values written into row text parse
		/// back unchanged.
		/// </summary>
		internal static string FormatInt(int value)
		{
			return value.ToString(AppContext.GetInstance().NumberCulture.NumberFormat);
		}

		/// <summary>
		/// Null or empty input gives an empty string. Callers can therefore compare
		/// Path.GetExtension results without null checks.
		/// </summary>
		internal static string ToUpperSafe(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return string.Empty;
			}
			return value.ToUpper(CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// When the UI language code matches a fixed code, the first character is upper-cased. In
		/// that case value must be non-empty, since Substring(0, 1) throws on an empty string.
		/// </summary>
		internal static string CapitalizeIfEnglish(string value)
		{
			if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == StringDecoder.Decode(1657591330))
			{
				return value.Substring(0, 1).ToUpper() + value.Substring(1, value.Length - 1);
			}
			return value;
		}

		/// <summary>
		/// Devuelve true si la extensión del archivo está entre las extensiones soportadas.
		/// </summary>
		/// <param name="fpath"></param>
		/// <returns></returns>
		private bool ExtensionIsSupported(string fpath)
		{
			// The extension is upper-cased to match m_supportedextensions and wrapped in fixed
			// marker strings before the search. The same trailing marker is appended to the list,
			// so its last extension can match like the others. A path with no extension gives an
			// empty extension here.
			return ((m_supportedextensions + StringDecoder.Decode(1657597051)).Contains(StringDecoder.Decode(1657597836) + ToUpperSafe(Path.GetExtension(fpath)) + StringDecoder.Decode(1657597051)));
		}

		#endregion


		#region Controles del form

		#region Control general

		#region Estilo de ventana

		/// <summary>
		/// Adds bit 0x80 to the extended window style the base form supplies and leaves every other
		/// bit as it was.
		/// </summary>
		protected override CreateParams CreateParams
		{
			// Reading these parameters is part of window creation, so the getter carries a link
			// demand for unmanaged-code permission.
			[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle = cp.ExStyle | 0x80;
				return cp;
			}
		}

		#endregion

		#endregion


		#region El form

		/// <summary>
		/// Forwards the same sender and arguments to Options.KeySelect_Click. PL_DragDrop calls
		/// this with nulls to start a list that was just filled.
		/// </summary>
		private void PlaylistView_DoubleClick(object sender, EventArgs e)
		{
			Options.KeySelect_Click(sender, e);
		}

		/// <summary>
		/// Two kinds of drop arrive here. With a row-reorder payload, the view has already moved
		/// the rows, so the playing index is found again by the saved fourth-column key. With a
		/// file drop, the paths are added, and a list that was empty before starts at its playing
		/// row.
		/// </summary>
		private void PL_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(DragItemData).ToString()))
			{
				InternalDragActive = false;
				for (int i = 0; i < this.PlaylistView.Items.Count; i++)
				{
					// Shuffle numbers differ from row to row, so the first match is the row that
					// was playing. Example: key "7" sat at index 4 and now sits at index 1, so
					// m_playingitemindex becomes 1.
					if (this.PlaylistView.Items[i].SubItems[3].Text == m_playingItemKey)
					{
						Options.m_playingitemindex = i;
						break;
					}
				}
				Options.RefreshPlayingLabel(Options.m_playingShuffleNumber);
				this.SelectCurrentItem();
				return;
			}

			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				// Captured before adding, so only a list that had no rows starts playing after the
				// drop.
				bool emptyPL = (this.PlaylistView.Items.Count == 0);
				// The view stays hidden while AddPaths inserts rows and is shown again at the end
				// of the method.
				this.PlaylistView.Visible = false;
				this.AddPaths((string[])e.Data.GetData(DataFormats.FileDrop));
				this.UpdateCountLabel();
				if (emptyPL && (this.PlaylistView.Items.Count > 0))
				{
					// FormatPlayingLabel runs before m_playingitemindex is used as a row index
					// here. That row is selected, and a double click is then simulated on it.
					Options.FormatPlayingLabel();
					this.PlaylistView.Items[Options.m_playingitemindex].Selected = true;
					this.PlaylistView_DoubleClick(null, null);
				}
				this.PlaylistView.Visible = true;
			}
		}

		/// <summary>
		/// File drops are accepted as copies. A row-reorder drag instead records the playing row's
		/// key for PL_DragDrop. Any other data leaves Effect at its default, so the drop is
		/// refused.
		/// </summary>
		private void PL_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				if (e.Data.GetDataPresent(typeof(DragItemData).ToString()))
				{
					InternalDragActive = true;
					m_playingItemKey = this.PlaylistView.Items[Options.m_playingitemindex].SubItems[3].Text;
				}
			}
		}

		/// <summary>
		/// Leaving the view during an internal drag asks PL_QueryContinueDrag to cancel it. Rows
		/// dragged outside are therefore never dropped anywhere.
		/// </summary>
		private void PL_DragLeave(object sender, EventArgs e)
		{
			if (InternalDragActive)
			{
				CancelDrag = true;  // (Pasa por aquí al arrastrar un item fuera del playlist)
				InternalDragActive = false;
			}
		}

		/// <summary>
		/// Raised on every move over the view. It sets the flag again after a DragLeave followed by
		/// re-entry.
		/// </summary>
		private void PL_DragOver(object sender, DragEventArgs e)
		{
			InternalDragActive = true;
		}

		/// <summary>
		/// Clears the selection and then selects, focuses and scrolls to the playing row.
		/// Options.FormatPlayingLabel is called when the index is past the end, and the index is
		/// then used directly, so that call has to bring the index back inside the list.
		/// </summary>
		internal void SelectCurrentItem()
		{
			if (this.PlaylistView.Items.Count > 0)
			{
				// Deselecting a row removes it from SelectedItems, so the loop always takes
				// element 0 until none are left.
				while (this.PlaylistView.SelectedItems.Count > 0)
				{
					this.PlaylistView.SelectedItems[0].Selected = false;
				}
				if (Options.m_playingitemindex >= this.PlaylistView.Items.Count)
				{
					Options.FormatPlayingLabel();
				}
				this.PlaylistView.Items[Options.m_playingitemindex].Selected = true;
				this.PlaylistView.Items[Options.m_playingitemindex].Focused = true;
				this.PlaylistView.Items[Options.m_playingitemindex].EnsureVisible();
			}
			// Runs on an empty list too, so highlights left over from removed rows are repainted.
			this.PlaylistView.Invalidate();
		}

		/// <summary>
		/// Answers the view's drag loop. A pending cancel from PL_DragLeave is applied once and
		/// then cleared.
		/// </summary>
		private void PL_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
		{
			if (CancelDrag)
			{
				e.Action = DragAction.Cancel;
				CancelDrag = false;
			}
		}

		/// <summary>
		/// The argument is the column index: 0 is the title, 1 the length and 2 the path.
		/// </summary>
		private void SortByTitle_Click(object sender, EventArgs e)
		{
			this.SortPL(0);
		}

		private void SortByPath_Click(object sender, EventArgs e)
		{
			this.SortPL(2);
		}

		private void SortByLength_Click(object sender, EventArgs e)
		{
			this.SortPL(1);
		}

		/// <summary>
		/// The playing row's shuffle number is unique, so it is saved as a key before sorting.
		/// After the sort, the row holding that key gives the new playing index. Example: playing
		/// index 4 with key "12" ends up at index 0, so m_playingitemindex becomes 0 and the label
		/// is refreshed.
		/// </summary>
		private void SortPL(int type)
		{
			if (this.PlaylistView.Items.Count > 0)
			{
				// Guardar localmente el contenido del item.
				string strTag = this.PlaylistView.Items[Options.m_playingitemindex].SubItems[3].Text;

				// Ordenar el playlist.
				this.PlaylistView.ListViewItemSorter = new ItemComparer(type, CaseInsensitiveMenuItem.Checked, DescendingMenuItem.Checked);
				// Sort() then orders the rows with the ItemComparer installed above, which reads
				// the two menu check marks.
				this.PlaylistView.Sorting = SortOrder.None;
				this.PlaylistView.Sort();

				// Buscar el item cuyo tag coincide con el anteriormente guardado, y asignarle el índice del player.
				for (int i = 0; i < this.PlaylistView.Items.Count; i++)
				{
					if (this.PlaylistView.Items[i].SubItems[3].Text == strTag)
					{
						Options.m_playingitemindex = i;
						Options.RefreshPlayingLabel(Options.m_playingShuffleNumber);
						break;
					}
				}

				this.SelectCurrentItem();
			}
		}

		/// <summary>
		/// Compares the text of one column of two rows. Sorting by length compares text as well, so
		/// the order matches time only while lengths share one zero-padded layout: "03:15" &lt;
		/// "12:00", but "3:15" &gt; "12:00".
		/// </summary>
		private sealed class ItemComparer : IComparer
		{
			private int SortType;
			private bool IgnoreCase;
			private bool Descending;

			/// <summary>
			/// Leaves SortType at 0 with both flags false, which gives an ascending, case-sensitive
			/// sort by title.
			/// </summary>
			public ItemComparer()
			{
			}

			public ItemComparer(int type, bool ignorecase, bool descending)
			{
				SortType = type;
				IgnoreCase = ignorecase;
				Descending = descending;
			}

			public int Compare(object x, object y)
			{
				string tmp_Text_x = string.Empty;
				string tmp_Text_y = string.Empty;

				// A null row compares as an empty string, so it sorts first in ascending order.
				if (x != null)
				{
					tmp_Text_x = ((ListViewItem)x).SubItems[SortType].Text;
				}
				if (y != null)
				{
					tmp_Text_y = ((ListViewItem)y).SubItems[SortType].Text;
				}

				// Both texts are upper-cased with the current culture, so "abc" and "ABC" compare
				// equal.
				if (IgnoreCase)
				{
					tmp_Text_x = tmp_Text_x.ToUpper(System.Globalization.CultureInfo.CurrentCulture);
					tmp_Text_y = tmp_Text_y.ToUpper(System.Globalization.CultureInfo.CurrentCulture);
				}
				// Swapping the arguments reverses the order without a second sort pass.
				if (Descending)
				{
					return string.Compare(tmp_Text_y, tmp_Text_x);
				}
				else
				{
					return string.Compare(tmp_Text_x, tmp_Text_y);
				}
			}
		}

		/// <summary>
		/// Removes the selected rows one at a time and keeps the playing index on the same song.
		/// Example: playing index 5 with rows 2 and 7 selected. Removing row 2 drops the index to
		/// 4, and old row 7, now row 6, lies after it, so nothing more changes. Removing the
		/// playing row stops playback first.
		/// </summary>
		internal void RemoveSelectedItems(object sender, EventArgs e)
		{
			bool playingRemoved = false;
			while (this.PlaylistView.SelectedItems.Count > 0)
			{
				// SelectedItems[0].Index is read again on every pass, because each removal shifts
				// the rows behind it.
				if (Options.m_playingitemindex > this.PlaylistView.SelectedItems[0].Index)
				{
					Options.m_playingitemindex--;
				}
				else if (Options.m_playingitemindex == this.PlaylistView.SelectedItems[0].Index)
				{
					Options.ButtonStop_Click(sender, e);
					playingRemoved = true;
				}
				// This is the removed row's shuffle number. Every larger number moves down one so
				// the rest close the gap, and m_playingShuffleNumber, which counts in the same
				// numbering, moves the same way. Example: removing number 1 from 0,3,1,2 leaves
				// 0,2,1.
				int removedNumber = ParseInt(this.PlaylistView.SelectedItems[0].SubItems[3].Text);
				for (int j = 0; j < this.PlaylistView.Items.Count; j++)
				{
					if (removedNumber < ParseInt(this.PlaylistView.Items[j].SubItems[3].Text))
					{
						this.PlaylistView.Items[j].SubItems[3].Text = FormatInt(ParseInt(this.PlaylistView.Items[j].SubItems[3].Text) - 1);
					}
				}
				if (removedNumber < Options.m_playingShuffleNumber)
				{
					Options.m_playingShuffleNumber--;
				}
				this.PlaylistView.SelectedItems[0].Remove();
			}
			this.UpdateCountLabel();
			// In shuffle mode, after the playing row is gone, the new playing index comes from
			// Options.RefreshPlayingLabel, based on the adjusted shuffle number.
			if (playingRemoved && Options.ShuffleButton.IsChecked())
			{
				Options.m_playingitemindex = Options.RefreshPlayingLabel(Options.m_playingShuffleNumber);
			}
			// The playing index can land past the end, for example when the last row was playing.
			// FormatPlayingLabel is called to handle that before SelectCurrentItem uses the index.
			if (Options.m_playingitemindex >= this.PlaylistView.Items.Count)
			{
				Options.FormatPlayingLabel();
			}
			if ((this.PlaylistView.Items.Count > 0) && Options.ShuffleButton.IsChecked())
			{
				Options.RefreshPlayingLabel(Options.m_playingShuffleNumber);
			}
			this.SelectCurrentItem();
			this.MinimumSizeLocked();
		}

		/// <summary>
		/// A localized prefix followed by the row count, formatted with NumberCulture.
		/// </summary>
		internal void UpdateCountLabel()
		{
			StatusLabel.Text = AppContext.GetInstance().GetString(StringDecoder.Decode(1657591321)) + FormatInt(this.PlaylistView.Items.Count);
		}

		/// <summary>
		/// Playback stops before the rows are cleared. The three shared indexes then return to 0,
		/// so the next add starts at the top of the list.
		/// </summary>
		internal void ClearPlaylist(object sender, EventArgs e)
		{
			Options.ButtonStop_Click(sender, e);
			this.PlaylistView.Items.Clear();
			Options.m_playingitemindex = 0;
			Options.m_playingShuffleNumber = 0;
			Options.m_playeditemindex = 0;
			this.UpdateCountLabel();
		}

		/// <summary>
		/// Writes a header line, then two lines per row: an info line with the length in seconds
		/// and the title, followed by the path. Any exception shows an error box. The old file is
		/// deleted before writing, so whatever was written before the error remains.
		/// </summary>
		internal void SavePlaylist(object sender, EventArgs e)
		{
			SavePlaylistDialog.FileName = string.Empty;
			SavePlaylistDialog.InitialDirectory = SavePlaylistDialog.InitialDirectory;
			SavePlaylistDialog.Filter = AppContext.GetInstance().GetString(StringDecoder.Decode(1657591551));
			if (SavePlaylistDialog.ShowDialog(Options) == DialogResult.OK)
			{
				// Saves the chosen folder, so the next save dialog opens there.
				SavePlaylistDialog.InitialDirectory = Path.GetDirectoryName(SavePlaylistDialog.FileName);
				string tmp_File = string.Empty;
				string tmp_Item = string.Empty;
				char tmp_Separator = Path.DirectorySeparatorChar;
				StreamWriter fOut = null;
				try
				{
					tmp_File = SavePlaylistDialog.FileName;
					if (File.Exists(tmp_File)) { File.Delete(tmp_File); }
					// Encoding.Default uses the system code page, the same encoding that
					// AddPLItems_File_m3u reads with.
					fOut = new StreamWriter(tmp_File, false, Encoding.Default);
					fOut.WriteLine(StringDecoder.Decode(1657591530));
					for (int i = 0; i < this.PlaylistView.Items.Count; i++)
					{
						// The length column is read as two digits of minutes at position 0 and two
						// digits of seconds at position 3. Example: "03:25" gives 3*60+25 = 205.
						// Length text in another layout makes Substring or ParseInt throw, and the
						// catch below reports it.
						fOut.WriteLine(StringDecoder.Decode(1657591516) + FormatInt(ParseInt(this.PlaylistView.Items[i].SubItems[1].Text.Substring(0, 2)) * 60 + ParseInt(this.PlaylistView.Items[i].SubItems[1].Text.Substring(3, 2))) + StringDecoder.Decode(1657591501) + this.PlaylistView.Items[i].Text);
						tmp_Item = this.PlaylistView.Items[i].SubItems[2].Text;
						string tmp_UP_Item = ToUpperSafe(tmp_Item);
						// Paths under the list's folder are written relative to it, and paths on
						// the same drive with a leading separator. Other paths are written
						// unchanged. FixSongPath reverses both forms on load. Example for
						// C:\Music\a.m3u: C:\Music\Pop\s.mp3 becomes "Pop\s.mp3", and
						// C:\Other\s.mp3 and C:\Music2\s.mp3 become "\Other\s.mp3" and "\Music2\s.mp3".
						if (tmp_UP_Item.StartsWith(ToUpperSafe(Path.GetDirectoryName(tmp_File).TrimEnd(new char[] { tmp_Separator }) + tmp_Separator.ToString())))
						{
							tmp_Item = tmp_Item.Substring(Path.GetDirectoryName(tmp_File).Length).Trim(new char[] { tmp_Separator });
						}
						else if (tmp_UP_Item.StartsWith(ToUpperSafe(Path.GetPathRoot(tmp_File))))
						{
							tmp_Item = tmp_Separator.ToString() + tmp_Item.Substring(Path.GetPathRoot(tmp_File).Length).Trim(new char[] { tmp_Separator });
						}
						fOut.WriteLine(tmp_Item);
					}
					fOut.Close();
				}
				catch (Exception ex)
				{
					MessageBox.Show(Options, AppContext.GetInstance().GetString(StringDecoder.Decode(1657591493)) + Environment.NewLine + ex.Message, AppContext.GetInstance().GetString(StringDecoder.Decode(1657597699)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				finally
				{
					// Closes the writer when an exception skipped the Close above. Closing a
					// StreamWriter a second time does nothing.
					if (fOut != null) { fOut.Close(); }
				}
			}

			// Returns focus to this window after the modal dialog.
			this.Activate();
		}

		/// <summary>
		/// Shared by the Replace and Add menu items, and sender decides which one applies. The view
		/// is hidden while rows are added. A list that was empty starts at its playing row, and a
		/// replaced list resumes playback if something was playing.
		/// </summary>
		internal void AddFiles(object sender, EventArgs e)
		{
			if (m_oneditstatus)
			{
				return;
			}
			m_oneditstatus = true;

			bool m_playitem = false;
			this.OpenMediaDialog.Title = AppContext.GetInstance().GetString(StringDecoder.Decode(1657591469));
			this.OpenMediaDialog.FileName = string.Empty;
			this.OpenMediaDialog.Multiselect = true;
			this.OpenMediaDialog.Filter = BuildOpenFilter(true);

			#region Abrir archivos
			if (OpenMediaDialog.ShowDialog(Options) == DialogResult.OK)
			{
				this.PlaylistView.Visible = false;
				this.OpenMediaDialog.InitialDirectory = Path.GetDirectoryName(this.OpenMediaDialog.FileName);
				if (sender.Equals(this.ReplaceFilesMenuItem))
				{
					// Checked before ClearPlaylist stops playback, because afterwards this state
					// can no longer tell whether something was playing.
					if (!Options.m_currentlyopenedFile.endsWithoutFileTypeLoaded() && Options.m_currentlyopenedFile.FileTypePlays())
					{
						m_playitem = true;
					}
					this.ClearPlaylist(sender, e);
				}
				bool emptyPL = (this.PlaylistView.Items.Count == 0);
				// AddPaths returns false when at least one path could not be added. The rows that
				// did succeed stay in the list.
				if (!this.AddPaths(this.OpenMediaDialog.FileNames))
				{
					MessageBox.Show(Options, AppContext.GetInstance().GetString(StringDecoder.Decode(1657595827)), AppContext.GetInstance().GetString(StringDecoder.Decode(1657595803)), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				this.UpdateCountLabel();
				if (emptyPL && (this.PlaylistView.Items.Count > 0))
				{
					Options.FormatPlayingLabel();
					this.PlaylistView.Items[Options.m_playingitemindex].Selected = true;
					Options.KeySelect_Click(null, null);
				}
				if (m_playitem && (this.PlaylistView.Items.Count > 0))
				{
					Options.ButtonPlay_Click(null, null);
				}
				this.PlaylistView.Visible = true;
			}
			#endregion

			this.Activate();
			m_oneditstatus = false;
		}

		/// <summary>
		/// Builds an OpenFileDialog filter. The first pair is a localized description with every
		/// selected extension joined, followed by one description-and-extensions pair per entry.
		/// Entries whose first ten characters equal a fixed string are skipped unless includeAll is
		/// true. Every entry needs at least ten characters for that Substring.
		/// </summary>
		internal string BuildOpenFilter(bool includeAll)
		{
			System.Text.StringBuilder joinExtensions = new StringBuilder();
			System.Text.StringBuilder sAux = new StringBuilder();
			foreach (string s in m_SupportedFiles)
			{
				if (s.Substring(0, 10) != StringDecoder.Decode(1657591445) | includeAll)
				{
					// Takes the text between the first '(' and the last character. Example: "Name
					// (*.x)" has length 10 with '(' at 5, so the start is 6 and the length 10-5-2
					// = 3, giving "*.x".
					string str = s.Substring(s.IndexOf('(') + 1, s.Length - s.IndexOf('(') - 2);
					sAux.Append(StringDecoder.Decode(1657591428) + s + StringDecoder.Decode(1657591428) + str);
					if (joinExtensions.Length != 0) { joinExtensions.Append(';'); }
					joinExtensions.Append(str);
				}
			}
			string res = joinExtensions.ToString();
			string sAux2 = sAux.ToString();
			// The combined pair comes first, so the dialog opens on all supported types.
			sAux2 = AppContext.GetInstance().GetString(StringDecoder.Decode(1657591676)) + StringDecoder.Decode(1657591644) + res + StringDecoder.Decode(1657591635) + res + sAux2;
			return sAux2;
		}

		/// <summary>
		/// Uses the same selection and extraction as BuildOpenFilter but without descriptions,
		/// returning only the extensions joined with ';'.
		/// </summary>
		internal static string BuildExtensionList(bool includeAll)
		{
			System.Text.StringBuilder joinExtensions = new StringBuilder();
			foreach (string s in m_SupportedFiles)
			{
				if (s.Substring(0, 10) != StringDecoder.Decode(1657591445) | includeAll)
				{
					string sAux = s.Substring(s.IndexOf('(') + 1, s.Length - s.IndexOf('(') - 2);
					if (joinExtensions.Length != 0) { joinExtensions.Append(';'); }
					joinExtensions.Append(sAux);
				}
			}
			return joinExtensions.ToString();
		}

		/// <summary>
		/// Lower-cases the extension and puts a fixed prefix in front of it. The first entry
		/// containing that text is returned as one filter pair: the whole entry, a fixed separator,
		/// and its extensions. The search is a substring match, so the first entry that contains
		/// the text wins. When nothing matches, the result is an empty string.
		/// </summary>
		internal string FindFormatFilter(string extensionString)
		{
			extensionString = StringDecoder.Decode(1657597828) + extensionString.ToLower(CultureInfo.CurrentCulture);
			foreach (string s in m_SupportedFiles)
			{
				if (s.Contains(extensionString))
				{
					extensionString = s.Substring(s.IndexOf('(') + 1, s.Length - s.IndexOf('(') - 2);
					return s + StringDecoder.Decode(1657591428) + extensionString;
				}
			}
			return string.Empty;
		}

		internal void LoadLogo()
		{
			Image logo = null;
			// The skin loader fills logo through the ref parameter. Resize_MouseUp then shows the
			// list view and ends any drag in progress.
			m_appContext.LoadSkinImage(ref logo, StringDecoder.Decode(1657591626));
			this.frmPLMovePLPic.Image = logo;
			this.Resize_MouseUp();
		}

		/// <summary>
		/// Declara en mayúsculas las extensiones de archivos soportados.
		/// </summary>
		private void PlaylistForm_Load(object sender, EventArgs e)
		{
			// The view is shown again by Resize_MouseUp, which KeepOnScreen reaches when the
			// form's visibility changes.
			this.PlaylistView.Visible = false;
			foreach (string s in m_SupportedFiles)
			{
				// The field starts as null, and null concatenates as an empty string in C#, so the
				// first pass needs no setup.
				m_supportedextensions = m_supportedextensions + StringDecoder.Decode(1657597051) + s.Substring(s.IndexOf('(') + 1, s.Length - s.IndexOf('(') - 2);
			}

			// TrimStart removes leading ';' characters. The whole list is then upper-cased to
			// match ToUpperSafe in ExtensionIsSupported.
			m_supportedextensions = ToUpperSafe(m_supportedextensions.TrimStart(new char[] { ';' }));
		}

		/// <summary>
		/// Detecta ficheros soportados y los añade al playlist.
		/// </summary>
		/// <param name="strArray"></param>
		/// <returns></returns>
		internal bool AddPaths(string[] strArray)
		{
			// Set to false when any path fails. An empty array runs no iterations and returns
			// true.
			bool allAdded = (true);
			// Captured before adding. Only a list that already had rows is reshuffled at the end.
			bool hadRows = (this.PlaylistView.Items.Count > 0);

			for (int i = 0; i <= strArray.GetUpperBound(0); i++)
			{
				// Shows progress as the counter, the directory separator character, then the
				// total. Example on Windows: "3\10". Refresh repaints at once, because the loop
				// blocks the message pump.
				this.StatusLabel.Text = AppContext.GetInstance().GetString(StringDecoder.Decode(1657591613)) + FormatInt(i + 1) + Path.DirectorySeparatorChar + FormatInt(strArray.GetUpperBound(0) + 1);
				StatusLabel.Refresh();
				// Skips paths whose upper-cased extension, or the whole upper-cased path, equals
				// one of two fixed strings, and skips extensions that are not supported.
				if (ToUpperSafe(Path.GetExtension(strArray[i])) != StringDecoder.Decode(1657595839) && ToUpperSafe(strArray[i]) != StringDecoder.Decode(1657596199) && ExtensionIsSupported(strArray[i]))
				{
					// The two playlist formats are chosen by extension. Each loader returns true
					// on failure, the reverse of this method's result.
					if (ToUpperSafe(Path.GetExtension(strArray[i])) == StringDecoder.Decode(1657591584))
					{
						if (AddPLItems_File_m3u(strArray[i]))
						{
							allAdded = (false);
						}
					}
					else if (ToUpperSafe(Path.GetExtension(strArray[i])) == StringDecoder.Decode(1657591573))
					{
						if (AddPLItems_File_htl(strArray[i]))
						{
							allAdded = (false);
						}
					}
					else
					{
						// CreateListViewItem marks a failure by setting the row text to a
						// localized error string, and callers compare against that string.
						ListViewItem item = this.CreateListViewItem(strArray[i]);
						if (item.Text != AppContext.GetInstance().GetString(StringDecoder.Decode(1657591562)))
						{
							this.AddPLItem(item);
						}
						else
						{
							allAdded = (false);
						}
					}
				}
			}

			// Reshuffling mixes the new rows' numbers with the old ones through ShuffleItems,
			// which also calls Options.ButtonPlayNext_Click.
			if (hadRows) { ShuffleItems(null, null); }

			return allAdded;
		}

		/// <summary>
		/// Crea un listview item a partir de un nombre de archivo.
		/// </summary>
		/// <param name="fpath"></param>
		/// <returns></returns>
		private ListViewItem CreateListViewItem(string fpath)
		{
			// Starts with the trimmed file name and image index 0. The catch below replaces this
			// text when something fails.
			ListViewItem item = new ListViewItem(Path.GetFileNameWithoutExtension(fpath).Trim(), 0);
			try
			{
				// A folder is expanded by passing its files, found in it and its subfolders, to
				// AddPaths. The throw then marks the folder's own row as failed. These two throws
				// keep their text as Message, so the catch below knows them and shows no error.
				if (Directory.Exists(fpath))
				{
					string[] files = Directory.GetFiles(fpath, StringDecoder.Decode(1657587340), SearchOption.AllDirectories);
					this.AddPaths(files);
					throw new Win32ErrorException(StringDecoder.Decode(1657591794), null);
				}
				else if (!File.Exists(fpath))
				{
					throw new Win32ErrorException(StringDecoder.Decode(1657591784), null);
				}
				// Text is built as the title, a localized separator, then the performer. Example:
				// performer "A" and title "B" give "B" + separator + "A", while only a performer
				// gives "A". If both are empty, the file name is used.
				string title = string.Empty;
				string performer = string.Empty;
				item.ToolTipText = fpath;
				string[] songInfo = Options.m_currentlyopenedFile.FormatInfoFromFile(fpath);
				if (!string.IsNullOrEmpty(songInfo[0])) { performer = songInfo[0]; }
				if (!string.IsNullOrEmpty(songInfo[1])) { title = songInfo[1]; }
				item.Text = title;
				if (!string.IsNullOrEmpty(item.Text) && !string.IsNullOrEmpty(performer))
				{
					item.Text += AppContext.GetInstance().GetString(StringDecoder.Decode(1657591769));
				}
				item.Text += performer;
				if (string.IsNullOrEmpty(item.Text))
				{
					item.Text = Path.GetFileNameWithoutExtension(fpath);
				}
				// The length comes from element 5 of FormatInfoFromFile and becomes column 1.
				// Column 2 holds the full path, which AddPLItem uses for duplicate checks.
				string length = songInfo[5];
				item.SubItems.Add(length);
				item.SubItems.Add(fpath);
				// Gives the new row a random place in the shuffle order, handing the next unused
				// number to the row it displaces. Example with 4 rows: rnd 4 gives the new row
				// "4". rnd 1 gives the new row row 1's number, and row 1 gets "4".
				int rnd = Options.m_random.Next(this.PlaylistView.Items.Count + 1);
				if (rnd >= this.PlaylistView.Items.Count)
				{
					item.SubItems.Add(FormatInt(this.PlaylistView.Items.Count));
				}
				else
				{
					item.SubItems.Add(this.PlaylistView.Items[rnd].SubItems[3].Text);
					this.PlaylistView.Items[rnd].SubItems[3].Text = FormatInt(this.PlaylistView.Items.Count);
				}
			}
			catch (Exception ex)
			{
				// The error text is the marker that AddPaths and AddPLItems_File_m3u check for.
				item.Text = AppContext.GetInstance().GetString(StringDecoder.Decode(1657591562));
				if (ex.Message != StringDecoder.Decode(1657591794) && ex.Message != StringDecoder.Decode(1657591784))
				{
					MessageBox.Show(Options, ex.Message, AppContext.GetInstance().GetString(StringDecoder.Decode(1657597699)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					this.Activate();
				}
			}

			return item;
		}

		/// <summary>
		/// Corrección del path de archivo de un m3u, si fuese necesario.
		/// </summary>
		/// <param name="songpath"></param>
		/// <param name="m3upath"></param>
		/// <returns></returns>
		private static string FixSongPath(string songpath, string m3upath)
		{
			// Empty paths, and paths containing the volume separator, are returned trimmed but
			// otherwise unchanged. Example for C:\Music\a.m3u: "\Other\s.mp3" becomes
			// "C:\Other\s.mp3", and "Pop\s.mp3" becomes "C:\Music\Pop\s.mp3".
			string songpathFix = songpath.Trim();
			char tmp_Separator = Path.DirectorySeparatorChar;

			// En el caso de no contener la letra unidad del DD dentro del string y que además no sea una cadena vacía:
			if (songpathFix.IndexOf(Path.VolumeSeparatorChar) == -1 && songpathFix.Length > 0)
			{
				if (songpathFix[0] == tmp_Separator)
				{
					songpathFix = Path.GetPathRoot(m3upath).TrimEnd(new char[] { tmp_Separator }) + tmp_Separator.ToString() + songpathFix.TrimStart(new char[] { tmp_Separator });
				}
				else
				{
					songpathFix = Path.GetDirectoryName(m3upath).TrimEnd(new char[] { tmp_Separator }) + tmp_Separator.ToString() + songpathFix.TrimStart(new char[] { tmp_Separator });
				}
			}
			return songpathFix;
		}

		/// <summary>
		/// Adding items from a m3u list.
		/// </summary>
		/// <param name="fpath"></param>
		/// <returns></returns>
		private bool AddPLItems_File_m3u(string fpath)
		{
			// True means some line failed. Rows added before the failure stay in the list.
			bool failed = false;
			long length = 0;
			string lengthText;
			ProgressOverlayForm progressWindow = null;
			try
			{
				// Reads with Encoding.Default, the same encoding SavePlaylist writes with.
				StreamReader sr = new StreamReader(fpath, Encoding.Default);
				try
				{
					string text;
					string songPath;
					string title;
					// Line number used in error text. It is 1-based and also counts the path line
					// read inside the loop.
					int LinesCount = 1;
					progressWindow = new ProgressOverlayForm();
					progressWindow.SetMaximum(sr.BaseStream.Length);
					progressWindow.SetValue(0L);
					progressWindow.Text = AppContext.GetInstance().GetString(StringDecoder.Decode(1657591752)) + Path.GetFileNameWithoutExtension(fpath);
					progressWindow.Show(Options);
					// Both windows are disabled while the file loads and are enabled again after
					// the outer catch, whether or not loading failed.
					this.Enabled = false;
					Options.Enabled = false;
					progressWindow.Refresh();
					while ((text = sr.ReadLine()) != null)
					{
						// The position is that of the reader's underlying stream, which reads
						// ahead in buffers, so the bar advances in jumps. DoEvents keeps the
						// windows painting during the load.
						progressWindow.SetValue(sr.BaseStream.Position);
						Application.DoEvents();
						// Blank lines and the header line written first by SavePlaylist are
						// skipped. Any other line that does not start with the eight-character
						// info prefix is treated as a path.
						if (text.Trim().Length > 0 && ToUpperSafe(text.Trim()) != StringDecoder.Decode(1657591530))
						{
							if (text.Length >= 8 && ToUpperSafe(text.Substring(0, 8)) == StringDecoder.Decode(1657591516))
							{
								try
								{
									// The length is the text between the prefix and the first
									// comma, and the title is what follows the comma. Example:
									// prefix + "205,Song" gives 205 and "Song". With no comma,
									// Substring gets a negative length and throws, which becomes a
									// numbered line error.
									length = ParseInt(text.Substring(8, text.IndexOf(',') - 8).Trim());
								}
								catch
								{
									throw new Win32ErrorException(StringDecoder.Decode(1657591727) + FormatInt(LinesCount) + StringDecoder.Decode(1657597043));
								}
								// The line after an info line is its path. An info line with no
								// following line is an error.
								if ((songPath = sr.ReadLine()) != null)
								{
									LinesCount++;
									songPath = FixSongPath(songPath, fpath);
									title = text.Substring(text.IndexOf(',') + 1).Trim();
									if (string.IsNullOrEmpty(title))
									{
										title = Path.GetFileNameWithoutExtension(songPath);
									}
									// For this format the length is whole seconds. The other
									// playlist format divides milliseconds by 1000 before
									// formatting.
									lengthText = FileInfoFormatter.FancyTimeText(length);
									ListViewItem item2 = new ListViewItem(title, 0);
									item2.SubItems.Add(lengthText);
									item2.SubItems.Add(songPath);
									item2.ToolTipText = songPath;
									// Uses the same shuffle numbering step as CreateListViewItem.
									int rnd = Options.m_random.Next(this.PlaylistView.Items.Count + 1);
									if (rnd >= this.PlaylistView.Items.Count)
									{
										item2.SubItems.Add(FormatInt(this.PlaylistView.Items.Count));
									}
									else
									{
										item2.SubItems.Add(this.PlaylistView.Items[rnd].SubItems[3].Text);
										this.PlaylistView.Items[rnd].SubItems[3].Text = FormatInt(this.PlaylistView.Items.Count);
									}
									this.AddPLItem(item2);
								}
								else
								{
									throw new Win32ErrorException(StringDecoder.Decode(1657591727) + FormatInt(LinesCount) + StringDecoder.Decode(1657597043));
								}
							}
							else
							{
								// A plain path line goes through CreateListViewItem, so tags are
								// read and a folder is expanded.
								ListViewItem item2 = this.CreateListViewItem(FixSongPath(text, fpath));
								if (item2.Text != AppContext.GetInstance().GetString(StringDecoder.Decode(1657591562)))
								{
									this.AddPLItem(item2);
								}
								else
								{
									failed = (true);
								}
							}
						}
						LinesCount++;
					}
				}
				finally
				{
					sr.Dispose();
				}
			}
			catch
			{
				// Any exception, including the numbered line errors above, ends the read here and
				// becomes a true result.
				failed = (true);
			}
			this.Enabled = true;
			Options.Enabled = true;
			if (progressWindow != null)
			{
				// allowClose is set before Close is called on the progress window.
				progressWindow.allowClose = true;
				progressWindow.Close();
			}
			this.Activate();
			return failed;
		}

		/// <summary>
		/// Adding items from a htl list.
		/// </summary>
		/// <param name="fullpath"></param>
		/// <returns></returns>
		private bool AddPLItems_File_htl(string fullpath)
		{
			// True when reading or parsing failed. Rows already added stay in the list.
			bool failed = (false);
			ProgressOverlayForm progressWindow = null;

			try
			{
				StreamReader sr = new StreamReader(fullpath, Encoding.Default);
				try
				{
					string tmp_Buffer = string.Empty; char DirSeparator = Path.DirectorySeparatorChar;
					int LinesCount = 1;
					// The first title and performer seen anywhere in the file serve as fallbacks
					// for entries that lack their own.
					string tmp_FirstTitle = string.Empty;
					string tmp_FirstPerformer = string.Empty;

					ArrayList itemsToAdd = new ArrayList();
					progressWindow = new ProgressOverlayForm();
					progressWindow.SetMaximum(sr.BaseStream.Length);
					progressWindow.SetValue(0L);
					progressWindow.Text = AppContext.GetInstance().GetString(StringDecoder.Decode(1657591752)) + Path.GetFileNameWithoutExtension(fullpath);
					progressWindow.Show(Options);
					this.Enabled = false;
					Options.Enabled = false;
					progressWindow.Refresh();
					// The entry being filled. When a key that is already set in it appears again,
					// the entry is queued and a new one is started. Title and Performer are
					// overwritten instead, so they never start an entry.
					PlaylistEntry thisHTL = new PlaylistEntry();
					CultureInfo culture = AppContext.GetInstance().NumberCulture;
					// Values are taken between the first and the last occurrence of this string. A
					// matching line without it makes Substring throw, which ends reading.
					string quote = StringDecoder.Decode(1657597923);
					try
					{
						while ((tmp_Buffer = sr.ReadLine()) != null)
						{
							progressWindow.SetValue(sr.BaseStream.Position);
							System.Windows.Forms.Application.DoEvents();
							// The text is adjusted with a fixed replacement and trimmed before the
							// prefix tests. The tests are not chained with else, so one line can
							// match more than one prefix.
							tmp_Buffer = tmp_Buffer.Replace(StringDecoder.Decode(1657591698), StringDecoder.Decode(1657591689)).Replace(StringDecoder.Decode(1657591698), StringDecoder.Decode(1657591689)).Trim();
							if (tmp_Buffer.StartsWith(StringDecoder.Decode(1657591681), true, culture))
							{
								thisHTL.Title = tmp_Buffer.Substring(tmp_Buffer.IndexOf(quote) + 1, tmp_Buffer.LastIndexOf(quote) - tmp_Buffer.IndexOf(quote) - 1);
								if (string.IsNullOrEmpty(tmp_FirstTitle)) { tmp_FirstTitle = thisHTL.Title; }
							}
							if (tmp_Buffer.StartsWith(StringDecoder.Decode(1657590897), true, culture))
							{
								thisHTL.Performer = tmp_Buffer.Substring(tmp_Buffer.IndexOf(quote) + 1, tmp_Buffer.LastIndexOf(quote) - tmp_Buffer.IndexOf(quote) - 1);
								if (string.IsNullOrEmpty(tmp_FirstPerformer)) { tmp_FirstPerformer = thisHTL.Performer; }
							}
							if (tmp_Buffer.StartsWith(StringDecoder.Decode(1657590885), true, culture))
							{
								if (!string.IsNullOrEmpty(thisHTL.FilePath))
								{
									itemsToAdd.Add(thisHTL);
									thisHTL = new PlaylistEntry();
								}
								// The quoted name is joined to the folder of the list file, so
								// file references are relative to that folder.
								thisHTL.FilePath = Path.GetDirectoryName(fullpath).TrimEnd(new char[] { DirSeparator }) + DirSeparator.ToString() + tmp_Buffer.Substring(tmp_Buffer.IndexOf(quote) + 1, tmp_Buffer.LastIndexOf(quote) - tmp_Buffer.IndexOf(quote) - 1);
							}
							if (tmp_Buffer.StartsWith(StringDecoder.Decode(1657590874), true, culture))
							{
								if (!string.IsNullOrEmpty(thisHTL.FileNameOnly))
								{
									itemsToAdd.Add(thisHTL);
									thisHTL = new PlaylistEntry();
								}
								thisHTL.FileNameOnly = tmp_Buffer.Substring(tmp_Buffer.LastIndexOf(StringDecoder.Decode(1657591689)) + 1);
							}
							if (tmp_Buffer.StartsWith(StringDecoder.Decode(1657590861), true, culture))
							{
								if (!string.IsNullOrEmpty(thisHTL.DirectoryName))
								{
									itemsToAdd.Add(thisHTL);
									thisHTL = new PlaylistEntry();
								}
								thisHTL.DirectoryName = tmp_Buffer.Substring(tmp_Buffer.LastIndexOf(StringDecoder.Decode(1657591689)) + 1);
							}
							if (tmp_Buffer.StartsWith(StringDecoder.Decode(1657590847), true, culture))
							{
								// The longer prefix is tested inside the shorter one, which sets
								// PreGapTime. Every other line with the shorter prefix sets
								// IndexTime.
								if (tmp_Buffer.StartsWith(StringDecoder.Decode(1657590835), true, culture))
								{
									if (!string.IsNullOrEmpty(thisHTL.PreGapTime))
									{
										itemsToAdd.Add(thisHTL);
										thisHTL = new PlaylistEntry();
									}
									thisHTL.PreGapTime = tmp_Buffer.Substring(tmp_Buffer.LastIndexOf(StringDecoder.Decode(1657591689)) + 1);
								}
								else
								{
									if (!string.IsNullOrEmpty(thisHTL.IndexTime))
									{
										itemsToAdd.Add(thisHTL);
										thisHTL = new PlaylistEntry();
									}
									thisHTL.IndexTime = tmp_Buffer.Substring(tmp_Buffer.LastIndexOf(StringDecoder.Decode(1657591689)) + 1);
								}
							}
							if (tmp_Buffer.StartsWith(StringDecoder.Decode(1657590820), true, culture))
							{
								if (!string.IsNullOrEmpty(thisHTL.RawLine))
								{
									itemsToAdd.Add(thisHTL);
									thisHTL = new PlaylistEntry();
								}
								thisHTL.RawLine = tmp_Buffer;
								// If no performer was set, the whole line, with a fixed string
								// removed, is used as the performer.
								if (string.IsNullOrEmpty(thisHTL.Performer))
								{
									thisHTL.Performer = tmp_Buffer.Replace(StringDecoder.Decode(1657590808), string.Empty);
								}
							}
							LinesCount++;
						}

						// The last entry is kept only if it has a start time.
						if (!string.IsNullOrEmpty(thisHTL.IndexTime)) { itemsToAdd.Add(thisHTL); }
					}
					catch (Exception)
					{
						// Every parse error inside the loop becomes one exception that carries the
						// line count. The outer catch turns it into failure.
						throw new Win32ErrorException(StringDecoder.Decode(1657590795) + FormatInt(LinesCount) + StringDecoder.Decode(1657597043));
					}

					//(1)
					// Formateando array
					int i = 0;
					while (i < itemsToAdd.Count)
					{
						// Only entries whose RawLine ends with a fixed string are kept. An entry
						// that never got a RawLine makes EndsWith throw, and the outer catch turns
						// that into failure.
						if (((PlaylistEntry)itemsToAdd[i]).RawLine.EndsWith(StringDecoder.Decode(1657591020), true, culture))
						{
							// The first entry has nothing before it, so only later entries inherit
							// the previous file path.
							if ((i > 0) && string.IsNullOrEmpty(((PlaylistEntry)itemsToAdd[i]).FilePath))
							{
								((PlaylistEntry)itemsToAdd[i]).FilePath = ((PlaylistEntry)itemsToAdd[i - 1]).FilePath;
							}

							if (string.IsNullOrEmpty(((PlaylistEntry)itemsToAdd[i]).Title))
							{
								((PlaylistEntry)itemsToAdd[i]).Title = tmp_FirstTitle;
							}

							if (string.IsNullOrEmpty(((PlaylistEntry)itemsToAdd[i]).Performer))
							{
								((PlaylistEntry)itemsToAdd[i]).Performer = tmp_FirstPerformer;
							}

							// The index advances only past kept entries. RemoveAt shifts the next
							// entry into position i.
							i += 1;
						}
						else
						{
							itemsToAdd.RemoveAt(i);
						}
					}

					//(2)
					// Bucle para configurar el duration, como la diferencia entre las posiciones de dos periodos inicio/inicio consecutivos
					i = 0;
					for (; i < itemsToAdd.Count; i++)
					{
						#region
						thisHTL = (PlaylistEntry)itemsToAdd[i];
						// Replaces the "mm:ss:ff" text with a count: (mm*60+ss)*1000 +
						// round(1000*ff/75). Example: "03:10:30" gives 190000 + 400 = 190400. The
						// third field is read at the position of the first ':' plus 4.
						thisHTL.IndexTime = FormatInt((ParseInt(thisHTL.IndexTime.Substring(0, thisHTL.IndexTime.IndexOf(':'))) * 60 + ParseInt(thisHTL.IndexTime.Substring(thisHTL.IndexTime.IndexOf(':') + 1, 2))) * 1000 +
										  (int)System.Math.Round(1000f * ParseInt(thisHTL.IndexTime.Substring(thisHTL.IndexTime.IndexOf(':') + 4, 2)) / 75f));
						// Placeholder only. Every entry's duration is replaced afterwards, either
						// by the next iteration when the next entry shares its file, or by the
						// end-of-file case below.
						thisHTL.Duration = StringDecoder.Decode(1657587694);
						if ((i != 0) && (((PlaylistEntry)itemsToAdd[i - 1]).FilePath == thisHTL.FilePath))
						{
							((PlaylistEntry)itemsToAdd[i - 1]).Duration = FormatInt(ParseInt(thisHTL.IndexTime) - ParseInt(((PlaylistEntry)itemsToAdd[i - 1]).IndexTime));
						}
						if ((i == (itemsToAdd.Count - 1)) || ((i < (itemsToAdd.Count - 1)) && (thisHTL.FilePath != ((PlaylistEntry)itemsToAdd[i + 1]).FilePath)))
						// First comparison: 		Last item processed
						// Second comparison:		Not the last one, but the next item has a different path.
						{
							// The last entry on a file runs to round(1000 × ExactTimeValue) minus
							// its start minus 100. Example: 300.5 and a start of 190400 give
							// 300500 - 190400 - 100 = 110000.
							thisHTL.Duration = FormatInt((int)System.Math.Round(1000d * FileInfoFormatter.ExactTimeValue(thisHTL.FilePath)) - ParseInt(thisHTL.IndexTime) - 100);
						}
						#endregion
					}

					//(3)
					// Bucle para cargar el item
					i = 0;
					// The path column of these rows is a composite of localized text, start,
					// duration and path, not a bare path. Duplicate checks in AddPLItem and the
					// lines SavePlaylist writes both use that composite text.
					for (; i < itemsToAdd.Count; i++)
					{
						#region
						thisHTL = (PlaylistEntry)itemsToAdd[i];
						string tmp_Path = thisHTL.FilePath;
						string tmp_Tag = thisHTL.Title + AppContext.GetInstance().GetString(StringDecoder.Decode(1657591769)) + thisHTL.Performer;
						if (string.IsNullOrEmpty(tmp_Tag))
						{
							// If no tag (no title and no artist) info exists -> File path.
							tmp_Tag = Path.GetFileNameWithoutExtension(tmp_Path);
						}
						// The duration count is divided by 1000 before formatting. Example: 190400
						// gives 190.4.
						string tmp_Length = FileInfoFormatter.FancyTimeText(ParseInt(thisHTL.Duration) / 1000f);
						ListViewItem item = new ListViewItem(tmp_Tag, 0);
						item.SubItems.Add(tmp_Length);
						item.SubItems.Add(AppContext.GetInstance().GetString(StringDecoder.Decode(1657591008)) + thisHTL.IndexTime + AppContext.GetInstance().GetString(StringDecoder.Decode(1657590995)) + thisHTL.Duration + AppContext.GetInstance().GetString(StringDecoder.Decode(1657590980)) + tmp_Path);
						item.ToolTipText = tmp_Path;
						// Random number -> Position
						int rnd = Options.m_random.Next(this.PlaylistView.Items.Count + 1);
						if (rnd >= this.PlaylistView.Items.Count)
						{
							item.SubItems.Add(FormatInt(this.PlaylistView.Items.Count));
						}
						else
						{
							item.SubItems.Add(this.PlaylistView.Items[rnd].SubItems[3].Text);
							this.PlaylistView.Items[rnd].SubItems[3].Text = FormatInt(this.PlaylistView.Items.Count);
						}

						this.AddPLItem(item);
						#endregion
					}
				}
				finally
				{
					sr.Dispose();
				}
			}
			catch
			{
				failed = (true);
			}
			this.Enabled = true;
			Options.Enabled = true;
			if (progressWindow != null)
			{
				progressWindow.allowClose = true;
				progressWindow.Close();
			}
			this.Activate();
			return failed;
		}

		/// <summary>
		/// Adds the item to the ListView, skipping duplicates when that option is set.
		/// </summary>
		/// <param name="item"></param>
		private void AddPLItem(ListViewItem item)
		{
			bool Dismiss = false;
			if (AudioServices.Settings.OptDontAddDuplicates)
			{
				// Linear scan of column 2 with an exact, case-sensitive comparison, so "C:\a.mp3"
				// and "c:\A.mp3" both stay. Adding n rows one by one costs on the order of n²
				// comparisons.
				for (int i = 0; i < this.PlaylistView.Items.Count; i++)
				{
					if (this.PlaylistView.Items[i].SubItems[2].Text == item.SubItems[2].Text)
					{
						Dismiss = true;
						break;
					}
				}
			}
			if (!Dismiss)
			{
				this.PlaylistView.Items.Add(item);
			}
		}

		/// <summary>
		/// Mirrors AddFiles for a chosen folder. The folder dialog opens at the last file folder,
		/// and the chosen folder becomes the start folder for the file dialog too.
		/// </summary>
		private void AddFolder_Click(object sender, EventArgs e)
		{
			bool m_playitem = false;
			this.frmPLAddFolderDlg.SelectedPath = this.OpenMediaDialog.InitialDirectory;

			#region Abrir carpeta
			if (this.frmPLAddFolderDlg.ShowDialog(Options) == DialogResult.OK)
			{
				this.PlaylistView.Visible = false;
				this.OpenMediaDialog.InitialDirectory = this.frmPLAddFolderDlg.SelectedPath;
				// As in AddFiles, whether to resume playback is read before ClearPlaylist stops
				// it.
				if (sender.Equals(this.ReplaceFolderMenuItem))
				{
					if (!Options.m_currentlyopenedFile.endsWithoutFileTypeLoaded() && Options.m_currentlyopenedFile.FileTypePlays())
					{
						m_playitem = true;
					}
					this.ClearPlaylist(sender, e);
				}
				bool emptyPL = (this.PlaylistView.Items.Count == 0);
				// All files matching the pattern in the folder and its subfolders are passed on;
				// AddPaths drops unsupported extensions. A subfolder that can't be read is
				// reported and nothing is added.
				try
				{
					string[] files = Directory.GetFiles(this.frmPLAddFolderDlg.SelectedPath, StringDecoder.Decode(1657587340), SearchOption.AllDirectories);
					this.AddPaths(files);
				}
				catch (UnauthorizedAccessException ex)
				{
					MessageBox.Show(Options, ex.Message, AppContext.GetInstance().GetString(StringDecoder.Decode(1657597699)), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				this.UpdateCountLabel();
				if (emptyPL && (this.PlaylistView.Items.Count > 0))
				{
					Options.FormatPlayingLabel();
					this.PlaylistView.Items[Options.m_playingitemindex].Selected = true;
					Options.KeySelect_Click(null, null);
				}
				if (m_playitem && (this.PlaylistView.Items.Count > 0))
				{
					Options.ButtonPlay_Click(null, null);
				}
				this.PlaylistView.Visible = true;
			}
			#endregion

			this.Activate();
		}

		/// <summary>
		/// Swaps each row's shuffle number with that of a random row. Swapping only moves existing
		/// numbers around, so no number is lost or repeated. It then calls
		/// Options.ButtonPlayNext_Click with the same arguments.
		/// </summary>
		internal void ShuffleItems(object sender, EventArgs e)
		{
			if (this.PlaylistView.Items.Count > 0)
			{
				int tmp_Swap_Pos;
				string tmp_Swap_Val;
				for (int i = 0; i < this.PlaylistView.Items.Count; i++)
				{
					tmp_Swap_Pos = Options.m_random.Next(this.PlaylistView.Items.Count);
					tmp_Swap_Val = this.PlaylistView.Items[i].SubItems[3].Text;
					this.PlaylistView.Items[i].SubItems[3].Text = this.PlaylistView.Items[tmp_Swap_Pos].SubItems[3].Text;
					this.PlaylistView.Items[tmp_Swap_Pos].SubItems[3].Text = tmp_Swap_Val;
				}
				Options.ButtonPlayNext_Click(sender, e);
			}
		}

		/// <summary>
		/// A close started by the user is cancelled, and the Options playlist toggle is unchecked
		/// instead. Other close reasons proceed.
		/// </summary>
		private void PlaylistForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Options.PlaylistButton.SetChecked(false);
			}
		}

		private void PL_MouseUp(object sender, MouseEventArgs e)
		{
			KeepOnScreen(sender, e);
		}

		/// <summary>
		/// Records the grab point and starts the drag. Painting is suspended, the panel and close
		/// button are hidden and the window is made half transparent. Move_MouseUp undoes all of
		/// this.
		/// </summary>
		private void Move_MouseDown(object sender, MouseEventArgs e)
		{
			m_mouse_x = e.X;
			m_mouse_y = e.Y;
			m_mouse_moving = true;
			PaintSuspended = true;
			frmPLPanel.Visible = false;
			CloseButton.Visible = false;
			this.Opacity = 0.5;
		}

		/// <summary>
		/// Serves all five grab controls and tells them apart by sender. The corner picture resizes
		/// both right and bottom. Width never drops below 335 and height below 200. An edge snaps,
		/// first to an Options edge and then to the screen edge, when it comes within 10 pixels, or
		/// within 1 when snapping is off.
		/// </summary>
		private void Resize_MouseMove(object sender, MouseEventArgs e)
		{
			if (m_mouse_moving)
			{
				int mouse_snap;
				if (AudioServices.Settings.OptSnapWindows)
				{
					mouse_snap = 10;
				}
				else
				{
					mouse_snap = 1;
				}
				int tmp_Size;
				int tmp_Pos;

				// Bounds of the monitor that holds the window's top-left corner.
				Rectangle bounds = Screen.GetBounds(new Point(this.Left, this.Top));
				int scrBoundLeft = bounds.Left;
				int scrBoundRight = bounds.Right;
				int scrBoundTop = bounds.Top;
				int scrBoundBottom = bounds.Bottom;

				if ((sender.Equals(this.frmPLResizeRightPic)) || (sender.Equals(this.frmPLMovePLPic)))
				{
					// Example: Left 100, Width 400, a drag of +30 gives 430. With Options.Left at
					// 535, |100+430-535| = 5 ≤ 10, so Width becomes 435 and the right edge meets
					// the left edge of Options.
					tmp_Size = this.Width + e.X - m_mouse_x;
					if (tmp_Size >= 335)
					{
						if (System.Math.Abs(this.Left + tmp_Size - Options.Left) <= mouse_snap)
						{
							this.Width = Options.Left - this.Left;
						}
						else if (System.Math.Abs(this.Left + tmp_Size - Options.Left - Options.Width) <= mouse_snap)
						{
							this.Width = Options.Left + Options.Width - this.Left;
						}
						else if (System.Math.Abs(scrBoundRight - (this.Left + tmp_Size)) <= mouse_snap)
						{
							this.Width = scrBoundRight - this.Left;
						}
						else
						{
							this.Width = tmp_Size;
						}
					}
					else
					{
						this.Width = 335;
					}
				}
				if (sender.Equals(this.frmPLResizeLeftPic))
				{
					// Dragging the left edge moves Left and changes Width by the opposite amount,
					// so the right edge stays put.
					tmp_Size = this.Width - (e.X - m_mouse_x);
					tmp_Pos = this.Left + e.X - m_mouse_x;
					if (tmp_Size >= 335)
					{
						if (System.Math.Abs(tmp_Pos - Options.Left) <= mouse_snap)
						{
							// Snapping widens the window by the distance Left moves. Example: Left
							// 540 snapping to Options.Left 535 adds 5 to Width.
							tmp_Pos = this.Left - Options.Left;
							this.Left = Options.Left;
							this.Width = this.Width + tmp_Pos;
						}
						else if (System.Math.Abs(tmp_Pos - Options.Left - Options.Width) <= mouse_snap)
						{
							tmp_Pos = this.Left - (Options.Left + Options.Width);
							this.Left = Options.Left + Options.Width;
							this.Width = this.Width + tmp_Pos;
						}
						else if (System.Math.Abs(tmp_Pos - scrBoundLeft) <= mouse_snap)
						{
							tmp_Pos = this.Left - scrBoundLeft;
							this.Left = scrBoundLeft;
							this.Width = this.Width + tmp_Pos;
						}
						else
						{
							this.Left = tmp_Pos;
							this.Width = tmp_Size;
						}
					}
					else
					{
						// At the minimum width the right edge is kept and Left is moved to 335
						// pixels before it.
						this.Left = this.Left + this.Width - 335;
						this.Width = 335;
					}
				}
				if ((sender.Equals(this.frmPLResizeBotPic)) || (sender.Equals(this.frmPLMovePLPic)))
				{
					tmp_Size = this.Height + e.Y - m_mouse_y;
					if (tmp_Size >= 200)
					{
						if (System.Math.Abs(this.Top + tmp_Size - Options.Top) <= mouse_snap)
						{
							this.Height = Options.Top - this.Top;
						}
						else if (System.Math.Abs(this.Top + tmp_Size - Options.Top - Options.Height) <= mouse_snap)
						{
							this.Height = Options.Top + Options.Height - this.Top;
						}
						else if (System.Math.Abs(scrBoundBottom - (tmp_Size + this.Top)) <= mouse_snap)
						{
							this.Height = scrBoundBottom - this.Top;
						}
						else
						{
							this.Height = tmp_Size;
						}
					}
					else
					{
						this.Height = 200;
					}
				}
				if (sender.Equals(this.frmPLResizeTopPic))
				{
					tmp_Size = this.Height - (e.Y - m_mouse_y);
					tmp_Pos = this.Top + e.Y - m_mouse_y;
					if (tmp_Size >= 200)
					{
						if (System.Math.Abs(tmp_Pos - Options.Top) <= mouse_snap)
						{
							tmp_Pos = this.Top - Options.Top;
							this.Top = Options.Top;
							this.Height = this.Height + tmp_Pos;
						}
						else if (System.Math.Abs(tmp_Pos - Options.Top - Options.Height) <= mouse_snap)
						{
							tmp_Pos = this.Top - (Options.Top + Options.Height);
							this.Top = Options.Top + Options.Height;
							this.Height = this.Height + tmp_Pos;
						}
						else if (System.Math.Abs(tmp_Pos - scrBoundTop) <= mouse_snap)
						{
							tmp_Pos = this.Top - scrBoundTop;
							this.Top = scrBoundTop;
							this.Height = this.Height + tmp_Pos;
						}
						else
						{
							this.Top = tmp_Pos;
							this.Height = tmp_Size;
						}
					}
					else
					{
						// At the minimum height the bottom edge is kept and Top is moved to 200
						// pixels above it.
						this.Top = this.Top + this.Height - 200;
						this.Height = 200;
					}
				}
				// Repaints at once, because the drag runs from mouse events rather than from a
				// layout pass.
				this.Refresh();
			}
		}

		private void Move_MouseUp(object sender, MouseEventArgs e)
		{
			// Clears the drag flag and shows the view, then restores what Move_MouseDown hid.
			this.Resize_MouseUp();
			PaintSuspended = false;
			frmPLPanel.Visible = true;
			CloseButton.Visible = true;
			this.Opacity = 1;
			this.Refresh();
		}

		private void Resize_MouseUp()
		{
			// Shows the view that PlaylistForm_Load hid and ends any drag in progress.
			if (!PlaylistView.Visible)
			{
				this.PlaylistView.Visible = true;
			}
			m_mouse_moving = false;
		}

		private void PlaylistView_ClientSizeChanged(object sender, EventArgs e)
		{
			// The view has no border, so its client width equals its full width only when no
			// vertical scroll bar takes space.
			if (this.PlaylistView.ClientRectangle.Width == this.PlaylistView.Width) 
			// This is "current status" of PL window after a change in its size.
			// We have to control the case of scrolling down the LV-scroll bar, in order to show all LVItems.
			{
				if (this.PlaylistView.Items.Count > 0)
				{
					this.PlaylistView.RedrawItems(0, this.PlaylistView.Items.Count - 1, false);
					this.PlaylistView.EnsureVisible(this.PlaylistView.Items.Count - 1);
				}
			}
		}

		/// <summary>
		/// Moves the window back only when it lies entirely beyond an edge of its monitor. Example:
		/// screen 0 to 1920 with Left 1950 gives Left = 1920 - Width. A window that is only partly
		/// outside stays where it is.
		/// </summary>
		internal void KeepOnScreen(object sender, EventArgs e)
		{
			Rectangle bounds = Screen.GetBounds(new Point(this.Left, this.Top));
			int scrBoundLeft = bounds.Left;
			int scrBoundRight = bounds.Right;
			int scrBoundTop = bounds.Top;
			int scrBoundBottom = bounds.Bottom;

			if (this.Left >= scrBoundRight)
			{
				this.Left = scrBoundRight - this.Width;
			}
			if ((this.Left + this.Width) <= scrBoundLeft)
			{
				this.Left = scrBoundLeft;
			}
			if (this.Top >= scrBoundBottom)
			{
				this.Top = scrBoundBottom - this.Height;
			}
			if ((this.Top + this.Height) <= scrBoundTop)
			{
				this.Top = scrBoundTop;
			}
			this.MinimumSizeLocked();
		}

		/// <summary>
		/// Only ends any drag, shows the view and repaints. It changes neither size nor position.
		/// </summary>
		private void MinimumSizeLocked()
		{
			this.Resize_MouseUp();
			this.Refresh();
		}

		/// <summary>
		/// A non-right click opens the title bar's menu just below it, or brings it to the front if
		/// it is already open. A right click is left to the standard context menu handling.
		/// </summary>
		private void TitleBar_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
			{
				if (TitleBar.ContextMenuStrip.Visible)
				{
					TitleBar.ContextMenuStrip.BringToFront();
					return;
				}
				TitleBar.ContextMenuStrip.Show(TitleBar, new Point(0, TitleBar.Height));
			}
		}

		/// <summary>
		/// One block parsed from a playlist file, with every field held as raw text. After pass
		/// (2), IndexTime holds the start as a count and Duration the length as a count, both as
		/// text.
		/// </summary>
		private sealed class PlaylistEntry
		{
			public string RawLine;
			public string Title;
			public string Performer;
			public string FilePath;
			public string IndexTime;
			public string PreGapTime;
			public string FileNameOnly;
			public string DirectoryName;
			public string Duration;
		}
		
		/// <summary>
		/// Paint callback whose sender is the row index as a boxed int. Unselected rows at or
		/// before the playing position get played or active colours. Positions are row indexes
		/// normally and shuffle numbers in shuffle mode. The first text is the 1-based row number
		/// with the title. Any exception is swallowed, so painting goes on.
		/// </summary>
		private void PlaylistView_MouseOverItem(object sender, EventArgs e)
		{
			try
			{
				int over_item_pos = (int)sender;
				int plPlayingPos;
				int plSelectedPos;
				if (!Options.ShuffleButton.IsChecked())
				{
					plPlayingPos = Options.m_playingitemindex;
					plSelectedPos = over_item_pos;
				}
				else
				{
					plPlayingPos = ParseInt(this.PlaylistView.Items[Options.m_playeditemindex].SubItems[3].Text);
					plSelectedPos = ParseInt(this.PlaylistView.Items[over_item_pos].SubItems[3].Text);
				}
				if ((!this.PlaylistView.Items[over_item_pos].Selected) && (plSelectedPos <= plPlayingPos))
				{
					if (plSelectedPos == plPlayingPos)
					{
						this.PlaylistView.SetItemBackColor(System.Drawing.Color.FromArgb(AppContext.GetInstance().CurrentSkin.PLItemActive.BackColor));
						this.PlaylistView.SetItemRectColor(System.Drawing.Color.FromArgb(AppContext.GetInstance().CurrentSkin.PLItemActive.RectColor));
						this.PlaylistView.SetItemForeColor(System.Drawing.Color.FromArgb(AppContext.GetInstance().CurrentSkin.PLItemActive.ForeColor));
					}
					else
					{
						this.PlaylistView.SetItemBackColor(System.Drawing.Color.FromArgb(AppContext.GetInstance().CurrentSkin.PLItemPlayed.BackColor));
						this.PlaylistView.SetItemRectColor(System.Drawing.Color.FromArgb(AppContext.GetInstance().CurrentSkin.PLItemPlayed.RectColor));
						this.PlaylistView.SetItemForeColor(System.Drawing.Color.FromArgb(AppContext.GetInstance().CurrentSkin.PLItemPlayed.ForeColor));
					}
				}

				this.PlaylistView.SetFirstText(FormatInt(over_item_pos + 1) + StringDecoder.Decode(1657591698) + this.PlaylistView.Items[over_item_pos].SubItems[0].Text);
				this.PlaylistView.SetSecondText(this.PlaylistView.Items[over_item_pos].SubItems[1].Text);
			}
			catch
			{
			}
		}
		#endregion

		#region Componentes del form

		protected override void Dispose(bool disposing)
		{
			if (disposing && (frmPLComponents != null))
			{
				frmPLComponents.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires them up. The four edge pictures and the corner picture
		/// share Move_MouseDown, Resize_MouseMove and Move_MouseUp. Both file items go to AddFiles
		/// and both folder items to AddFolder_Click, which compare the sender to pick the replace
		/// variant. The form starts with opacity 0.
		/// </summary>
		private void InitializeComponent()
		{
			frmPLComponents = new System.ComponentModel.Container();
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlaylistForm));
			this.SavePlaylistDialog = new System.Windows.Forms.SaveFileDialog();
			this.OpenMediaDialog = new System.Windows.Forms.OpenFileDialog();
			this.frmPLAddFolderDlg = new System.Windows.Forms.FolderBrowserDialog();
			this.frmPLMovePLPic = new System.Windows.Forms.PictureBox();
			this.PlaylistContextMenu = new System.Windows.Forms.ContextMenuStrip(this.frmPLComponents);
			this.ReplaceFilesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.AddFilesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ReplaceFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.AddFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.frmPLSep1MI = new System.Windows.Forms.ToolStripSeparator();
			this.SaveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.frmPLSep2MI = new System.Windows.Forms.ToolStripSeparator();
			this.RemoveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ClearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.frmPLSep3MI = new System.Windows.Forms.ToolStripSeparator();
			this.ShuffleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SortMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SortByTitleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SortByPathMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SortByLengthMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CaseInsensitiveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DescendingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.frmPLResizeTopPic = new System.Windows.Forms.PictureBox();
			this.frmPLResizeLeftPic = new System.Windows.Forms.PictureBox();
			this.frmPLResizeRightPic = new System.Windows.Forms.PictureBox();
			this.frmPLResizeBotPic = new System.Windows.Forms.PictureBox();
			this.StatusLabel = new System.Windows.Forms.Label();
			this.PlaylistView = new CustomListView();
			this.TitleBar = new ActionButton();
			this.frmPLPanel = new CaptionPanel();
			((System.ComponentModel.ISupportInitialize)(this.frmPLMovePLPic)).BeginInit();
			this.PlaylistContextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.frmPLResizeTopPic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.frmPLResizeLeftPic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.frmPLResizeRightPic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.frmPLResizeBotPic)).BeginInit();
			this.frmPLPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// SavePlaylistDialog
			// 
			this.SavePlaylistDialog.DefaultExt = StringDecoder.Decode(1657590966);
			resources.ApplyResources(this.SavePlaylistDialog, StringDecoder.Decode(1657588124));
			// 
			// OpenMediaDialog
			// 
			this.OpenMediaDialog.AddExtension = false;
			resources.ApplyResources(this.OpenMediaDialog, StringDecoder.Decode(1657599675));
			this.OpenMediaDialog.Multiselect = true;
			this.OpenMediaDialog.ShowReadOnly = true;
			// 
			// frmPLAddFolderDlg
			// 
			resources.ApplyResources(this.frmPLAddFolderDlg, StringDecoder.Decode(1657590956));
			this.frmPLAddFolderDlg.RootFolder = System.Environment.SpecialFolder.MyComputer;
			// 
			// frmPLMovePLPic
			// 
			resources.ApplyResources(this.frmPLMovePLPic, StringDecoder.Decode(1657590929));
			this.frmPLMovePLPic.BackColor = System.Drawing.Color.Transparent;
			this.frmPLMovePLPic.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
			this.frmPLMovePLPic.Name = StringDecoder.Decode(1657590929);
			this.frmPLMovePLPic.TabStop = false;
			this.ToolTips.SetToolTip(this.frmPLMovePLPic, resources.GetString(StringDecoder.Decode(1657591166)));
			this.frmPLMovePLPic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Move_MouseDown);
			this.frmPLMovePLPic.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Resize_MouseMove);
			this.frmPLMovePLPic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Move_MouseUp);
			// 
			// PlaylistContextMenu
			// 
			resources.ApplyResources(this.PlaylistContextMenu, StringDecoder.Decode(1657599653));
			this.PlaylistContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ReplaceFilesMenuItem,
            this.AddFilesMenuItem,
            this.ReplaceFolderMenuItem,
            this.AddFolderMenuItem,
            this.frmPLSep1MI,
            this.SaveMenuItem,
            this.frmPLSep2MI,
            this.RemoveMenuItem,
            this.ClearMenuItem,
            this.frmPLSep3MI,
            this.ShuffleMenuItem,
            this.SortMenuItem});
			this.PlaylistContextMenu.Name = StringDecoder.Decode(1657599653);
			this.ToolTips.SetToolTip(this.PlaylistContextMenu, resources.GetString(StringDecoder.Decode(1657599629)));
			// 
			// ReplaceFilesMenuItem
			// 
			resources.ApplyResources(this.ReplaceFilesMenuItem, StringDecoder.Decode(1657591139));
			this.ReplaceFilesMenuItem.Name = StringDecoder.Decode(1657591139);
			this.ReplaceFilesMenuItem.Click += new System.EventHandler(this.AddFiles);
			// 
			// AddFilesMenuItem
			// 
			resources.ApplyResources(this.AddFilesMenuItem, StringDecoder.Decode(1657591125));
			this.AddFilesMenuItem.Name = StringDecoder.Decode(1657591125);
			this.AddFilesMenuItem.Click += new System.EventHandler(this.AddFiles);
			// 
			// ReplaceFolderMenuItem
			// 
			resources.ApplyResources(this.ReplaceFolderMenuItem, StringDecoder.Decode(1657591112));
			this.ReplaceFolderMenuItem.Name = StringDecoder.Decode(1657591112);
			this.ReplaceFolderMenuItem.Click += new System.EventHandler(this.AddFolder_Click);
			// 
			// AddFolderMenuItem
			// 
			resources.ApplyResources(this.AddFolderMenuItem, StringDecoder.Decode(1657591092));
			this.AddFolderMenuItem.Name = StringDecoder.Decode(1657591092);
			this.AddFolderMenuItem.Click += new System.EventHandler(this.AddFolder_Click);
			// 
			// frmPLSep1MI
			// 
			resources.ApplyResources(this.frmPLSep1MI, StringDecoder.Decode(1657591073));
			this.frmPLSep1MI.Name = StringDecoder.Decode(1657591073);
			// 
			// SaveMenuItem
			// 
			resources.ApplyResources(this.SaveMenuItem, StringDecoder.Decode(1657591048));
			this.SaveMenuItem.Name = StringDecoder.Decode(1657591048);
			this.SaveMenuItem.Click += new System.EventHandler(this.SavePlaylist);
			// 
			// frmPLSep2MI
			// 
			resources.ApplyResources(this.frmPLSep2MI, StringDecoder.Decode(1657600093));
			this.frmPLSep2MI.Name = StringDecoder.Decode(1657600093);
			// 
			// RemoveMenuItem
			// 
			resources.ApplyResources(this.RemoveMenuItem, StringDecoder.Decode(1657591290));
			this.RemoveMenuItem.Name = StringDecoder.Decode(1657591290);
			this.RemoveMenuItem.Click += new System.EventHandler(this.RemoveSelectedItems);
			// 
			// ClearMenuItem
			// 
			resources.ApplyResources(this.ClearMenuItem, StringDecoder.Decode(1657591277));
			this.ClearMenuItem.Name = StringDecoder.Decode(1657591277);
			this.ClearMenuItem.Click += new System.EventHandler(this.ClearPlaylist);
			// 
			// frmPLSep3MI
			// 
			resources.ApplyResources(this.frmPLSep3MI, StringDecoder.Decode(1657601343));
			this.frmPLSep3MI.Name = StringDecoder.Decode(1657601343);
			// 
			// ShuffleMenuItem
			// 
			resources.ApplyResources(this.ShuffleMenuItem, StringDecoder.Decode(1657591262));
			this.ShuffleMenuItem.Name = StringDecoder.Decode(1657591262);
			this.ShuffleMenuItem.Click += new System.EventHandler(this.ShuffleItems);
			// 
			// SortMenuItem
			// 
			resources.ApplyResources(this.SortMenuItem, StringDecoder.Decode(1657591243));
			this.SortMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SortByTitleMenuItem,
            this.SortByPathMenuItem,
            this.SortByLengthMenuItem,
            this.CaseInsensitiveMenuItem,
            this.DescendingMenuItem});
			this.SortMenuItem.Name = StringDecoder.Decode(1657591243);
			// 
			// SortByTitleMenuItem
			// 
			resources.ApplyResources(this.SortByTitleMenuItem, StringDecoder.Decode(1657591215));
			this.SortByTitleMenuItem.Name = StringDecoder.Decode(1657591215);
			this.SortByTitleMenuItem.Click += new System.EventHandler(this.SortByTitle_Click);
			// 
			// SortByPathMenuItem
			// 
			resources.ApplyResources(this.SortByPathMenuItem, StringDecoder.Decode(1657591184));
			this.SortByPathMenuItem.Name = StringDecoder.Decode(1657591184);
			this.SortByPathMenuItem.Click += new System.EventHandler(this.SortByPath_Click);
			// 
			// SortByLengthMenuItem
			// 
			resources.ApplyResources(this.SortByLengthMenuItem, StringDecoder.Decode(1657590382));
			this.SortByLengthMenuItem.Name = StringDecoder.Decode(1657590382);
			this.SortByLengthMenuItem.Click += new System.EventHandler(this.SortByLength_Click);
			// 
			// CaseInsensitiveMenuItem
			// 
			resources.ApplyResources(this.CaseInsensitiveMenuItem, StringDecoder.Decode(1657590350));
			this.CaseInsensitiveMenuItem.Checked = true;
			this.CaseInsensitiveMenuItem.CheckOnClick = true;
			this.CaseInsensitiveMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CaseInsensitiveMenuItem.Name = StringDecoder.Decode(1657590350);
			// 
			// DescendingMenuItem
			// 
			resources.ApplyResources(this.DescendingMenuItem, StringDecoder.Decode(1657590312));
			this.DescendingMenuItem.CheckOnClick = true;
			this.DescendingMenuItem.Name = StringDecoder.Decode(1657590312);
			// 
			// frmPLResizeTopPic
			// 
			resources.ApplyResources(this.frmPLResizeTopPic, StringDecoder.Decode(1657590278));
			this.frmPLResizeTopPic.BackColor = System.Drawing.Color.Transparent;
			this.frmPLResizeTopPic.Cursor = System.Windows.Forms.Cursors.SizeNS;
			this.frmPLResizeTopPic.Name = StringDecoder.Decode(1657590278);
			this.frmPLResizeTopPic.TabStop = false;
			this.ToolTips.SetToolTip(this.frmPLResizeTopPic, resources.GetString(StringDecoder.Decode(1657590518)));
			this.frmPLResizeTopPic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Move_MouseDown);
			this.frmPLResizeTopPic.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Resize_MouseMove);
			this.frmPLResizeTopPic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Move_MouseUp);
			// 
			// frmPLResizeLeftPic
			// 
			resources.ApplyResources(this.frmPLResizeLeftPic, StringDecoder.Decode(1657590494));
			this.frmPLResizeLeftPic.BackColor = System.Drawing.Color.Transparent;
			this.frmPLResizeLeftPic.Cursor = System.Windows.Forms.Cursors.SizeWE;
			this.frmPLResizeLeftPic.Name = StringDecoder.Decode(1657590494);
			this.frmPLResizeLeftPic.TabStop = false;
			this.ToolTips.SetToolTip(this.frmPLResizeLeftPic, resources.GetString(StringDecoder.Decode(1657590477)));
			this.frmPLResizeLeftPic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Move_MouseDown);
			this.frmPLResizeLeftPic.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Resize_MouseMove);
			this.frmPLResizeLeftPic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Move_MouseUp);
			// 
			// frmPLResizeRightPic
			// 
			resources.ApplyResources(this.frmPLResizeRightPic, StringDecoder.Decode(1657590452));
			this.frmPLResizeRightPic.BackColor = System.Drawing.Color.Transparent;
			this.frmPLResizeRightPic.Cursor = System.Windows.Forms.Cursors.SizeWE;
			this.frmPLResizeRightPic.Name = StringDecoder.Decode(1657590452);
			this.frmPLResizeRightPic.TabStop = false;
			this.ToolTips.SetToolTip(this.frmPLResizeRightPic, resources.GetString(StringDecoder.Decode(1657590434)));
			this.frmPLResizeRightPic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Move_MouseDown);
			this.frmPLResizeRightPic.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Resize_MouseMove);
			this.frmPLResizeRightPic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Move_MouseUp);
			// 
			// frmPLResizeBotPic
			// 
			resources.ApplyResources(this.frmPLResizeBotPic, StringDecoder.Decode(1657590408));
			this.frmPLResizeBotPic.BackColor = System.Drawing.Color.Transparent;
			this.frmPLResizeBotPic.Cursor = System.Windows.Forms.Cursors.SizeNS;
			this.frmPLResizeBotPic.Name = StringDecoder.Decode(1657590408);
			this.frmPLResizeBotPic.TabStop = false;
			this.ToolTips.SetToolTip(this.frmPLResizeBotPic, resources.GetString(StringDecoder.Decode(1657590645)));
			this.frmPLResizeBotPic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Move_MouseDown);
			this.frmPLResizeBotPic.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Resize_MouseMove);
			this.frmPLResizeBotPic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Move_MouseUp);
			// 
			// StatusLabel
			// 
			resources.ApplyResources(this.StatusLabel, StringDecoder.Decode(1657590618));
			this.StatusLabel.BackColor = System.Drawing.Color.Transparent;
			this.StatusLabel.Name = StringDecoder.Decode(1657590618);
			this.ToolTips.SetToolTip(this.StatusLabel, resources.GetString(StringDecoder.Decode(1657590598)));
			// 
			// PlaylistView
			// 
			resources.ApplyResources(this.PlaylistView, StringDecoder.Decode(1657596894));
			this.PlaylistView.AllowDrop = true;
			this.PlaylistView.SetAllowReorder(true);
			this.PlaylistView.AutoArrange = false;
			this.PlaylistView.SetItemBackColor(System.Drawing.Color.Empty);
			this.PlaylistView.BackgroundImageTiled = true;
			this.PlaylistView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.PlaylistView.SetFirstText(null);
			this.PlaylistView.SetSecondText(null);
			this.PlaylistView.SetDrawFocusRectangle(true);
			this.PlaylistView.SetShowSecondColumn(true);
			this.PlaylistView.ForeColor = System.Drawing.Color.GhostWhite;
			this.PlaylistView.SetItemForeColor(System.Drawing.Color.Empty);
			this.PlaylistView.FullRowSelect = true;
			this.PlaylistView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.PlaylistView.HideSelection = false;
			this.PlaylistView.SetMarkerColor(System.Drawing.Color.Red);
			this.PlaylistView.Name = StringDecoder.Decode(1657596894);
			this.PlaylistView.OwnerDraw = true;
			this.PlaylistView.SetItemRectColor(System.Drawing.Color.Empty);
			this.PlaylistView.ShowGroups = false;
			this.PlaylistView.ShowItemToolTips = true;
			this.ToolTips.SetToolTip(this.PlaylistView, resources.GetString(StringDecoder.Decode(1657596878)));
			this.PlaylistView.UseCompatibleStateImageBehavior = false;
			this.PlaylistView.View = System.Windows.Forms.View.Details;
			this.PlaylistView.AddDeleteRequested(new System.EventHandler(this.RemoveSelectedItems));
			this.PlaylistView.AddItemPainting(new System.EventHandler(this.PlaylistView_MouseOverItem));
			this.PlaylistView.ClientSizeChanged += new System.EventHandler(this.PlaylistView_ClientSizeChanged);
			this.PlaylistView.DragDrop += new System.Windows.Forms.DragEventHandler(this.PL_DragDrop);
			this.PlaylistView.DragEnter += new System.Windows.Forms.DragEventHandler(this.PL_DragEnter);
			this.PlaylistView.DragOver += new System.Windows.Forms.DragEventHandler(this.PL_DragOver);
			this.PlaylistView.DragLeave += new System.EventHandler(this.PL_DragLeave);
			this.PlaylistView.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.PL_QueryContinueDrag);
			this.PlaylistView.DoubleClick += new System.EventHandler(this.PlaylistView_DoubleClick);
			// 
			// TitleBar
			// 
			resources.ApplyResources(this.TitleBar, StringDecoder.Decode(1657590570));
			this.TitleBar.SetCheckable(false);
			this.TitleBar.SetChecked(false);
			this.TitleBar.ContextMenuStrip = this.PlaylistContextMenu;
			this.TitleBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(92)))), ((int)(((byte)(137)))));
			this.TitleBar.SetTextColor(System.Drawing.Color.White);
			this.TitleBar.SetSkinName(StringDecoder.Decode(1657590546));
			this.TitleBar.SetFlat(false);
			this.TitleBar.Name = StringDecoder.Decode(1657590570);
			this.TitleBar.SetTextAlignment(AlteTor.TextAlignFormat.LeftMid);
			this.TitleBar.SetPadding(1);
			this.ToolTips.SetToolTip(this.TitleBar, resources.GetString(StringDecoder.Decode(1657590531)));
			this.TitleBar.SetAutoRepeat(false);
			this.TitleBar.SetHighlighted(false);
			this.TitleBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TitleBar_MouseDown);
			// 
			// frmPLPanel
			// 
			resources.ApplyResources(this.frmPLPanel, StringDecoder.Decode(1657596521));
			this.frmPLPanel.Controls.Add(this.PlaylistView);
			this.frmPLPanel.Controls.Add(this.TitleBar);
			this.frmPLPanel.Controls.Add(this.StatusLabel);
			this.frmPLPanel.SetImageName(StringDecoder.Decode(1657596502));
			this.frmPLPanel.Name = StringDecoder.Decode(1657596521);
			this.frmPLPanel.SetTextAlignment(AlteTor.TextAlignFormat.CenterTop);
			this.frmPLPanel.SetPadding(5);
			this.ToolTips.SetToolTip(this.frmPLPanel, resources.GetString(StringDecoder.Decode(1657596479)));
			// 
			// PlaylistForm
			// 
			resources.ApplyResources(this, StringDecoder.Decode(1657597507));
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.frmPLPanel);
			this.Controls.Add(this.frmPLMovePLPic);
			this.Controls.Add(this.frmPLResizeTopPic);
			this.Controls.Add(this.frmPLResizeLeftPic);
			this.Controls.Add(this.frmPLResizeRightPic);
			this.Controls.Add(this.frmPLResizeBotPic);
			this.ForeColor = System.Drawing.Color.SpringGreen;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringDecoder.Decode(1657590755);
			this.Opacity = 0;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.ToolTips.SetToolTip(this, resources.GetString(StringDecoder.Decode(1657596838)));
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PlaylistForm_FormClosing);
			this.Load += new System.EventHandler(this.PlaylistForm_Load);
			this.VisibleChanged += new System.EventHandler(this.KeepOnScreen);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PL_MouseUp);
			this.Controls.SetChildIndex(this.frmPLResizeBotPic, 0);
			this.Controls.SetChildIndex(this.frmPLResizeRightPic, 0);
			this.Controls.SetChildIndex(this.frmPLResizeLeftPic, 0);
			this.Controls.SetChildIndex(this.frmPLResizeTopPic, 0);
			this.Controls.SetChildIndex(this.frmPLMovePLPic, 0);
			this.Controls.SetChildIndex(this.frmPLPanel, 0);
			((System.ComponentModel.ISupportInitialize)(this.frmPLMovePLPic)).EndInit();
			this.PlaylistContextMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.frmPLResizeTopPic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.frmPLResizeLeftPic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.frmPLResizeRightPic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.frmPLResizeBotPic)).EndInit();
			this.frmPLPanel.ResumeLayout(false);
			this.frmPLPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#endregion

		/// <summary>
		/// The one-argument constructor wraps the message in a format string using NumberCulture.
		/// The two-argument constructor keeps the message as it is, which CreateListViewItem relies
		/// on to recognise its own throws.
		/// </summary>
		[Serializable]
		internal sealed class Win32ErrorException : Exception
		{
			public Win32ErrorException()
			{
			}

			public Win32ErrorException(string message)
				: base(string.Format(AppContext.GetInstance().NumberCulture, StringDecoder.Decode(1657587370), new object[] { message }))
			{
			}

			public Win32ErrorException(string message, Exception innerException)
				: base(message, innerException)
			{
			}
		}
	}
}
