namespace CPS_NoneDisplay
{
    /// <summary>
    /// 模拟信道表格序号
    /// </summary>
    public enum DGV_ANA_IDX
    {
        /// <summary>
        /// 序号
        /// </summary>
        NUMBER = 0,
        /// <summary>
        /// 接收频点
        /// </summary>
        RXFREQ = 1,
        /// <summary>
        /// 发射频点
        /// </summary>
        TXFREQ = 2,
        /// <summary>
        /// 接收亚音
        /// </summary>
        RXCTCDCS = 3,
        /// <summary>
        /// 发射亚音
        /// </summary>
        TXCTCDCS = 4,
        /// <summary>
        /// 发射第二组亚音起始
        /// </summary>
        TX2TONESTART = 5,
        /// <summary>
        /// 发射第二组亚音结束
        /// </summary>
        TX2TONEEND = 6,
        /// <summary>
        /// 功率
        /// </summary>
        POWER = 7,
        /// <summary>
        /// 静噪
        /// </summary>
        SQ = 8,
        /// <summary>
        /// 带宽
        /// </summary>
        BANDWIDE = 9,
        /// <summary>
        /// 加扰
        /// </summary>
        SCRAMBLE = 10,
        /// <summary>
        /// 压缩
        /// </summary>
        COMPANDER = 11,
        /// <summary>
        /// 跳频
        /// </summary>
        FREQUENCYHOPPING = 12,
        /// <summary>
        /// 同调识别
        /// </summary>
        MEASURECODE = 13,
        /// <summary>
        /// 加密码
        /// </summary>
        CODE = 14,
        /// <summary>
        /// 信道名
        /// </summary>
        CHANNELNAME = 15
    }

    /// <summary>
    /// 写频点方式
    /// </summary>
    public enum WRITETYPE
    {
        /// <summary>
        /// 网络
        /// </summary>
        WRITETYPE_NET = 0,
        /// <summary>
        /// 模拟
        /// </summary>
        WRITETYPE_ANA = 1,
        /// <summary>
        /// 所有
        /// </summary>
        WRITETYPE_ALL = 2
    }
}
