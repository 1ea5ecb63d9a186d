/*
 * Holds the settings for five channel slots, one unsuffixed and four numbered 1 to 4. Every
 * setting is repeated as a separate property for each slot, and each setter raises PropertyChanged
 * with its own name. Names, frequencies, sub-tone selections, offset frequencies and codes are
 * kept as strings and stored without parsing or checking, so any format rule must be applied by
 * the code that writes them. Byte settings with a limit replace any value above it with 0 instead
 * of clamping. Code that reads or writes a slot must use the matching suffix for every field,
 * because nothing here groups them.
 */
using System.ComponentModel;

namespace CPS_NoneDisplay.Data
{
    public class VFOChannelInfo:INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Skips raising when nothing is subscribed. The names are string literals, so if a
        /// property is copied to make another slot, its string must be changed too; otherwise the
        /// new property will announce the old property's name.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// All five names start empty and accept any string, including null. No length limit is
        /// enforced here.
        /// </summary>
        string chName = "";
        /// <summary>
        /// 信道名称
        /// </summary>
        public string ChName
        {
            get { return chName; }
            set
            {
                chName = value;
                NotifyPropertyChanged("ChName");
            }
        }

        /// <summary>
        /// ChName1 to ChName4 belong to the numbered slots and are independent of ChName. Copying
        /// one slot to another means copying each suffixed field individually.
        /// </summary>
        string chName1 = "";
        /// <summary>
        /// 信道名称1
        /// </summary>
        public string ChName1
        {
            get { return chName1; }
            set
            {
                chName1 = value;
                NotifyPropertyChanged("ChName1");
            }
        }

        string chName2 = "";
        /// <summary>
        /// 信道名称2
        /// </summary>
        public string ChName2
        {
            get { return chName2; }
            set
            {
                chName2 = value;
                NotifyPropertyChanged("ChName2");
            }
        }

        string chName3 = "";
        /// <summary>
        /// 信道名称3
        /// </summary>
        public string ChName3
        {
            get { return chName3; }
            set
            {
                chName3 = value;
                NotifyPropertyChanged("ChName3");
            }
        }

        string chName4 = "";
        /// <summary>
        /// 信道名称4
        /// </summary>
        public string ChName4
        {
            get { return chName4; }
            set
            {
                chName4 = value;
                NotifyPropertyChanged("ChName4");
            }
        }

        /// <summary>
        /// Default frequencies are text with six decimal places. Slots 0 to 2 start at 440.475000,
        /// slot 3 at 126.800000 and slot 4 at 96.400000, and each slot's transmit default equals
        /// its receive default.
        /// </summary>
        string rxFreq = "440.475000";
        /// <summary>
        /// 接收频率
        /// </summary>
        public string RxFreq
        {
            get { return rxFreq; }
            set
            {
                // Stored as given without parsing, so text such as "abc", or a value with fewer
                // decimals, is kept unchanged. The matching transmit frequency is not updated to
                // follow.
                rxFreq = value;
                NotifyPropertyChanged("RxFreq");
            }
        }

        string rxFreq1 = "440.475000";
        /// <summary>
        /// 接收频率1
        /// </summary>
        public string RxFreq1
        {
            get { return rxFreq1; }
            set
            {
                rxFreq1 = value;
                NotifyPropertyChanged("RxFreq1");
            }
        }

        string rxFreq2 = "440.475000";
        /// <summary>
        /// 接收频率2
        /// </summary>
        public string RxFreq2
        {
            get { return rxFreq2; }
            set
            {
                rxFreq2 = value;
                NotifyPropertyChanged("RxFreq2");
            }
        }

        /// <summary>
        /// Slot 3 starts at a different default from slots 0 to 2. Resetting a slot to its defaults
        /// must therefore use the value for that slot, not one shared constant.
        /// </summary>
        string rxFreq3 = "126.800000";
        /// <summary>
        /// 接收频率3
        /// </summary>
        public string RxFreq3
        {
            get { return rxFreq3; }
            set
            {
                rxFreq3 = value;
                NotifyPropertyChanged("RxFreq3");
            }
        }

