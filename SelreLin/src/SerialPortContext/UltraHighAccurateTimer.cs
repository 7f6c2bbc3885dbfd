/*
 * Raises Tick from a background thread at a fixed period timed by a Stopwatch. Start and Stop
 * control the loop through a shared token object.
 */
using System.Diagnostics;
using System.Threading;

namespace SelreLin
{
    /// <summary>
    /// 高精度计时器：Tick在工作线程上触发，处理程序自行Dispatcher.Invoke
    /// </summary>
    public class UltraHighAccurateTimer
    {
        public delegate void ManualTimerEventHandler(object sender);
        public event ManualTimerEventHandler Tick;

        /// <summary>
        /// 间隔(毫秒)
        /// </summary>
        public int Interval { get; set; } = 1000;

        private volatile object run;

        public void Start()
        {
            lock (this)
            {
                if (run != null)
                    return;
                // A fresh token per run lets Stop end the old loop at its next check, even if
                // Start runs again before that thread wakes.
                object token = run = new object();
                Thread thread = new Thread(() => Loop(token)) { IsBackground = true };
                thread.Start();
            }
        }

        public void Stop()
        {
            lock (this)
                run = null;
        }

        private void Loop(object token)
        {
            Stopwatch watch = Stopwatch.StartNew();
            long next = Interval;
            while (run == token)
            {
                long wait = next - watch.ElapsedMilliseconds;
                if (wait > 0)
                {
                    Thread.Sleep((int)wait);
                    continue;
                }
                // Deadlines step from the start, not from when Tick returns: if one Tick started
                // at 1000 ms lasts 2500 ms, the ticks due at 2000 and 3000 fire back to back
                // around 3500.
                next += Interval;
                Tick?.Invoke(this);
            }
        }
    }
}
