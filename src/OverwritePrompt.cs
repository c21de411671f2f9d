using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Asks what to do with an unpacked file whose name exists: Yes replaces it, No keeps it, Cancel
/// stops unpacking. The check box applies the answer to the remaining files.
/// </summary>
public sealed class OverwritePrompt : BorderlessForm
{
	internal CheckBox checkBoxSameAction;
	internal TextBox textBoxExitsFileName;
	internal Label labelExitedFileSize;
	internal Label labelCompressedFileSize;

	public OverwritePrompt()
	{
		this.Text = "Replace file?";
		this.ClientSize = new Size(340, 160);
		this.StartPosition = FormStartPosition.CenterScreen;
		this.textBoxExitsFileName = new TextBox();
		this.textBoxExitsFileName.ReadOnly = true;
		this.textBoxExitsFileName.SetBounds(12, 34, 316, 20);
		this.labelExitedFileSize = this.AddLabel("Existing file:", 60);
		this.labelCompressedFileSize = this.AddLabel("Packed file:", 82);
		this.checkBoxSameAction = new CheckBox();
		this.checkBoxSameAction.Text = "Same for all";
		this.checkBoxSameAction.BackColor = Color.Transparent;
		this.checkBoxSameAction.SetBounds(12, 104, 316, 20);
		this.Controls.Add(this.textBoxExitsFileName);
		this.Controls.Add(this.checkBoxSameAction);
		ItemNameDialog.AddButton(this, "Yes", 100, 128, DialogResult.Yes);
		ItemNameDialog.AddButton(this, "No", 178, 128, DialogResult.No);
		ItemNameDialog.AddButton(this, "Cancel", 256, 128, DialogResult.Cancel);
	}

	/// <summary>
	/// Adds a caption and, beside it, the label for the value, which is returned.
	/// </summary>
	private Label AddLabel(string caption, int y)
	{
		Label title = new Label();
		title.Text = caption;
		title.BackColor = Color.Transparent;
		title.SetBounds(12, y, 100, 18);
		Label value = new Label();
		value.BackColor = Color.Transparent;
		value.SetBounds(112, y, 216, 18);
		this.Controls.Add(title);
		this.Controls.Add(value);
		return value;
	}
}
