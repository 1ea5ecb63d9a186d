/*
 * Holds one group of radio settings as byte and bool properties, each raising PropertyChanged on
 * every assignment so that bound views refresh when a value is written. Most byte setters check an
 * upper limit, but they replace anything above it with 0 rather than clamping to the limit, so
 * writing 5 to a 0..1 setting stores 0. ChannelMode takes its limit from
 * FormMain.ConfigInfo.FreqMode each time it is assigned, which ties this class to that shared
 * configuration. StartUpChNum and AirborneFreq accept any value of their type.
 */
using System.ComponentModel;

namespace CPS_NoneDisplay.Data
{
    public class AnaBasicInfo : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name, and the null check skips the call when
        /// nothing is subscribed. It fires on every set, even when the new value equals the old
        /// one. Each setter passes its name as a literal string, so that string must match the
        /// property name exactly or bound views will not refresh.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


        byte scan = 0;
        /// <summary>
        /// 扫描
        /// </summary>
        public byte Scan
        {
            get { return scan; }
            set 
            {
                // Only 0 and 1 are kept and any other byte becomes 0, so bad input silently resets
                // the setting instead of raising an error.
                if (value > 1)
                    value = 0;

                // The store and the notification run after the check, so listeners see the
                // corrected value and never the rejected one.
                scan = value;
                NotifyPropertyChanged("Scan");
            }
        }

        byte channelMode = 0;
        /// <summary>
        /// 通道工作模式
        /// </summary>
        public byte ChannelMode
        {
            get { return channelMode; }
            set
            {
                // With FreqMode true the range is 0..2, otherwise it is 0..1. For example, writing
                // 2 stores 2 in the first case and 0 in the second. The bound is applied only at
                // assignment, so a stored 2 stays 2 if FreqMode later turns false.
                if(FormMain.ConfigInfo.FreqMode)
                {
                    if (value > 2)
                        value = 0;
                }
                else
                {
                    if (value > 1)
                        value = 0;
                }

                channelMode = value;
                NotifyPropertyChanged("ChannelMode");
            }
        }

        byte singleToneFrequency = 0;
        /// <summary>
        /// 单音频频率
        /// </summary>
        public byte SingleToneFrequency
        {
            get { return singleToneFrequency; }
            set 
            {
                // Accepts the four values 0..3; writing 4 or more stores 0. DoubleToneGroup and
                // DoubleToneTime below use the same bound.
                if (value > 3)
                    value = 0;

                singleToneFrequency = value;
                NotifyPropertyChanged("SingleToneFrequency");
            }
        }

        byte doubleToneGroup = 0;
        /// <summary>
        /// 双音频组别
        /// </summary>
        public byte DoubleToneGroup
        {
            get { return doubleToneGroup; }
            set
            {
                if (value > 3)
                    value = 0;

                doubleToneGroup = value;
                NotifyPropertyChanged("DoubleToneGroup");
            }
        }

        byte doubleToneTime = 0;
        /// <summary>
        /// 双音频头音频持续时间
        /// </summary>
        public byte DoubleToneTime
        {
            get { return doubleToneTime; }
            set 
            {
                if (value > 3)
                    value = 0;

                doubleToneTime = value;
                NotifyPropertyChanged("DoubleToneTime");
            }
        }

        /// <summary>
        /// This is the only byte setting in the class that starts above 0. Its setter keeps 0..20,
        /// so writing 21 stores 0.
        /// </summary>
        byte txTimeOut = 2;
        /// <summary>
        /// 发射超时
        /// </summary>
        public byte TxTimeOut
        {
            get { return txTimeOut; }
            set
            {
                if (value > 20)
                    value = 0;

                txTimeOut = value;
                NotifyPropertyChanged("TxTimeOut");
            }
        }

        byte startUpChNum = 0;
        /// <summary>
        /// 开机通道号
        /// </summary>
        public byte StartUpChNum
        {
            get { return startUpChNum; }
            set 
            {
                // No range check is made here, so any byte from 0 to 255 is stored as given.
                startUpChNum = value;
                NotifyPropertyChanged("StartUpChNum");
            }
        }

        byte scrambleFreq = 0;
        /// <summary>
        /// 扰码频率
        /// </summary>
        public byte ScrambleFreq
        {
            get { return scrambleFreq; }
            set
            {
                // Keeps the eight values 0..7; writing 8 stores 0.
                if (value > 7)
                    value = 0;

                scrambleFreq = value;
                NotifyPropertyChanged("ScrambleFreq");
            }
        }
        byte selectFreq = 0;
        /// <summary>
        ///频点选择
        /// </summary>
        public byte SelectFreq
        {
            get { return selectFreq; }
            set
            {
                if (value > 1)
                    value = 0;

                selectFreq = value;
                NotifyPropertyChanged("SelectFreq");
            }
        }
        
        byte channelModeA = 0;
        /// <summary>
        /// 通道工作模式A
        /// </summary>
        public byte ChannelModeA
        {
            get { return channelModeA; }
            set
            {
                // ChannelModeA accepts 0..3, while ChannelModeB below accepts only 0..2. The same
                // input of 3 therefore survives here but becomes 0 there.
                if (value > 3)
                    value = 0;

                channelModeA = value;
                NotifyPropertyChanged("ChannelModeA");
            }
        }

        byte channelModeB = 0;
        /// <summary>
        /// 通道工作模式B
        /// </summary>
        public byte ChannelModeB
        {
            get { return channelModeB; }
            set
            {
                if (value > 2)
                    value = 0;

                channelModeB = value;
                NotifyPropertyChanged("ChannelModeB");
            }
        }

        byte startUpChNumA = 0;
        /// <summary>
        /// 开机信道组合A
        /// </summary>
        public byte StartUpChNumA
        {
            get { return startUpChNumA; }
            set
            {
                // Accepts 0..16 inclusive, which is seventeen values; writing 17 stores 0.
                // StartUpChNumB uses the same bound.
                if (value > 16)
                    value = 0;

                startUpChNumA = value;
                NotifyPropertyChanged("StartUpChNumA");
            }
        }

        byte startUpChNumB = 0;
        /// <summary>
        /// 开机信道组合B
        /// </summary>
        public byte StartUpChNumB
        {
            get { return startUpChNumB; }
            set
            {
                if (value > 16)
                    value = 0;

                startUpChNumB = value;
                NotifyPropertyChanged("StartUpChNumB");
            }
        }
        /// <summary>
        /// Defaults to true, and the setter accepts either value without a check.
        /// </summary>
        bool airborneFreq = true;
        /// <summary>
        /// 机载上位机频段选择
        /// </summary>
        public bool AirborneFreq
        {
            get { return airborneFreq; }
            set
            {
                airborneFreq = value;
                NotifyPropertyChanged("AirborneFreq");
            }
        }
    }
}
