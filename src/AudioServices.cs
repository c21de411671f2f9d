/// <summary>
/// The program's shared settings, sound engine and sound queue. The queue plays through the engine.
/// </summary>
internal static class AudioServices
{
	internal static AppSettings Settings = new AppSettings();
	internal static FileInfoFormatter Engine = new FileInfoFormatter();
	internal static TimedRecordQueue RecordQueue = new TimedRecordQueue { Sink = Engine };
	/// <summary>
	/// The playlist window, whose open filter lists the playable files. The main window sets it.
	/// </summary>
	internal static AlteTor.PlaylistForm Playlist;
}

/// <summary>
/// The user's options and the choices the preset windows remember for their next opening.
/// </summary>
internal sealed class AppSettings
{
	// No window sets these two, so both stay on.
	internal bool OptSnapWindows = true;
	internal bool OptDontAddDuplicates = true;
	internal bool PresetSelectorPreview;
	internal bool PresetSelectorMute;
	internal string PresetSelectorGroup = string.Empty;
	internal string PresetSelectorFolder = string.Empty;
	internal double PresetSelectorVol = 90d;
	internal double PresetSelectorPan = 50d;
	internal string SkinOpenPath = string.Empty;
	internal string SampleOpenPath = string.Empty;
	internal bool PresetEditAutoPlay;
	internal bool PresetEditPreviewLoop;
	internal bool PresetEditPreviewChanges;
	// Quality counts from 1.
	internal int OptRecQuality = 5;
	internal int OptRecRate = 44100;
	internal bool OptRecResampling;
	internal bool OptRecDownMix;
}
