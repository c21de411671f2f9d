/*
 * Exercises the record queue and the file-info formatter on real WAV files written into a per-test
 * temporary folder. Batches are queued under the type "autoplay", and the tests poll the
 * formatter's IsPlaying while pumping the message loop, so the queue's timer ticks run on the test
 * thread. xUnit builds a fresh instance for each test, so the constructor creates the folder and
 * queue and Dispose releases them.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class AudioTests : IDisposable
{
	/// <summary>
	/// A GUID suffix keeps repeated or parallel runs from sharing a folder, and Dispose deletes it
	/// recursively.
	/// </summary>
	private readonly string dir = Path.Combine(Path.GetTempPath(), "AudioTests" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// The sink is the FileInfoFormatter that WaitUntil asks whether the type is playing.
	/// </summary>
	private readonly TimedRecordQueue queue = new TimedRecordQueue { Sink = new FileInfoFormatter() };

	public AudioTests()
	{
		Directory.CreateDirectory(dir);
	}

	public void Dispose()
	{
		// The queue is disposed before the folder that holds its clips is deleted.
		queue.Dispose();
		Directory.Delete(dir, true);
	}

	// A silent 8 kHz 8-bit mono PCM file.
	private string Wav(double seconds)
	{
		// 8000 one-byte samples per second, so 0.2 s gives 1600 bytes. The count also names the
		// file, so two clips of the same length share one path.
		int n = (int)(8000 * seconds);
		string path = Path.Combine(dir, n + ".wav");
		using (BinaryWriter w = new BinaryWriter(File.Create(path)))
		{
			w.Write("RIFF".ToCharArray());
			// RIFF chunk size: the 36 header bytes after this field plus n data bytes.
			w.Write(36 + n);
			w.Write("WAVEfmt ".ToCharArray());
			// A 16-byte fmt chunk follows: PCM format 1, one channel, 8000 Hz, a byte rate of 8000
			// (8000 frames of 1 byte), block align 1 and 8 bits per sample.
			w.Write(16);
			w.Write((short)1);
			w.Write((short)1);
			w.Write(8000);
			w.Write(8000);
			w.Write((short)1);
			w.Write((short)8);
			w.Write("data".ToCharArray());
			// The data chunk length comes before its n zero bytes.
			w.Write(n);
			w.Write(new byte[n]);
		}
		return path;
	}

	// For the "autoplay" type the record's name is the file path.
	private static ArrayList Batch(string clip, params int[] modes)
	{
		ArrayList list = new ArrayList();
		foreach (int mode in modes)
		{
			// Each record gets folder "bank" and the clip path as its name. Count 2 and value 100
			// feed the mode 1 and mode 2 timings traced in the first test.
			DrawRecord r = new DrawRecord("bank", clip);
			r.Mode = mode;
			r.ModeCount = 2m;
			r.ModeValue = 100d;
			list.Add(r);
		}
		return list;
	}

	// Runs the queue's timer until playing equals the wanted state or the limit passes; returns the seconds waited.
	private double WaitUntil(bool playing, double limit)
	{
		Stopwatch sw = Stopwatch.StartNew();
		// Application.DoEvents lets pending window messages, such as timer ticks, be handled
		// between sleeps.
		while (queue.Sink.IsPlaying("autoplay") != playing && sw.Elapsed.TotalSeconds < limit)
		{
			Application.DoEvents();
			System.Threading.Thread.Sleep(10);
		}
		// Returns the elapsed time even when the limit passes without a change, so callers compare
		// it with the limit to detect a timeout.
		return sw.Elapsed.TotalSeconds;
	}

	[Fact]
	public void QueueBatchPlaysModeZeroAtOnceAndRepeatsTheOthers()
	{
		string clip = Wav(0.2);
		queue.QueueBatch(Batch(clip, 0), "autoplay", 1L);
		// Mode 0 is already playing when QueueBatch returns.
		Assert.True(queue.Sink.IsPlaying("autoplay"));
		// The 0.2 s clip is still playing after the full 0.5 s wait, which shows it loops.
		Assert.True(WaitUntil(false, 0.5) >= 0.5, "mode 0 loops");
		// Queuing the stack again cancels it. Mode 2's random gap at value 100 is under the 1 s minimum,
		// so it waits 11 ticks, the first time 1.
		queue.QueueBatch(Batch(clip, 2), "autoplay", 1L);
		Assert.False(queue.Sink.IsPlaying("autoplay"));
		// The ranges 0 to 0.6 s and 0.6 to 1.6 s leave room for timer jitter around the tick
		// counts.
		Assert.InRange(WaitUntil(true, 3), 0.0, 0.6);
		WaitUntil(false, 1);
		Assert.InRange(WaitUntil(true, 3), 0.6, 1.6);
		// Mode 1 waits its count of 2 s less the 1 s minimum gap (the type's sound path holds no file).
		queue.QueueBatch(Batch(clip, 1), "autoplay", 1L);
		// The range 0.7 to 1.6 s around the 1 s wait allows for tick granularity.
		Assert.InRange(WaitUntil(true, 4), 0.7, 1.6);
	}

	[Fact]
	public void CancelStopsByIdByTypeAndAll()
	{
		string clip = Wav(0.2);
		queue.QueueBatch(Batch(clip, 0), "autoplay", 1L);
		queue.QueueBatch(Batch(clip, 0, 2), "autoplay", 2L);
		// Stamp 2 also has a mode-0 record of the same type, so the sound still playing shows that
		// cancelling works by stamp, not by type.
		queue.CancelByStamp(1L);
		Assert.True(queue.Sink.IsPlaying("autoplay"));
		queue.CancelByStamp(2L);
		Assert.False(queue.Sink.IsPlaying("autoplay"));
		queue.QueueBatch(Batch(clip, 0), "autoplay", 3L);
		queue.CancelByKey("autoplay");
		Assert.False(queue.Sink.IsPlaying("autoplay"));
		queue.QueueBatch(Batch(clip, 0, 2), "autoplay", 4L);
		queue.CancelAll();
		// Nothing starts again within 1.8 s, which is past the point where mode 2's first repeat
		// would have come.
		Assert.True(WaitUntil(true, 1.8) >= 1.8, "the waiting repeat is cancelled too");
	}

	[Fact]
	public void RecordsRoundTripAndAShortFileFails()
	{
		string file = Path.Combine(dir, "p.prs");
		DrawRecord r = new DrawRecord("bank", "rain");
		r.Level2 = 500d;
		r.Bands[9] = 12.5;
		r.BandOffsets[0] = -3d;
		r.Mode = 2;
		r.ModeCount = 7.5m;
		r.ModeValue = 33.25;
		ArrayList list = new ArrayList { r, new DrawRecord("b", "n") };
		// The second record, left at its defaults, checks that more than one record is written and
		// read back in order.
		Assert.True(TimedRecordQueue.WriteRecords(ref list, file));
		ArrayList read = new ArrayList();
		Assert.True(TimedRecordQueue.ReadRecords(ref read, file));
		DrawRecord back = (DrawRecord)read[0];
		Assert.Equal(2, read.Count);
		// Level1 was never set, so 80 checks that the constructor's default survives the round
		// trip. ModeCount comes back as the decimal 7.5.
		Assert.Equal(new object[] { "bank", "rain", 80d, 500d, 12.5, -3d, 2, 7.5m, 33.25 },
			new object[] { back.Folder, back.Name, back.Level1, back.Level2, back.Bands[9], back.BandOffsets[0], back.Mode, back.ModeCount, back.ModeValue });

		// Keeping only the first 40 lines makes the read fail part-way through.
		File.WriteAllLines(file, File.ReadAllLines(file).Take(40));
		// The error box is closed by a timer.
		Timer closer = new Timer { Interval = 300 };
		// Message boxes are found as open forms whose type is nested in MessageBox, and closing
		// them lets the read return.
		closer.Tick += delegate { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().DeclaringType == typeof(MessageBox)).ToArray()) f.Close(); };
		closer.Start();
		Assert.False(TimedRecordQueue.ReadRecords(ref read, file));
		closer.Dispose();
		// The list held two records from the earlier read, but the failed read leaves it empty.
		Assert.Empty(read);
	}

	[Fact]
	public void FileFactsComeFromTheFile()
	{
		string path = Wav(2.5);
		// TagLib writes a title and a performer into the WAV. FormatInfoFromFile returns the
		// performer at index 0, the title at 1 and the length as mm:ss at 5.
		using (TagLib.File f = TagLib.File.Create(path))
		{
			f.Tag.Title = "Rain";
			f.Tag.Performers = new[] { "Storm" };
			f.Save();
		}
		string[] info = new FileInfoFormatter().FormatInfoFromFile(path);
		Assert.Equal(new[] { "Storm", "Rain", "00:02" }, new[] { info[0], info[1], info[5] });
		Assert.Equal(2.5, FileInfoFormatter.ExactTimeValue(path), 2);
		// A missing file gives 0 seconds rather than an exception.
		Assert.Equal(0d, FileInfoFormatter.GetSliceSec(Path.Combine(dir, "none.wav")));
		// 205.7 s is 3 minutes and 25.7 seconds; the fraction is dropped rather than rounded up to
		// 26.
		Assert.Equal("03:25", FileInfoFormatter.FancyTimeText(205.7));
	}
}
