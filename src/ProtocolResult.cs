namespace CPS_NoneDisplay
{
    /// <summary>
    /// 返回值枚举
    /// </summary>
    public enum ProtocolResult
    {
        /// <summary>
        /// 成功
        /// </summary>
        SUCCESS,
        /// <summary>
        /// 失败
        /// </summary>
        FAIL,
        /// <summary>
        /// 通讯失败
        /// </summary>
        COMERROR,
        /// <summary>
        /// 密码错误
        /// </summary>
        PWDERROR
    }
}
