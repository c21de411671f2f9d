/*
 * Keeps a list of scheduled records in a grouped, checkable list view and lets the user add, view,
 * edit, delete and test-fire them through a modal ScheduleEditForm. Each list item stores its
 * AlteTor.SchRecord in Tag. dlSchedulerFormConfig fills the edit form's lists before the form is
 * shown, and dlSchedulerFormResult reads the form back into a new record. CreateItem turns that
 * record into a row with time and action subitems. ScheduledTime is read differently for each
 * frequency index 0–6, and DaysOfWeek is a bit mask. Button states follow the selection and check
 * state, and closing without OK while items are checked asks the user to confirm.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;

/// <summary>
/// Frequency index, list group index and FrequencyNames index are the same number throughout this
/// class.
/// </summary>
public sealed class ScheduleForm : BorderlessForm {
    public ScheduleForm() {
        InitializeComponent();
        //
        for (int i = 0; i < scheduleList.Groups.Count; i++) {
            // InitializeComponent creates seven empty groups, and their headers come from
            // FrequencyNames by position, so group i holds records whose Freq is i.
            scheduleList.Groups[i].Header = FrequencyNames[i];
        }
        //
        using (ScheduleEditForm form = new ScheduleEditForm()) {
            // A temporary edit form is created only to copy the captions of its play and exec
            // check boxes, which GenActString uses for the action column.
            playCaption = form.cbPlay.Text;
            execCaption = form.cbExec.Text;
        }
    }
    //
    internal static readonly string[] SysActionNames = new string[] {
        AppContext.GetInstance().GetString("frm.scheduler.lst.week.Mon"),
        AppContext.GetInstance().GetString("frm.scheduler.lst.week.Tue"),
        AppContext.GetInstance().GetString("frm.scheduler.lst.week.Wed"),
        AppContext.GetInstance().GetString("frm.scheduler.lst.week.Thu"),
        AppContext.GetInstance().GetString("frm.scheduler.lst.week.Fri"),
        AppContext.GetInstance().GetString("frm.scheduler.lst.week.Sat")
    };
    //
    internal static readonly string[] FrequencyNames = new string[] {
        AppContext.GetInstance().GetString("frm.alarm.grp.0"),
        AppContext.GetInstance().GetString("frm.alarm.grp.1"),
        AppContext.GetInstance().GetString("frm.alarm.grp.2"),
        AppContext.GetInstance().GetString("frm.alarm.grp.3"),
        AppContext.GetInstance().GetString("frm.alarm.grp.4"),
        AppContext.GetInstance().GetString("frm.alarm.grp.5"),
        AppContext.GetInstance().GetString("frm.alarm.grp.6")
    };
    //
    internal static byte PackDays(bool b0, bool b1, bool b2, bool b3, bool b4, bool b5, bool b6, bool b7) {
        // Flag bN lands in bit N; for example, only b0 and b2 true gives 1 | 4 = 5.
        return (byte)(
            Convert.ToByte(b0) | (Convert.ToByte(b1) << 1) | (Convert.ToByte(b2) << 2) | (Convert.ToByte(b3) << 3) |
            (Convert.ToByte(b4) << 4) | (Convert.ToByte(b5) << 5) | (Convert.ToByte(b6) << 6) | (Convert.ToByte(b7) << 7)
        );
    }
    //
    internal static bool IsBitSet(byte comb, int bit) {
        // For comb 5 (bits 0 and 2 set), IsBitSet(5, 0) is true and IsBitSet(5, 1) is false.
        return (comb & (1 << bit)) != 0;
    }
    //
    private void BtAdd_Click(object sender, EventArgs e) {
        using (ScheduleEditForm form = new ScheduleEditForm() {
            Options = Options
        }) {
            //
            dlSchedulerFormConfig(form);
            // The frequency and system lists are filled before the dialog opens so the form starts
            // with index 0 selected in both.
            form.ShowDialog(this);
            //
            if (form.DialogOk()) {
              // A fresh record is built from the dialog's controls only when the dialog reports
              // OK.
              AlteTor.SchRecord rcd = dlSchedulerFormResult(form);
            //
              scheduleList.SelectedIndices.Clear();
              // Clearing the selection first leaves only the new item selected; selecting it
              // raises SelectedIndexChanged, which refreshes the buttons.
              scheduleList.Items.Add(CreateItem(rcd)).Selected = true;
            }
        }
    }
    //
    private void BtView_Click(object sender, EventArgs e) {
        // View and Edit act only on the first selected item, and do nothing with no selection.
        if (scheduleList.SelectedItems.Count < 1) {
            return;
        }
        //
        bool edit = sender == btEdit;
        //
        AlteTor.SchRecord rcd = (AlteTor.SchRecord)(scheduleList.SelectedItems[0].Tag);
        // Both btView and btEdit are wired to this handler; the sender only decides the dialog
        // title.
        using (ScheduleEditForm form = new ScheduleEditForm() {
            Options = Options
        }) {
            //
            dlSchedulerFormConfig(form);
            if (!edit) {
                form.Text = AppContext.GetInstance().GetString("info.schedule.view");
            }
            else {
                form.Text = AppContext.GetInstance().GetString("info.schedule.edit");
            }
            //
            form.chkAct.Checked = rcd.Active;
            form.tbDescription.Text = rcd.Descr;
            form.tbMessage.Text = rcd.Message;
            form.tbPlayFile.Text = rcd.PlayFile;
            form.tbExecFile.Text = rcd.ExecFile;
            form.cbPlay.Checked = !string.IsNullOrEmpty(rcd.PlayFile);
            form.chkPlayLoop.Checked = rcd.PlayLoop;
            form.cbExec.Checked = !string.IsNullOrEmpty(rcd.ExecFile);
            // A SysAction of -1 means no system action, so the list keeps the index 0 set by
            // dlSchedulerFormConfig.
            if (rcd.SysAction >= 0) {
                form.lcsSystem.SelectedIndex = rcd.SysAction;
                form.cbSystem.Checked = true;
            }
            // Freq picks which controls receive ScheduledTime, mirroring the switch in
            // dlSchedulerFormResult case by case.
            form.lcsFreq.SelectedIndex = rcd.Freq;
            switch (rcd.Freq) {
            case 0:
                form.dtpDate.Value = rcd.ScheduledTime;
                form.dtpTime0.Value = rcd.ScheduledTime;
                break;
            case 1:
                // For hourly records only the minute part of ScheduledTime carries meaning.
                form.nudTime1.Value = rcd.ScheduledTime.Minute;
                break;
            case 2:
                form.dtpTime2.Value = rcd.ScheduledTime;
                break;
            case 3:
                // Bit 0 is Monday through bit 6 Sunday, the same order PackDays receives the day
                // check boxes in.
                form.chkDayMon.Checked = IsBitSet(rcd.DaysOfWeek, 0);
                form.chkDayTue.Checked = IsBitSet(rcd.DaysOfWeek, 1);
                form.chkDayWed.Checked = IsBitSet(rcd.DaysOfWeek, 2);
                form.chkDayThu.Checked = IsBitSet(rcd.DaysOfWeek, 3);
                form.chkDayFri.Checked = IsBitSet(rcd.DaysOfWeek, 4);
                form.chkDaySat.Checked = IsBitSet(rcd.DaysOfWeek, 5);
                form.chkDaySun.Checked = IsBitSet(rcd.DaysOfWeek, 6);
                form.dtpTime3.Value = rcd.ScheduledTime;
                break;
            case 4:
                // For monthly records the day of month is kept in ScheduledTime.Day.
                form.nudDay4.Value = rcd.ScheduledTime.Day;
                form.dtpTime4.Value = rcd.ScheduledTime;
                break;
            case 5:
                form.dtpDate5.Value = rcd.ScheduledTime;
                form.dtpTime5.Value = rcd.ScheduledTime;
                break;
            default: // 6
                form.dtpTime6.Value = rcd.ScheduledTime;
                break;
            }
            //
            form.ShowDialog(this);
            //
            if (form.DialogOk()) {
                // In view and edit mode alike the selected item is replaced by the new record, so
                // confirming a view still rewrites the entry.
                scheduleList.SelectedItems[0].Remove();
                // The record object is rebuilt from the form rather than updated, so the new item
                // gets a new Tag.
                rcd = dlSchedulerFormResult(form);
                scheduleList.SelectedIndices.Clear();
                scheduleList.Items.Add(CreateItem(rcd)).Selected = true;
            }
        }
    }
    //
    internal ListViewItem CreateItem(AlteTor.SchRecord rcd) {
        // The record's Freq selects the group, so a Freq outside 0–6 makes the Groups indexer
        // throw.
        ListViewItem lvItem = new ListViewItem(rcd.Descr, scheduleList.Groups[rcd.Freq]) {
            Tag = rcd, Checked = rcd.Active,
            SubItems = {
                GenTimeString(rcd.Freq, rcd.ScheduledTime, rcd.DaysOfWeek),
                GenActString(rcd.PlayFile, rcd.ExecFile, rcd.SysAction)
            }
        };
        // SubItems[0] is the item text (Descr), so index 1 is the time text and index 2 the action
        // text used as the tooltip.
        lvItem.ToolTipText = lvItem.SubItems[2].Text;
        return lvItem;
    }
    //
    private static void dlSchedulerFormConfig(ScheduleEditForm form) {
        // Clearing before AddRange keeps the lists from gaining duplicate entries on each dialog.
        form.lcsSystem.Items.Clear();
        form.lcsSystem.Items.AddRange(SysActionNames);
        form.lcsSystem.SelectedIndex = 0;
        form.lcsFreq.Items.Clear();
        form.lcsFreq.Items.AddRange(FrequencyNames);
        form.lcsFreq.SelectedIndex = 0;
    }
    //
    private static AlteTor.SchRecord dlSchedulerFormResult(ScheduleEditForm form) {
        // PlayLoop starts false and is set again below depending on cbPlay.
        AlteTor.SchRecord rcd = new AlteTor.SchRecord() {
        //
            Active = form.chkAct.Checked,
            Descr = form.tbDescription.Text,
            Message = form.tbMessage.Text,
            PlayLoop = false
        };
        //
        if (form.cbPlay.Checked) {
            // The loop flag is kept only together with a play file.
            rcd.PlayFile = form.tbPlayFile.Text;
            rcd.PlayLoop = form.chkPlayLoop.Checked;
        }
        else {
            // An empty path marks the option as off when the record is shown again.
            rcd.PlayFile = string.Empty;
            rcd.PlayLoop = false;
        }
        if (form.cbExec.Checked) {
            rcd.ExecFile = form.tbExecFile.Text;
        }
        else {
            rcd.ExecFile = string.Empty;
        }
        if (form.cbSystem.Checked) {
            rcd.SysAction = form.lcsSystem.SelectedIndex;
        }
        else {
            // -1 is the marker that BtView_Click and GenActString treat as no system action.
            rcd.SysAction = -1;
        }
        //
        rcd.Freq = form.lcsFreq.SelectedIndex;
        // Recurring frequencies fill unused date parts with 1900-01-01, so only the meaningful
        // fields differ; an hourly record at minute 15 becomes 1900-01-01 00:15:00.
        switch (rcd.Freq) {
        case 0:
            rcd.ScheduledTime = new DateTime(form.dtpDate.Value.Year, form.dtpDate.Value.Month, form.dtpDate.Value.Day,
                form.dtpTime0.Value.Hour, form.dtpTime0.Value.Minute, form.dtpTime0.Value.Second);
            break;
        case 1:
            // The rounded minute must be 0–59, or the DateTime constructor throws.
            rcd.ScheduledTime = new DateTime(1900, 1, 1, 0, (int)Math.Round(form.nudTime1.Value), 0);
            break;
        case 2:
            rcd.ScheduledTime = new DateTime(1900, 1, 1, form.dtpTime2.Value.Hour, form.dtpTime2.Value.Minute,
                form.dtpTime2.Value.Second);
            break;
        case 3:
            rcd.ScheduledTime = new DateTime(1900, 1, 1, form.dtpTime3.Value.Hour, form.dtpTime3.Value.Minute,
                form.dtpTime3.Value.Second);
            break;
        case 4:
            // The monthly day is stored as a January 1900 day, so it must be within 1–31.
            rcd.ScheduledTime = new DateTime(1900, 1, (int)Math.Round(form.nudDay4.Value),
                form.dtpTime4.Value.Hour, form.dtpTime4.Value.Minute, form.dtpTime4.Value.Second);
            break;
        case 5:
            // Yearly records keep month and day but fix the year at 1900.
            rcd.ScheduledTime = new DateTime(1900, form.dtpDate5.Value.Month, form.dtpDate5.Value.Day,
                form.dtpTime5.Value.Hour, form.dtpTime5.Value.Minute, form.dtpTime5.Value.Second);
            break;
        default: // 6
            rcd.ScheduledTime = new DateTime(1900, 1, 1, form.dtpTime6.Value.Hour, form.dtpTime6.Value.Minute,
                form.dtpTime6.Value.Second);
            break;
        }
        //
        rcd.DaysOfWeek = PackDays(form.chkDayMon.Checked, form.chkDayTue.Checked, form.chkDayWed.Checked,
            form.chkDayThu.Checked, form.chkDayFri.Checked, form.chkDaySat.Checked, form.chkDaySun.Checked, false);
        //
        return rcd;
    }
    //
    private string GenTimeString(int freq, DateTime DT, byte DOW) {
        // Builds the time column text from a record's frequency, time and day mask; the cases
        // match the storage layout in dlSchedulerFormResult.
        string s = string.Empty;
        switch (freq) {
        case 0: // 某日某时分秒DT.Date DT.TimeOfDay
            // One-time records show full date and time in the default format of the current
            // culture.
            s = DT.ToString();
            break;
        case 1: // 每小时某分，DT.Minute
            int i = DT.Minute;
            // Hourly records show just the minute number, formatted with the application's number
            // culture.
            s = i.ToString(AppContext.GetInstance().NumberCulture.NumberFormat);
            break;
        case 2: // 每天某时分秒，DT.TimeOfDay
            s = DT.TimeOfDay.ToString();
            break;
        case 3: // 每周，DT.TimeOfDay/DOW
            string[] strWeek;
            System.Text.StringBuilder sb;
            // With a French UI a fixed list of day labels is used; other languages take
            // ShortestDayNames from Options.GetUICulture().
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "fr") {
                strWeek = new string[] { "lun.", "%Mar%", "mer.", "jeu.", "ven.", "sam.", "dim." };
            }
            else {
                string[] names = Options.GetUICulture().DateTimeFormat.ShortestDayNames;
                // ShortestDayNames begins with Sunday, so this reorders it to Monday first with
                // Sunday last, matching bit 0 = Monday.
                strWeek = new string[] { names[1], names[2], names[3], names[4], names[5], names[6], names[0] };
            }
            sb = new System.Text.StringBuilder(string.Empty);
            // Each set bit adds a space and a day label; DOW 5 adds the Monday and Wednesday
            // labels.
            for (byte idx = 0; idx < 7; idx++) {
                if (IsBitSet(DOW, idx)) {
                    sb.Append(" " + strWeek[idx]);
                }
            }
            //
            s = DT.TimeOfDay.ToString() + " (" + sb.ToString().Trim(new char[] { ' ', ',' });
            break;
        case 4: // 每月，DT.Day/DT.TimeOfDay
            // Monthly text is the day number, then " (" and the time of day.
            s = DT.Day + " (" + DT.TimeOfDay.ToString();
            break;
        case 5: // 每年，DT.Date/DT.TimeOfDay
            // "MMM dd" gives the abbreviated month name and a two-digit day.
            s = DT.ToString("MMM dd") + " (" + DT.TimeOfDay.ToString();
            break;
        default: // 6，DT.TimeOfDay
            s = DT.TimeOfDay.ToString();
            break;
        }
        //
        return s;
    }
    //
    private string GenActString(string playfile, string execfile, int sysaction) {
        // Labels are joined with spaces, and the final Trim drops the leading space left when no
        // play file is set; an exec file with sysaction 2 gives execCaption, a space, then
        // SysActionNames[2].
        string s = string.Empty;
        if (!string.IsNullOrEmpty(playfile)) {
            s += playCaption;
        }
        //
        if (!string.IsNullOrEmpty(execfile)) {
            s += " " + execCaption;
        }
        //
        if (sysaction >= 0) {
            // sysaction indexes SysActionNames directly, so it must be below that array's length
            // of six.
            s += " " + SysActionNames[sysaction];
        }
        //
        s = s.Trim(new char[] { ' ', ',' });
        return s;
    }
    //
    private void LvSchedule_SelectedIndexChanged(object sender, EventArgs e) {
        UpdateBtnsState();
    }
    //
    private void UpdateBtnsState() {
        // Edit, View and Data need exactly one selected item; Delete accepts any number.
        btEdit.Enabled = scheduleList.SelectedItems.Count == 1;
        btView.Enabled = btEdit.Enabled;
        btDel.Enabled = scheduleList.SelectedItems.Count > 0;
        btData.Enabled = btEdit.Enabled;
        //
        bool b = false;
        // Start is enabled as soon as any item is checked.
        for (int i = 0; i < scheduleList.Items.Count; i++) {
            if (scheduleList.Items[i].Checked) {
                b = true;
                break;
            }
        }
        btStart.Enabled = b;
    }
    //
    private void AlarmForm_Shown(object sender, EventArgs e) {
        // No selection event has fired when the form first appears, so the button states are set
        // once here.
        LvSchedule_SelectedIndexChanged(sender, e);
    }
    //
    private void BtDel_Click(object sender, EventArgs e) {
        if (scheduleList.SelectedItems.Count < 1) {
            return;
        }
        // The confirmation is owned by Options cast to a window and defaults to No.
        if (MessageBox.Show((IWin32Window)Options, AppContext.GetInstance().GetString("wnd.schedule.msg.waitconfirm"),
            AppContext.GetInstance().GetString("wnd.schedule.title.confirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
            MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
            // Each removal shrinks SelectedItems, so the loop removes index 0 until none remain;
            // this handler also serves the list's delete request.
            while (scheduleList.SelectedItems.Count > 0) {
                scheduleList.SelectedItems[0].Remove();
            }
        }
    }
    //
    private void LvSchedule_ItemChecked(object sender, ItemCheckedEventArgs e) {
        ((AlteTor.SchRecord)(e.Item.Tag)).Active = e.Item.Checked;
        // The record in Tag has already taken the new check state, so Start is re-evaluated
        // against it.
        UpdateBtnsState();
    }
    //
    private void BtOK_Click(object sender, EventArgs e) {
        // Setting DialogResult closes the modal form, and the Closing handler then skips its
        // prompt.
        DialogResult = DialogResult.OK;
    }
    //
    private void AlarmForm_Closing(object sender, FormClosingEventArgs e) {
        // Closing without OK while items are checked asks the user: Cancel keeps the form open,
        // Yes turns the close into OK, and No closes with the current result.
        if (DialogResult != DialogResult.OK && scheduleList.CheckedItems.Count > 0) {
            DialogResult dr = MessageBox.Show(AppContext.GetInstance().GetString("wnd.schedule.msg.enabledconfirm"),
                AppContext.GetInstance().GetString("wnd.schedule.title.alarmlist"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1);
            //
            if (dr == DialogResult.Cancel) {
                e.Cancel = true;
            }
            else if (dr == DialogResult.Yes) {
                DialogResult = DialogResult.OK;
            }
        }
    }
    //
    private void BtData_Click(object sender, EventArgs e) {
        // Only the first selected record is handed to Options.FireAlarm.
        if (scheduleList.SelectedItems.Count < 1) {
            return;
        }
        //
        Options.FireAlarm((AlteTor.SchRecord)(scheduleList.SelectedItems[0].Tag));
    }
    //
    private void LvSchedule_ItemPainting(object sender, EventArgs e) {
        // The painting event passes the item index as sender rather than the control.
        int index = (int)sender;
        // The owner-drawn second line is the time text plus ", " and the action text when the
        // action is non-empty, e.g. "08:30:00, " followed by the action labels.
        scheduleList.SetSecondText(scheduleList.Items[index].SubItems[1].Text);
        if (!string.IsNullOrEmpty(scheduleList.Items[index].SubItems[2].Text)) {
            scheduleList.SetSecondText(scheduleList.GetSecondText() +
                ", " + scheduleList.Items[index].SubItems[2].Text);
        }
    }
    //
    protected override void Dispose(bool disposing) {
        // The component container is disposed only on an explicit Dispose call, before the base
        // form cleans up.
        if (disposing && ((_ComponentsHolder != null))) {
            _ComponentsHolder.Dispose();
        }
        base.Dispose(disposing);
    }
    //
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleForm));
        this.scheduleList = new CustomListView();
        this.gbSchedule = new CaptionPanel();
        this.btEdit = new ActionButton();
        this.btView = new ActionButton();
        this.btStart = new ActionButton();
        this.btDel = new ActionButton();
        this.btAdd = new ActionButton();
        this.btData = new ActionButton();
        this.gbSchedule.SuspendLayout();
        this.SuspendLayout();
        // 
        // lvSchedule
        // 
        resources.ApplyResources(this.scheduleList, "lvSchedule");
        this.scheduleList.SetAllowReorder(false);
        this.scheduleList.SetItemBackColor(System.Drawing.Color.Empty);
        this.scheduleList.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.scheduleList.CheckBoxes = true;
        this.scheduleList.SetFirstText(null);
        this.scheduleList.SetSecondText(null);
        this.scheduleList.SetDrawFocusRectangle(false);
        this.scheduleList.SetShowSecondColumn(true);
        this.scheduleList.SetItemForeColor(System.Drawing.Color.Empty);
        this.scheduleList.FullRowSelect = true;
        this.scheduleList.Groups.AddRange(new ListViewGroup[] {
        new ListViewGroup(),
        new ListViewGroup(),
        new ListViewGroup(),
        new ListViewGroup(),
        new ListViewGroup(),
        new ListViewGroup(),
        new ListViewGroup()});
        this.scheduleList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.scheduleList.HideSelection = false;
        this.scheduleList.SetMarkerColor(System.Drawing.Color.Red);
        this.scheduleList.Name = "lvSchedule";
        this.scheduleList.OwnerDraw = true;
        this.scheduleList.SetItemRectColor(System.Drawing.Color.Empty);
        this.scheduleList.ShowItemToolTips = true;
        this.scheduleList.Sorting = System.Windows.Forms.SortOrder.Ascending;
        ToolTips.SetToolTip(this.scheduleList, resources.GetString("lvSchedule.ToolTip"));
        this.scheduleList.UseCompatibleStateImageBehavior = false;
        this.scheduleList.View = System.Windows.Forms.View.Details;
        this.scheduleList.AddDeleteRequested(new System.EventHandler(this.BtDel_Click));
        this.scheduleList.AddItemPainting(new System.EventHandler(this.LvSchedule_ItemPainting));
        this.scheduleList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.LvSchedule_ItemChecked);
        this.scheduleList.SelectedIndexChanged += new System.EventHandler(this.LvSchedule_SelectedIndexChanged);
        // 
        // gbSchedule
        // 
        resources.ApplyResources(this.gbSchedule, "gbSchedule");
        this.gbSchedule.Controls.Add(this.btData);
        this.gbSchedule.Controls.Add(this.btEdit);
        this.gbSchedule.Controls.Add(this.btStart);
        this.gbSchedule.Controls.Add(this.btDel);
        this.gbSchedule.Controls.Add(this.btView);
        this.gbSchedule.Controls.Add(this.btAdd);
        this.gbSchedule.Controls.Add(this.scheduleList);
        this.gbSchedule.SetImageName("schedule");
        this.gbSchedule.Name = "gbSchedule";
        this.gbSchedule.SetTextAlignment(AlteTor.TextAlignFormat.CenterTop);
        this.gbSchedule.SetPadding(5);
        ToolTips.SetToolTip(this.gbSchedule, resources.GetString("gbSchedule.ToolTip"));
        // 
        // btData
        //
        resources.ApplyResources(this.btData, "btData");
        this.btData.SetCheckable(false);
        this.btData.SetChecked(false);
        this.btData.SetTextColor(System.Drawing.Color.Black);
        this.btData.SetSkinName("wnd.schedule.func.data");
        this.btData.SetFlat(false);
        this.btData.Name = "btData";
        this.btData.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
        this.btData.SetPadding(2);
        ToolTips.SetToolTip(this.btData, resources.GetString("btData.ToolTip"));
        this.btData.SetAutoRepeat(false);
        this.btData.SetHighlighted(false);
        this.btData.Click += new System.EventHandler(this.BtData_Click);
        // 
        // btEdit
        //
        resources.ApplyResources(this.btEdit, "btEdit");
        this.btEdit.SetCheckable(false);
        this.btEdit.SetChecked(false);
        this.btEdit.SetTextColor(System.Drawing.Color.Black);
        this.btEdit.SetSkinName("wnd.schedule.func.edit");
        this.btEdit.SetFlat(false);
        this.btEdit.Name = "btEdit";
        this.btEdit.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
        this.btEdit.SetPadding(2);
        ToolTips.SetToolTip(this.btEdit, resources.GetString("btEdit.ToolTip"));
        this.btEdit.SetAutoRepeat(false);
        this.btEdit.SetHighlighted(false);
        this.btEdit.Click += new System.EventHandler(this.BtView_Click);
        // 
        // btStart
        //
        resources.ApplyResources(this.btStart, "btStart");
        this.btStart.SetCheckable(false);
        this.btStart.SetChecked(false);
        this.btStart.SetTextColor(System.Drawing.Color.Black);
        this.btStart.SetSkinName("wnd.schedule.func.start");
        this.btStart.SetFlat(false);
        this.btStart.Name = "btStart";
        this.btStart.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
        this.btStart.SetPadding(2);
        ToolTips.SetToolTip(this.btStart, resources.GetString("btStart.ToolTip"));
        this.btStart.SetAutoRepeat(false);
        this.btStart.SetHighlighted(false);
        this.btStart.Click += new System.EventHandler(this.BtOK_Click);
        // 
        // btDel
        //
        resources.ApplyResources(this.btDel, "btDel");
        this.btDel.SetCheckable(false);
        this.btDel.SetChecked(false);
        this.btDel.SetTextColor(System.Drawing.Color.Black);
        this.btDel.SetSkinName("wnd.schedule.func.del");
        this.btDel.SetFlat(false);
        this.btDel.Name = "btDel";
        this.btDel.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
        this.btDel.SetPadding(2);
        ToolTips.SetToolTip(this.btDel, resources.GetString("btDel.ToolTip"));
        this.btDel.SetAutoRepeat(false);
        this.btDel.SetHighlighted(false);
        this.btDel.Click += new System.EventHandler(this.BtDel_Click);
        // 
        // btView
        //
        resources.ApplyResources(this.btView, "btView");
        this.btView.SetCheckable(false);
        this.btView.SetChecked(false);
        this.btView.SetTextColor(System.Drawing.Color.Black);
        this.btView.SetSkinName("wnd.schedule.func.view");
        this.btView.SetFlat(false);
        this.btView.Name = "btView";
        this.btView.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
        this.btView.SetPadding(2);
        ToolTips.SetToolTip(this.btView, resources.GetString("btView.ToolTip"));
        this.btView.SetAutoRepeat(false);
        this.btView.SetHighlighted(false);
        this.btView.Click += new System.EventHandler(this.BtView_Click);
        // 
        // btAdd
        //
        resources.ApplyResources(this.btAdd, "btAdd");
        this.btAdd.SetCheckable(false);
        this.btAdd.SetChecked(false);
        this.btAdd.SetTextColor(System.Drawing.Color.Black);
        this.btAdd.SetSkinName("wnd.schedule.func.add");
        this.btAdd.SetFlat(false);
        this.btAdd.Name = "btAdd";
        this.btAdd.SetTextAlignment(AlteTor.TextAlignFormat.CenterMid);
        this.btAdd.SetPadding(2);
        ToolTips.SetToolTip(this.btAdd, resources.GetString("btAdd.ToolTip"));
        this.btAdd.SetAutoRepeat(false);
        this.btAdd.SetHighlighted(false);
        this.btAdd.Click += new System.EventHandler(this.BtAdd_Click);
        // 
        // AlarmForm
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.gbSchedule);
        this.ForeColor = System.Drawing.Color.White;
        this.Name = "AlarmForm";
        this.Opacity = 0.99D;
        ToolTips.SetToolTip(this, resources.GetString("$this.ToolTip"));
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AlarmForm_Closing);
        this.Shown += new System.EventHandler(this.AlarmForm_Shown);
        this.Controls.SetChildIndex(this.gbSchedule, 0);
        this.gbSchedule.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    //
    internal string FormTitle;
    //
    internal CustomListView scheduleList;
    private CaptionPanel gbSchedule;
    /// <summary>
    /// Disposed in Dispose when not null.
    /// </summary>
    private IContainer _ComponentsHolder;
    private ActionButton btEdit;
    private ActionButton btView;
    private ActionButton btStart;
    private ActionButton btDel;
    private ActionButton btAdd;
    private ActionButton btData;
    //
    private string playCaption;
    /// <summary>
    /// Both captions are copied from ScheduleEditForm in the constructor and only read by
    /// GenActString.
    /// </summary>
    private string execCaption;
}
