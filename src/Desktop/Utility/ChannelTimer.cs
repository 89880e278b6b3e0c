using System;
using System.Diagnostics;
using System.Threading;

namespace dPanel.Utility
{
    /// <summary>
    /// Calls a callback with its channel number and the measured time since the previous call,
    /// every interval, on a background thread. Calls never overlap. Stop and Restart never wait
    /// for the timer thread, so the callback may safely block on the UI thread (Control.Invoke).
    /// </summary>
    public class ChannelTimer
    {
        private readonly int _channel;
        private readonly Action<int, double> _callback;
        private readonly object _sync = new object();
        private readonly Stopwatch _clock = Stopwatch.StartNew();

        // All guarded by _sync.
        private Thread _thread;
        private bool _running;
        private int _intervalMs;
        private double _dueMs;
        private double _lastCallMs;

        /// <summary>Creates a stopped timer; Restart starts it.</summary>
        public ChannelTimer(int channel, Action<int, double> callback)
        {
            if (callback == null)
                throw new ArgumentNullException("callback");
            _channel = channel;
            _callback = callback;
        }

        /// <summary>
        /// Starts the timer with the given interval in ms, or changes the interval of a running
        /// timer; then the next call comes one new interval after the previous call.
        /// </summary>
        public void Restart(int intervalMs)
        {
            if (intervalMs <= 0)
                throw new ArgumentOutOfRangeException("intervalMs", intervalMs, "The interval must be positive.");

            lock (_sync)
            {
                // A running timer keeps its rhythm, so repeated calls (a slider being dragged)
                // do not hold the calls back.
                if (!_running)
                    _lastCallMs = _clock.Elapsed.TotalMilliseconds;
                _running = true;
                _intervalMs = intervalMs;
                _dueMs = _lastCallMs + intervalMs;

                // One thread at most: a thread still finishing a call carries on with the new
                // settings, so calls cannot overlap.
                if (_thread == null)
                {
                    _thread = new Thread(Run)
                    {
                        IsBackground = true,
                        Name = "ChannelTimer " + _channel
                    };
                    _thread.Start();
                }
                Monitor.PulseAll(_sync);
            }
        }

        /// <summary>
        /// Stops the timer without waiting. No call starts after this returns; a call already
        /// under way finishes.
        /// </summary>
        public void Stop()
        {
            lock (_sync)
            {
                _running = false;
                Monitor.PulseAll(_sync);
            }
        }

        private void Run()
        {
            try
            {
                while (true)
                {
                    double gap;
                    lock (_sync)
                    {
                        while (true)
                        {
                            if (!_running)
                            {
                                _thread = null;
                                return;
                            }
                            var now = _clock.Elapsed.TotalMilliseconds;
                            var wait = _dueMs - now;
                            if (wait <= 0)
                            {
                                gap = now - _lastCallMs;
                                _lastCallMs = now;
                                _dueMs += _intervalMs;
                                // After a long call, skip the missed ticks rather than catch up.
                                if (_dueMs <= now)
                                    _dueMs = now + _intervalMs;
                                break;
                            }
                            Monitor.Wait(_sync, (int)Math.Ceiling(wait));
                        }
                    }

                    _callback(_channel, gap);
                }
            }
            finally
            {
                // Normally already cleared; this covers a callback that threw.
                lock (_sync)
                {
                    if (_thread == Thread.CurrentThread)
                        _thread = null;
                }
            }
        }
    }
}
