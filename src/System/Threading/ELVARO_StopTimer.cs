/*
 * One-shot countdown on System.Threading.Timer that can run longer than a single timer period
 * allows. SetTimeOut starts or restarts it, and TimerCallback checks the time actually left on
 * each wake-up, then either raises TimeOut or waits again. Dispose stops it. The callback runs on
 * a thread-pool thread, so TimeOut handlers must not touch UI controls directly.
 */
namespace System.Threading
{

    public class ELVARO_StopTimer : IDisposable
    {
        Timer Alarm;
        DateTime RefTime;
        long Countdown;
        bool disposed;

        public event TimerCallback TimeOut;

        public ELVARO_StopTimer() { }

        public ELVARO_StopTimer(TimerCallback callback) { TimeOut = callback; }

        /// <summary>
        /// Clamps to Int32.MaxValue milliseconds, about 24.8 days, the largest due time the int
        /// timer overload takes; longer waits are covered by repeated hops.
        /// </summary>
        static int DueTime(long millisec)
        {
            return millisec < Int32.MaxValue ? (int)millisec : Int32.MaxValue;
        }

        void TimerCallback(Object state)
        {
            // Subtracts the ticks actually elapsed, correcting early or late wake-ups:
            // SetTimeOut(3000000000) first waits 2147483647 ms, then about 852516353 ms more, and
            // the event fires once under a millisecond remains.
            Countdown -= DateTime.Now.Ticks - RefTime.Ticks;
            if (Countdown <= TimeSpan.TicksPerMillisecond)
            {
                if (TimeOut != null)
                    TimeOut(this);
                Alarm.Dispose();
                disposed = true;
            }
            else
            {
                RefTime = DateTime.Now;
                Alarm.Change(DueTime(Countdown / TimeSpan.TicksPerMillisecond), Timeout.Infinite);
            }
        }

        public void SetTimeOut(long millisec)
        {
            if (millisec <= 0)
                throw new ArgumentException("Parameter <b>millisec</b> must be greater than zero.", "millisec");

            // Restarting discards any pending countdown.
            if (Alarm != null)
                Alarm.Dispose();

            disposed = false;
            Countdown = millisec * TimeSpan.TicksPerMillisecond;
            RefTime = DateTime.Now;
            Alarm = new Timer(TimerCallback, null, DueTime(millisec), Timeout.Infinite);
        }

        #region IDisposable Members

        public void Dispose()
        {
            if (disposed == false)
            {
                if (Alarm != null)
                    Alarm.Dispose();
                disposed = true;
            }
        }

        #endregion
    }
}
