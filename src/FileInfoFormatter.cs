using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Reads sound files (tags and lengths, with TagLibSharp) and plays them on the sound device: the
/// queue's sounds, kept by stack, and one opened file for the main window.
/// </summary>
internal sealed class FileInfoFormatter
{
	/// <summary>
	/// Stack level and pan, stored by TimedRecordQueue.RecordSample under the upper-case type plus
	/// the id, followed by "CTList" (level) or "CTSpeed" (pan).
	/// </summary>
	public Hashtable m_htStacks = new Hashtable();
	private List<DrawRequest> m_playing = new List<DrawRequest>();
	private double m_dOverallLevel = 100d;
	private double m_dOverallPan = 50d;
	/// <summary>
	/// The opened file's channel, or null while none is open.
	/// </summary>
	internal SoundDevice Channel;

	/// <summary>
	/// Sets the level (0..100) of every preset sound.
	/// </summary>
	public void SetOverallLevel(double level)
	{
		m_dOverallLevel = level;
		m_playing.ForEach(Apply);
	}

	/// <summary>
	/// Sets the pan (0..100, centre 50) of every preset sound.
	/// </summary>
	public void SetOverallPan(double pan)
	{
		m_dOverallPan = pan;
		m_playing.ForEach(Apply);
	}

	/// <summary>
	/// Applies the stored level and pan of a stack to its sounds that are playing.
	/// </summary>
	public void ApplyStackLevels(string type, long stackID)
	{
		m_playing.FindAll(r => r.Type == type && r.StackID == stackID).ForEach(Apply);
	}

	/// <summary>
	/// The channel level is the sound's level scaled by its stack's and the overall level. The pan
	/// adds the stack's and the overall pan, each moved to -100..100, to the sound's own.
	/// </summary>
	private void Apply(DrawRequest request)
	{
		System.Globalization.CultureInfo culture = AppContext.GetInstance().NumberCulture;
		string ctID = request.Type.ToUpper(culture) + request.StackID.ToString(culture.NumberFormat);
		double level = m_htStacks.Contains(ctID + "CTList") ? (double)m_htStacks[ctID + "CTList"] : 100d;
		double pan = m_htStacks.Contains(ctID + "CTSpeed") ? (double)m_htStacks[ctID + "CTSpeed"] : 50d;
		request.Channel.Level = request.OffsetX * level / 100d * m_dOverallLevel / 100d;
		request.Channel.Pan = Math.Max(-100d, Math.Min(100d, request.OffsetY + (pan - 50d) * 2d + (m_dOverallPan - 50d) * 2d));
	}

	/// <summary>
	/// Starts the request's file on a channel of its own, beside the sounds already playing. Returns
	/// false when the file can't be read.
	/// </summary>
	public bool Play(DrawRequest request, bool loop)
	{
		m_playing.RemoveAll(r => !r.Channel.IsPlaying);
		request.Channel = OpenChannel(request.Path);
		if (request.Channel == null)
		{
			return false;
		}
		request.Channel.Loop = loop;
		Apply(request);
		request.Channel.Play();
		m_playing.Add(request);
		return true;
	}

	public void DeleteStackPlaylist(long stackID)
	{
		StopWhere(r => r.StackID == stackID);
	}

	public void DeleteStackPlaylist(string type)
	{
		StopWhere(r => r.Type == type);
	}

	public void DeleteStackPlaylist()
	{
		StopWhere(r => true);
	}

	private void StopWhere(Predicate<DrawRequest> match)
	{
		m_playing.FindAll(match).ForEach(r => r.Channel.Stop());
		m_playing.RemoveAll(match);
	}

	/// <summary>
	/// True while a sound of the type still plays.
	/// </summary>
	public bool IsPlaying(string type)
	{
		return m_playing.Exists(r => r.Type == type && r.Channel.IsPlaying);
	}

	/// <summary>
	/// Converts src into dst with the encoder arguments and moves the progress window to its end.
	/// Throws when the conversion fails.
	/// </summary>
	public void ConvertFile(string src, string dst, string args, ref ProgressOverlayForm progress)
	{
		SoundDevice.Encode(src, dst, args);
		progress.SetValue(1L);
	}

	/// <summary>
	/// Opens the file for the main window in place of the one before, stopped. Returns false when it
	/// can't be read.
	/// </summary>
	public bool Open(string path)
	{
		if (Channel != null)
		{
			Channel.Stop();
		}
		Channel = OpenChannel(path);
		return Channel != null;
	}

	/// <summary>
	/// True while no file is open.
	/// </summary>
	public bool endsWithoutFileTypeLoaded()
	{
		return Channel == null;
	}

	/// <summary>
	/// True while the open file plays.
	/// </summary>
	public bool FileTypePlays()
	{
		return Channel.IsPlaying;
	}

	/// <summary>
	/// [0] is the performer, [1] the title and [5] the length as "mm:ss"; the other places stay null.
	/// Throws when the file can't be read.
	/// </summary>
	public string[] FormatInfoFromFile(string path)
	{
		using (TagLib.File file = TagLib.File.Create(path))
		{
			string[] info = new string[6];
			info[0] = file.Tag.FirstPerformer;
			info[1] = file.Tag.Title;
			info[5] = FancyTimeText(file.Properties.Duration.TotalSeconds);
			return info;
		}
	}

	private static SoundDevice OpenChannel(string path)
	{
		double length = ExactTimeValue(path);
		return length > 0d ? new SoundDevice(length) : null;
	}

	/// <summary>
	/// The file's length in seconds, or 0 when it can't be read.
	/// </summary>
	public static double ExactTimeValue(string path)
	{
		try
		{
			using (TagLib.File file = TagLib.File.Create(path))
			{
				return file.Properties.Duration.TotalSeconds;
			}
		}
		catch
		{
			return 0d;
		}
	}

	/// <summary>
	/// The length in seconds of a preset sound, or 0 when it can't be read.
	/// </summary>
	public static double GetSliceSec(string path)
	{
		return ExactTimeValue(path);
	}

	/// <summary>
	/// Length, bit rate, sample rate and channels of the file, or empty text when it can't be read.
	/// </summary>
	public static string Describe(string path)
	{
		try
		{
			using (TagLib.File file = TagLib.File.Create(path))
			{
				TagLib.Properties p = file.Properties;
				return FancyTimeText(p.Duration.TotalSeconds) + "  " + p.AudioBitrate + " kbps  " + p.AudioSampleRate + " Hz  " + p.AudioChannels + " ch";
			}
		}
		catch
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// Whole seconds as "mm:ss" with two digits each, so SavePlaylist can read the parts at fixed
	/// places: 205.7 gives "03:25".
	/// </summary>
	public static string FancyTimeText(double seconds)
	{
		int whole = (int)seconds;
		System.Globalization.NumberFormatInfo nf = AppContext.GetInstance().NumberCulture.NumberFormat;
		return (whole / 60).ToString("00", nf) + ":" + (whole % 60).ToString("00", nf);
	}
}
