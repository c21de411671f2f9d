/*
 * Plain record of public fields with no behavior, grouping the text, files, action codes and time
 * for one scheduled item.
 */
using System;

namespace AlteTor
{
    public class SchRecord
    {
        public bool Active;
        public string Descr;
        public string Message;

        public string PlayFile;
        public bool PlayLoop;

        public string ExecFile;

        public int SysAction;
        public int Freq;

        public DateTime ScheduledTime;

        public byte DaysOfWeek;
    }
}
