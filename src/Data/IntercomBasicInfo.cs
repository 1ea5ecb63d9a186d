/*
 * Holds intercom audio settings as byte properties that raise PropertyChanged on every write.
 * Setters that have a limit replace any value above it with 0 rather than with the limit, so an
 * out-of-range write moves the setting to its 0 state. EarphoneVolume and SpkVolume have no limit.
 */
using System.ComponentModel;

namespace CPS_NoneDisplay.Data
{
    public class IntercomBasicInfo : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Skips raising when nothing is subscribed. The name passed in must match the property
        /// exactly for bound views to update.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        byte toneQuality = 0;
        /// <summary>
        /// 默认音质
        /// </summary>
        public byte ToneQuality
        {
            get { return toneQuality; }
            set 
            {
                // ToneQuality, VolumeAuto and NetworkSet each keep only 0 and 1; writing 2 stores
                // 0.
                if (value > 1)
                    value = 0;

                toneQuality = value;
                NotifyPropertyChanged("ToneQuality");
            }
        }

        byte volumeAuto = 0;
        /// <summary>
        /// 音频调谐
        /// </summary>
        public byte VolumeAuto
        {
            get { return volumeAuto; }
            set
            {
                if (value > 1)
                    value = 0;

                volumeAuto = value;
                NotifyPropertyChanged("VolumeAuto");
            }
        }

        /// <summary>
        /// Starts at 1. Writing 10 or more stores 0, which by the summary below switches the
        /// notification off rather than capping it at 9 seconds.
        /// </summary>
        byte singleCallTimeOut = 1;
        /// <summary>
        /// 单呼通知
        /// 0:关闭
        /// 1-9：单呼呼叫持续时间，单位:秒
        /// </summary>
        public byte SingleCallTimeOut
        {
            get { return singleCallTimeOut; }
            set
            {
                if (value > 9)
                    value = 0;

                singleCallTimeOut = value;
                NotifyPropertyChanged("SingleCallTimeOut");
            }
        }

        /// <summary>
        /// Starts at 3 within a 0..6 range; writing 7 or more stores 0.
        /// </summary>
        byte txVolume = 3;
        /// <summary>
        /// 发射声控音量
        /// </summary>
        public byte TxVolume
        {
            get { return txVolume; }
            set 
            {
                if (value > 6)
                    value = 0;

                txVolume = value;
                NotifyPropertyChanged("TxVolume");
            }
        }


        byte rxVolume = 1;
        /// <summary>
        /// 接收声控
        /// 0:关闭
        /// 1：低电平
        /// 2：高电平
        /// </summary>
        public byte RxVolume
        {
            get { return rxVolume; }
            set
            {
                // Out-of-range values fall to 0, the off state listed above, so writing 3 turns
                // the feature off.
                if (value > 2)
                    value = 0;

                rxVolume = value;
                NotifyPropertyChanged("RxVolume");
            }
        }

        byte networkSet = 0;
        /// <summary>
        /// 对讲网络
        /// </summary>
        public byte NetworkSet
        {
            get { return networkSet; }
            set
            {
                if (value > 1)
                    value = 0;

                networkSet = value;
                NotifyPropertyChanged("NetworkSet");
            }
        }

        byte switchPlatform = 0;
        /// <summary>
        /// 对讲切换
        /// 0：非立即
        /// 1：立即
        /// </summary>
        public byte SwitchPlatform
        {
            get { return switchPlatform; }
            set
            {
                // Only 0 and 1 are kept, so writing 2 stores 0, the non-immediate setting.
                if (value > 1)
                    value = 0;

                switchPlatform = value;
                NotifyPropertyChanged("SwitchPlatform");
            }
        }

        byte earphoneVolume = 0;
        /// <summary>
        /// 耳机音量
        /// </summary>
        public byte EarphoneVolume
        {
            get { return earphoneVolume; }
            set
            {               
                // Any byte from 0 to 255 is stored, because neither volume setter applies a bound.
                earphoneVolume = value;
                NotifyPropertyChanged("EarphoneVolume");
            }
        }

        byte spkVolume = 0;
        /// <summary>
        /// 喇叭音量
        /// </summary>
        public byte SpkVolume
        {
            get { return spkVolume; }
            set
            {
                spkVolume = value;
                NotifyPropertyChanged("SpkVolume");
            }
        }
    }
}
