using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// Plays sound items at once, or holds them and plays them again on a 100 ms timer. Delays count in
/// timer ticks, so 10 ticks are about one second.
/// </summary>
internal sealed class TimedRecordQueue : IDisposable
{
	private const double SourceScale = 0.32f;
	private int m_iStackSpeed;
	private int m_iStackRandom;
	internal FileInfoFormatter Sink;
	private ArrayList m_arStreams = new ArrayList();
	private Random m_pstartRnd = new Random();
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
	public void SetPrimaryLevel(int iSpeed)
	{
		m_iStackSpeed = iSpeed;
		Sink.SetSpeed( (double)m_iStackSpeed );
	}
	public void SetSecondaryLevel(int iRndmSpeed)
	{
		m_iStackRandom = iRndmSpeed;
		Sink.SetSpeedRndm( (double)m_iStackRandom );
	}
	/// <summary>
	/// Stores the list value and the speed under keys built from the upper-case type plus the id,
	/// then asks Sink to load that stack. An existing entry is overwritten, not duplicated.
	/// </summary>
	public void RecordSample(string type, long stackid, double numqs, double Speed)
	{
		string ctID = type.ToUpper(AppContext.GetCS().m_nfIndo) + stackid.ToString(AppContext.GetCS().m_nfIndo.NumberFormat);
		if(Sink.m_htStacks.Contains( ctID + "CTList"))
			Sink.m_htStacks[ctID + "CTList"] = numqs;
		else 
			Sink.m_htStacks.Add( ctID + "CTList", numqs);

		if(Sink.m_htStacks.Contains( ctID + "CTSpeed"))
			Sink.m_htStacks[ctID + "CTSpeed"] = Speed;
		else
			Sink.m_htStacks.Add( ctID + "CTSpeed", Speed);

		Sink.AddStackFromDB(type, stackid);
	}
	/// <summary>
	/// Each tick lowers every pending countdown by one. When a countdown reaches zero it is reset
	/// first, and then a copy of the item is played without removing sounds already playing.
	/// </summary>
	private void EventAutoTimerTick (object sender, System.EventArgs e)
	{
		for (int i=0; i<m_arStreams.Count; i++)
		{
			if(((PendingDraw)m_arStreams[i]).iTimeToNextAuto > 0)
			{
				((PendingDraw)m_arStreams[i]).iTimeToNextAuto--;
			}
			else
			{
				PendingDraw apl = (PendingDraw)m_arStreams[i];
				apl.iTimeToNextAuto = GetStartDelay(apl.m_iRndmType, apl.m_mPlayTime, apl.m_dTimer, apl.dInterval);
				DrawRecord pl = new DrawRecord(); 
				pl.m_sAnswer = apl.m_sAnswer;
				pl.m_sQuestion = apl.m_sQuestion;
				pl.m_iAnsOffsetX = apl.m_iAnsOffsetX;
				pl.m_iQuestOffset = apl.m_iQuestOffset;
				pl.m_iSourceOffsetX = apl.m_iSourceOffsetX;
				pl.m_iSourceOffsetY = apl.m_iSourceOffsetY;
				for(int t=0; t<10; t++)
				{
					pl.m_arrChannelData[t] = apl.m_arrChannelData[t];
					pl.m_arrChanInfo[t] = apl.m_arrChanInfo[t];
				}
				pl.m_iRndmType = apl.m_iRndmType;
				pl.m_mPlayTime = apl.m_mPlayTime;
				pl.m_dTimer = apl.m_dTimer;
				SendDraw(pl,apl.stackType,apl.stackID,false);
			}
		}
	}
	/// <summary>
	/// Any earlier items for this stack id are cancelled first, so queuing a stack twice does not
	/// double it. Type 0 items play once at once. Other types repeat.
	/// </summary>
	public void QueueBatch(ArrayList items, string stackType, long stackID)
	{
		CancelByStamp(stackID);
		for(int j = 0; j < items.Count; j++)
		{
			DrawRecord item = (DrawRecord)items[j];
			if(item.m_iRndmType == 0)
			{
				SendDraw(item,stackType,stackID,true);
			}
			else
			{
				PendingDraw apl = new PendingDraw();
				apl.stackType = stackType;
				apl.stackID = stackID;
				apl.m_sAnswer = item.m_sAnswer;
				apl.m_sQuestion = item.m_sQuestion;
				apl.m_iAnsOffsetX = item.m_iAnsOffsetX;
				apl.m_iQuestOffset = item.m_iQuestOffset;
				apl.m_iSourceOffsetX = item.m_iSourceOffsetX;
				apl.m_iSourceOffsetY = item.m_iSourceOffsetY;
				for(int t=0; t<10; t++)
				{
					apl.m_arrChannelData[t] = item.m_arrChannelData[t];
					apl.m_arrChanInfo[t] = item.m_arrChanInfo[t];
				}
				apl.m_iRndmType = item.m_iRndmType;
				apl.m_mPlayTime = item.m_mPlayTime;
				apl.m_dTimer = item.m_dTimer;
				// The minimum gap is the clip length plus one second.
				apl.dInterval = FileInfoFormatter.GetSliceSec(GetFilePath(item,stackType)) + 1.0;
				// The clip length is subtracted in whole ticks, so the first play comes sooner
				// than the repeat gap. The result can be zero or negative, and then the item plays
				// on the next tick.
				apl.iTimeToNextAuto = GetStartDelay(apl.m_iRndmType, apl.m_mPlayTime, apl.m_dTimer, apl.dInterval) - (long)System.Math.Round(apl.dInterval);
				m_arStreams.Add(apl);
			}
		}
	}
	public void CancelByStamp(long stackid)
	{
		Sink.DeleteStackPlaylist(stackid);
		int j=0;
		// The index is advanced only when nothing was removed, so items that follow each other are
		// not skipped.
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
	/// Returns the delay in ticks. Type 0 gives 0. Type 1 gives a fixed gap of playTime seconds.
	/// Any other type gives a random gap whose upper bound shrinks as Timer grows (Timer 0 gives up
	/// to 6000 ticks, Timer 10 about 3164). Fixed and random gaps are both raised to at least
	/// minlength*10+1 ticks.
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
				return (long)playTime*10;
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
		// The sound file name is built from the question, then "_", then the answer, in the type's
		// folder under SoundFolder.
		return AppPaths.SoundFolder + type + "\\" + quest.m_sQuestion + "_" + quest.m_sAnswer + ".mp3";
	}
	public bool SendDraw(DrawRecord quest, string type, long stackID, bool removePrevious)
	{	
		string path;
		// For "autoplay" items the answer field holds the full file path.
		if(type != "autoplay")
			path = GetFilePath(quest,type);
		else
			path = quest.m_sAnswer;
		
		int offsetX;
		// The value 500 stands for a random choice. For offsetY both the stored and the random
		// value are shifted so that 50 maps to 0 and then doubled: 75 gives 50 and 0 gives -100.
		if(quest.m_iAnsOffsetX == 500)
			offsetX = m_pstartRnd.Next(100);
		else
			offsetX = (int)System.Math.Round(quest.m_iAnsOffsetX);

		int offsetY;
		if(quest.m_iQuestOffset == 500)
			offsetY = (m_pstartRnd.Next(100)-50) * 2;
		else
			offsetY = (int)System.Math.Round(quest.m_iQuestOffset-50.0) * 2;
		
		int sourceX;
		if(quest.m_iSourceOffsetX == 500)
			sourceX = (int)System.Math.Round(m_pstartRnd.Next(100)*SourceScale);
		else
			sourceX = (int)System.Math.Round(quest.m_iSourceOffsetX*SourceScale);

		int sourceY;
		if(quest.m_iSourceOffsetY == 500)
			sourceY = (int)System.Math.Round(m_pstartRnd.Next(100)*SourceScale);
		else
			sourceY = (int)System.Math.Round(quest.m_iSourceOffsetY*SourceScale);

		DrawRequest request = new DrawRequest(path,type,stackID,offsetX,offsetY,sourceX,sourceY,quest.m_arrChannelData,quest.m_arrChanInfo);

		return Sink.Play(request,removePrevious);
	}
	public bool ResetAndSend(DrawRecord quest, string type, long stackID, bool removePrevious)
	{	
		Sink.DeleteStackPlaylist(type);
		return SendDraw(quest,type,stackID,removePrevious);
	}
	/// <summary>
	/// Each record is exactly 29 lines: question, answer, 4 offsets, 10 channel values, 10 channel
	/// info values, type, play time and timer. The order must match WriteRecords. Decimals are
	/// written with "." whatever the locale.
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
					tempItem.m_sQuestion = sr.ReadLine();
					tempItem.m_sAnswer = sr.ReadLine();
					tempItem.m_iAnsOffsetX = Convert.ToDouble(sr.ReadLine(), nfEng);
					tempItem.m_iQuestOffset = Convert.ToDouble(sr.ReadLine(), nfEng);
					tempItem.m_iSourceOffsetX = Convert.ToDouble(sr.ReadLine(), nfEng);
					tempItem.m_iSourceOffsetY = Convert.ToDouble(sr.ReadLine(), nfEng);

