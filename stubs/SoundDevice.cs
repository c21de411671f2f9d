using System;
using System.Diagnostics;

/// <summary>
/// Stand-in for the sound device, the native audio library that decoded, played and converted the
/// files. Each object is one channel, and it makes no sound: it "plays" for the file's real length
/// (read with TagLibSharp by FileInfoFormatter), so playing, stopped, position and end follow the
/// clock, and a looping channel starts over at its end. Level and pan are only stored.
/// </summary>
internal sealed class SoundDevice
{
	private readonly Stopwatch clock = new Stopwatch();
	// The position when the clock last started.
	private double start;
	internal readonly double Length;
	internal bool Loop;
	internal double Level = 100d;
	internal double Pan;

	internal SoundDevice(double length)
	{
		Length = length;
	}

	internal void Play()
	{
		clock.Start();
	}

	internal void Pause()
	{
		clock.Stop();
	}

	internal void Stop()
	{
		clock.Reset();
		start = 0d;
	}

	/// <summary>
	/// Seconds from the start; it stays at the end once a channel that does not loop has ended.
	/// </summary>
	internal double Position
	{
		get
		{
			double t = start + clock.Elapsed.TotalSeconds;
			return Loop ? t % Length : Math.Min(t, Length);
		}
		set
		{
			start = value;
			if (clock.IsRunning) clock.Restart(); else clock.Reset();
		}
	}

	internal bool IsPlaying
	{
		get { return clock.IsRunning && (Loop || start + clock.Elapsed.TotalSeconds < Length); }
	}

	/// <summary>
	/// Stands in for the converter: dst gets the bytes of src, whatever the arguments. Throws when
	/// dst exists.
	/// </summary>
	internal static void Encode(string src, string dst, string args)
	{
		System.IO.File.Copy(src, dst);
	}
}
