namespace CPS_NoneDisplay.Data
{
    /// <summary>
    /// Everything the radio holds: the public-network, analog, machine and function settings, the
    /// VFO presets and the channel table. A new one holds FormMain.channelNum empty channels, the
    /// first of which carries FormMain's default frequency, so the start-up channel lists are
    /// never empty.
    /// </summary>
    public class DataApplication
    {
        public IntercomBasicInfo intercomBasicInfo = new IntercomBasicInfo();
        public AnaBasicInfo anaBasicInfo = new AnaBasicInfo();
        public RadioBasicSetInfo radioBasicSetInfo = new RadioBasicSetInfo();
        public RadioFuncSetInfo radioFuncSetInfo = new RadioFuncSetInfo();
        public VFOChannelInfo vfoChannelInfo = new VFOChannelInfo();
        public ChannelInfo[] channelInfo;

        public DataApplication()
        {
            channelInfo = new ChannelInfo[FormMain.channelNum];
            for (int i = 0; i < channelInfo.Length; i++)
            {
                channelInfo[i] = new ChannelInfo();
            }
            channelInfo[0].RxFreq = "400.475000";
            channelInfo[0].TxFreq = "400.475000";
        }
    }
}
