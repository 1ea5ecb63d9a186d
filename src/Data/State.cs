namespace CPS_NoneDisplay.Data
{
    /// <summary>
    /// 通讯过程中的状态
    /// </summary>
    public enum STATE
    {
        /// <summary>
        /// 握手状态1
        /// </summary>
        STATE_HANDSHAKE1,
        /// <summary>
        /// 握手状态2
        /// </summary>
        STATE_HANDSHAKE2,
        /// <summary>
        /// 握手状态3
        /// </summary>
        STATE_HANDSHAKE3,
        /// <summary>
        /// 握手状态4
        /// </summary>
        STATE_HANDSHAKE4,
        /// <summary>
        /// 握手状态5
        /// </summary>
        STATE_HANDSHAKE5,

        /// <summary>
        ///  验证密码状态1
        /// </summary>
        STATE_PWD1,
        /// <summary>
        ///  验证密码状态2
        /// </summary>
        STATE_PWD2,
        /// <summary>
        ///  验证密码状态3
        /// </summary>
        STATE_PWD3,
        /// <summary>
        ///  验证密码状态4
        /// </summary>
        STATE_PWD4,

        /// <summary>
        ///  混合型机型状态1
        /// </summary>
        STATE_MODEL1,
        /// <summary>
        ///  混合型机型状态2
        /// </summary>
        STATE_MODEL2,
        /// <summary>
        ///  混合型机型状态3
        /// </summary>
        STATE_MODEL3,
        /// <summary>
        ///  混合型机型状态4
        /// </summary>
        STATE_MODEL4,

        /// <summary>
        /// 读取状态1
        /// </summary>
        STATE_READ1,
        /// <summary>
        /// 读取状态2
        /// </summary>
        STATE_READ2,
        /// <summary>
        /// 读取状态3
        /// </summary>
        STATE_READ3,
        /// <summary>
        /// 读取状态4
        /// </summary>
        STATE_READ4,
        /// <summary>
        /// 读取状态5
        /// </summary>
        STATE_READ5,
        /// <summary>
        /// 读取状态6
        /// </summary>
        STATE_READ6,

        /// <summary>
        /// 写入状态1
        /// </summary>
        STATE_WRITE1,
        /// <summary>
        /// 写入状态2
        /// </summary>
        STATE_WRITE2,
        /// <summary>
        /// 写入状态3
        /// </summary>
        STATE_WRITE3,
        /// <summary>
        /// 写入状态4
        /// </summary>
        STATE_WRITE4,
        /// <summary>
        /// 写入状态5
        /// </summary>
        STATE_WRITE5,
        /// <summary>
        /// 写入状态6
        /// </summary>
        STATE_WRITE6,

        /// <summary>
        ///  写码状态1
        /// </summary>
        STATE_WRITECODE1,
        /// <summary>
        ///  写码状态2
        /// </summary>
        STATE_WRITECODE2,
        /// <summary>
        ///  写码状态3
        /// </summary>
        STATE_WRITECODE3,
        /// <summary>
        ///  写码状态4
        /// </summary>
        STATE_WRITECODE4,
        /// <summary>
        ///  写码状态5
        /// </summary>
        STATE_WRITECODE5,
        /// <summary>
        ///  写码状态6
        /// </summary>
        STATE_WRITECODE6,
        /// <summary>
        ///  写码状态7
        /// </summary>
        STATE_WRITECODE7,
        /// <summary>
        ///  写码状态8
        /// </summary>
        STATE_WRITECODE8,
        /// <summary>
        ///  写码状态9
        /// </summary>
        STATE_WRITECODE9,
        /// <summary>
        ///  写码状态10
        /// </summary>
        STATE_WRITECODE10,
        /// <summary>
        ///  写码状态11
        /// </summary>
        STATE_WRITECODE11,
        /// <summary>
        ///  写码状态12
        /// </summary>
        STATE_WRITECODE12,

        /// <summary>
        /// 读码状态1
        /// </summary>
        STATE_READCODE1,
        /// <summary>
        /// 读码状态2
        /// </summary>
        STATE_READCODE2,
        /// <summary>
        /// 读码状态3
        /// </summary>
        STATE_READCODE3,
        /// <summary>
        /// 读码状态4
        /// </summary>
        STATE_READCODE4,
        /// <summary>
        /// 读码状态5
        /// </summary>
        STATE_READCODE5,
        /// <summary>
        /// 读码状态6
        /// </summary>
        STATE_READCODE6,
        /// <summary>
        /// 读码状态7
        /// </summary>
        STATE_READCODE7,
        /// <summary>
        /// 读码状态8
        /// </summary>
        STATE_READCODE8,
        /// <summary>
        /// 读码状态9
        /// </summary>
        STATE_READCODE9,
        /// <summary>
        /// 读码状态10
        /// </summary>
        STATE_READCODE10,
        /// <summary>
        /// 读码状态11
        /// </summary>
        STATE_READCODE11,
        /// <summary>
        /// 读码状态12
        /// </summary>
        STATE_READCODE12,

        /// <summary>
        /// 结束状态1
        /// </summary>
        STATE_END1,
        /// <summary>
        /// 结束状态2
        /// </summary>
        STATE_END2,
        /// <summary>
        /// 协议数据集成状态1
        /// </summary>
        PROTOCOL_STATE1,
        /// <summary>
        /// 协议数据集成状态2
        /// </summary>
        PROTOCOL_STATE2
    }
}
