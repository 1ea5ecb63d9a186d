/*
 * Holds the radio's function settings as byte codes with defaults, each exposed through a property
 * that raises PropertyChanged on every assignment. The setters handle out-of-range input in three
 * ways: some reset it to 0, some clamp it to the highest allowed code, and SB1Select, SB2Select,
 * BackLightLv and MainChSelect store any byte unchanged. The SaveBattery rule depends on the
 * static FormMain.Platform, which is read at the moment of assignment. FormMain.Platform must
 * therefore hold the intended value before SaveBattery is assigned.
 */
using System;
using System.ComponentModel;

namespace CPS_NoneDisplay.Data
{
    public class RadioFuncSetInfo : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The null check makes raising the event with no subscribers a no-op.
        /// </summary>
        public void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        byte nowPlatform = 0;
        public byte NowPlatform
        {
            get { return nowPlatform; }
            set
            {
                // Codes 0 to 2 are kept; anything above becomes 0, which is also the default.
                if (value > 2)//在网、旁站、离台
                    value = 0;
                nowPlatform = value;
                NotifyPropertyChanged("NowPlatform");
            }
        }

        //旁台机选择
        byte sideMachineSelection = 1;
        public byte SideMachineSelection
        {
            get { return sideMachineSelection; }
            set
            {
                // This setter clamps instead of resetting: any value above 1 becomes 1, so
                // assigning 5 stores 1.
                if (value > 1)
                    value = 1;
                sideMachineSelection = value;
                NotifyPropertyChanged("SideMachineSelection");
            }
        }

        //双守
        byte doubleGuard = 1;
        public byte DoubleGuard
        {
            get { return doubleGuard; }
            set
            {
                // Overflow clamps to 1, and 1 is also the default.
                if (value > 1)//开
                    value = 1;
                doubleGuard = value;
                NotifyPropertyChanged("DoubleGuard");
            }
        }

        //发射启动音
        byte txStartTone = 2;
        public byte TxStartTone
        {
            get { return txStartTone; }
            set
            {
                // Overflow clamps to 3, so assigning 200 stores 3. RxStartTone below maps the same
                // overflow to 0 instead.
                if (value > 3)
                    value = 3;
                txStartTone = value;
                NotifyPropertyChanged("TxStartTone");
            }
        }

        //接收启动音
        byte rxStartTone = 2;
        public byte RxStartTone
        {
            get { return rxStartTone; }
            set
            {
                // Uses the same 0 to 3 range as TxStartTone, but overflow maps to 0, so assigning
                // 4 stores 0.
                if (value > 3)
                    value = 0;
                rxStartTone = value;
                NotifyPropertyChanged("RxStartTone");
            }
        }

        //接收结束音
        byte rxEndTone = 0;
        public byte RxEndTone
        {
            get { return rxEndTone; }
            set
            {
                // Values above 1 clamp to 1, even though the default here is 0.
                if (value > 1)//开
                    value = 1;
                rxEndTone = value;
                NotifyPropertyChanged("RxEndTone");
            }
        }

        //来电铃声
        byte incomingTone = 1;
        public byte IncomingTone
        {
            get { return incomingTone; }
            set
            {
                if (value > 1)//开
                    value = 1;
                incomingTone = value;
                NotifyPropertyChanged("IncomingTone");
            }
        }

        //时区
        byte timeZone = 20;
        public byte TimeZone
        {
            get { return timeZone; }
            set
            {
                // Codes run from 0 to 20, and the default is already the highest code. Larger
                // values clamp to 20, so assigning 25 stores 20.
                if (value > 20)
                    value = 20;
                timeZone = value;
                NotifyPropertyChanged("TimeZone");
            }
        }

        //PTTTone
        byte pttTone = 1;
        public byte PttTone
        {
            get { return pttTone; }
            set
            {
                // Only 0 and 1 are kept; overflow resets to 0 here and in the on/off setters that
                // follow.
                if (value > 1)//开
                    value = 0;
                pttTone = value;
                NotifyPropertyChanged("PttTone");
            }
        }

