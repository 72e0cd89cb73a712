/*
 * Measures wall-clock seconds between Start and Stop, using DateTime.Now.
 */
using System;

namespace MyRouter
{
    /// <summary>
    /// Measures the time of a file transfer.
    /// </summary>
    public class StopWatch
    {
        private DateTime _startTime;
        private DateTime _stopTime;
        private bool _running;

        public void Start()
        {
            _startTime = DateTime.Now;
            _running = true;
        }

        public void Stop()
        {
            _stopTime = DateTime.Now;
            _running = false;
        }

        public double GetElapsedTimeSecs()
        {
            // While running, it measures up to now; after Stop, up to the stop time. For example,
            // start 10:00:00 and stop 10:00:05 give 5.0. Before any Start, both times are default,
            // giving 0.
            return ((_running ? DateTime.Now : _stopTime) - _startTime).TotalSeconds;
        }
    }
}
