/*
 * Builds a small centred dialog with a single masked text box; after it closes, the typed key is
 * read from TextBoxKey and the chosen button from DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Asks for the key of a keyed package.
/// </summary>
public sealed class PasswordForm : BorderlessForm
{
	internal TextBox TextBoxKey;

	public PasswordForm()
	{
		this.Text = "Password";
		this.ClientSize = new Size(240, 100);
		this.StartPosition = FormStartPosition.CenterScreen;
		this.TextBoxKey = new TextBox();
		this.TextBoxKey.UseSystemPasswordChar = true;
		this.TextBoxKey.SetBounds(12, 34, 216, 20);
		this.Controls.Add(this.TextBoxKey);
		// AddButton makes each click set DialogResult, and setting it closes a modal form.
		ItemNameDialog.AddButton(this, "OK", 80, 66, DialogResult.OK);
		ItemNameDialog.AddButton(this, "Cancel", 156, 66, DialogResult.Cancel);
	}
}
