namespace CPS_NoneDisplay.Data
{
    /// <summary>
    /// 读写过程中的状态
    /// </summary>
    public enum RESULT_STATE
    {
        /// <summary>
        /// 成功
        /// </summary>
        SUCCESS,
        /// <summary>
        /// 非法数据
        /// </summary>
        ILLEGAL_DATA,
        /// <summary>
        /// 机型不符
        /// </summary>
        ILLEAGE_MODEL,
        /// <summary>
        /// 密码不符
        /// </summary>
        ILLEAGE_PWD,
        /// <summary>
        /// 失败
        /// </summary>
        FAIL,
        /// <summary>
        /// 频段不符
        /// </summary>
        ILLEAGE_FREDBAND,
        /// <summary>
        /// 握手失败
        /// </summary>
        ILLEAGE_HANDSHAKE,
        /// <summary>
        /// 校验发生错误
        /// </summary>
        CHECK_ERROR,
        /// <summary>
        /// 写码成功
        /// </summary>
        WRITECODESUCCESS,
        /// <summary>
        /// 写码失败
        /// </summary>
        WRITECODEFAIL,
        /// <summary>
        /// 读码成功
        /// </summary>
        READCODESUCCESS,
        /// <summary>
        /// 读码失败
        /// </summary>
        READCODEFAIL
    }
}
