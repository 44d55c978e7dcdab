namespace TMS.Client.Data
{
    /// <summary>
    /// 缓存加载进度: 每一项依次报告 Start, Success 或 Failed, Finish
    /// </summary>
    public class LoadingEvent
    {
        public enum LoadingEventType
        {
            Start,
            Success,
            Failed,
            Finish
        }

        public LoadingEventType Type { get; set; }

        /// <summary>
        /// 缓存项名称
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 失败原因
        /// </summary>
        public string Message { get; set; }
    }
}
