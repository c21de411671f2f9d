using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Edits one alarm for ScheduleForm: its text, its actions and when it fires. Only the time controls
/// of the chosen frequency are shown.
/// </summary>
public sealed class ScheduleEditForm : BorderlessForm {
    public ScheduleEditForm() {
        this.InitializeComponent();
    }

    /// <summary>
    /// True once the user closed the form with OK.
    /// </summary>
    internal bool DialogOk() {
        return this.DialogResult == DialogResult.OK;
    }

    private void BtOK_Click(object sender, EventArgs e) {
        this.DialogResult = DialogResult.OK;
    }

    private void LcsFreq_SelectedIndexChanged(object sender, EventArgs e) {
        // Each time control carries the index of its frequency in Tag.
        foreach (Control control in this.Controls) {
            if (control.Tag is int) {
                control.Visible = (int)control.Tag == this.lcsFreq.SelectedIndex;
            }
        }
    }

    /// <summary>
    /// Adds a control at the given row; freq is the frequency index it belongs to, or null.
    /// </summary>
    private T Place<T>(T control, int x, int y, int width, object freq) where T : Control {
        control.SetBounds(x, y, width, 22);
        control.Tag = freq;
        this.Controls.Add(control);
        return control;
    }

    private static DateTimePicker Picker(bool time) {
        return new DateTimePicker() { Format = time ? DateTimePickerFormat.Time : DateTimePickerFormat.Short, ShowUpDown = time };
    }

    private void InitializeComponent() {
        this.SuspendLayout();
        this.Place(new Label() { Text = "Description" }, 10, 34, 88, null);
        this.tbDescription = this.Place(new TextBox(), 100, 34, 250, null);
        this.Place(new Label() { Text = "Message" }, 10, 62, 88, null);
        this.tbMessage = this.Place(new TextBox(), 100, 62, 250, null);
        this.cbPlay = this.Place(new CheckBox() { Text = "Play" }, 10, 90, 88, null);
        this.tbPlayFile = this.Place(new TextBox(), 100, 90, 180, null);
        this.chkPlayLoop = this.Place(new CheckBox() { Text = "Loop" }, 286, 90, 64, null);
        this.cbExec = this.Place(new CheckBox() { Text = "Run" }, 10, 118, 88, null);
        this.tbExecFile = this.Place(new TextBox(), 100, 118, 250, null);
        this.cbSystem = this.Place(new CheckBox() { Text = "System" }, 10, 146, 88, null);
        this.lcsSystem = this.Place(new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList }, 100, 146, 250, null);
        this.Place(new Label() { Text = "Frequency" }, 10, 174, 88, null);
        this.lcsFreq = this.Place(new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList }, 100, 174, 250, null);
        this.lcsFreq.SelectedIndexChanged += new EventHandler(this.LcsFreq_SelectedIndexChanged);
        // The time controls of all frequencies share the row at 202; the weekdays use the row below.
        this.dtpDate = this.Place(Picker(false), 100, 202, 120, 0);
        this.dtpTime0 = this.Place(Picker(true), 230, 202, 120, 0);
        this.nudTime1 = this.Place(new NumericUpDown() { Maximum = 59 }, 100, 202, 60, 1);
        this.dtpTime2 = this.Place(Picker(true), 100, 202, 120, 2);
        this.dtpTime3 = this.Place(Picker(true), 100, 202, 120, 3);
        this.nudDay4 = this.Place(new NumericUpDown() { Minimum = 1, Maximum = 31 }, 100, 202, 60, 4);
        this.dtpTime4 = this.Place(Picker(true), 230, 202, 120, 4);
        // Yearly alarms keep month and day only, shown as ScheduleForm lists them.
        this.dtpDate5 = this.Place(new DateTimePicker() { Format = DateTimePickerFormat.Custom, CustomFormat = "MMM dd" }, 100, 202, 120, 5);
        this.dtpTime5 = this.Place(Picker(true), 230, 202, 120, 5);
        this.dtpTime6 = this.Place(Picker(true), 100, 202, 120, 6);
        // AbbreviatedDayNames starts with Sunday; the boxes start with Monday, as bit 0 of DaysOfWeek.
        string[] names = System.Threading.Thread.CurrentThread.CurrentUICulture.DateTimeFormat.AbbreviatedDayNames;
        CheckBox[] days = new CheckBox[7];
        for (int i = 0; i < 7; i++) {
            days[i] = this.Place(new CheckBox() { Text = names[(i + 1) % 7] }, 10 + 48 * i, 230, 46, 3);
        }
        this.chkDayMon = days[0];
        this.chkDayTue = days[1];
        this.chkDayWed = days[2];
        this.chkDayThu = days[3];
        this.chkDayFri = days[4];
        this.chkDaySat = days[5];
        this.chkDaySun = days[6];
        this.chkAct = this.Place(new CheckBox() { Text = "Active", Checked = true }, 10, 262, 88, null);
        ActionButton btOK = this.Place(new ActionButton(), 270, 262, 80, null);
        btOK.Caption = "OK";
        btOK.Click += new EventHandler(this.BtOK_Click);
        this.LcsFreq_SelectedIndexChanged(null, null);
        this.ClientSize = new Size(360, 294);
        this.Name = "ScheduleEditForm";
        this.ResumeLayout(false);
    }

    internal CheckBox cbPlay;
    internal CheckBox cbExec;
    internal CheckBox cbSystem;
    internal CheckBox chkAct;
    internal CheckBox chkPlayLoop;
    internal CheckBox chkDayMon;
    internal CheckBox chkDayTue;
    internal CheckBox chkDayWed;
    internal CheckBox chkDayThu;
    internal CheckBox chkDayFri;
    internal CheckBox chkDaySat;
    internal CheckBox chkDaySun;
    internal TextBox tbDescription;
    internal TextBox tbMessage;
    internal TextBox tbPlayFile;
    internal TextBox tbExecFile;
    internal ComboBox lcsSystem;
    internal ComboBox lcsFreq;
    internal DateTimePicker dtpDate;
    internal DateTimePicker dtpTime0;
    internal DateTimePicker dtpTime2;
    internal DateTimePicker dtpTime3;
    internal DateTimePicker dtpTime4;
    internal DateTimePicker dtpDate5;
    internal DateTimePicker dtpTime5;
    internal DateTimePicker dtpTime6;
    internal NumericUpDown nudTime1;
    internal NumericUpDown nudDay4;
}
