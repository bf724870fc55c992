using System;
using System.Threading;

namespace Director.Helpers
{
    public static class RetryHelper
    {
        /// <summary>Runs the action up to <paramref name="times"/> times, waiting <paramref name="delay"/> after each failure; the last failure is thrown.</summary>
        public static void RetryOnException(int times, TimeSpan delay, Action operation)
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    operation();
                    return;
                }
                catch (Exception) when (attempt < times)
                {
                    Thread.Sleep(delay);
                }
            }
        }
    }
}