        /// <summary>
        /// Slot 4 has a third default, which is also written with six decimals.
        /// </summary>
        string rxFreq4 = "96.400000";
        /// <summary>
        /// 接收频率4
        /// </summary>
        public string RxFreq4
        {
            get { return rxFreq4; }
            set
            {
                rxFreq4 = value;
                NotifyPropertyChanged("RxFreq4");
            }
        }

        /// <summary>
        /// Transmit frequencies are separate fields, so changing RxFreq leaves TxFreq at its own
        /// value. The defaults start equal, but nothing keeps them in step.
        /// </summary>
        string txFreq = "440.475000";
        /// <summary>
        /// 发射频率
        /// </summary>
        public string TxFreq
        {
            get { return txFreq; }
            set
            {
                txFreq = value;
                NotifyPropertyChanged("TxFreq");
            }
        }

        string txFreq1 = "440.475000";
        /// <summary>
        /// 发射频率1
        /// </summary>
        public string TxFreq1
        {
            get { return txFreq1; }
            set
            {
                txFreq1 = value;
                NotifyPropertyChanged("TxFreq1");
            }
        }

        string txFreq2 = "440.475000";
        /// <summary>
        /// 发射频率2
        /// </summary>
        public string TxFreq2
        {
            get { return txFreq2; }
            set
            {
                txFreq2 = value;
                NotifyPropertyChanged("TxFreq2");
            }
        }

        /// <summary>
        /// Like RxFreq3, slot 3's transmit frequency starts at 126.800000, not at the slot 0 to 2
        /// value.
        /// </summary>
        string txFreq3 = "126.800000";
        /// <summary>
        /// 发射频率3
        /// </summary>
        public string TxFreq3
        {
            get { return txFreq3; }
            set
            {
                txFreq3 = value;
                NotifyPropertyChanged("TxFreq3");
            }
        }

        string txFreq4 = "96.400000";
        /// <summary>
        /// 发射频率4
        /// </summary>
        public string TxFreq4
        {
            get { return txFreq4; }
            set
            {
                txFreq4 = value;
                NotifyPropertyChanged("TxFreq4");
            }
        }

        /// <summary>
        /// Every receive and transmit tone field starts as the text "关闭", and the same string is
        /// used in all ten. Code that compares against this default must use the exact characters.
        /// </summary>
        string rxCtsDcs = "关闭";
        /// <summary>
        /// 接收亚音
        /// </summary>
        public string RxCtsDcs
        {
            get { return rxCtsDcs; }
            set
            {
                rxCtsDcs = value;
                NotifyPropertyChanged("RxCtsDcs");
            }
        }

        /// <summary>
        /// Tone fields accept any string, so a value that is not in whatever list a view offers is
        /// still stored.
        /// </summary>
        string rxCtsDcs1 = "关闭";
        /// <summary>
        /// 接收亚音1
        /// </summary>
        public string RxCtsDcs1
        {
            get { return rxCtsDcs1; }
            set
            {
                rxCtsDcs1 = value;
                NotifyPropertyChanged("RxCtsDcs1");
            }
        }

        string rxCtsDcs2 = "关闭";
        /// <summary>
        /// 接收亚音2
        /// </summary>
        public string RxCtsDcs2
        {
            get { return rxCtsDcs2; }
            set
            {
                rxCtsDcs2 = value;
                NotifyPropertyChanged("RxCtsDcs2");
            }
        }

        string rxCtsDcs3 = "关闭";
        /// <summary>
        /// 接收亚音3
        /// </summary>
        public string RxCtsDcs3
        {
            get { return rxCtsDcs3; }
            set
            {
                rxCtsDcs3 = value;
                NotifyPropertyChanged("RxCtsDcs3");
            }
        }

        string rxCtsDcs4 = "关闭";
        /// <summary>
        /// 接收亚音4
        /// </summary>
        public string RxCtsDcs4
        {
            get { return rxCtsDcs4; }
            set
            {
                rxCtsDcs4 = value;
                NotifyPropertyChanged("RxCtsDcs4");
            }
        }

        /// <summary>
        /// Transmit tone is held apart from receive tone, so a slot can use a different tone in
        /// each direction.
        /// </summary>
        string txCtsDcs = "关闭";
        /// <summary>
        /// 发射亚音
        /// </summary>
        public string TxCtsDcs
        {
            get { return txCtsDcs; }
            set
            {
                txCtsDcs = value;
                NotifyPropertyChanged("TxCtsDcs");
            }
        }

