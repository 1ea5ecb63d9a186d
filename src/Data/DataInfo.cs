/*
 * Holds four int values that raise PropertyChanged on each assignment for binding. Unlike the
 * other settings classes, its setters do no range checking, so negative and out-of-range ints are
 * stored as given.
 */
using System.ComponentModel;

namespace CPS_NoneDisplay.Data
{
    public class DataInfo : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Skips raising when no handler is attached. Each setter passes its own property name as a
        /// literal string.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


        int identifyNum = 0;
        /// <summary>
        /// 识别码
        /// </summary>
        public int IdentifyNum
        {
            get { return identifyNum; }
            set 
            { 
                identifyNum = value;
                NotifyPropertyChanged("IdentifyNum");
            }
        }

        int blockNum = 0;
        /// <summary>
        /// 分块数
        /// </summary>
        public int BlockNum
        {
            get { return blockNum; }
            set 
            {
                blockNum = value;
                NotifyPropertyChanged("BlockNum");
            }
        }

        /// <summary>
        /// Starts at 0 like the other three fields. Nothing in this class ties its value to
        /// BlockNum or IdentifyNum.
        /// </summary>
        int firstAddrOccSpace = 0;
        /// <summary>
        /// 起始地址
        /// </summary>
        public int FirstAddrOccSpace
        {
            get { return firstAddrOccSpace; }
            set
            {
                firstAddrOccSpace = value;
                NotifyPropertyChanged("FirstAddrOccSpace");
            }
        }

        int identifyNumVer = 0;
        /// <summary>
        /// 写码版本
        /// </summary>
        public int IdentifyNumVer
        {
            get { return identifyNumVer; }
            set
            {
                identifyNumVer = value;
                NotifyPropertyChanged("IdentifyNumVer");
            }
        }
    }
}
