/// <summary>
/// One sound entry of a preset: its bank folder and name, four levels (500 = default), ten band
/// values, ten band offsets and the repeat mode with its count and value. Stored as 29 lines by
/// TimedRecordQueue.WriteRecords.
/// </summary>
internal class DrawRecord
{
	internal string Folder;
	internal string Name;
	internal double Level1 = 80d;
	internal double Level2 = 50d;
	internal double Level3 = 30d;
	internal double Level4 = 30d;
	internal double[] Bands = new double[] { 50d, 50d, 50d, 50d, 50d, 50d, 50d, 50d, 50d, 50d };
	internal double[] BandOffsets = new double[10];
	internal int Mode;
	internal decimal ModeCount;
	internal double ModeValue = 80d;

	/// <summary>
	/// A new record starts with the editor's designed slider values: bands at 50, offsets at 0, mode 0.
	/// </summary>
	public DrawRecord()
	{
	}

	public DrawRecord(string folder, string name)
	{
		this.Folder = folder;
		this.Name = name;
	}
}

/// <summary>
/// A repeating record held by TimedRecordQueue, with its stack and its countdown in timer ticks.
/// </summary>
internal sealed class PendingDraw : DrawRecord
{
	internal string stackType;
	internal long stackID;
	internal double dInterval;
	internal long iTimeToNextAuto;
}

/// <summary>
/// One sound to play: the file, its stack, level (0..100), pan (-100..100), the two source values,
/// the bands, and the channel it plays on once started.
/// </summary>
internal sealed class DrawRequest
{
	internal string Path;
	internal string Type;
	internal long StackID;
	internal int OffsetX;
	internal int OffsetY;
	internal int SourceX;
	internal int SourceY;
	internal double[] Bands;
	internal double[] BandOffsets;
	internal SoundDevice Channel;

	public DrawRequest(string path, string type, long stackID, int offsetX, int offsetY, int sourceX, int sourceY, double[] bands, double[] bandOffsets)
	{
		this.Path = path;
		this.Type = type;
		this.StackID = stackID;
		this.OffsetX = offsetX;
		this.OffsetY = offsetY;
		this.SourceX = sourceX;
		this.SourceY = sourceY;
		this.Bands = bands;
		this.BandOffsets = bandOffsets;
	}
}
