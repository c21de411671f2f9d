/*
 * Schedules sound requests for a sink. Records with mode 0 are played at once in a loop; the
 * others become pending entries whose countdown runs on a 100 ms WinForms timer and replays them
 * once each time it expires. Every request passes through SendDraw, which turns the record's
 * levels into offsets and source values, replacing 500 with a random value, and hands them to
 * Sink.Play. The cancel methods clear Sink's stacks and the matching pending entries together.
 * ReadRecords and WriteRecords store records as 29 text lines each; Sink must be set before any
 * method that uses it.
 */
using System;
using System.Collections;
using System.Windows.Forms;

internal sealed class TimedRecordQueue : IDisposable
{
	/// <summary>
	/// Scales the 0–100 level range for source values; level 50 becomes 16 after rounding.
	/// </summary>
	private const double SourceScale = 0.32f;
	private int m_iLevel;
	private int m_iPan;
	internal FileInfoFormatter Sink;
	private ArrayList m_arStreams = new ArrayList();
	private Random m_pstartRnd = new Random();
	/// <summary>
	/// Ticks every 100 ms from construction on, so the delays below are counted in tenths of a
	/// second.
	/// </summary>
	private Timer m_pautoTimer;
	public TimedRecordQueue()
	{
		m_pautoTimer = new Timer();
		m_pautoTimer.Tick += new EventHandler(EventAutoTimerTick);
		m_pautoTimer.Interval = 100;
		m_pautoTimer.Start();
	}
	protected void Dispose(bool disposing)
	{
		if(disposing)
		{
			m_pautoTimer.Dispose();
		}
	}
	public void Dispose()
	{
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}
	public void SetPrimaryLevel(int level)
	{
		m_iLevel = level;
		Sink.SetOverallLevel( m_iLevel );
	}
	public void SetSecondaryLevel(int pan)
	{
		m_iPan = pan;
		Sink.SetOverallPan( m_iPan );
	}
	/// <summary>
	/// Stores the level and the pan under keys built from the upper-case type plus the id,
	/// then asks Sink to load that stack. An existing entry is overwritten, not duplicated.
	/// </summary>
	public void RecordSample(string type, long stackid, double level, double pan)
	{
		// For example, type "rain" with id 3 gives "RAIN3", stored under "RAIN3CTList" and
		// "RAIN3CTSpeed". The shared context's culture controls both the upper-casing and the
		// number format.
		string ctID = type.ToUpper(AppContext.GetInstance().NumberCulture) + stackid.ToString(AppContext.GetInstance().NumberCulture.NumberFormat);
		if(Sink.m_htStacks.Contains( ctID + "CTList"))
			Sink.m_htStacks[ctID + "CTList"] = level;
		else 
			Sink.m_htStacks.Add( ctID + "CTList", level);

		if(Sink.m_htStacks.Contains( ctID + "CTSpeed"))
			Sink.m_htStacks[ctID + "CTSpeed"] = pan;
		else
			Sink.m_htStacks.Add( ctID + "CTSpeed", pan);

		Sink.ApplyStackLevels(type, stackid);
	}
	private void EventAutoTimerTick (object sender, System.EventArgs e)
	{
		for (int i=0; i<m_arStreams.Count; i++)
		{
			// Each tick counts every pending entry down by one. Once an entry reaches zero or
			// below, a fresh delay is drawn and a copy of its record is sent once, without
			// looping, so the entry stays queued and repeats.
			if(((PendingDraw)m_arStreams[i]).iTimeToNextAuto > 0)
			{
				((PendingDraw)m_arStreams[i]).iTimeToNextAuto--;
			}
			else
			{
				PendingDraw apl = (PendingDraw)m_arStreams[i];
				apl.iTimeToNextAuto = GetStartDelay(apl.Mode, apl.ModeCount, apl.ModeValue, apl.dInterval);
				DrawRecord pl = new DrawRecord(); 
				pl.Name = apl.Name;
				pl.Folder = apl.Folder;
				pl.Level1 = apl.Level1;
				pl.Level2 = apl.Level2;
				pl.Level3 = apl.Level3;
				pl.Level4 = apl.Level4;
				for(int t=0; t<10; t++)
				{
					pl.Bands[t] = apl.Bands[t];
					pl.BandOffsets[t] = apl.BandOffsets[t];
				}
				pl.Mode = apl.Mode;
				pl.ModeCount = apl.ModeCount;
				pl.ModeValue = apl.ModeValue;
				SendDraw(pl,apl.stackType,apl.stackID,false);
			}
		}
	}
	/// <summary>
	/// Replaces everything queued under stackID: its pending entries and Sink's playlist for it are
	/// cancelled first.
	/// </summary>
	public void QueueBatch(ArrayList items, string stackType, long stackID)
	{
		CancelByStamp(stackID);
		for(int j = 0; j < items.Count; j++)
		{
			DrawRecord item = (DrawRecord)items[j];
			// Mode 0 plays immediately and loops; any other mode is scheduled.
			if(item.Mode == 0)
			{
				SendDraw(item,stackType,stackID,true);
			}
			else
			{
				PendingDraw apl = new PendingDraw();
				apl.stackType = stackType;
				apl.stackID = stackID;
				apl.Name = item.Name;
				apl.Folder = item.Folder;
				apl.Level1 = item.Level1;
				apl.Level2 = item.Level2;
				apl.Level3 = item.Level3;
				apl.Level4 = item.Level4;
				for(int t=0; t<10; t++)
				{
					apl.Bands[t] = item.Bands[t];
					apl.BandOffsets[t] = item.BandOffsets[t];
				}
				apl.Mode = item.Mode;
				apl.ModeCount = item.ModeCount;
				apl.ModeValue = item.ModeValue;
				// Repeat gap in seconds: the clip's slice length plus one second.
				apl.dInterval = FileInfoFormatter.GetSliceSec(GetFilePath(item,stackType)) + 1.0;
				// The minimum gap is subtracted in whole ticks, so the first play comes sooner
				// than the repeat gap. The result can be zero or negative, and then the item plays
				// on the next tick.
				apl.iTimeToNextAuto = GetStartDelay(apl.Mode, apl.ModeCount, apl.ModeValue, apl.dInterval) - (long)System.Math.Round(apl.dInterval * 10);
				m_arStreams.Add(apl);
			}
		}
	}
	public void CancelByStamp(long stackid)
	{
		Sink.DeleteStackPlaylist(stackid);
		int j=0;
		// RemoveAt shifts later entries down, so the index advances only when nothing was removed.
		while(j<m_arStreams.Count)
		{
			if(((PendingDraw)m_arStreams[j]).stackID == stackid)
				m_arStreams.RemoveAt(j);
			else
				j++;
		}

	}
	public void CancelByKey(string stackType)
	{
		Sink.DeleteStackPlaylist(stackType);
		int j=0;
		while(j<m_arStreams.Count)
		{
			if(((PendingDraw)m_arStreams[j]).stackType == stackType)
				m_arStreams.RemoveAt(j);
			else
				j++;
		}
	}
	public void CancelAll()
	{
		Sink.DeleteStackPlaylist();
		m_arStreams.Clear();
	}
	/// <summary>
	/// Returns a delay in 100 ms ticks, and mode 0 has none. Mode 1 uses playTime seconds with
	/// minlength as the floor: playTime 3 with minlength 5.5 gives 56 ticks, while playTime 8 gives
	/// 80. Other modes draw a random value below round(6000·e^(−0.064·Timer)), so the maximum
	/// shrinks as Timer grows: Timer 0 allows up to 5999 ticks and Timer 10 up to 3163. Random
	/// values under minlength become minlength·10 + 1.
	/// </summary>
	private long GetStartDelay(int RndmType, decimal playTime, double Timer, double minlength)
	{
		if(RndmType == 0)
		{
			return 0;
		}
		else if(RndmType == 1)
		{
			if( (double)playTime < minlength )
				return (long)(minlength * 10) + 1;
			else
				return (long)(playTime*10);
		}
		else
		{
			double Rnd = m_pstartRnd.Next((int)System.Math.Round(6000*System.Math.Exp(-0.064*Timer)));
			if( (Rnd/10.0) < minlength )
				return (long)(minlength * 10) + 1;
			else
				return (long)Rnd;
		}
	}
	private static string GetFilePath(DrawRecord quest, string type)
	{
		return AppPaths.SoundFolder + type + "\\" + quest.Folder + "_" + quest.Name + ".mp3";
	}
	public bool SendDraw(DrawRecord quest, string type, long stackID, bool loop)
	{	
		string path;
		// For "autoplay" the record's Name already holds the path. Other types build it from the
		// sound folder, type, folder and name.
		if(type != "autoplay")
			path = GetFilePath(quest,type);
		else
			path = quest.Name;
		
		// A level of exactly 500 picks a random value instead of the stored one. offsetX is the
		// level rounded, or 0–99 when random.
		int offsetX;
		if(quest.Level1 == 500)
			offsetX = m_pstartRnd.Next(100);
		else
			offsetX = (int)System.Math.Round(quest.Level1);

		// Level2 is centred on 50 and doubled: 75 gives 50 and 20 gives −60. A random value gives
		// an even number from −100 to 98.
		int offsetY;
		if(quest.Level2 == 500)
			offsetY = (m_pstartRnd.Next(100)-50) * 2;
		else
			offsetY = (int)System.Math.Round(quest.Level2-50.0) * 2;
		
		int sourceX;
		if(quest.Level3 == 500)
			sourceX = (int)System.Math.Round(m_pstartRnd.Next(100)*SourceScale);
		else
			sourceX = (int)System.Math.Round(quest.Level3*SourceScale);

		int sourceY;
		if(quest.Level4 == 500)
			sourceY = (int)System.Math.Round(m_pstartRnd.Next(100)*SourceScale);
		else
			sourceY = (int)System.Math.Round(quest.Level4*SourceScale);

		DrawRequest request = new DrawRequest(path,type,stackID,offsetX,offsetY,sourceX,sourceY,quest.Bands,quest.BandOffsets);

		return Sink.Play(request,loop);
	}
	/// <summary>
	/// Clears Sink's playlist for the whole type first, then sends the record as SendDraw does.
	/// </summary>
	public bool ResetAndSend(DrawRecord quest, string type, long stackID, bool loop)
	{	
		Sink.DeleteStackPlaylist(type);
		return SendDraw(quest,type,stackID,loop);
	}
	/// <summary>
	/// Reads records of 29 lines each: folder, name, four levels, ten bands, ten band offsets,
	/// mode, mode count and mode value. Any failure empties autoPL, shows an error and returns
	/// false, so a partly read list is never returned.
	/// </summary>
	internal static bool ReadRecords(ref ArrayList autoPL, string filename)
	{
		try
		{
			System.Globalization.NumberFormatInfo nfEng = new System.Globalization.NumberFormatInfo();
			nfEng.NumberDecimalSeparator = ".";

			using(System.IO.StreamReader sr = new System.IO.StreamReader(filename))
			{
				while(!sr.EndOfStream)
				{
					DrawRecord tempItem = new DrawRecord();
					tempItem.Folder = sr.ReadLine();
					tempItem.Name = sr.ReadLine();
					tempItem.Level1 = Convert.ToDouble(sr.ReadLine(), nfEng);
					tempItem.Level2 = Convert.ToDouble(sr.ReadLine(), nfEng);
					tempItem.Level3 = Convert.ToDouble(sr.ReadLine(), nfEng);
					tempItem.Level4 = Convert.ToDouble(sr.ReadLine(), nfEng);

					int j = 0;
					for(;j<10;j++)
					{
						tempItem.Bands[j] = Convert.ToDouble(sr.ReadLine(),nfEng);
					}
					j = 0;
					for(;j<10;j++)
					{
						tempItem.BandOffsets[j] = Convert.ToDouble(sr.ReadLine(),nfEng);
					}
					
					tempItem.Mode = Convert.ToInt32(sr.ReadLine(), AppContext.GetInstance().NumberCulture.NumberFormat);
					tempItem.ModeCount = Convert.ToDecimal(sr.ReadLine(), nfEng);
					// A null here means the file ended inside a record. The throw sends it to the
					// catch instead of adding a half-read record.
					tempItem.ModeValue = Convert.ToDouble(sr.ReadLine() ?? throw new System.IO.EndOfStreamException(), nfEng);
					autoPL.Add(tempItem);
				}
			}
			return true;
		}
		catch
		{
			autoPL = new ArrayList();
			MessageBox.Show(AppContext.GetInstance().GetString("errorLPlist") 
				+ System.Environment.NewLine + System.IO.Path.GetFileNameWithoutExtension(filename) 
				,AppContext.GetInstance().GetString("errorTitle"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
			return false;
		}
	}
	/// <summary>
	/// Writes the same 29-line layout that ReadRecords expects, with decimal numbers using a dot
	/// separator. On failure it shows an error and returns false, leaving autoPL unchanged.
	/// </summary>
	internal static bool WriteRecords(ref ArrayList autoPL, string filename)
	{
		try
		{
			System.Globalization.NumberFormatInfo nfEng = new System.Globalization.NumberFormatInfo();
			nfEng.NumberDecimalSeparator = ".";

			using(System.IO.StreamWriter writer = new System.IO.StreamWriter(filename))
			{
				foreach(DrawRecord question in autoPL)
				{
					writer.WriteLine(question.Folder);
					writer.WriteLine(question.Name);
					writer.WriteLine(question.Level1.ToString(nfEng));
					writer.WriteLine(question.Level2.ToString(nfEng));
					writer.WriteLine(question.Level3.ToString(nfEng));
					writer.WriteLine(question.Level4.ToString(nfEng));

					int j = 0;
					for(;j<10;j++)
					{
						writer.WriteLine(question.Bands[j].ToString(nfEng));
					}
					j = 0;
					for(;j<10;j++)
					{
						writer.WriteLine(question.BandOffsets[j].ToString(nfEng));
					}

					writer.WriteLine(question.Mode.ToString(nfEng));
					writer.WriteLine(question.ModeCount.ToString(nfEng));
					writer.WriteLine(question.ModeValue.ToString(nfEng));
				}
			}
			return true;
		}
		catch
		{
			MessageBox.Show(AppContext.GetInstance().GetString("errorSPlist")
				,AppContext.GetInstance().GetString("errorTitle"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
			return false;
		}

	}
}
