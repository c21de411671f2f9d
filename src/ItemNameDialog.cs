using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Asks for a name and lists the names already taken. OK stays disabled while the name is empty or
/// taken, ignoring case.
/// </summary>
public sealed class ItemNameDialog : BorderlessForm
{
	internal TextBox NameTextBox;
	/// <summary>
	/// Panel around the name box and the taken names; callers set its Header.
	/// </summary>
	internal CaptionPanel NamePanel;
	private ListBox takenList;
	private ActionButton okButton;
	private string[] displayItems = new string[0];

	public ItemNameDialog()
	{
		this.ClientSize = new Size(260, 250);
		this.StartPosition = FormStartPosition.CenterParent;
		this.NamePanel = new CaptionPanel();
		this.NamePanel.SetImageName("stgPanel");
		this.NamePanel.SetBounds(8, 30, 244, 180);
		this.NameTextBox = new TextBox();
		this.NameTextBox.SetBounds(10, 28, 224, 20);
		this.NameTextBox.TextChanged += this.OnNameChanged;
		this.NameTextBox.KeyDown += this.OnNameKeyDown;
		this.takenList = new ListBox();
		this.takenList.SetBounds(10, 54, 224, 116);
		this.NamePanel.Controls.Add(this.NameTextBox);
		this.NamePanel.Controls.Add(this.takenList);
		this.Controls.Add(this.NamePanel);
		this.okButton = AddButton(this, "OK", 104, 218, DialogResult.OK);
		AddButton(this, "Cancel", 180, 218, DialogResult.Cancel);
		this.okButton.Enabled = false;
	}

	/// <summary>
	/// A dialog button that closes its form with the result.
	/// </summary>
	internal static ActionButton AddButton(Form form, string text, int x, int y, DialogResult result)
	{
		ActionButton button = new ActionButton();
		button.Text = text;
		button.SetBounds(x, y, 72, 24);
		button.Click += delegate { form.DialogResult = result; };
		form.Controls.Add(button);
		return button;
	}

	/// <summary>
	/// True when the dialog was closed with OK.
	/// </summary>
	internal bool IsOK()
	{
		return this.DialogResult == DialogResult.OK;
	}

	/// <summary>
	/// Keeps the array itself; callers fill it through GetDisplayItems before the dialog shows.
	/// </summary>
	internal void SetDisplayItems(string[] items)
	{
		this.displayItems = items;
	}

	internal string[] GetDisplayItems()
	{
		return this.displayItems;
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		this.takenList.Items.AddRange(this.displayItems);
		this.OnNameChanged(null, null);
		this.NameTextBox.Select();
	}

	private void OnNameChanged(object sender, EventArgs e)
	{
		bool taken = false;
		foreach (string item in this.displayItems)
		{
			taken |= string.Compare(item, this.NameTextBox.Text, true, AppContext.GetInstance().NumberCulture) == 0;
		}
		this.okButton.Enabled = this.NameTextBox.Text.Trim().Length > 0 && !taken;
	}

	/// <summary>
	/// Enter confirms while OK is enabled; Escape cancels.
	/// </summary>
	private void OnNameKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Enter && this.okButton.Enabled)
		{
			this.DialogResult = DialogResult.OK;
		}
		else if (e.KeyCode == Keys.Escape)
		{
			this.DialogResult = DialogResult.Cancel;
		}
	}
}