        string txCtsDcs1 = "关闭";
        /// <summary>
        /// 发射亚音1
        /// </summary>
        public string TxCtsDcs1
        {
            get { return txCtsDcs1; }
            set
            {
                txCtsDcs1 = value;
                NotifyPropertyChanged("TxCtsDcs1");
            }
        }

        string txCtsDcs2 = "关闭";
        /// <summary>
        /// 发射亚音2
        /// </summary>
        public string TxCtsDcs2
        {
            get { return txCtsDcs2; }
            set
            {
                txCtsDcs2 = value;
                NotifyPropertyChanged("TxCtsDcs2");
            }
        }

        string txCtsDcs3 = "关闭";
        /// <summary>
        /// 发射亚音3
        /// </summary>
        public string TxCtsDcs3
        {
            get { return txCtsDcs3; }
            set
            {
                txCtsDcs3 = value;
                NotifyPropertyChanged("TxCtsDcs3");
            }
        }

        string txCtsDcs4 = "关闭";
        /// <summary>
        /// 发射亚音4
        /// </summary>
        public string TxCtsDcs4
        {
            get { return txCtsDcs4; }
            set
            {
                txCtsDcs4 = value;
                NotifyPropertyChanged("TxCtsDcs4");
            }
        }

        /// <summary>
        /// Start tone values accept any byte from 0 to 255. Unlike most byte settings in this class
        /// they have no upper bound, and all five start at 0.
        /// </summary>
        byte txDoubleToneStart = 0;
        /// <summary>
        /// 发射双音启始
        /// </summary>
        public byte TxDoubleToneStart
        {
            get { return txDoubleToneStart; }
            set
            {
                txDoubleToneStart = value;
                NotifyPropertyChanged("TxDoubleToneStart");
            }
        }

        byte txDoubleToneStart1 = 0;
        /// <summary>
        /// 发射双音启始1
        /// </summary>
        public byte TxDoubleToneStart1
        {
            get { return txDoubleToneStart1; }
            set
            {
                txDoubleToneStart1 = value;
                NotifyPropertyChanged("TxDoubleToneStart1");
            }
        }

        byte txDoubleToneStart2 = 0;
        /// <summary>
        /// 发射双音启始2
        /// </summary>
        public byte TxDoubleToneStart2
        {
            get { return txDoubleToneStart2; }
            set
            {
                txDoubleToneStart2 = value;
                NotifyPropertyChanged("TxDoubleToneStart2");
            }
        }

        byte txDoubleToneStart3 = 0;
        /// <summary>
        /// 发射双音启始3
        /// </summary>
        public byte TxDoubleToneStart3
        {
            get { return txDoubleToneStart3; }
            set
            {
                txDoubleToneStart3 = value;
                NotifyPropertyChanged("TxDoubleToneStart3");
            }
        }

        byte txDoubleToneStart4 = 0;
        /// <summary>
        /// 发射双音启始4
        /// </summary>
        public byte TxDoubleToneStart4
        {
            get { return txDoubleToneStart4; }
            set
            {
                txDoubleToneStart4 = value;
                NotifyPropertyChanged("TxDoubleToneStart4");
            }
        }

        /// <summary>
        /// End tone values follow the start fields: no bound and a default of 0. Nothing checks one
        /// against the other, so an end value below the start value is stored as given.
        /// </summary>
        byte txDoubleToneEnd = 0;
        /// <summary>
        /// 发射双音结束
        /// </summary>
        public byte TxDoubleToneEnd
        {
            get { return txDoubleToneEnd; }
            set
            {
                txDoubleToneEnd = value;
                NotifyPropertyChanged("TxDoubleToneEnd");
            }
        }

        byte txDoubleToneEnd1 = 0;
        /// <summary>
        /// 发射双音结束1
        /// </summary>
        public byte TxDoubleToneEnd1
        {
            get { return txDoubleToneEnd1; }
            set
            {
                txDoubleToneEnd1 = value;
                NotifyPropertyChanged("TxDoubleToneEnd1");
            }
        }

