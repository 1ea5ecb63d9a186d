namespace CPS_NoneDisplay
{
    /// <summary>
    /// 配置文件结构
    /// </summary>
    public struct CONFIGDATA
    {
        /// <summary>
        /// 对讲机机型
        /// </summary>
        public string Model;
        /// <summary>
        /// 网络模式
        /// </summary>
        public bool NetWork;
        /// <summary>
        /// Freq模块模式
        /// </summary>
        public bool FreqMode;
    }
}
