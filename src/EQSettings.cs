/// <summary>
/// A named equalizer preset: the ten band slider values of the main window.
/// </summary>
internal sealed class EQSettings
{
	internal string Title;
	internal double[] bands = new double[10];
}
