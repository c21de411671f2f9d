/*
 * Tests the alarm scheduler: the list form, its edit form, and the main window's check of due
 * alarms. Each handler here opens a modal form, so When is queued before the call that shows the
 * form, and it fills and confirms the form from inside that form's message loop. Add runs the list
 * form's add handler with the edit form filled by the caller and returns the record stored on the
 * first row. The first test accepts the list form from the main window's scheduler button and then
 * calls CheckAlarms with times around the due time.
 */
using System;
using System.Windows.Forms;
using AlteTor;
using Xunit;
using static Ui;

public class ScheduleTests
{
    /// <summary>
    /// The scheduler's add button, with the edit form filled by fill and confirmed.
    /// </summary>
    private static SchRecord Add(AppPaths main, Action<ScheduleEditForm> fill)
    {
        // The form is disposed after the record is read; the record itself stays reachable through
        // the returned reference.
        using (ScheduleForm list = new ScheduleForm() { Options = main })
        {
            When("ScheduleEditForm", f => { fill((ScheduleEditForm)f); f.DialogResult = DialogResult.OK; });
            Call(list, "BtAdd_Click", null, null);
            // The new alarm's record rides on the row's Tag.
            return (SchRecord)list.scheduleList.Items[0].Tag;
        }
    }

    [Fact]
    public void Job15_StartKeepsTickedAlarmsThatFireWhenDue()
    {
        // Requested is static, so actions from earlier tests are cleared first.
        SystemActions.Requested.Clear();
        using (AppPaths main = new AppPaths())
        {
            // The next whole hour from now, which after 23:00 falls on tomorrow's midnight.
            DateTime due = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
            When("ScheduleForm", f => {
                ScheduleForm list = (ScheduleForm)f;
                list.scheduleList.Items.Add(list.CreateItem(new SchRecord() { Active = true, Freq = 2, ScheduledTime = due, Message = "wake", SysAction = 1 }));
                // An unticked alarm next to the ticked one; only the ticked one is kept in Alarms.
                list.scheduleList.Items.Add(list.CreateItem(new SchRecord() { Freq = 2, ScheduledTime = due, SysAction = 3 }));
                list.DialogResult = DialogResult.OK;
            });
            main.SchedulerButton_Click(null, null);
            Assert.Single(main.Alarms);
            // One second before the due time no action is requested.
            main.CheckAlarms(due.AddSeconds(-1));
            Assert.Empty(SystemActions.Requested);
            main.CheckAlarms(due);
            Assert.Equal(new[] { 1 }, SystemActions.Requested);
            // The popup is the form opened last by the alarm.
            PopupForm popup = (PopupForm)Application.OpenForms[Application.OpenForms.Count - 1];
            Assert.Equal("wake", popup.Label3.Text);
            popup.Close();
        }
    }

    [Fact]
    public void StoresOnlyTheFrequencysPartOfTheTime()
    {
        DateTime time = new DateTime(2024, 3, 9, 7, 30, 5);
        // Frequency 1 keeps only the minutes: 37 becomes 00:37 on 1 January 1900.
        Assert.Equal(new DateTime(1900, 1, 1, 0, 37, 0), Add(null, f => { f.lcsFreq.SelectedIndex = 1; f.nudTime1.Value = 37; }).ScheduledTime);
        // Frequency 4 keeps the day of month and the time: day 15 at 07:30:05, year and month set
        // to 1900 and January.
        Assert.Equal(new DateTime(1900, 1, 15, 7, 30, 5), Add(null, f => { f.lcsFreq.SelectedIndex = 4; f.nudDay4.Value = 15; f.dtpTime4.Value = time; }).ScheduledTime);
        // Frequency 5 keeps month, day and time but not the year: 9 March 2024 07:30:05 becomes 9
        // March 1900.
        Assert.Equal(new DateTime(1900, 3, 9, 7, 30, 5), Add(null, f => { f.lcsFreq.SelectedIndex = 5; f.dtpDate5.Value = time; f.dtpTime5.Value = time; }).ScheduledTime);
    }

    [Fact]
    public void EditReplacesTheAlarmAndKeepsItsDescriptionAndState()
    {
        using (ScheduleForm list = new ScheduleForm())
        {
            list.Show();
            list.scheduleList.Items.Add(list.CreateItem(new SchRecord() { Descr = "wake", Message = "hi", SysAction = -1, ScheduledTime = new DateTime(2024, 1, 1, 8, 0, 0) })).Selected = true;
            When("ScheduleEditForm", f => { ((ScheduleEditForm)f).tbMessage.Text = "up"; f.DialogResult = DialogResult.OK; });
            // The view handler is called with the edit button as its sender, as that button's
            // click reaches it.
            Call(list, "BtView_Click", Field<ActionButton>(list, "btEdit"), null);
            Assert.Equal(1, list.scheduleList.Items.Count);
            SchRecord rcd = (SchRecord)list.scheduleList.Items[0].Tag;
            // One row remains, so edit replaced the alarm; the description is kept, the message
            // changed, and the unticked state stays false.
            Assert.Equal(new object[] { "wake", "up", false }, new object[] { rcd.Descr, rcd.Message, rcd.Active });
        }
    }

    [Fact]
    public void WeeklyAlarmFiresOnItsWeekdaysOnly()
    {
        using (AppPaths main = new AppPaths())
        {
            SchRecord rcd = Add(main, f => {
                f.lcsFreq.SelectedIndex = 3;
                f.chkDayMon.Checked = f.chkDaySun.Checked = true;
                f.dtpTime3.Value = new DateTime(2024, 1, 1, 8, 0, 0);
            });
            // Two ticked days, one bit each, make 64 + 1 = 65.
            Assert.Equal(65, rcd.DaysOfWeek);
            // 1 January 2024 was a Monday.
            Assert.True(AppPaths.IsDue(rcd, new DateTime(2024, 1, 1, 8, 0, 0), DateTime.MinValue));
            // 7 January 2024 is a Sunday and 2 January a Tuesday, so only the Tuesday is not due.
            Assert.True(AppPaths.IsDue(rcd, new DateTime(2024, 1, 7, 8, 0, 0), DateTime.MinValue));
            Assert.False(AppPaths.IsDue(rcd, new DateTime(2024, 1, 2, 8, 0, 0), DateTime.MinValue));
        }
    }

    [Fact]
    public void ClosingWithTickedAlarmsAsks()
    {
        using (ScheduleForm list = new ScheduleForm())
        {
            list.scheduleList.Items.Add(list.CreateItem(new SchRecord() { Active = true, SysAction = -1 }));
            list.Show();
            When("MessageBoxForm", f => f.DialogResult = DialogResult.Cancel);
            list.Close();
            // Cancel on the prompt keeps the list form open.
            Assert.True(list.Visible);
            When("MessageBoxForm", f => f.DialogResult = DialogResult.Yes);
            list.Close();
            // Yes lets it close with OK.
            Assert.Equal(DialogResult.OK, list.DialogResult);
        }
    }
}