					int j = 0;
					for(;j<10;j++)
					{
						tempItem.m_arrChannelData[j] = Convert.ToDouble(sr.ReadLine(),nfEng);
					}
					j = 0;
					for(;j<10;j++)
					{
						tempItem.m_arrChanInfo[j] = Convert.ToDouble(sr.ReadLine(),nfEng);
					}
					
					tempItem.m_iRndmType = Convert.ToInt32(sr.ReadLine(), AppContext.GetCS().m_nfIndo.NumberFormat);
					tempItem.m_mPlayTime = Convert.ToDecimal(sr.ReadLine(), nfEng);
					tempItem.m_dTimer = Convert.ToDouble(sr.ReadLine(), nfEng);
					autoPL.Add(tempItem);
				}
			}
			return true;
		}
		catch
		{
			// On any failure, including a file cut off inside a record, the caller's list is
			// replaced by an empty list, so no half-loaded records remain.
			autoPL = new ArrayList();
			MessageBox.Show(AppContext.GetCS().GetCfgText("errorLPlist") 
				+ System.Environment.NewLine + System.IO.Path.GetFileNameWithoutExtension(filename) 
				,AppContext.GetCS().GetCfgText("errorTitle"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
			return false;
		}
	}
	/// <summary>
	/// Writes the same 29-line layout that ReadRecords expects. Any change must be made in both
	/// methods.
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
					writer.WriteLine(question.m_sQuestion);
					writer.WriteLine(question.m_sAnswer);
					writer.WriteLine(question.m_iAnsOffsetX.ToString(nfEng));
					writer.WriteLine(question.m_iQuestOffset.ToString(nfEng));
					writer.WriteLine(question.m_iSourceOffsetX.ToString(nfEng));
					writer.WriteLine(question.m_iSourceOffsetY.ToString(nfEng));

					int j = 0;
					for(;j<10;j++)
					{
						writer.WriteLine(question.m_arrChannelData[j].ToString(nfEng));
					}
					j = 0;
					for(;j<10;j++)
					{
						writer.WriteLine(question.m_arrChanInfo[j].ToString(nfEng));
					}

					writer.WriteLine(question.m_iRndmType.ToString(nfEng));
					writer.WriteLine(question.m_mPlayTime.ToString(nfEng));
					writer.WriteLine(question.m_dTimer.ToString(nfEng));
				}
			}
			return true;
		}
		catch
		{
			MessageBox.Show(AppContext.GetCS().GetCfgText("errorSPlist")
				,AppContext.GetCS().GetCfgText("errorTitle"),MessageBoxButtons.OK,MessageBoxIcon.Hand);
			return false;
		}

	}
}