        byte txDoubleToneEnd2 = 0;
        /// <summary>
        /// 发射双音结束2
        /// </summary>
        public byte TxDoubleToneEnd2
        {
            get { return txDoubleToneEnd2; }
            set
            {
                txDoubleToneEnd2 = value;
                NotifyPropertyChanged("TxDoubleToneEnd2");
            }
        }

        byte txDoubleToneEnd3 = 0;
        /// <summary>
        /// 发射双音结束3
        /// </summary>
        public byte TxDoubleToneEnd3
        {
            get { return txDoubleToneEnd3; }
            set
            {
                txDoubleToneEnd3 = value;
                NotifyPropertyChanged("TxDoubleToneEnd3");
            }
        }

        byte txDoubleToneEnd4 = 0;
        /// <summary>
        /// 发射双音结束4
        /// </summary>
        public byte TxDoubleToneEnd4
        {
            get { return txDoubleToneEnd4; }
            set
            {
                txDoubleToneEnd4 = value;
                NotifyPropertyChanged("TxDoubleToneEnd4");
            }
        }

        /// <summary>
        /// Power mode starts at 1 in every slot. Only 0 and 1 are kept, so writing 2 stores 0 and
        /// moves the slot to the 0 setting.
        /// </summary>
        byte powerMode = 1;
        /// <summary>
        /// 功率模式
        /// </summary>
        public byte PowerMode
        {
            get { return powerMode; }
            set
            {
                if (value > 1)
                    value = 0;
                // The assignment and notification run after the check, so listeners see 0 after an
                // out-of-range write, not the value that was passed.
                powerMode = value;
                NotifyPropertyChanged("PowerMode");
            }
        }

        byte powerMode1 = 1;
        /// <summary>
        /// 功率模式1
        /// </summary>
        public byte PowerMode1
        {
            get { return powerMode1; }
            set
            {
                if (value > 1)
                    value = 0;
                powerMode1 = value;
                NotifyPropertyChanged("PowerMode1");
            }
        }

        byte powerMode2 = 1;
        /// <summary>
        /// 功率模式2
        /// </summary>
        public byte PowerMode2
        {
            get { return powerMode2; }
            set
            {
                if (value > 1)
                    value = 0;
                powerMode2 = value;
                NotifyPropertyChanged("PowerMode2");
            }
        }

        byte powerMode3 = 1;
        /// <summary>
        /// 功率模式3
        /// </summary>
        public byte PowerMode3
        {
            get { return powerMode3; }
            set
            {
                if (value > 1)
                    value = 0;
                powerMode3 = value;
                NotifyPropertyChanged("PowerMode3");
            }
        }

        byte powerMode4 = 1;
        /// <summary>
        /// 功率模式4
        /// </summary>
        public byte PowerMode4
        {
            get { return powerMode4; }
            set
            {
                // Applies the same 0..1 rule as the other four power-mode setters; writing 255
                // stores 0.
                if (value > 1)
                    value = 0;
                powerMode4 = value;
                NotifyPropertyChanged("PowerMode4");
            }
        }



        /// <summary>
        /// Direction starts at 0 and accepts the three values 0..2; writing 3 stores 0.
        /// </summary>
        byte directionOfFreqErr = 0;
        /// <summary>
        /// 频偏方向
        /// </summary>
        public byte DirectionOfFreqErr
        { 
            get { return directionOfFreqErr; }
            set
            {
                // The bound is written out separately in each of the five direction setters, so
                // changing the allowed range means editing all five.
                if (value > 2)
                    value = 0;

                directionOfFreqErr = value;
                NotifyPropertyChanged("DirectionOfFreqErr");
            }
        }
        byte directionOfFreqErr1 = 0;
        /// <summary>
        /// 频偏方向1
        /// </summary>
        public byte DirectionOfFreqErr1
        {
            get { return directionOfFreqErr1; }
            set
            {
                if (value > 2)
                    value = 0;

                directionOfFreqErr1 = value;
                NotifyPropertyChanged("DirectionOfFreqErr1");
            }
        }

        byte directionOfFreqErr2 = 0;
        /// <summary>
        /// 频偏方向2
        /// </summary>
        public byte DirectionOfFreqErr2
        {
            get { return directionOfFreqErr2; }
            set
            {
                if (value > 2)
                    value = 0;

                directionOfFreqErr2 = value;
                NotifyPropertyChanged("DirectionOfFreqErr2");
            }
        }

