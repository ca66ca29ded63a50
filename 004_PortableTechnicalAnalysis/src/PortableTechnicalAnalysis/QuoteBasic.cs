using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace PortableTechnicalAnalysis
{
    /// <summary>
    /// 一个品种在一个周期上的K线数据。
    /// Bars are kept oldest first; Time is a bar's start in Unix seconds.
    /// </summary>
    public class QuoteBasic : IQuoteBasic
    {
        [JsonConstructor]
        public QuoteBasic(string symbol, int interval)
        {
            Symbol = symbol;
            Interval = interval;
        }

        public QuoteBasic(IQuoteBasic q)
            : this(q.Symbol, q.Interval)
        {
            Time.AddRange(q.Time);
            Open.AddRange(q.Open);
            Close.AddRange(q.Close);
            Low.AddRange(q.Low);
            High.AddRange(q.High);
            Volume.AddRange(q.Volume);
        }

        public string Symbol { get; private set; }
        public int Interval { get; private set; }
        [JsonIgnore]
        public int Count { get { return Time.Count; } }
        [JsonIgnore]
        public long FirstTime { get { return Count > 0 ? Time[0] : 0; } }
        [JsonIgnore]
        public long LastTime { get { return Count > 0 ? Time[Count - 1] : 0; } }
        /// <summary>
        /// symbol_interval, the form TechnicalAnalysisHelper parses back.
        /// </summary>
        [JsonIgnore]
        public string QuoteID { get { return Symbol + "_" + Interval; } }

        public List<long> Time { get; } = new List<long>();
        public List<double> Open { get; } = new List<double>();
        public List<double> Close { get; } = new List<double>();
        public List<double> Low { get; } = new List<double>();
        public List<double> High { get; } = new List<double>();
        public List<double> Volume { get; } = new List<double>();

        public event EventHandlers.QuoteBasicDataAddedEventHandler QuoteBasicDataAdded;
        public event Action<IQuoteBasic, int> DataChanged;

        public void Clear()
        {
            Clear(0, Count - 1);
        }

        public void Clear(long stime, long etime)
        {
            var sindex = Time.FindIndex(t => t >= stime);
            if (sindex >= 0)
                Clear(sindex, Time.FindLastIndex(t => t <= etime));
        }

        /// <summary>
        /// The end index is inclusive.
        /// </summary>
        public void Clear(int sindex, int eindex)
        {
            sindex = Math.Max(0, sindex);
            eindex = Math.Min(eindex, Count - 1);
            if (eindex < sindex) return;

            var n = eindex - sindex + 1;
            Time.RemoveRange(sindex, n);
            foreach (var list in new[] { Open, Close, Low, High, Volume })
                list.RemoveRange(sindex, n);
        }

        /// <summary>
        /// Folds the captured ticks into bars of this interval; returns the number of bars added.
        /// </summary>
        public int Append(IQuoteCapture q, int subInterval = -1, bool isFillGap = false, bool isTriggerDataUpdated = false)
        {
            if (q == null) return 0;

            int added = 0;
            bool changed = false;
            for (int i = 0; i < q.Count; i++)
            {
                var price = q.Price[i];
                Fold(q.Time[i], price, price, price, price, 0, false, isFillGap, isTriggerDataUpdated, ref added, ref changed);
            }
            if (changed && isTriggerDataUpdated) DataChanged?.Invoke(this, added);
            return added;
        }

        /// <summary>
        /// Appends the bars of q that are not older than the last bar. Bars of this interval replace
        /// the bar of the same time; bars of a smaller interval (subInterval, q.Interval by default)
        /// are merged into the bar they fall in. Returns the number of bars added.
        /// </summary>
        public int Append(IQuoteBasic q, int subInterval = -1, bool isFillGap = false, bool isTriggerDataUpdated = false)
        {
            if (q == null) return 0;
            if (subInterval <= 0) subInterval = q.Interval;

            int added = 0;
            bool changed = false;
            for (int i = 0; i < q.Count; i++)
            {
                Fold(q.Time[i], q.Open[i], q.High[i], q.Low[i], q.Close[i], q.Volume[i], subInterval == Interval, isFillGap, isTriggerDataUpdated, ref added, ref changed);
            }
            if (changed && isTriggerDataUpdated) DataChanged?.Invoke(this, added);
            return added;
        }

        private void Fold(long t, double o, double h, double l, double c, double v, bool isSameInterval, bool isFillGap, bool isTrigger, ref int added, ref bool changed)
        {
            var last = Count - 1;
            if (last >= 0 && t < Time[last]) return;

            if (last >= 0 && t < Time[last] + Interval)
            {
                if (isSameInterval)
                {
                    Open[last] = o;
                    High[last] = h;
                    Low[last] = l;
                    Volume[last] = v;
                }
                else
                {
                    High[last] = Math.Max(High[last], h);
                    Low[last] = Math.Min(Low[last], l);
                    Volume[last] += v;
                }
                Close[last] = c;
                changed = true;
                return;
            }

            // A bar of this interval keeps its own time; a finer bar or a tick starts the bar of the
            // series' grid that it falls in.
            var barTime = isSameInterval ? t : last < 0 ? t - t % Interval : Time[last] + (t - Time[last]) / Interval * Interval;
            if (isFillGap && last >= 0)
            {
                var prevClose = Close[last];
                for (var gapTime = Time[last] + Interval; gapTime < barTime; gapTime += Interval)
                {
                    Add(gapTime, prevClose, prevClose, prevClose, prevClose, 0, isTrigger);
                    added++;
                }
            }
            Add(barTime, o, h, l, c, v, isTrigger);
            added++;
            changed = true;
        }

        public void Add(long t, double o, double h, double l, double c, double v, bool isTriggerDataAdded = false)
        {
            Time.Add(t);
            Open.Add(o);
            High.Add(h);
            Low.Add(l);
            Close.Add(c);
            Volume.Add(v);
            if (isTriggerDataAdded) QuoteBasicDataAdded?.Invoke(this, Symbol, t, o, c, h, l, v);
        }

        /// <summary>
        /// Returns the index of the bar with exactly this time, or -1; with
        /// isReturnJustSmallerElement, the index of the last bar before it instead of -1.
        /// </summary>
        public int FindIndexForGivenTime(long time, bool isReturnJustSmallerElement = false)
        {
            var index = Time.BinarySearch(time);
            if (index >= 0) return index;
            return isReturnJustSmallerElement ? ~index - 1 : -1;
        }

        /// <summary>
        /// Returns the index of the bar whose interval holds this time, or -1.
        /// </summary>
        public int FindIndexWhereTimeLocated(long time)
        {
            var index = FindIndexForGivenTime(time, true);
            return index >= 0 && time < Time[index] + Interval ? index : -1;
        }

        public IQuoteBasic Extract(long stime, long etime)
        {
            return Extract(Time.FindIndex(t => t >= stime), Time.FindLastIndex(t => t <= etime));
        }

        /// <summary>
        /// Copies the bars from sindex to eindex, both inclusive, into a new object.
        /// </summary>
        public IQuoteBasic Extract(int sindex, int eindex)
        {
            var q = new QuoteBasic(Symbol, Interval);
            if (sindex < 0) return q;
            for (int i = sindex; i <= Math.Min(eindex, Count - 1); i++)
            {
                q.Add(Time[i], Open[i], High[i], Low[i], Close[i], Volume[i]);
            }
            return q;
        }

        /// <summary>
        /// Merges the bars of q into their places by time; a bar of the same time is replaced.
        /// </summary>
        public bool Insert(IQuoteBasic q)
        {
            if (q == null || q.Symbol != Symbol || q.Interval != Interval) return false;

            for (int i = 0; i < q.Count; i++)
            {
                var index = Time.BinarySearch(q.Time[i]);
                if (index >= 0)
                {
                    Open[index] = q.Open[i];
                    Close[index] = q.Close[i];
                    Low[index] = q.Low[i];
                    High[index] = q.High[i];
                    Volume[index] = q.Volume[i];
                    continue;
                }
                index = ~index;
                Time.Insert(index, q.Time[i]);
                Open.Insert(index, q.Open[i]);
                Close.Insert(index, q.Close[i]);
                Low.Insert(index, q.Low[i]);
                High.Insert(index, q.High[i]);
                Volume.Insert(index, q.Volume[i]);
            }
            return true;
        }

        /// <summary>
        /// Writes the bars to the end of the stream, one "time,open,high,low,close,volume" line
        /// each. Symbol and interval are not written: the file name holds them
        /// (TechnicalAnalysisHelper).
        /// </summary>
        public void AppendStream(Stream stream)
        {
            stream.Seek(0, SeekOrigin.End);
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
            {
                for (int i = 0; i < Count; i++)
                {
                    writer.WriteLine(string.Join(",", Time[i], F(Open[i]), F(High[i]), F(Low[i]), F(Close[i]), F(Volume[i])));
                }
            }
        }

        /// <summary>
        /// Replaces the bars with those read from the stream (the AppendStream form).
        /// </summary>
        public void LoadStream(Stream stream)
        {
            Clear();
            using (var reader = new StreamReader(stream, Encoding.UTF8, false, 1024, true))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Length == 0) continue;
                    var fields = line.Split(',');
                    try
                    {
                        if (fields.Length != 6) throw new FormatException(line);
                        Add(long.Parse(fields[0], CultureInfo.InvariantCulture), D(fields[1]), D(fields[2]), D(fields[3]), D(fields[4]), D(fields[5]));
                    }
                    catch (FormatException e)
                    {
                        throw new FileFormatNotSupportedException("数据格式错误: " + line, e);
                    }
                }
            }
        }

        public void SetSymbol(string symbol)
        {
            Symbol = symbol;
        }

        private static string F(double d)
        {
            return d.ToString("R", CultureInfo.InvariantCulture);
        }

        private static double D(string s)
        {
            return double.Parse(s, CultureInfo.InvariantCulture);
        }
    }
}
