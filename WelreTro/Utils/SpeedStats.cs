using System;
using System.Collections.Generic;
using System.Linq;

namespace WelreTro.Utils
{
    /// <summary>
    /// Counts traffic: Speed is the amount pushed during the last second, Volume a running count
    /// that callers raise and lower.
    /// </summary>
    public class SpeedStats
    {
        private readonly Queue<KeyValuePair<DateTime, double>> samples = new Queue<KeyValuePair<DateTime, double>>();

        private long volume;

        public long Volume
        {
            get => System.Threading.Interlocked.Read(ref volume);
            set => System.Threading.Interlocked.Exchange(ref volume, value);
        }

        public double Speed
        {
            get
            {
                lock (samples)
                {
                    DropOld();
                    return samples.Sum(sample => sample.Value);
                }
            }
        }

        public void PushData(double amount)
        {
            lock (samples)
            {
                samples.Enqueue(new KeyValuePair<DateTime, double>(DateTime.UtcNow, amount));
                DropOld();
            }
        }

        public void Increase(long amount)
        {
            System.Threading.Interlocked.Add(ref volume, amount);
        }

        public void Decrease(long amount)
        {
            System.Threading.Interlocked.Add(ref volume, -amount);
        }

        private void DropOld()
        {
            DateTime since = DateTime.UtcNow.AddSeconds(-(int)StatsCycle.Second);
            while (samples.Count > 0 && samples.Peek().Key < since)
            {
                samples.Dequeue();
            }
        }
    }
}
