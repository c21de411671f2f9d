using System;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

internal static class Program
{
	/// <summary>
	/// Opens the main window, which opens the playlist window beside it.
	/// </summary>
	[STAThread]
	private static void Main()
	{
		Application.Run(new AppPaths());
	}
}