        //对讲切换
        byte intercomSwitch = 1;
        public byte IntercomSwitch
        {
            get { return intercomSwitch; }
            set 
            {
                if (value > 1)//开
                    value = 0;
                intercomSwitch = value; 
                NotifyPropertyChanged("IntercomSwitch");
            }
        }

        //数模切换
        byte anaSwitch = 1;
        public byte AnaSwitch
        {
            get { return anaSwitch; }
            set
            {
                if (value > 1)//开
                    value = 0;
                anaSwitch = value;
                NotifyPropertyChanged("AnaSwitch");
            }
        }

        //接收优先
        byte rxPriority = 0;
        public byte RxPriority
        {
            get { return rxPriority; }
            set
            {
                if (value > 1)//开
                    value = 0;
                rxPriority = value;
                NotifyPropertyChanged("RxPriority");
            }
        }

        //短讯开关
        byte transfer = 0;
        public byte Transfer
        {
            get { return transfer; }
            set
            {
                if (value > 1)//开
                    value = 0;
                transfer = value;
                NotifyPropertyChanged("Transfer");
            }
        }

        //短讯轮询
        byte polling = 0;
        public byte Polling
        {
            get { return polling; }
            set
            {
                if (value > 1)//开
                    value = 0;
                polling = value;
                NotifyPropertyChanged("Polling");
            }
        }

        //GPS开关
        byte gpsSwitch = 0;
        public byte GpsSwitch
        {
            get { return gpsSwitch; }
            set
            {
                if (value > 1)//开
                    value = 0;
                gpsSwitch = value;
                NotifyPropertyChanged("GpsSwitch");
            }
        }

        //侧键1选择
        byte sB1Select = 0;
        public byte SB1Select
        {
            get { return sB1Select; }
            set
            {
                // There is no range check, so any byte from 0 to 255 is stored and announced as
                // given. The range is left to whoever assigns the value.
                sB1Select = value;
                NotifyPropertyChanged("SB1Select");
            }
        }

        //侧键2选择
        byte sB2Select = 0;
        public byte SB2Select
        {
            get { return sB2Select; }
            set
            {
                sB2Select = value;
                NotifyPropertyChanged("SB2Select");
            }
        }

        //省电模式
        byte saveBattery = 1;
        public byte SaveBattery
        {
            get { return saveBattery; }
            set
            {
                // The 0 to 2 limit applies only while FormMain.Platform is 0 or 1. For any other
                // platform value, every byte is stored as given, so assigning 7 keeps 7.
                if (FormMain.Platform == 0 || FormMain.Platform == 1)
                {
                    if (value > 2)
                        value = 0;
                }

                saveBattery = value;
                NotifyPropertyChanged("SaveBattery");
            }
        }

        //背光亮度
        byte backLightLv = 0;
        public byte BackLightLv
        {
            get { return backLightLv; }
            set
            {
                // Stored without a range check, like the side-key selections.
                backLightLv = value;
                NotifyPropertyChanged("BackLightLv");
            }
        }

        //主屏信道选择
        byte mainChSelect = 0;
        public byte MainChSelect
        {
            get { return mainChSelect; }
            set
            {
                // Also stored without a range check; any byte is kept.
                mainChSelect = value;
                NotifyPropertyChanged("MainChSelect");
            }
        }

        //SIM卡切换开关
        byte simSwitch = 0;
        public byte SimSwitch
        {
            get { return simSwitch; }
            set
            {
                // Only 0 and 1 are kept, and overflow resets to 0.
                if (value > 1)
                    value = 0;
                simSwitch = value;
                NotifyPropertyChanged("SimSwitch");
            }
        }

        //SIM卡切换方式
        byte simSwitchmode = 1;
        public byte SimSwitchmode
        {
            get { return simSwitchmode; }
            set
            {
                // Mode is 0 or 1. Overflow resets to 0, even though the default is 1.
                if (value > 1)
                    value = 0;
                simSwitchmode = value;
                NotifyPropertyChanged("SimSwitchmode");
            }
        }

    }
}
