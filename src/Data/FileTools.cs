/*
 * Serializes a DataApplication and four FormMain statics into one XML document, and parses such a
 * document back. save opens the writer and the root element, then saveDataInfo emits one element
 * per settings group with attribute names from the arrays below, a channel list and five VFO
 * elements. read walks every node, matches elements by literal name and takes attributes by
 * position into a scratch DataApplication and local copies of the statics. Only after a parse that
 * saw the root does it copy into the caller's object and the statics, so attribute write order is
 * the contract between both halves.
 */
using System;
using System.IO;
using System.Xml;

namespace CPS_NoneDisplay.Data
{
    /// <summary>
    /// Saves a DataApplication and the related FormMain statics as one XML document under a
    /// PELDAREL root, and reads such a document back. Values are written as attributes, and the
    /// reader addresses them only by position.
    /// </summary>
    class FileTools
    {
        /// <summary>
        /// Entry 0 is the element name and entries 1 to 9 are attribute names in write order. read
        /// matches the element with the same literal in its case label and ignores these attribute
        /// names, taking file position k from entry k+1; for example SingleCallTimeOut, written
        /// under entry 2, is read with GetAttribute(1). Renaming entry 0 here without changing the
        /// case label would make the reader skip the group.
        /// </summary>
        private string[] nodeIntercomBasicInfo = new string[]
        {
            "公网基本参数",
            "音质",
            "单呼超时",
            "发送音量",
            "接收音量",
            "网络设置",
            "平台切换",
            "耳机音量",
            "喇叭音量",
            "音量自适应"
        };

        /// <summary>
        /// Same layout as the intercom array: entry 0 names the element, entries 1 to 8 name its
        /// attributes, and read takes position k from entry k+1. AirborneFreq, under entry 5 at
        /// position 4, is the one boolean in the group and is parsed with bool.Parse rather than
        /// byte.Parse.
        /// </summary>
        private string[] nodeOfAnaBasic = new string[] 
        {
            "模拟基本参数",
            "主区选择",
            "信道模式A",
            "信道模式B",
            "B开机信道号",
            "航空频段启用",
            "发射超时",
            "A开机信道号",
            "扰频频率"
        };

        /// <summary>
        /// Entry 0 names the element, entries 1 to 8 name dat.radioBasicSetInfo values and entry 9
        /// holds the channel count, taken from FormMain.channelNum rather than from dat. read takes
        /// that count at position 8 and sizes the channel array with it before any 信道数据 element is
        /// reached, which holds because saveDataInfo writes this group ahead of the channel list.
        /// </summary>
        private string[] nodeOfRadioBasic = new string[] 
        {
            "整机基本设置",
            "背光时间",
            "按键音",
            "自动键锁",
            "复位数据",
            "背景主题",
            "开机播报",
            "菜单播报",
            "语言菜单",
            "信道数量"
        };

        /// <summary>
        /// Entry 0 names the element and entries 1 to 19 name its attributes, but saveDataInfo
        /// never writes entries 14 and 15, so only 17 attributes appear. File positions are entry
        /// index minus one up to entry 13, and entry index minus three from entry 16 on:
        /// NowPlatform, written under entry 16, is read at position 13, and DoubleGuard, under
        /// entry 19, at position 16.
        /// </summary>
        private string[] nodeOfRadioFunc = new string[]
        {
            "整机功能设置",
            "公网开关",
            "模拟开关",
            "接收优先",
            "中转",
            "巡检",
            "GPS开关",
            "侧键1选择",
            "侧键2选择",
            "省电",
            "背光灯等级",
            "主信道选择",
            "SIM卡选择",
            "SIM卡选择模式",
            "PTT提示音",
            "时区",
            "当前平台",
            "发射提示音",
            "接收提示音",
            "双守开关"
        };

        /// <summary>
        /// Attribute names only; the element for each channel is the literal 信道数据 written in
        /// saveDataInfo. All 18 entries are written in order, so index k here equals attribute
        /// position k in read. Entries 0 to 5 and 17 carry strings, 13 to 16 carry booleans written
        /// as True or False, and 6 to 12 carry bytes.
        /// </summary>
        private string[] nodeOfChannelInfo = new string[] 
        {
            "信道名称",
            "接收频率",
            "发射频率",
            "频差频率",
            "接收亚音频",
            "发射亚音频",
            "发射双音开始",
            "发射双音结束",
            "功率",
            "频差方向",
            "频率步进",
            "静噪",
            "带宽",
            "扰频",
            "压扩",
            "跳频",
            "测码",
            "码字"
        };

        /// <summary>
        /// Holds the same 18 names as nodeOfChannelInfo and supplies attribute names for all five
        /// VFO elements, whose element names are literals in saveDataInfo and read. Index k equals
        /// read position k for each of them, so this array and the property suffix used for each
        /// VFO element must stay aligned with the reader's positional parse.
        /// </summary>
        private string[] nodeOfVFOChannelInfo = new string[] 
        {
            "信道名称",
            "接收频率",
            "发射频率",
            "频差频率",
            "接收亚音频",
            "发射亚音频",
            "发射双音开始",
            "发射双音结束",
            "功率",
            "频差方向",
            "频率步进",
            "静噪",
            "带宽",
            "扰频",
            "压扩",
            "跳频",
            "测码",
            "码字"
        };

        /// <summary>
        /// Entry 0 names the account element and must match the 公网账号 case label in read; entries 1
        /// to 3 name its attributes, read back at positions 0, 1 and 2. The values come from
        /// FormMain statics, not from the DataApplication passed to save.
        /// </summary>
        private string[] nodeOfICCIDInfo = new string[]
        {
            "公网账号",
            "ICCID",
            "账号登录使能",
            "卓智达登入密码"
        };

        /// <summary>
        /// 公司名称
        /// </summary>
        private const string theNameOfCompany = "PELDAREL";

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="path"></param>
        /// <param name="dat"></param>
        /// <returns></returns>
        public bool save(Stream path, DataApplication dat)
        {
            // Stays false unless saveDataInfo returns normally; the catch below sets it false
            // again explicitly.
            bool result = false;
            // Indentation and one attribute per line only change the layout: read switches on node
            // names, and whitespace nodes match no case label.
            XmlWriterSettings setting = new XmlWriterSettings()
            {
                Indent = true,
                NewLineOnAttributes = true
            };
            // Created outside the try, so a failure here propagates to the caller instead of
            // returning false. The settings leave CloseOutput at its default of false, so closing
            // this writer does not close the caller's stream; the caller keeps ownership of it.
            XmlWriter xWri = XmlWriter.Create(path, setting);
            try
            {
                // Writes the XML declaration; read sees it as a node named xml, which matches no
                // case label.
                xWri.WriteStartDocument();
                // The root element is opened here but never ended explicitly; Close below ends any
                // element still open. read sets fileFlg when it meets this name, and without it
                // nothing is copied back.
                xWri.WriteStartElement(theNameOfCompany);
                // Any exception raised while writing the groups, for example from a null dat or a
                // null dat.channelInfo, jumps to the catch.
                saveDataInfo(xWri, dat);
                result = true;
            }
            catch
            {
                // Every exception is swallowed and reported as false; elements written before the
                // failure may still reach the stream.
                result = false;
            }
            // Runs on both paths, flushing buffered output and ending the open elements; it is not
            // in a finally, so an exception it raises itself reaches the caller.
            xWri.Close();
            return result;
        }