        byte directionOfFreqErr3 = 0;
        /// <summary>
        /// 频偏方向3
        /// </summary>
        public byte DirectionOfFreqErr3
        {
            get { return directionOfFreqErr3; }
            set
            {
                if (value > 2)
                    value = 0;

                directionOfFreqErr3 = value;
                NotifyPropertyChanged("DirectionOfFreqErr3");
            }
        }

        byte directionOfFreqErr4 = 0;
        /// <summary>
        /// 频偏方向4
        /// </summary>
        public byte DirectionOfFreqErr4
        {
            get { return directionOfFreqErr4; }
            set
            {
                // Applies the same 0..2 check as the other direction setters; writing 3 to slot 4
                // stores 0.
                if (value > 2)
                    value = 0;

                directionOfFreqErr4 = value;
                NotifyPropertyChanged("DirectionOfFreqErr4");
            }
        }


        /// <summary>
        /// The step index starts at 5 in each slot. Values 0..6 are kept, so writing 7 stores 0,
        /// the lowest index, rather than 6.
        /// </summary>
        byte frequencyStep = 5;
        /// <summary>
        /// 频率步进
        /// </summary>
        public byte FrequencyStep
        {
            get { return frequencyStep; }
            set
            {
                if (value > 6)
                    value = 0;

                frequencyStep = value;
                NotifyPropertyChanged("FrequencyStep");
            }
        }
        /// <summary>
        /// Each numbered slot keeps its own step. Changing FrequencyStep does not affect
        /// FrequencyStep1 to FrequencyStep4.
        /// </summary>
        byte frequencyStep1 = 5;
        /// <summary>
        /// 频率步进1
        /// </summary>
        public byte FrequencyStep1
        {
            get { return frequencyStep1; }
            set
            {
                if (value > 6)
                    value = 0;

                frequencyStep1 = value;
                NotifyPropertyChanged("FrequencyStep1");
            }
        }

        byte frequencyStep2 = 5;
        /// <summary>
        /// 频率步进2
        /// </summary>
        public byte FrequencyStep2
        {
            get { return frequencyStep2; }
            set
            {
                if (value > 6)
                    value = 0;

                frequencyStep2 = value;
                NotifyPropertyChanged("FrequencyStep2");
            }
        }

        byte frequencyStep3 = 5;
        /// <summary>
        /// 频率步进3
        /// </summary>
        public byte FrequencyStep3
        {
            get { return frequencyStep3; }
            set
            {
                if (value > 6)
                    value = 0;

                frequencyStep3 = value;
                NotifyPropertyChanged("FrequencyStep3");
            }
        }

        byte frequencyStep4 = 5;
        /// <summary>
        /// 频率步进4
        /// </summary>
        public byte FrequencyStep4
        {
            get { return frequencyStep4; }
            set
            {
                // Applies the same 0..6 bound as the other four step setters.
                if (value > 6)
                    value = 0;

                frequencyStep4 = value;
                NotifyPropertyChanged("FrequencyStep4");
            }
        }

        /// <summary>
        /// The squelch threshold starts at 5 in each slot and accepts 0..9, so writing 10 stores 0.
        /// </summary>
        byte sq = 5;
        /// <summary>
        /// 接收对讲静噪门限
        /// </summary>
        public byte Sq
        {
            get { return sq; }
            set
            {
                if (value > 9)
                    value = 0;

                sq = value;
                NotifyPropertyChanged("Sq");
            }
        }

        byte sq1 = 5;
        /// <summary>
        /// 接收对讲静噪门限1
        /// </summary>
        public byte Sq1
        {
            get { return sq1; }
            set
            {
                if (value > 9)
                    value = 0;

                sq1 = value;
                NotifyPropertyChanged("Sq1");
            }
        }

        byte sq2 = 5;
        /// <summary>
        /// 接收对讲静噪门限2
        /// </summary>
        public byte Sq2
        {
            get { return sq2; }
            set
            {
                if (value > 9)
                    value = 0;

                sq2 = value;
                NotifyPropertyChanged("Sq2");
            }
        }

