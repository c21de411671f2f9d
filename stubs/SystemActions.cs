// Stand-in for the operating system's power and session actions (shut down, restart and the like)
// that an alarm can ask for. It shuts nothing down: each request is only recorded.
internal static class SystemActions
{
	/// <summary>
	/// The actions asked for so far, as indexes into ScheduleForm.SysActionNames.
	/// </summary>
	internal static readonly System.Collections.Generic.List<int> Requested = new System.Collections.Generic.List<int>();

	internal static void Perform(int action)
	{
		Requested.Add(action);
	}
}