        /// <summary>
        /// 保存信道数据
        /// </summary>
        private void saveDataInfo(XmlWriter xWri, DataApplication dat)
        {
            //保存ICCID信息
            xWri.WriteStartElement(nodeOfICCIDInfo[0]);
            // Whatever FormMain.writeCode holds at save time is stored; read returns it at
            // position 0 of this element.
            xWri.WriteAttributeString(nodeOfICCIDInfo[1], FormMain.writeCode);
            // The flag is stored as the digit 1 or 0 rather than through bool.ToString, which
            // matches read, where this attribute goes through byte.Parse and is compared with 1; a
            // True here would fail that parse.
            if (FormMain.loginFlg)
            {
                xWri.WriteAttributeString(nodeOfICCIDInfo[2],"1");
            }
            else
            { 
                xWri.WriteAttributeString(nodeOfICCIDInfo[2],"0");
            }
            // Written exactly as FormMain.writePWD holds it and read back unchanged at position 2.
            xWri.WriteAttributeString(nodeOfICCIDInfo[3], FormMain.writePWD);
            xWri.WriteEndElement();

            //保存公网基本参数
            xWri.WriteStartElement(nodeIntercomBasicInfo[0]);
            // Nine values written with ToString; their order here fixes read positions 0 to 8.
            // read parses each with byte.Parse, so only decimal text from 0 to 255 reads back.
            xWri.WriteAttributeString(nodeIntercomBasicInfo[1], dat.intercomBasicInfo.ToneQuality.ToString());
            xWri.WriteAttributeString(nodeIntercomBasicInfo[2], dat.intercomBasicInfo.SingleCallTimeOut.ToString());
            xWri.WriteAttributeString(nodeIntercomBasicInfo[3], dat.intercomBasicInfo.TxVolume.ToString());
            xWri.WriteAttributeString(nodeIntercomBasicInfo[4], dat.intercomBasicInfo.RxVolume.ToString());
            xWri.WriteAttributeString(nodeIntercomBasicInfo[5], dat.intercomBasicInfo.NetworkSet.ToString());
            xWri.WriteAttributeString(nodeIntercomBasicInfo[6], dat.intercomBasicInfo.SwitchPlatform.ToString());
            xWri.WriteAttributeString(nodeIntercomBasicInfo[7], dat.intercomBasicInfo.EarphoneVolume.ToString());
            xWri.WriteAttributeString(nodeIntercomBasicInfo[8], dat.intercomBasicInfo.SpkVolume.ToString());
            xWri.WriteAttributeString(nodeIntercomBasicInfo[9], dat.intercomBasicInfo.VolumeAuto.ToString());
            xWri.WriteEndElement();

            //保存模拟基本参数信息
            xWri.WriteStartElement(nodeOfAnaBasic[0]);
            // Eight values in read's position order 0 to 7. AirborneFreq.ToString gives True or
            // False, which bool.Parse in read accepts; the other seven go through byte.Parse.
            xWri.WriteAttributeString(nodeOfAnaBasic[1], dat.anaBasicInfo.SelectFreq.ToString());
            xWri.WriteAttributeString(nodeOfAnaBasic[2], dat.anaBasicInfo.ChannelModeA.ToString());
            xWri.WriteAttributeString(nodeOfAnaBasic[3], dat.anaBasicInfo.ChannelModeB.ToString());
            xWri.WriteAttributeString(nodeOfAnaBasic[4], dat.anaBasicInfo.StartUpChNumB.ToString());
            xWri.WriteAttributeString(nodeOfAnaBasic[5], dat.anaBasicInfo.AirborneFreq.ToString());
            xWri.WriteAttributeString(nodeOfAnaBasic[6], dat.anaBasicInfo.TxTimeOut.ToString());
            xWri.WriteAttributeString(nodeOfAnaBasic[7], dat.anaBasicInfo.StartUpChNumA.ToString());
            xWri.WriteAttributeString(nodeOfAnaBasic[8], dat.anaBasicInfo.ScrambleFreq.ToString());
            xWri.WriteEndElement();

            //保存整机基本设置信息
            xWri.WriteStartElement(nodeOfRadioBasic[0]);
            // Eight dat.radioBasicSetInfo values at positions 0 to 7, followed by the channel
            // count at position 8.
            xWri.WriteAttributeString(nodeOfRadioBasic[1], dat.radioBasicSetInfo.BackLightTime.ToString());
            xWri.WriteAttributeString(nodeOfRadioBasic[2], dat.radioBasicSetInfo.KeyTone.ToString());
            xWri.WriteAttributeString(nodeOfRadioBasic[3], dat.radioBasicSetInfo.AutoKeyLock.ToString());
            xWri.WriteAttributeString(nodeOfRadioBasic[4], dat.radioBasicSetInfo.ResetData.ToString());
            xWri.WriteAttributeString(nodeOfRadioBasic[5], dat.radioBasicSetInfo.BackgroundTheme.ToString());
            xWri.WriteAttributeString(nodeOfRadioBasic[6], dat.radioBasicSetInfo.StartUpVoice.ToString());
            xWri.WriteAttributeString(nodeOfRadioBasic[7], dat.radioBasicSetInfo.MenuVoice.ToString());
            xWri.WriteAttributeString(nodeOfRadioBasic[8], dat.radioBasicSetInfo.LanguageMenu.ToString());
            // The count comes from FormMain.channelNum while the list below writes
            // dat.channelInfo.Length entries. read sizes its array from this count and fills it in
            // entry order, so a file reads back only if this count is at least the number of
            // entries; for example a count of 8 with 10 entries fails on the ninth entry, index 8.
            xWri.WriteAttributeString(nodeOfRadioBasic[9], FormMain.channelNum.ToString());
            xWri.WriteEndElement();

            //保存整机功能设置信息
            xWri.WriteStartElement(nodeOfRadioFunc[0]);
            // Written in entry order 1 to 13 and then 16 to 19; read relies on exactly this
            // sequence for positions 0 to 16.
            xWri.WriteAttributeString(nodeOfRadioFunc[1], dat.radioFuncSetInfo.IntercomSwitch.ToString());
            xWri.WriteAttributeString(nodeOfRadioFunc[2], dat.radioFuncSetInfo.AnaSwitch.ToString());
            xWri.WriteAttributeString(nodeOfRadioFunc[3], dat.radioFuncSetInfo.RxPriority.ToString());
            xWri.WriteAttributeString(nodeOfRadioFunc[4], dat.radioFuncSetInfo.Transfer.ToString());
            xWri.WriteAttributeString(nodeOfRadioFunc[5], dat.radioFuncSetInfo.Polling.ToString());
            xWri.WriteAttributeString(nodeOfRadioFunc[6], dat.radioFuncSetInfo.GpsSwitch.ToString());
            xWri.WriteAttributeString(nodeOfRadioFunc[7], dat.radioFuncSetInfo.SB1Select.ToString());
            xWri.WriteAttributeString(nodeOfRadioFunc[8], dat.radioFuncSetInfo.SB2Select.ToString());
            xWri.WriteAttributeString(nodeOfRadioFunc[9], dat.radioFuncSetInfo.SaveBattery.ToString());
            xWri.WriteAttributeString(nodeOfRadioFunc[10], dat.radioFuncSetInfo.BackLightLv.ToString());
            xWri.WriteAttributeString(nodeOfRadioFunc[11], dat.radioFuncSetInfo.MainChSelect.ToString());
            xWri.WriteAttributeString(nodeOfRadioFunc[12], dat.radioFuncSetInfo.SimSwitch.ToString());
            xWri.WriteAttributeString(nodeOfRadioFunc[13], dat.radioFuncSetInfo.SimSwitchmode.ToString());
            // Entries 14 and 15 are passed over, so this value lands at position 13, the first of
            // the four that read parses with a fallback default.
            xWri.WriteAttributeString(nodeOfRadioFunc[16], dat.radioFuncSetInfo.NowPlatform.ToString());
            xWri.WriteAttributeString(nodeOfRadioFunc[17], dat.radioFuncSetInfo.TxStartTone.ToString());
            xWri.WriteAttributeString(nodeOfRadioFunc[18], dat.radioFuncSetInfo.RxStartTone.ToString());
            xWri.WriteAttributeString(nodeOfRadioFunc[19], dat.radioFuncSetInfo.DoubleGuard.ToString());
            xWri.WriteEndElement();

            //保存VFO信道参数信息
            xWri.WriteStartElement("VFO信道参数");
            // The element name is a literal that must match the VFO信道参数 case in read. The first
            // six values are strings written as they are; positions 6 to 12 are bytes and 13 to 16
            // booleans, each via ToString, and position 17 is Code.
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[0], dat.vfoChannelInfo.ChName);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[1], dat.vfoChannelInfo.RxFreq);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[2], dat.vfoChannelInfo.TxFreq);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[3], dat.vfoChannelInfo.FreqErrFrequency);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[4], dat.vfoChannelInfo.RxCtsDcs);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[5], dat.vfoChannelInfo.TxCtsDcs);
            // From here on each value goes through ToString, so the reader's byte.Parse and
            // bool.Parse calls must meet the same types at the same positions.
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[6], dat.vfoChannelInfo.TxDoubleToneStart.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[7], dat.vfoChannelInfo.TxDoubleToneEnd.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[8], dat.vfoChannelInfo.PowerMode.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[9], dat.vfoChannelInfo.DirectionOfFreqErr.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[10], dat.vfoChannelInfo.FrequencyStep.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[11], dat.vfoChannelInfo.Sq.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[12], dat.vfoChannelInfo.BandWide.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[13], dat.vfoChannelInfo.Scramble.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[14], dat.vfoChannelInfo.Compander.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[15], dat.vfoChannelInfo.FrequencyHopping.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[16], dat.vfoChannelInfo.MeasureFreq.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[17], dat.vfoChannelInfo.Code.ToString());
            xWri.WriteEndElement();

            //保存信道参数列表
            xWri.WriteStartElement("信道参数列表");
            // The container 信道参数列表 matches no case label in read; only its 信道数据 children are
            // parsed, and they land in data.channelInfo in the order written here, index j
            // becoming slot j. With an empty array the container is written with no children.
            for (int j = 0; j < dat.channelInfo.Length; j++)
            {
                // Each channel is one 信道数据 element carrying the same 18 attributes as the VFO
                // elements, in the same positions.
                xWri.WriteStartElement("信道数据");
                // Strings go in without ToString; positions 0 to 5 are read back as raw strings.
                xWri.WriteAttributeString(nodeOfChannelInfo[0], dat.channelInfo[j].ChName);
                xWri.WriteAttributeString(nodeOfChannelInfo[1], dat.channelInfo[j].RxFreq);
                xWri.WriteAttributeString(nodeOfChannelInfo[2], dat.channelInfo[j].TxFreq);
                xWri.WriteAttributeString(nodeOfChannelInfo[3], dat.channelInfo[j].FreqErrFrequency);
                xWri.WriteAttributeString(nodeOfChannelInfo[4], dat.channelInfo[j].RxCtsDcs);
                xWri.WriteAttributeString(nodeOfChannelInfo[5], dat.channelInfo[j].TxCtsDcs);
                xWri.WriteAttributeString(nodeOfChannelInfo[6], dat.channelInfo[j].TxDoubleToneStart.ToString());
                xWri.WriteAttributeString(nodeOfChannelInfo[7], dat.channelInfo[j].TxDoubleToneEnd.ToString());
                xWri.WriteAttributeString(nodeOfChannelInfo[8], dat.channelInfo[j].PowerMode.ToString());
                xWri.WriteAttributeString(nodeOfChannelInfo[9], dat.channelInfo[j].DirectionOfFreqErr.ToString()
);
                xWri.WriteAttributeString(nodeOfChannelInfo[10], dat.channelInfo[j].FrequencyStep.ToString());
                xWri.WriteAttributeString(nodeOfChannelInfo[11], dat.channelInfo[j].Sq.ToString());
                xWri.WriteAttributeString(nodeOfChannelInfo[12], dat.channelInfo[j].BandWide.ToString());
                // Positions 13 to 16 are booleans, written as True or False for bool.Parse in
                // read.
                xWri.WriteAttributeString(nodeOfChannelInfo[13], dat.channelInfo[j].Scramble.ToString());
                xWri.WriteAttributeString(nodeOfChannelInfo[14], dat.channelInfo[j].Compander.ToString());
                xWri.WriteAttributeString(nodeOfChannelInfo[15], dat.channelInfo[j].FrequencyHopping.ToString());
                xWri.WriteAttributeString(nodeOfChannelInfo[16], dat.channelInfo[j].MeasureFreq.ToString());
                xWri.WriteAttributeString(nodeOfChannelInfo[17], dat.channelInfo[j].Code.ToString());
                xWri.WriteEndElement();
            }
            // Closes the container; the VFO elements that follow are its siblings under the root,
            // not its children.
            xWri.WriteEndElement();
            //保存信道1信息
            xWri.WriteStartElement("VFO信道参数1");
            // VFO信道参数1 to 4 repeat the main VFO layout with the same attribute names, but each
            // takes the vfoChannelInfo properties ending in its own digit; read maps them back by
            // the element name alone.
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[0], dat.vfoChannelInfo.ChName1);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[1], dat.vfoChannelInfo.RxFreq1);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[2], dat.vfoChannelInfo.TxFreq1);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[3], dat.vfoChannelInfo.FreqErrFrequency1);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[4], dat.vfoChannelInfo.RxCtsDcs1);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[5], dat.vfoChannelInfo.TxCtsDcs1);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[6], dat.vfoChannelInfo.TxDoubleToneStart1.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[7], dat.vfoChannelInfo.TxDoubleToneEnd1.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[8], dat.vfoChannelInfo.PowerMode1.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[9], dat.vfoChannelInfo.DirectionOfFreqErr1.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[10], dat.vfoChannelInfo.FrequencyStep1.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[11], dat.vfoChannelInfo.Sq1.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[12], dat.vfoChannelInfo.BandWide1.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[13], dat.vfoChannelInfo.Scramble1.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[14], dat.vfoChannelInfo.Compander1.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[15], dat.vfoChannelInfo.FrequencyHopping1.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[16], dat.vfoChannelInfo.MeasureFreq1.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[17], dat.vfoChannelInfo.Code1.ToString());
            xWri.WriteEndElement();

            //保存信道2信息
            xWri.WriteStartElement("VFO信道参数2");
            // Same positions as VFO1, using the properties ending in 2; the suffix here and in
            // read's VFO信道参数2 case must agree.
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[0], dat.vfoChannelInfo.ChName2);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[1], dat.vfoChannelInfo.RxFreq2);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[2], dat.vfoChannelInfo.TxFreq2);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[3], dat.vfoChannelInfo.FreqErrFrequency2);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[4], dat.vfoChannelInfo.RxCtsDcs2);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[5], dat.vfoChannelInfo.TxCtsDcs2);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[6], dat.vfoChannelInfo.TxDoubleToneStart2.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[7], dat.vfoChannelInfo.TxDoubleToneEnd2.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[8], dat.vfoChannelInfo.PowerMode2.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[9], dat.vfoChannelInfo.DirectionOfFreqErr2.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[10], dat.vfoChannelInfo.FrequencyStep2.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[11], dat.vfoChannelInfo.Sq2.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[12], dat.vfoChannelInfo.BandWide2.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[13], dat.vfoChannelInfo.Scramble2.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[14], dat.vfoChannelInfo.Compander2.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[15], dat.vfoChannelInfo.FrequencyHopping2.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[16], dat.vfoChannelInfo.MeasureFreq2.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[17], dat.vfoChannelInfo.Code2.ToString());
            xWri.WriteEndElement();

            //保存信道3信息
            xWri.WriteStartElement("VFO信道参数3");
            // Properties ending in 3, read back by the VFO信道参数3 case.
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[0], dat.vfoChannelInfo.ChName3);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[1], dat.vfoChannelInfo.RxFreq3);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[2], dat.vfoChannelInfo.TxFreq3);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[3], dat.vfoChannelInfo.FreqErrFrequency3);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[4], dat.vfoChannelInfo.RxCtsDcs3);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[5], dat.vfoChannelInfo.TxCtsDcs3);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[6], dat.vfoChannelInfo.TxDoubleToneStart3.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[7], dat.vfoChannelInfo.TxDoubleToneEnd3.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[8], dat.vfoChannelInfo.PowerMode3.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[9], dat.vfoChannelInfo.DirectionOfFreqErr3.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[10], dat.vfoChannelInfo.FrequencyStep3.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[11], dat.vfoChannelInfo.Sq3.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[12], dat.vfoChannelInfo.BandWide3.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[13], dat.vfoChannelInfo.Scramble3.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[14], dat.vfoChannelInfo.Compander3.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[15], dat.vfoChannelInfo.FrequencyHopping3.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[16], dat.vfoChannelInfo.MeasureFreq3.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[17], dat.vfoChannelInfo.Code3.ToString());
            xWri.WriteEndElement();

            //保存信道4信息
            xWri.WriteStartElement("VFO信道参数4");
            // Properties ending in 4, the last element written; the root is ended afterwards by
            // Close in save.
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[0], dat.vfoChannelInfo.ChName4);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[1], dat.vfoChannelInfo.RxFreq4);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[2], dat.vfoChannelInfo.TxFreq4);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[3], dat.vfoChannelInfo.FreqErrFrequency4);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[4], dat.vfoChannelInfo.RxCtsDcs4);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[5], dat.vfoChannelInfo.TxCtsDcs4);
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[6], dat.vfoChannelInfo.TxDoubleToneStart4.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[7], dat.vfoChannelInfo.TxDoubleToneEnd4.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[8], dat.vfoChannelInfo.PowerMode4.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[9], dat.vfoChannelInfo.DirectionOfFreqErr4.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[10], dat.vfoChannelInfo.FrequencyStep4.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[11], dat.vfoChannelInfo.Sq4.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[12], dat.vfoChannelInfo.BandWide4.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[13], dat.vfoChannelInfo.Scramble4.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[14], dat.vfoChannelInfo.Compander4.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[15], dat.vfoChannelInfo.FrequencyHopping4.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[16], dat.vfoChannelInfo.MeasureFreq4.ToString());
            xWri.WriteAttributeString(nodeOfVFOChannelInfo[17], dat.vfoChannelInfo.Code4.ToString());
            xWri.WriteEndElement();
        }

        /// <summary>
        /// 读信道数据
        /// </summary>
        public bool read(string path, DataApplication dat)
        {
            // Scratch instance that receives every parsed value. The parse assigns straight into
            // data.intercomBasicInfo, data.anaBasicInfo and the other sub-objects, so the
            // DataApplication constructor has to supply them; whatever the file leaves unset keeps
            // its constructed value and is later copied to dat.
            DataApplication data = new DataApplication();
            // The account and the channel count are parsed into these and reach the FormMain
            // statics only in the final copy, with everything else.
            string writeCode = FormMain.writeCode, writePWD = FormMain.writePWD;
            // Each local starts from the current static, so a file without the account element
            // writes the same values back in the final copy.
            bool loginFlg = FormMain.loginFlg;
            // Stays at FormMain.channelNum unless the count attribute parses.
            int channelNum = FormMain.channelNum;
            // Null until Create succeeds, which lets the catch tell whether there is a reader to
            // close.
            XmlReader xRead = null;
            try
            {
                // Next free slot in data.channelInfo; it advances once per 信道数据 element and is not
                // reset during the read.
                int chNum = 0;
                // Set when any node named like the root constant is met, at any depth; both the
                // copy step and the return value depend on it.
                bool fileFlg = false;
                // read takes a file path or URI, while save writes to a Stream. Default reader
                // settings are used, so a missing file here or malformed XML during Read throws
                // into the catch below and yields false.
                xRead = XmlReader.Create(path);
                // Read visits every node in document order, including end tags, which carry the
                // same Name as their start tag. The root therefore matches twice, which only sets
                // fileFlg again; in a file written by save the groups without children appear
                // once, since the writer emits them as empty elements.
                while (xRead.Read())
                {
                    // Dispatch is on the name alone, not on node type or nesting, so element order
                    // in the file matters where the channel count must come before the channel
                    // entries.
                    switch (xRead.Name)
                    {
                        // A const string can serve as a case label, keeping the root name in one
                        // place for save and read.
                        case theNameOfCompany:
                            fileFlg = true;
                            break;
                        // Positions 0 to 8 follow the intercom array's entries 1 to 9. byte.Parse
                        // throws on text outside 0 to 255, such as 256 or -1, and that aborts the
                        // whole read.
                        case "公网基本参数":
                            data.intercomBasicInfo.ToneQuality = byte.Parse(xRead.GetAttribute(0));
                            data.intercomBasicInfo.SingleCallTimeOut = byte.Parse(xRead.GetAttribute(1));
                            data.intercomBasicInfo.TxVolume = byte.Parse(xRead.GetAttribute(2));
                            data.intercomBasicInfo.RxVolume = byte.Parse(xRead.GetAttribute(3));
                            data.intercomBasicInfo.NetworkSet = byte.Parse(xRead.GetAttribute(4));
                            data.intercomBasicInfo.SwitchPlatform = byte.Parse(xRead.GetAttribute(5));
                            data.intercomBasicInfo.EarphoneVolume = byte.Parse(xRead.GetAttribute(6));
                            data.intercomBasicInfo.SpkVolume = byte.Parse(xRead.GetAttribute(7));
                            data.intercomBasicInfo.VolumeAuto = byte.Parse(xRead.GetAttribute(8));
                            break;

                        // Position 0 is the account code, 1 the login flag and 2 the password,
                        // matching entries 1 to 3 of nodeOfICCIDInfo.
                        case "公网账号":
                            // GetAttribute with an index returns the raw string; a position past
                            // the last attribute throws and fails the read.
                            writeCode = xRead.GetAttribute(0);
                            // savedLoginFlg is parsed before the platform test, so a non-numeric
                            // value fails the whole read even on platforms that ignore it.
                            byte savedLoginFlg = byte.Parse(xRead.GetAttribute(1));
                            // Taken as stored; its content is not checked.
                            writePWD = xRead.GetAttribute(2);
                            // FormMain.Platform is the application's value at read time, not
                            // anything from this file. On platforms 0 and 2 the saved flag
                            // decides; on any other platform the flag becomes true whatever was
                            // saved, so for example platform 1 with a saved 0 yields true.
                            if ((FormMain.Platform == 0) || (FormMain.Platform == 2))
                            {
                                // Only exactly 1 turns the flag on; 0 or any other byte such as 2
                                // turns it off.
                                if (savedLoginFlg == 1)
                                {
                                    loginFlg = true;
                                }
                                else
                                {
                                    loginFlg = false;
                                }
                            }
                            else
                            {
                                loginFlg = true;
                            }
                            break;

                        // Positions 0 to 7 in the order of the analog array's entries 1 to 8.
                        case "模拟基本参数":
                            data.anaBasicInfo.SelectFreq = byte.Parse(xRead.GetAttribute(0));
                            data.anaBasicInfo.ChannelModeA = byte.Parse(xRead.GetAttribute(1));
                            data.anaBasicInfo.ChannelModeB = byte.Parse(xRead.GetAttribute(2));
                            data.anaBasicInfo.StartUpChNumB = byte.Parse(xRead.GetAttribute(3));
                            // bool.Parse accepts True or False in any letter case, which is what
                            // bool.ToString wrote, but throws on 1 or 0.
                            data.anaBasicInfo.AirborneFreq = bool.Parse(xRead.GetAttribute(4));
                            data.anaBasicInfo.TxTimeOut = byte.Parse(xRead.GetAttribute(5));
                            data.anaBasicInfo.StartUpChNumA = byte.Parse(xRead.GetAttribute(6));
                            data.anaBasicInfo.ScrambleFreq = byte.Parse(xRead.GetAttribute(7));
                            break;

                        // Positions 0 to 7 are byte settings that must all parse; position 8, the
                        // channel count, is parsed separately below so that a bad count alone does
                        // not abort the read.
                        case "整机基本设置":
                            data.radioBasicSetInfo.BackLightTime = byte.Parse(xRead.GetAttribute(0));
                            data.radioBasicSetInfo.KeyTone = byte.Parse(xRead.GetAttribute(1));
                            data.radioBasicSetInfo.AutoKeyLock = byte.Parse(xRead.GetAttribute(2));
                            data.radioBasicSetInfo.ResetData = byte.Parse(xRead.GetAttribute(3));
                            data.radioBasicSetInfo.BackgroundTheme = byte.Parse(xRead.GetAttribute(4));
                            data.radioBasicSetInfo.StartUpVoice = byte.Parse(xRead.GetAttribute(5));
                            data.radioBasicSetInfo.MenuVoice = byte.Parse(xRead.GetAttribute(6));
                            data.radioBasicSetInfo.LanguageMenu = byte.Parse(xRead.GetAttribute(7));
                            // A missing attribute 8, or a count above 255 that byte.Parse rejects,
                            // is swallowed here. In that case data.channelInfo is not reallocated
                            // and the count keeps its old value.
                            try
                            {
                                // A count of 0 gives an empty array, and then the first 信道数据
                                // element fails at index 0.
                                channelNum = byte.Parse(xRead.GetAttribute(8));
                                // For example, a count of "16" gives 16 new entries. dat gets an
                                // array of the same length only in the final copy, so a read that
                                // fails leaves dat's channels as they were.
                                data.channelInfo = new ChannelInfo[channelNum];
                                // Loops channelNum times; channelNum is at most 255 here because
                                // it came from byte.Parse.
                                for (int j = 0; j < channelNum; j++)
                                {
                                    // Every slot is filled with its own ChannelInfo, so slots the
                                    // file has no entry for stay default objects rather than null;
                                    // for example a count of 16 with 10 entries leaves slots 10 to
                                    // 15 at their defaults.
                                    data.channelInfo[j] = new ChannelInfo();
                                }
                            }
                            catch (Exception)
                            {
                                // no use.
                            }
                            break;

                        // Positions 0 to 12 come from nodeOfRadioFunc entries 1 to 13 and must all
                        // parse; a failure here ends the read.
                        case "整机功能设置":
                            data.radioFuncSetInfo.IntercomSwitch = byte.Parse(xRead.GetAttribute(0));
                            data.radioFuncSetInfo.AnaSwitch = byte.Parse(xRead.GetAttribute(1));
                            data.radioFuncSetInfo.RxPriority = byte.Parse(xRead.GetAttribute(2));
                            data.radioFuncSetInfo.Transfer = byte.Parse(xRead.GetAttribute(3));
                            data.radioFuncSetInfo.Polling = byte.Parse(xRead.GetAttribute(4));
                            data.radioFuncSetInfo.GpsSwitch = byte.Parse(xRead.GetAttribute(5));
                            data.radioFuncSetInfo.SB1Select = byte.Parse(xRead.GetAttribute(6));
                            data.radioFuncSetInfo.SB2Select = byte.Parse(xRead.GetAttribute(7));
                            data.radioFuncSetInfo.SaveBattery = byte.Parse(xRead.GetAttribute(8));
                            data.radioFuncSetInfo.BackLightLv = byte.Parse(xRead.GetAttribute(9));
                            data.radioFuncSetInfo.MainChSelect = byte.Parse(xRead.GetAttribute(10));
                            data.radioFuncSetInfo.SimSwitch = byte.Parse(xRead.GetAttribute(11));
                            data.radioFuncSetInfo.SimSwitchmode = byte.Parse(xRead.GetAttribute(12));
                            {
                                // The last four positions are each parsed under their own try, so
                                // a missing attribute or an unparsable value falls back to a fixed
                                // default instead of failing the read; an element with only 13
                                // attributes still loads, with NowPlatform 0, both start tones 3
                                // and DoubleGuard 0.
                                try
                                {
                                    data.radioFuncSetInfo.NowPlatform = byte.Parse(xRead.GetAttribute(13));
                                }
                                catch
                                {
                                    // Default when position 13 is missing or not a byte.
                                    data.radioFuncSetInfo.NowPlatform = 0;
                                }
                                try
                                {
                                    data.radioFuncSetInfo.TxStartTone = byte.Parse(xRead.GetAttribute(14));
                                }
                                catch
                                {
                                    // Position 14; any failure gives 3.
                                    data.radioFuncSetInfo.TxStartTone = 3;
                                }
                                try
                                {
                                    data.radioFuncSetInfo.RxStartTone = byte.Parse(xRead.GetAttribute(15));
                                }
                                catch
                                {
                                    // Position 15 mirrors the transmit tone, with the same
                                    // fallback of 3.
                                    data.radioFuncSetInfo.RxStartTone = 3;
                                }
                                try
                                {
                                    data.radioFuncSetInfo.DoubleGuard = byte.Parse(xRead.GetAttribute(16));
                                }
                                catch
                                {
                                    // Position 16; any failure gives 0.
                                    data.radioFuncSetInfo.DoubleGuard = 0;
                                }
                            }
                            break;

                        // Writes into slot chNum. An entry beyond the allocated length throws
                        // IndexOutOfRangeException, and if no count was read the array is whatever
                        // the constructor left in data.
                        case "信道数据":
                            data.channelInfo[chNum].ChName = xRead.GetAttribute(0);
                            data.channelInfo[chNum].RxFreq = xRead.GetAttribute(1);
                            data.channelInfo[chNum].TxFreq = xRead.GetAttribute(2);
                            data.channelInfo[chNum].FreqErrFrequency = xRead.GetAttribute(3);
                            data.channelInfo[chNum].RxCtsDcs = xRead.GetAttribute(4);
                            data.channelInfo[chNum].TxCtsDcs = xRead.GetAttribute(5);
                            // Positions 6 to 12 go through byte.Parse and 13 to 16 through
                            // bool.Parse, the same split the writer uses.
                            data.channelInfo[chNum].TxDoubleToneStart = byte.Parse(xRead.GetAttribute(6));
                            data.channelInfo[chNum].TxDoubleToneEnd = byte.Parse(xRead.GetAttribute(7));
                            data.channelInfo[chNum].PowerMode = byte.Parse(xRead.GetAttribute(8));
                            data.channelInfo[chNum].DirectionOfFreqErr = byte.Parse(xRead.GetAttribute(9));
                            data.channelInfo[chNum].FrequencyStep = byte.Parse(xRead.GetAttribute(10));
                            data.channelInfo[chNum].Sq = byte.Parse(xRead.GetAttribute(11));
                            data.channelInfo[chNum].BandWide = byte.Parse(xRead.GetAttribute(12));
                            data.channelInfo[chNum].Scramble = bool.Parse(xRead.GetAttribute(13));
                            data.channelInfo[chNum].Compander = bool.Parse(xRead.GetAttribute(14));
                            data.channelInfo[chNum].FrequencyHopping = bool.Parse(xRead.GetAttribute(15));
                            data.channelInfo[chNum].MeasureFreq = bool.Parse(xRead.GetAttribute(16));
                            // Code is kept as a string, as are positions 0 to 5.
                            data.channelInfo[chNum].Code = xRead.GetAttribute(17);
                            // Advanced after all 18 fields are set, so entry n of the file,
                            // counting from 0, fills slot n.
                            chNum++;
                            break;

                        // The main VFO element; positions follow nodeOfVFOChannelInfo and fill the
                        // vfoChannelInfo properties without a digit suffix.
                        case "VFO信道参数":
                            data.vfoChannelInfo.ChName = xRead.GetAttribute(0);
                            data.vfoChannelInfo.RxFreq = xRead.GetAttribute(1);
                            data.vfoChannelInfo.TxFreq = xRead.GetAttribute(2);
                            data.vfoChannelInfo.FreqErrFrequency = xRead.GetAttribute(3);
                            data.vfoChannelInfo.RxCtsDcs = xRead.GetAttribute(4);
                            data.vfoChannelInfo.TxCtsDcs = xRead.GetAttribute(5);
                            data.vfoChannelInfo.TxDoubleToneStart = byte.Parse(xRead.GetAttribute(6));
                            data.vfoChannelInfo.TxDoubleToneEnd = byte.Parse(xRead.GetAttribute(7));
                            data.vfoChannelInfo.PowerMode = byte.Parse(xRead.GetAttribute(8));
                            data.vfoChannelInfo.DirectionOfFreqErr = byte.Parse(xRead.GetAttribute(9));
                            data.vfoChannelInfo.FrequencyStep = byte.Parse(xRead.GetAttribute(10));
                            data.vfoChannelInfo.Sq = byte.Parse(xRead.GetAttribute(11));
                            data.vfoChannelInfo.BandWide = byte.Parse(xRead.GetAttribute(12));
                            data.vfoChannelInfo.Scramble = bool.Parse(xRead.GetAttribute(13));
                            data.vfoChannelInfo.Compander = bool.Parse(xRead.GetAttribute(14));
                            data.vfoChannelInfo.FrequencyHopping = bool.Parse(xRead.GetAttribute(15));
                            data.vfoChannelInfo.MeasureFreq = bool.Parse(xRead.GetAttribute(16));
                            data.vfoChannelInfo.Code = xRead.GetAttribute(17);
                            break;

                        // Same positions, filling the properties ending in 1. A file lacking this
                        // element leaves them at data's constructed values, and those are still
                        // copied to dat.
                        case "VFO信道参数1":
                            data.vfoChannelInfo.ChName1 = xRead.GetAttribute(0);
                            data.vfoChannelInfo.RxFreq1 = xRead.GetAttribute(1);
                            data.vfoChannelInfo.TxFreq1 = xRead.GetAttribute(2);
                            data.vfoChannelInfo.FreqErrFrequency1 = xRead.GetAttribute(3);
                            data.vfoChannelInfo.RxCtsDcs1 = xRead.GetAttribute(4);
                            data.vfoChannelInfo.TxCtsDcs1 = xRead.GetAttribute(5);
                            data.vfoChannelInfo.TxDoubleToneStart1 = byte.Parse(xRead.GetAttribute(6));
                            data.vfoChannelInfo.TxDoubleToneEnd1 = byte.Parse(xRead.GetAttribute(7));
                            data.vfoChannelInfo.PowerMode1 = byte.Parse(xRead.GetAttribute(8));
                            data.vfoChannelInfo.DirectionOfFreqErr1 = byte.Parse(xRead.GetAttribute(9));
                            data.vfoChannelInfo.FrequencyStep1 = byte.Parse(xRead.GetAttribute(10));
                            data.vfoChannelInfo.Sq1 = byte.Parse(xRead.GetAttribute(11));
                            data.vfoChannelInfo.BandWide1 = byte.Parse(xRead.GetAttribute(12));
                            data.vfoChannelInfo.Scramble1 = bool.Parse(xRead.GetAttribute(13));
                            data.vfoChannelInfo.Compander1 = bool.Parse(xRead.GetAttribute(14));
                            data.vfoChannelInfo.FrequencyHopping1 = bool.Parse(xRead.GetAttribute(15));
                            data.vfoChannelInfo.MeasureFreq1 = bool.Parse(xRead.GetAttribute(16));
                            data.vfoChannelInfo.Code1 = xRead.GetAttribute(17);
                            break;

                        // Properties ending in 2, same positions as above.
                        case "VFO信道参数2":
                            data.vfoChannelInfo.ChName2 = xRead.GetAttribute(0);
                            data.vfoChannelInfo.RxFreq2 = xRead.GetAttribute(1);
                            data.vfoChannelInfo.TxFreq2 = xRead.GetAttribute(2);
                            data.vfoChannelInfo.FreqErrFrequency2 = xRead.GetAttribute(3);
                            data.vfoChannelInfo.RxCtsDcs2 = xRead.GetAttribute(4);
                            data.vfoChannelInfo.TxCtsDcs2 = xRead.GetAttribute(5);
                            data.vfoChannelInfo.TxDoubleToneStart2 = byte.Parse(xRead.GetAttribute(6));
                            data.vfoChannelInfo.TxDoubleToneEnd2 = byte.Parse(xRead.GetAttribute(7));
                            data.vfoChannelInfo.PowerMode2 = byte.Parse(xRead.GetAttribute(8));
                            data.vfoChannelInfo.DirectionOfFreqErr2 = byte.Parse(xRead.GetAttribute(9));
                            data.vfoChannelInfo.FrequencyStep2 = byte.Parse(xRead.GetAttribute(10));
                            data.vfoChannelInfo.Sq2 = byte.Parse(xRead.GetAttribute(11));
                            data.vfoChannelInfo.BandWide2 = byte.Parse(xRead.GetAttribute(12));
                            data.vfoChannelInfo.Scramble2 = bool.Parse(xRead.GetAttribute(13));
                            data.vfoChannelInfo.Compander2 = bool.Parse(xRead.GetAttribute(14));
                            data.vfoChannelInfo.FrequencyHopping2 = bool.Parse(xRead.GetAttribute(15));
                            data.vfoChannelInfo.MeasureFreq2 = bool.Parse(xRead.GetAttribute(16));
                            data.vfoChannelInfo.Code2 = xRead.GetAttribute(17);
                            break;

                        // Properties ending in 3, same positions as above.
                        case "VFO信道参数3":
                            data.vfoChannelInfo.ChName3 = xRead.GetAttribute(0);
                            data.vfoChannelInfo.RxFreq3 = xRead.GetAttribute(1);
                            data.vfoChannelInfo.TxFreq3 = xRead.GetAttribute(2);
                            data.vfoChannelInfo.FreqErrFrequency3 = xRead.GetAttribute(3);
                            data.vfoChannelInfo.RxCtsDcs3 = xRead.GetAttribute(4);
                            data.vfoChannelInfo.TxCtsDcs3 = xRead.GetAttribute(5);
                            data.vfoChannelInfo.TxDoubleToneStart3 = byte.Parse(xRead.GetAttribute(6));
                            data.vfoChannelInfo.TxDoubleToneEnd3 = byte.Parse(xRead.GetAttribute(7));
                            data.vfoChannelInfo.PowerMode3 = byte.Parse(xRead.GetAttribute(8));
                            data.vfoChannelInfo.DirectionOfFreqErr3 = byte.Parse(xRead.GetAttribute(9));
                            data.vfoChannelInfo.FrequencyStep3 = byte.Parse(xRead.GetAttribute(10));
                            data.vfoChannelInfo.Sq3 = byte.Parse(xRead.GetAttribute(11));
                            data.vfoChannelInfo.BandWide3 = byte.Parse(xRead.GetAttribute(12));
                            data.vfoChannelInfo.Scramble3 = bool.Parse(xRead.GetAttribute(13));
                            data.vfoChannelInfo.Compander3 = bool.Parse(xRead.GetAttribute(14));
                            data.vfoChannelInfo.FrequencyHopping3 = bool.Parse(xRead.GetAttribute(15));
                            data.vfoChannelInfo.MeasureFreq3 = bool.Parse(xRead.GetAttribute(16));
                            data.vfoChannelInfo.Code3 = xRead.GetAttribute(17);
                            break;

                        // Properties ending in 4. Names that match none of the labels, such as the
                        // list container, pass through the switch without effect.
                        case "VFO信道参数4":
                            data.vfoChannelInfo.ChName4 = xRead.GetAttribute(0);
                            data.vfoChannelInfo.RxFreq4 = xRead.GetAttribute(1);
                            data.vfoChannelInfo.TxFreq4 = xRead.GetAttribute(2);
                            data.vfoChannelInfo.FreqErrFrequency4 = xRead.GetAttribute(3);
                            data.vfoChannelInfo.RxCtsDcs4 = xRead.GetAttribute(4);
                            data.vfoChannelInfo.TxCtsDcs4 = xRead.GetAttribute(5);
                            data.vfoChannelInfo.TxDoubleToneStart4 = byte.Parse(xRead.GetAttribute(6));
                            data.vfoChannelInfo.TxDoubleToneEnd4 = byte.Parse(xRead.GetAttribute(7));
                            data.vfoChannelInfo.PowerMode4 = byte.Parse(xRead.GetAttribute(8));
                            data.vfoChannelInfo.DirectionOfFreqErr4 = byte.Parse(xRead.GetAttribute(9));
                            data.vfoChannelInfo.FrequencyStep4 = byte.Parse(xRead.GetAttribute(10));
                            data.vfoChannelInfo.Sq4 = byte.Parse(xRead.GetAttribute(11));
                            data.vfoChannelInfo.BandWide4 = byte.Parse(xRead.GetAttribute(12));
                            data.vfoChannelInfo.Scramble4 = bool.Parse(xRead.GetAttribute(13));
                            data.vfoChannelInfo.Compander4 = bool.Parse(xRead.GetAttribute(14));
                            data.vfoChannelInfo.FrequencyHopping4 = bool.Parse(xRead.GetAttribute(15));
                            data.vfoChannelInfo.MeasureFreq4 = bool.Parse(xRead.GetAttribute(16));
                            data.vfoChannelInfo.Code4 = xRead.GetAttribute(17);
                            break;
                    }
                }
                // On the failure path the catch closes the reader.
                xRead.Close();
                // Values are copied into dat and the FormMain statics only when the PELDAREL root
                // was seen. Parsing into a separate instance first keeps them from being
                // half-updated by a failed parse.
                if (fileFlg)
                {
                    // The statics are replaced first and then each of dat's groups; nothing below
                    // parses text.
                    FormMain.writeCode = writeCode;
                    FormMain.writePWD = writePWD;
                    FormMain.loginFlg = loginFlg;
                    FormMain.channelNum = channelNum;
                    // dat keeps its own sub-objects and only their fields are overwritten, so any
                    // other holder of a reference to dat.intercomBasicInfo sees the new values.
                    dat.intercomBasicInfo.ToneQuality = data.intercomBasicInfo.ToneQuality;
                    dat.intercomBasicInfo.SingleCallTimeOut = data.intercomBasicInfo.SingleCallTimeOut;
                    dat.intercomBasicInfo.TxVolume = data.intercomBasicInfo.TxVolume;
                    dat.intercomBasicInfo.RxVolume = data.intercomBasicInfo.RxVolume;
                    dat.intercomBasicInfo.NetworkSet = data.intercomBasicInfo.NetworkSet;
                    dat.intercomBasicInfo.SwitchPlatform = data.intercomBasicInfo.SwitchPlatform;
                    dat.intercomBasicInfo.EarphoneVolume = data.intercomBasicInfo.EarphoneVolume;
                    dat.intercomBasicInfo.SpkVolume = data.intercomBasicInfo.SpkVolume;
                    dat.intercomBasicInfo.VolumeAuto = data.intercomBasicInfo.VolumeAuto;

                    // Scan, ChannelMode, SingleToneFrequency, DoubleToneTime, DoubleToneGroup and
                    // StartUpChNum are not parsed from the file, so these assignments carry data's
                    // constructed values into dat.
                    dat.anaBasicInfo.Scan = data.anaBasicInfo.Scan;
                    dat.anaBasicInfo.ChannelMode = data.anaBasicInfo.ChannelMode;
                    dat.anaBasicInfo.SingleToneFrequency = data.anaBasicInfo.SingleToneFrequency;
                    dat.anaBasicInfo.DoubleToneTime = data.anaBasicInfo.DoubleToneTime;
                    dat.anaBasicInfo.DoubleToneGroup = data.anaBasicInfo.DoubleToneGroup;
                    dat.anaBasicInfo.TxTimeOut = data.anaBasicInfo.TxTimeOut;
                    dat.anaBasicInfo.StartUpChNum = data.anaBasicInfo.StartUpChNum;
                    dat.anaBasicInfo.SelectFreq = data.anaBasicInfo.SelectFreq;
                    dat.anaBasicInfo.ChannelModeA = data.anaBasicInfo.ChannelModeA;
                    dat.anaBasicInfo.ChannelModeB = data.anaBasicInfo.ChannelModeB;
                    dat.anaBasicInfo.StartUpChNumB = data.anaBasicInfo.StartUpChNumB;
                    dat.anaBasicInfo.AirborneFreq = data.anaBasicInfo.AirborneFreq;
                    dat.anaBasicInfo.TxTimeOut = data.anaBasicInfo.TxTimeOut;
                    dat.anaBasicInfo.StartUpChNumA = data.anaBasicInfo.StartUpChNumA;
                    dat.anaBasicInfo.ScrambleFreq = data.anaBasicInfo.ScrambleFreq;

                    // The channel count is not part of radioBasicSetInfo; it went to
                    // FormMain.channelNum above.
                    dat.radioBasicSetInfo.BackLightTime = data.radioBasicSetInfo.BackLightTime;
                    dat.radioBasicSetInfo.KeyTone = data.radioBasicSetInfo.KeyTone;
                    dat.radioBasicSetInfo.AutoKeyLock = data.radioBasicSetInfo.AutoKeyLock;
                    dat.radioBasicSetInfo.ResetData = data.radioBasicSetInfo.ResetData;
                    dat.radioBasicSetInfo.BackgroundTheme = data.radioBasicSetInfo.BackgroundTheme;
                    dat.radioBasicSetInfo.StartUpVoice = data.radioBasicSetInfo.StartUpVoice;
                    dat.radioBasicSetInfo.MenuVoice = data.radioBasicSetInfo.MenuVoice;
                    dat.radioBasicSetInfo.LanguageMenu = data.radioBasicSetInfo.LanguageMenu;

                    // Every parsed func field is copied, including the four that may hold fallback
                    // defaults.
                    dat.radioFuncSetInfo.IntercomSwitch = data.radioFuncSetInfo.IntercomSwitch;
                    dat.radioFuncSetInfo.AnaSwitch = data.radioFuncSetInfo.AnaSwitch;
                    dat.radioFuncSetInfo.RxPriority = data.radioFuncSetInfo.RxPriority;
                    dat.radioFuncSetInfo.Transfer = data.radioFuncSetInfo.Transfer;
                    dat.radioFuncSetInfo.Polling = data.radioFuncSetInfo.Polling;
                    dat.radioFuncSetInfo.GpsSwitch = data.radioFuncSetInfo.GpsSwitch;
                    dat.radioFuncSetInfo.SB1Select = data.radioFuncSetInfo.SB1Select;
                    dat.radioFuncSetInfo.SB2Select = data.radioFuncSetInfo.SB2Select;
                    dat.radioFuncSetInfo.SaveBattery = data.radioFuncSetInfo.SaveBattery;
                    dat.radioFuncSetInfo.BackLightLv = data.radioFuncSetInfo.BackLightLv;
                    dat.radioFuncSetInfo.MainChSelect = data.radioFuncSetInfo.MainChSelect;
                    dat.radioFuncSetInfo.SimSwitch = data.radioFuncSetInfo.SimSwitch;
                    dat.radioFuncSetInfo.SimSwitchmode = data.radioFuncSetInfo.SimSwitchmode;
                    // PttTone and TimeZone are not in the file, so, like the analog fields above,
                    // they take data's constructed values.
                    dat.radioFuncSetInfo.PttTone = data.radioFuncSetInfo.PttTone;
                    dat.radioFuncSetInfo.TimeZone = data.radioFuncSetInfo.TimeZone;
                    dat.radioFuncSetInfo.NowPlatform = data.radioFuncSetInfo.NowPlatform;
                    dat.radioFuncSetInfo.TxStartTone = data.radioFuncSetInfo.TxStartTone;
                    dat.radioFuncSetInfo.RxStartTone = data.radioFuncSetInfo.RxStartTone;
                    dat.radioFuncSetInfo.DoubleGuard = data.radioFuncSetInfo.DoubleGuard;
                    // dat's array is made here with data's length, so the loop indexes both.
                    dat.channelInfo = new ChannelInfo[data.channelInfo.Length];
                    // Each ChannelInfo is rebuilt and filled field by field, so dat ends up with
                    // objects of its own rather than references into data.
                    for (int j = 0; j < dat.channelInfo.Length; j++) //for循环
                    {
                        dat.channelInfo[j] = new ChannelInfo();
                        dat.channelInfo[j].ChName = data.channelInfo[j].ChName;
                        dat.channelInfo[j].RxFreq = data.channelInfo[j].RxFreq;
                        dat.channelInfo[j].TxFreq = data.channelInfo[j].TxFreq;
                        dat.channelInfo[j].FreqErrFrequency = data.channelInfo[j].FreqErrFrequency;
                        dat.channelInfo[j].RxCtsDcs = data.channelInfo[j].RxCtsDcs;
                        dat.channelInfo[j].TxCtsDcs = data.channelInfo[j].TxCtsDcs;
                        dat.channelInfo[j].TxDoubleToneStart = data.channelInfo[j].TxDoubleToneStart;
                        dat.channelInfo[j].TxDoubleToneEnd = data.channelInfo[j].TxDoubleToneEnd;
                        dat.channelInfo[j].PowerMode = data.channelInfo[j].PowerMode;
                        dat.channelInfo[j].DirectionOfFreqErr = data.channelInfo[j].DirectionOfFreqErr;
                        dat.channelInfo[j].FrequencyStep = data.channelInfo[j].FrequencyStep;
                        dat.channelInfo[j].Sq = data.channelInfo[j].Sq;
                        dat.channelInfo[j].BandWide = data.channelInfo[j].BandWide;
                        dat.channelInfo[j].Scramble = data.channelInfo[j].Scramble;
                        dat.channelInfo[j].Compander = data.channelInfo[j].Compander;
                        dat.channelInfo[j].MeasureFreq = data.channelInfo[j].MeasureFreq;
                        dat.channelInfo[j].FrequencyHopping = data.channelInfo[j].FrequencyHopping;
                        dat.channelInfo[j].Code = data.channelInfo[j].Code;
                    }
                    // The VFO copy rewrites all five groups on dat's existing vfoChannelInfo
                    // object; groups missing from the file receive data's constructed values.
                    dat.vfoChannelInfo.ChName = data.vfoChannelInfo.ChName;
                    dat.vfoChannelInfo.RxFreq = data.vfoChannelInfo.RxFreq;
                    dat.vfoChannelInfo.TxFreq = data.vfoChannelInfo.TxFreq;
                    dat.vfoChannelInfo.FreqErrFrequency = data.vfoChannelInfo.FreqErrFrequency;
                    dat.vfoChannelInfo.RxCtsDcs = data.vfoChannelInfo.RxCtsDcs;
                    dat.vfoChannelInfo.TxCtsDcs = data.vfoChannelInfo.TxCtsDcs;
                    dat.vfoChannelInfo.TxDoubleToneStart = data.vfoChannelInfo.TxDoubleToneStart;
                    dat.vfoChannelInfo.TxDoubleToneEnd = data.vfoChannelInfo.TxDoubleToneEnd;
                    dat.vfoChannelInfo.PowerMode = data.vfoChannelInfo.PowerMode;
                    dat.vfoChannelInfo.DirectionOfFreqErr = data.vfoChannelInfo.DirectionOfFreqErr;
                    dat.vfoChannelInfo.FrequencyStep = data.vfoChannelInfo.FrequencyStep;
                    dat.vfoChannelInfo.Sq = data.vfoChannelInfo.Sq;
                    dat.vfoChannelInfo.BandWide = data.vfoChannelInfo.BandWide;
                    dat.vfoChannelInfo.Scramble = data.vfoChannelInfo.Scramble;
                    dat.vfoChannelInfo.Compander = data.vfoChannelInfo.Compander;
                    dat.vfoChannelInfo.MeasureFreq = data.vfoChannelInfo.MeasureFreq;
                    dat.vfoChannelInfo.FrequencyHopping = data.vfoChannelInfo.FrequencyHopping;
                    dat.vfoChannelInfo.Code = data.vfoChannelInfo.Code;

                    // Group 1, in the same field order as the main group above.
                    dat.vfoChannelInfo.ChName1 = data.vfoChannelInfo.ChName1;
                    dat.vfoChannelInfo.RxFreq1 = data.vfoChannelInfo.RxFreq1;
                    dat.vfoChannelInfo.TxFreq1 = data.vfoChannelInfo.TxFreq1;
                    dat.vfoChannelInfo.FreqErrFrequency1 = data.vfoChannelInfo.FreqErrFrequency1;
                    dat.vfoChannelInfo.RxCtsDcs1 = data.vfoChannelInfo.RxCtsDcs1;
                    dat.vfoChannelInfo.TxCtsDcs1 = data.vfoChannelInfo.TxCtsDcs1;
                    dat.vfoChannelInfo.TxDoubleToneStart1 = data.vfoChannelInfo.TxDoubleToneStart1;
                    dat.vfoChannelInfo.TxDoubleToneEnd1 = data.vfoChannelInfo.TxDoubleToneEnd1;
                    dat.vfoChannelInfo.PowerMode1 = data.vfoChannelInfo.PowerMode1;
                    dat.vfoChannelInfo.DirectionOfFreqErr1 = data.vfoChannelInfo.DirectionOfFreqErr1;
                    dat.vfoChannelInfo.FrequencyStep1 = data.vfoChannelInfo.FrequencyStep1;
                    dat.vfoChannelInfo.Sq1 = data.vfoChannelInfo.Sq1;
                    dat.vfoChannelInfo.BandWide1 = data.vfoChannelInfo.BandWide1;
                    dat.vfoChannelInfo.Scramble1 = data.vfoChannelInfo.Scramble1;
                    dat.vfoChannelInfo.Compander1 = data.vfoChannelInfo.Compander1;
                    dat.vfoChannelInfo.MeasureFreq1 = data.vfoChannelInfo.MeasureFreq1;
                    dat.vfoChannelInfo.FrequencyHopping1 = data.vfoChannelInfo.FrequencyHopping1;
                    dat.vfoChannelInfo.Code1 = data.vfoChannelInfo.Code1;

                    // Group 2, same field order.
                    dat.vfoChannelInfo.ChName2 = data.vfoChannelInfo.ChName2;
                    dat.vfoChannelInfo.RxFreq2 = data.vfoChannelInfo.RxFreq2;
                    dat.vfoChannelInfo.TxFreq2 = data.vfoChannelInfo.TxFreq2;
                    dat.vfoChannelInfo.FreqErrFrequency2 = data.vfoChannelInfo.FreqErrFrequency2;
                    dat.vfoChannelInfo.RxCtsDcs2 = data.vfoChannelInfo.RxCtsDcs2;
                    dat.vfoChannelInfo.TxCtsDcs2 = data.vfoChannelInfo.TxCtsDcs2;
                    dat.vfoChannelInfo.TxDoubleToneStart2 = data.vfoChannelInfo.TxDoubleToneStart2;
                    dat.vfoChannelInfo.TxDoubleToneEnd2 = data.vfoChannelInfo.TxDoubleToneEnd2;
                    dat.vfoChannelInfo.PowerMode2 = data.vfoChannelInfo.PowerMode2;
                    dat.vfoChannelInfo.DirectionOfFreqErr2 = data.vfoChannelInfo.DirectionOfFreqErr2;
                    dat.vfoChannelInfo.FrequencyStep2 = data.vfoChannelInfo.FrequencyStep2;
                    dat.vfoChannelInfo.Sq2 = data.vfoChannelInfo.Sq2;
                    dat.vfoChannelInfo.BandWide2 = data.vfoChannelInfo.BandWide2;
                    dat.vfoChannelInfo.Scramble2 = data.vfoChannelInfo.Scramble2;
                    dat.vfoChannelInfo.Compander2 = data.vfoChannelInfo.Compander2;
                    dat.vfoChannelInfo.MeasureFreq2 = data.vfoChannelInfo.MeasureFreq2;
                    dat.vfoChannelInfo.FrequencyHopping2 = data.vfoChannelInfo.FrequencyHopping2;
                    dat.vfoChannelInfo.Code2 = data.vfoChannelInfo.Code2;

                    // Group 3, same field order.
                    dat.vfoChannelInfo.ChName3 = data.vfoChannelInfo.ChName3;
                    dat.vfoChannelInfo.RxFreq3 = data.vfoChannelInfo.RxFreq3;
                    dat.vfoChannelInfo.TxFreq3 = data.vfoChannelInfo.TxFreq3;
                    dat.vfoChannelInfo.FreqErrFrequency3 = data.vfoChannelInfo.FreqErrFrequency3;
                    dat.vfoChannelInfo.RxCtsDcs3 = data.vfoChannelInfo.RxCtsDcs3;
                    dat.vfoChannelInfo.TxCtsDcs3 = data.vfoChannelInfo.TxCtsDcs3;
                    dat.vfoChannelInfo.TxDoubleToneStart3 = data.vfoChannelInfo.TxDoubleToneStart3;
                    dat.vfoChannelInfo.TxDoubleToneEnd3 = data.vfoChannelInfo.TxDoubleToneEnd3;
                    dat.vfoChannelInfo.PowerMode3 = data.vfoChannelInfo.PowerMode3;
                    dat.vfoChannelInfo.DirectionOfFreqErr3 = data.vfoChannelInfo.DirectionOfFreqErr3;
                    dat.vfoChannelInfo.FrequencyStep3 = data.vfoChannelInfo.FrequencyStep3;
                    dat.vfoChannelInfo.Sq3 = data.vfoChannelInfo.Sq3;
                    dat.vfoChannelInfo.BandWide3 = data.vfoChannelInfo.BandWide3;
                    dat.vfoChannelInfo.Scramble3 = data.vfoChannelInfo.Scramble3;
                    dat.vfoChannelInfo.Compander3 = data.vfoChannelInfo.Compander3;
                    dat.vfoChannelInfo.MeasureFreq3 = data.vfoChannelInfo.MeasureFreq3;
                    dat.vfoChannelInfo.FrequencyHopping3 = data.vfoChannelInfo.FrequencyHopping3;
                    dat.vfoChannelInfo.Code3 = data.vfoChannelInfo.Code3;

                    // Group 4, the last copy before the method returns fileFlg.
                    dat.vfoChannelInfo.ChName4 = data.vfoChannelInfo.ChName4;
                    dat.vfoChannelInfo.RxFreq4 = data.vfoChannelInfo.RxFreq4;
                    dat.vfoChannelInfo.TxFreq4 = data.vfoChannelInfo.TxFreq4;
                    dat.vfoChannelInfo.FreqErrFrequency4 = data.vfoChannelInfo.FreqErrFrequency4;
                    dat.vfoChannelInfo.RxCtsDcs4 = data.vfoChannelInfo.RxCtsDcs4;
                    dat.vfoChannelInfo.TxCtsDcs4 = data.vfoChannelInfo.TxCtsDcs4;
                    dat.vfoChannelInfo.TxDoubleToneStart4 = data.vfoChannelInfo.TxDoubleToneStart4;
                    dat.vfoChannelInfo.TxDoubleToneEnd4 = data.vfoChannelInfo.TxDoubleToneEnd4;
                    dat.vfoChannelInfo.PowerMode4 = data.vfoChannelInfo.PowerMode4;
                    dat.vfoChannelInfo.DirectionOfFreqErr4 = data.vfoChannelInfo.DirectionOfFreqErr4;
                    dat.vfoChannelInfo.FrequencyStep4 = data.vfoChannelInfo.FrequencyStep4;
                    dat.vfoChannelInfo.Sq4 = data.vfoChannelInfo.Sq4;
                    dat.vfoChannelInfo.BandWide4 = data.vfoChannelInfo.BandWide4;
                    dat.vfoChannelInfo.Scramble4 = data.vfoChannelInfo.Scramble4;
                    dat.vfoChannelInfo.Compander4 = data.vfoChannelInfo.Compander4;
                    dat.vfoChannelInfo.MeasureFreq4 = data.vfoChannelInfo.MeasureFreq4;
                    dat.vfoChannelInfo.FrequencyHopping4 = data.vfoChannelInfo.FrequencyHopping4;
                    dat.vfoChannelInfo.Code4 = data.vfoChannelInfo.Code4;
                }
                // A file with no PELDAREL element copies nothing and reports failure.
                return fileFlg;
            }
            catch (Exception)
            {
                // Any parse error (a bad number, a byte out of range, a missing attribute outside
                // the guarded ones, or too many channels) ends up here. dat and the FormMain
                // statics are left as they were.
                if (xRead != null)
                {
                    // Closes only a reader that was created; if Create threw, xRead is still null.
                    xRead.Close();
                }
                // Every failure reports false the same way, so the caller cannot tell a missing
                // file from a bad value.
                return false;
            }
        }
    }
}