        byte sq3 = 5;
        /// <summary>
        /// 接收对讲静噪门限3
        /// </summary>
        public byte Sq3
        {
            get { return sq3; }
            set
            {
                if (value > 9)
                    value = 0;

                sq3 = value;
                NotifyPropertyChanged("Sq3");
            }
        }

        byte sq4 = 5;
        /// <summary>
        /// 接收对讲静噪门限4
        /// </summary>
        public byte Sq4
        {
            get { return sq4; }
            set
            {
                // Applies the same 0..9 bound as the other four threshold setters; writing 12 to
                // slot 4 stores 0.
                if (value > 9)
                    value = 0;

                sq4 = value;
                NotifyPropertyChanged("Sq4");
            }
        }

        /// <summary>
        /// Starts at 1 in every slot. Only 0 and 1 are stored, and anything else becomes 0.
        /// </summary>
        byte bandWide = 1;
        /// <summary>
        /// 调制模式
        /// </summary>
        public byte BandWide
        {
            get { return bandWide; }
            set
            {
                if (value > 1)
                    value = 0;

                bandWide = value;
                NotifyPropertyChanged("BandWide");
            }
        }

        byte bandWide1 = 1;
        /// <summary>
        /// 调制模式1
        /// </summary>
        public byte BandWide1
        {
            get { return bandWide1; }
            set
            {
                if (value > 1)
                    value = 0;

                bandWide1 = value;
                NotifyPropertyChanged("BandWide1");
            }
        }

        byte bandWide2 = 1;
        /// <summary>
        /// 调制模式2
        /// </summary>
        public byte BandWide2
        {
            get { return bandWide2; }
            set
            {
                if (value > 1)
                    value = 0;

                bandWide2 = value;
                NotifyPropertyChanged("BandWide2");
            }
        }

        byte bandWide3 = 1;
        /// <summary>
        /// 调制模式3
        /// </summary>
        public byte BandWide3
        {
            get { return bandWide3; }
            set
            {
                if (value > 1)
                    value = 0;

                bandWide3 = value;
                NotifyPropertyChanged("BandWide3");
            }
        }

        byte bandWide4 = 1;
        /// <summary>
        /// 调制模式4
        /// </summary>
        public byte BandWide4
        {
            get { return bandWide4; }
            set
            {
                if (value > 1)
                    value = 0;

                bandWide4 = value;
                // The notification fires after the stored value is corrected, so a handler that
                // reads BandWide4 sees 0 after an out-of-range write.
                NotifyPropertyChanged("BandWide4");
            }
        }

        /// <summary>
        /// 频偏频率
        /// </summary>
        string freqErrFrequency = "0.000000";
        /// <summary>
        /// Offset frequency text starts at "0.000000" in every slot and is stored without parsing.
        /// Nothing checks it against the slot's direction value, so a non-zero offset can sit
        /// alongside direction 0.
        /// </summary>
        public string FreqErrFrequency
        {
            get { return freqErrFrequency; }
            set
            {
                freqErrFrequency = value;
                NotifyPropertyChanged("FreqErrFrequency");
            }
        }

        /// <summary>
        /// 频偏频率1
        /// </summary>
        string freqErrFrequency1 = "0.000000";
        public string FreqErrFrequency1
        {
            get { return freqErrFrequency1; }
            set
            {
                // Any string is kept, including an empty one or one without decimals.
                freqErrFrequency1 = value;
                NotifyPropertyChanged("FreqErrFrequency1");
            }
        }

        /// <summary>
        /// 频偏频率2
        /// </summary>
        string freqErrFrequency2 = "0.000000";
        public string FreqErrFrequency2
        {
            get { return freqErrFrequency2; }
            set
            {
                freqErrFrequency2 = value;
                NotifyPropertyChanged("FreqErrFrequency2");
            }
        }

        /// <summary>
        /// 频偏频率3
        /// </summary>
        string freqErrFrequency3 = "0.000000";
        public string FreqErrFrequency3
        {
            get { return freqErrFrequency3; }
            set
            {
                freqErrFrequency3 = value;
                NotifyPropertyChanged("FreqErrFrequency3");
            }
        }

