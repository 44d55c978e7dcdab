using System.Diagnostics;
using NLog;

namespace TMS.Client.Utils
{
    /// <summary>
    /// 请求日志: 记录每次请求的内容, 返回和耗时 (每个线程一次一个请求)
    /// </summary>
    public class Loger
    {
        private static Logger _logger = LogManager.GetLogger("Request");

        /// <summary>
        /// ThreadStatic gives each thread its own stopwatch, so requests that run at the same time
        /// on different threads do not disturb each other's timing.
        /// </summary>
        [System.ThreadStatic]
        private static Stopwatch _watch;

        public static void LogStart(string title, string content)
        {
            _watch = Stopwatch.StartNew();
            _logger.Info(title + "\r\n" + content);
        }

        public static void Log(string message)
        {
            _logger.Info(message);
        }

        public static void LogEnd(string message)
        {
            // The time is 0 if LogStart was never called on this thread. The stopwatch keeps
            // running, so calling LogEnd twice logs a growing time.
            long elapsed = _watch == null ? 0 : _watch.ElapsedMilliseconds;
            _logger.Info(message + "\r\n耗时:" + elapsed + "ms");
        }
    }
}
