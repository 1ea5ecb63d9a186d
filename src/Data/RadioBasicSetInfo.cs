/*
 * Holds the radio's basic settings as byte codes. Each code has a backing field with a default
 * value and a property whose setter maps any out-of-range value to 0. The setter then raises
 * PropertyChanged with the property's name so that bound views refresh. No setter compares the new
 * value with the old one, so assigning the same value still raises a notification.
 */
using System;
using System.ComponentModel;

namespace CPS_NoneDisplay.Data
{
    public class RadioBasicSetInfo : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when at least one handler is attached; with no subscribers
        /// the null check makes the call do nothing instead of throwing.
        /// </summary>
        public void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        //背光时间
        byte backLightTime = 3;
        public byte BackLightTime
        {
            get { return backLightTime; }
            set
            {
                // Valid codes are 0 to 6. Anything larger becomes 0 rather than being clamped to
                // 6, so assigning 9 stores 0.
                if (value > 6)
                    value = 0;
                backLightTime = value;
                NotifyPropertyChanged("BackLightTime");
            }
        }

        //按键音
        byte keyTone = 1;
        public byte KeyTone
        {
            get { return keyTone; }
            set
            {
                // Only 0 and 1 are kept. Assigning 2 or more turns the setting to 0, which is the
                // opposite of its default of 1.
                if (value > 1)//开
                    value = 0;
                keyTone = value;
                NotifyPropertyChanged("KeyTone");
            }
        }

        //自动键锁
        byte autoKeyLock = 0;
        public byte AutoKeyLock
        {
            get { return autoKeyLock; }
            set
            {
                // Uses the same 0 to 6 range as BackLightTime, and overflow lands on 0, which is
                // also this field's default.
                if (value > 6)
                    value = 0;
                autoKeyLock = value;
                NotifyPropertyChanged("AutoKeyLock");
            }
        }

        //重置数据
        byte resetData = 0;
        public byte ResetData
        {
            get { return resetData; }
            set
            {
                // Accepts codes 0 to 2, so assigning 3 stores 0.
                if (value > 2)
                    value = 0;
                resetData = value;
                NotifyPropertyChanged("ResetData");
            }
        }

        //背景主题
        byte backgroundTheme = 1;
        public byte BackgroundTheme
        {
            get { return backgroundTheme; }
            set
            {
                // Values above 1 reset to 0 here and in the voice and language setters below, even
                // though each of them defaults to 1.
                if (value > 1)
                    value = 0;
                backgroundTheme = value;
                NotifyPropertyChanged("BackgroundTheme");
            }
        }

        //开机语音
        byte startUpVoice = 1;
        public byte StartUpVoice
        {
            get { return startUpVoice; }
            set
            {
                if (value > 1)//开
                    value = 0;
                startUpVoice = value;
                NotifyPropertyChanged("StartUpVoice");
            }
        }

        //菜单语音
        byte menuVoice = 1;
        public byte MenuVoice
        {
            get { return menuVoice; }
            set
            {
                if (value > 1)//开
                    value = 0;
                menuVoice = value;
                NotifyPropertyChanged("MenuVoice");
            }
        }

        //语言菜单
        byte languageMenu = 1;
        public byte LanguageMenu
        {
            get { return languageMenu; }
            set
            {
                if (value > 1)
                    value = 0;
                languageMenu = value;
                NotifyPropertyChanged("LanguageMenu");
            }
        }
    }
}