        /// <summary>
        /// 频偏频率4
        /// </summary>
        string freqErrFrequency4 = "0.000000";
        public string FreqErrFrequency4
        {
            get { return freqErrFrequency4; }
            set
            {
                freqErrFrequency4 = value;
                NotifyPropertyChanged("FreqErrFrequency4");
            }
        }


        /// <summary>
        /// Boolean settings such as Scramble accept either value without checks, and all five slots
        /// start false.
        /// </summary>
        bool scramble = false;
        /// <summary>
        /// 门限扰码
        /// </summary>
        public bool Scramble
        {
            get { return scramble; }
            set
            {
                scramble = value;
                NotifyPropertyChanged("Scramble");
            }
        }

        /// <summary>
        /// Each slot's scramble flag is independent, so turning on Scramble1 leaves Scramble and
        /// the others unchanged.
        /// </summary>
        bool scramble1 = false;
        /// <summary>
        /// 门限扰码1
        /// </summary>
        public bool Scramble1
        {
            get { return scramble1; }
            set
            {
                scramble1 = value;
                NotifyPropertyChanged("Scramble1");
            }
        }

        bool scramble2 = false;
        /// <summary>
        /// 门限扰码2
        /// </summary>
        public bool Scramble2
        {
            get { return scramble2; }
            set
            {
                scramble2 = value;
                NotifyPropertyChanged("Scramble2");
            }
        }

        bool scramble3 = false;
        /// <summary>
        /// 门限扰码3
        /// </summary>
        public bool Scramble3
        {
            get { return scramble3; }
            set
            {
                scramble3 = value;
                NotifyPropertyChanged("Scramble3");
            }
        }

        bool scramble4 = false;
        /// <summary>
        /// 门限扰码4
        /// </summary>
        public bool Scramble4
        {
            get { return scramble4; }
            set
            {
                scramble4 = value;
                NotifyPropertyChanged("Scramble4");
            }
        }


        /// <summary>
        /// The Compander, FrequencyHopping and MeasureFreq flags are independent. Setting one does
        /// not clear another, even within the same slot.
        /// </summary>
        bool compander = false;
        /// <summary>
        /// 减噪调制模式
        /// </summary>
        public bool Compander
        {
            get { return compander; }
            set
            {
                compander = value;
                NotifyPropertyChanged("Compander");
            }
        }

        /// <summary>
        /// Compander1 and Compander2 follow the same per-slot pattern as the other compander flags
        /// and raise their own suffixed names.
        /// </summary>
        bool compander1 = false;
        /// <summary>
        /// 减噪调制模式
        /// </summary>
        public bool Compander1
        {
            get { return compander1; }
            set
            {
                compander1 = value;
                NotifyPropertyChanged("Compander1");
            }
        }

        bool compander2 = false;
        /// <summary>
        /// 减噪调制模式
        /// </summary>
        public bool Compander2
        {
            get { return compander2; }
            set
            {
                compander2 = value;
                NotifyPropertyChanged("Compander2");
            }
        }

        bool compander3 = false;
        /// <summary>
        /// 减噪调制模式3
        /// </summary>
        public bool Compander3
        {
            get { return compander3; }
            set
            {
                compander3 = value;
                NotifyPropertyChanged("Compander3");
            }
        }

        bool compander4 = false;
        /// <summary>
        /// 减噪调制模式4
        /// </summary>
        public bool Compander4
        {
            get { return compander4; }
            set
            {
                compander4 = value;
                NotifyPropertyChanged("Compander4");
            }
        }

        /// <summary>
        /// Every slot's hopping flag starts false and is stored as given.
        /// </summary>
        bool frequencyHopping = false;
        /// <summary>
        /// 扩频调制模式
        /// </summary>
        public bool FrequencyHopping
        {
            get { return frequencyHopping; }
            set
            {
                frequencyHopping = value;
                NotifyPropertyChanged("FrequencyHopping");
            }
        }

        bool frequencyHopping1 = false;
        /// <summary>
        /// 扩频调制模式1
        /// </summary>
        public bool FrequencyHopping1
        {
            get { return frequencyHopping1; }
            set
            {
                frequencyHopping1 = value;
                NotifyPropertyChanged("FrequencyHopping1");
            }
        }

