using System;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Reaches the program's own handlers and fields as a user's action reaches them.
/// </summary>
internal static class Ui
{
	internal static T Field<T>(object target, string name)
	{
		return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
	}

	/// <summary>
	/// Calls a non-public method of the target, such as an event override or a handler.
	/// </summary>
	internal static void Call(object target, string method, params object[] args)
	{
		target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
	}

	/// <summary>
	/// A user's click on the control.
	/// </summary>
	internal static void Click(Control control)
	{
		Call(control, "OnClick", EventArgs.Empty);
	}

	/// <summary>
	/// Runs act once on the next visible form of the type, from the message loop that shows it.
	/// </summary>
	internal static void When(string type, Action<Form> act)
	{
		EventHandler idle = null;
		idle = delegate
		{
			foreach (Form form in Application.OpenForms)
			{
				if (form.GetType().Name == type && form.Visible)
				{
					Application.Idle -= idle;
					act(form);
					return;
				}
			}
		};
		Application.Idle += idle;
	}
}
