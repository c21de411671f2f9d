using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// The main window's scheduler: the alarms kept by the scheduler's start, and the timer that fires
/// each one when it falls due.
/// </summary>
partial class AppPaths : BorderlessForm
{
	/// <summary>
	/// The alarms ticked at the last start; of these, the active ones fire.
	/// </summary>
	internal List<AlteTor.SchRecord> Alarms = new List<AlteTor.SchRecord>();
	/// <summary>
	/// The whole second up to which the alarms were checked.
	/// </summary>
	private DateTime alarmsChecked;
	/// <summary>
	/// The whole second of the last start; countdown alarms (frequency 6) count from it.
	/// </summary>
	private DateTime alarmsStarted;
	private Timer alarmTimer;

	private void InitializeScheduler()
	{
		this.SchedulerButton.Click += new EventHandler(this.SchedulerButton_Click);
		this.alarmTimer = new Timer();
		this.alarmTimer.Interval = 1000;
		this.alarmTimer.Tick += delegate { this.CheckAlarms(DateTime.Now); };
		this.Disposed += delegate { this.alarmTimer.Dispose(); };
	}

	/// <summary>
	/// Opens the scheduler with the kept alarms. Its start keeps the ticked ones and starts the
	/// timer; any other close keeps none, so nothing fires.
	/// </summary>
	internal void SchedulerButton_Click(object sender, EventArgs e)
	{
		using (ScheduleForm form = new ScheduleForm() { Options = this })
		{
			foreach (AlteTor.SchRecord rcd in this.Alarms)
			{
				form.scheduleList.Items.Add(form.CreateItem(rcd));
			}
			bool start = form.ShowDialog(this) == DialogResult.OK;
			this.Alarms.Clear();
			for (int i = 0; start && i < form.scheduleList.CheckedItems.Count; i++)
			{
				this.Alarms.Add((AlteTor.SchRecord)form.scheduleList.CheckedItems[i].Tag);
			}
		}
		this.alarmsStarted = WholeSecond(DateTime.Now);
		this.alarmsChecked = this.alarmsStarted;
		this.alarmTimer.Enabled = this.Alarms.Count > 0;
	}

	private static DateTime WholeSecond(DateTime time)
	{
		return time.AddTicks(-(time.Ticks % TimeSpan.TicksPerSecond));
	}

	/// <summary>
	/// Fires each active kept alarm that falls due in a second after the last check, up to now.
	/// </summary>
	internal void CheckAlarms(DateTime now)
	{
		now = WholeSecond(now);
		for (DateTime t = this.alarmsChecked.AddSeconds(1); t <= now; t = t.AddSeconds(1))
		{
			foreach (AlteTor.SchRecord rcd in this.Alarms)
			{
				if (rcd.Active && IsDue(rcd, t, this.alarmsStarted))
				{
					this.FireAlarm(rcd);
				}
			}
		}
		this.alarmsChecked = now;
	}

	/// <summary>
	/// Whether the alarm falls due at the whole second t, reading ScheduledTime as
	/// ScheduleForm.dlSchedulerFormResult stores it for each frequency: 0 once at date and time,
	/// 1 hourly at the minute, 2 daily, 3 weekly on the days of DaysOfWeek (bit 0 Monday),
	/// 4 monthly on the day, 5 yearly on month and day, 6 once when the time has passed since the
	/// start.
	/// </summary>
	internal static bool IsDue(AlteTor.SchRecord rcd, DateTime t, DateTime started)
	{
		DateTime at = rcd.ScheduledTime;
		bool time = t.TimeOfDay == at.TimeOfDay;
		switch (rcd.Freq)
		{
		case 0:
			return t == at;
		case 1:
			return t.Minute == at.Minute && t.Second == 0;
		case 2:
			return time;
		case 3:
			return time && ScheduleForm.IsBitSet(rcd.DaysOfWeek, ((int)t.DayOfWeek + 6) % 7);
		case 4:
			return time && t.Day == at.Day;
		case 5:
			return time && t.Day == at.Day && t.Month == at.Month;
		default:
			return t == started + at.TimeOfDay;
		}
	}

	/// <summary>
	/// Fires one alarm now: a popup shows its description, the time, its message and its actions;
	/// its sound plays (looping when asked) until the popup closes; its program starts; its system
	/// action is carried out.
	/// </summary>
	internal void FireAlarm(AlteTor.SchRecord rcd)
	{
		PopupForm popup = new PopupForm() { Options = this };
		popup.Label1.Text = rcd.Descr;
		popup.Label2.Text = DateTime.Now.ToString(this.GetUICulture());
		popup.Label3.Text = rcd.Message;
		popup.Label4.Text = rcd.PlayFile;
		popup.Label5.Text = rcd.ExecFile;
		popup.Label6.Text = rcd.SysAction >= 0 ? ScheduleForm.SysActionNames[rcd.SysAction] : string.Empty;
		popup.Show();
		if (!string.IsNullOrEmpty(rcd.PlayFile))
		{
			SoundDevice sound = new SoundDevice(FileInfoFormatter.ExactTimeValue(rcd.PlayFile)) { Loop = rcd.PlayLoop };
			sound.Play();
			popup.FormClosed += delegate { sound.Stop(); };
		}
		if (!string.IsNullOrEmpty(rcd.ExecFile))
		{
			try
			{
				System.Diagnostics.Process.Start(rcd.ExecFile);
			}
			catch (Exception ex)
			{
				this.Log(ex.Message);
			}
		}
		if (rcd.SysAction >= 0)
		{
			SystemActions.Perform(rcd.SysAction);
		}
	}

	internal CultureInfo GetUICulture()
	{
		return System.Threading.Thread.CurrentThread.CurrentUICulture;
	}
}