        bool frequencyHopping2 = false;
        /// <summary>
        /// 扩频调制模式2
        /// </summary>
        public bool FrequencyHopping2
        {
            get { return frequencyHopping2; }
            set
            {
                frequencyHopping2 = value;
                NotifyPropertyChanged("FrequencyHopping2");
            }
        }

        bool frequencyHopping3 = false;
        /// <summary>
        /// 扩频调制模式3
        /// </summary>
        public bool FrequencyHopping3
        {
            get { return frequencyHopping3; }
            set
            {
                frequencyHopping3 = value;
                NotifyPropertyChanged("FrequencyHopping3");
            }
        }

        bool frequencyHopping4 = false;
        /// <summary>
        /// 扩频调制模式4
        /// </summary>
        public bool FrequencyHopping4
        {
            get { return frequencyHopping4; }
            set
            {
                frequencyHopping4 = value;
                NotifyPropertyChanged("FrequencyHopping4");
            }
        }

        /// <summary>
        /// The property keeps the spelling MeasureFreq, and the change name passed matches it.
        /// Renaming the property means updating that string as well.
        /// </summary>
        bool measureFreq = false;
        /// <summary>
        /// 测试信道
        /// </summary>
        public bool MeasureFreq
        {
            get { return measureFreq; }
            set
            {
                measureFreq = value;
                NotifyPropertyChanged("MeasureFreq");
            }
        }

        /// <summary>
        /// The four numbered measure flags start false and raise names that carry the same suffix
        /// as the property.
        /// </summary>
        bool measureFreq1 = false;
        /// <summary>
        /// 测试信道1
        /// </summary>
        public bool MeasureFreq1
        {
            get { return measureFreq1; }
            set
            {
                measureFreq1 = value;
                NotifyPropertyChanged("MeasureFreq1");
            }
        }

        bool measureFreq2 = false;
        /// <summary>
        /// 测试信道2
        /// </summary>
        public bool MeasureFreq2
        {
            get { return measureFreq2; }
            set
            {
                measureFreq2 = value;
                NotifyPropertyChanged("MeasureFreq2");
            }
        }

        bool measureFreq3 = false;
        /// <summary>
        /// 测试信道3
        /// </summary>
        public bool MeasureFreq3
        {
            get { return measureFreq3; }
            set
            {
                measureFreq3 = value;
                NotifyPropertyChanged("MeasureFreq3");
            }
        }

        bool measureFreq4 = false;
        /// <summary>
        /// 测试信道4
        /// </summary>
        public bool MeasureFreq4
        {
            get { return measureFreq4; }
            set
            {
                measureFreq4 = value;
                NotifyPropertyChanged("MeasureFreq4");
            }
        }

        /// <summary>
        /// Code strings start empty and are stored as given. No length, character-set or null check
        /// is applied here.
        /// </summary>
        string code="";
        /// <summary>
        /// 加密码
        /// </summary>
        public string Code
        {
            get { return code; }
            set
            {
                code = value;
                NotifyPropertyChanged("Code");
            }
        }

        /// <summary>
        /// Each numbered code belongs only to its slot, so a value written to Code1 is not copied
        /// to Code.
        /// </summary>
        string code1 = "";
        /// <summary>
        /// 加密码1
        /// </summary>
        public string Code1
        {
            get { return code1; }
            set
            {
                code1 = value;
                NotifyPropertyChanged("Code1");
            }
        }
        string code2 = "";
        /// <summary>
        /// 加密码2
        /// </summary>
        public string Code2
        {
            get { return code2; }
            set
            {
                code2 = value;
                NotifyPropertyChanged("Code2");
            }
        }

        string code3 = "";
        /// <summary>
        /// 加密码3
        /// </summary>
        public string Code3
        {
            get { return code3; }
            set
            {
                code3 = value;
                NotifyPropertyChanged("Code3");
            }
        }

        string code4 = "";
        /// <summary>
        /// 加密码4
        /// </summary>
        public string Code4
        {
            get { return code4; }
            set
            {
                // This is the last of the five code slots. A sixth slot would need its own field,
                // property and name string for every setting in this class, because there is no
                // indexed access.
                code4 =value;
                NotifyPropertyChanged("Code4");
            }
        }
    }
}
