namespace CPS_NoneDisplay.Data
{
    /// <summary>
    /// Explicit values 0 and 1 let this enum be compared or cast directly to a stored sub-audio
    /// type flag.
    /// </summary>
    enum SUBAUDIO_TYPE
    {
        /// <summary>
        /// ctcss 亚音属性
        /// </summary>
        CTCSS = 0,
        /// <summary>
        /// cdcss 亚音属性
        /// </summary>
        CDCSS = 1
    }
    /// <summary>
    /// 写频点方向
    /// </summary>
    public enum WRIFREQ_DIR
    {
        /// <summary>
        /// 读频点
        /// </summary>
        DIR_READ = 0,
        /// <summary>
        /// 写频点
        /// </summary>
        DIR_WRITE = 1
    }
}
