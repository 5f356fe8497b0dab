// Stand-in for the Windows Phone 8 platform: System.Windows.Threading.DispatcherTimer.
// There is no UI thread here: Tick is raised from a timer thread.
using System;
using System.Threading;

namespace System.Windows.Threading
{
    public class DispatcherTimer
    {
        private readonly Timer clock;
        private bool enabled;

        public DispatcherTimer()
        {
            clock = new Timer(_ => OnTick());
        }

        public TimeSpan Interval { get; set; }

        public event EventHandler Tick;

        public void Start()
        {
            lock (clock)
            {
                enabled = true;
                clock.Change(Interval, Interval);
            }
        }

        public void Stop()
        {
            lock (clock)
            {
                enabled = false;
                clock.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }

        private void OnTick()
        {
            lock (clock)
            {
                if (enabled)
                    Tick?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
