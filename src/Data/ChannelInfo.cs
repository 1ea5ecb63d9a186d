/*
 * Holds the editable settings of one radio channel as a flat data object. Every setting appears
 * twice, as a plain field and a field with a "1" suffix, and the two are stored and validated
 * independently. Names, frequencies, tone codes, offset and code are kept as unchecked strings.
 * The numeric options are bytes whose setters replace any out-of-range value with 0. The flags are
 * plain booleans. There is no shared state and no required order of calls.
 */
namespace CPS_NoneDisplay.Data
{
	/// <summary>
	/// Nothing links a plain property to its "1" twin, so setting one never changes or checks the
	/// other.
	/// </summary>
	public class ChannelInfo
	{
		/// <summary>
		/// String setters store the value as given, with no trimming or format check, so null or
		/// malformed text passes straight through.
		/// </summary>
		public string ChName
		{
			get
			{
				return chName;
			}
			set
			{
				chName = value;
			}
		}

		public string ChName1
		{
			get
			{
				return chName1;
			}
			set
			{
				chName1 = value;
			}
		}

		public string RxFreq
		{
			get
			{
				return rxFreq;
			}
			set
			{
				rxFreq = value;
			}
		}

		public string RxFreq1
		{
			get
			{
				return rxFreq1;
			}
			set
			{
				rxFreq1 = value;
			}
		}

		public string TxFreq
		{
			get
			{
				return txFreq;
			}
			set
			{
				txFreq = value;
			}
		}

		public string TxFreq1
		{
			get
			{
				return txFreq1;
			}
			set
			{
				txFreq1 = value;
			}
		}

		public string RxCtsDcs
		{
			get
			{
				return rxCtsDcs;
			}
			set
			{
				rxCtsDcs = value;
			}
		}

		public string RxCtsDcs1
		{
			get
			{
				return rxCtsDcs1;
			}
			set
			{
				rxCtsDcs1 = value;
			}
		}

		public string TxCtsDcs
		{
			get
			{
				return txCtsDcs;
			}
			set
			{
				txCtsDcs = value;
			}
		}

		public string TxCtsDcs1
		{
			get
			{
				return txCtsDcs1;
			}
			set
			{
				txCtsDcs1 = value;
			}
		}

		/// <summary>
		/// Values above 1 are not rejected but silently stored as 0: assigning 2 stores 0, while 0
		/// or 1 are kept. Every byte setter below follows this pattern with its own upper bound.
		/// </summary>
		public byte TxDoubleToneStart
		{
			get
			{
				return txDoubleToneStart;
			}
			set
			{
				if (value > 1)
				{
					value = 0;
				}
				txDoubleToneStart = value;
			}
		}

		public byte TxDoubleToneStart1
		{
			get
			{
				return txDoubleToneStart1;
			}
			set
			{
				if (value > 1)
				{
					value = 0;
				}
				txDoubleToneStart1 = value;
			}
		}

		public byte TxDoubleToneEnd
		{
			get
			{
				return txDoubleToneEnd;
			}
			set
			{
				if (value > 1)
				{
					value = 0;
				}
				txDoubleToneEnd = value;
			}
		}

		public byte TxDoubleToneEnd1
		{
			get
			{
				return txDoubleToneEnd1;
			}
			set
			{
				if (value > 1)
				{
					value = 0;
				}
				txDoubleToneEnd1 = value;
			}
		}

		/// <summary>
		/// Out-of-range input falls to 0, not to the field's initial value of 1: assigning 5 stores
		/// 0.
		/// </summary>
		public byte PowerMode
		{
			get
			{
				return powerMode;
			}
			set
			{
				if (value > 1)
				{
					value = 0;
				}
				powerMode = value;
			}
		}

		public byte PowerMode1
		{
			get
			{
				return powerMode1;
			}
			set
			{
				if (value > 1)
				{
					value = 0;
				}
				powerMode1 = value;
			}
		}

		/// <summary>
		/// Accepts 0 to 2; assigning 3 stores 0.
		/// </summary>
		public byte DirectionOfFreqErr
		{
			get
			{
				return directionOfFreqErr;
			}
			set
			{
				if (value > 2)
				{
					value = 0;
				}
				directionOfFreqErr = value;
			}
		}

		public byte DirectionOfFreqErr1
		{
			get
			{
				return directionOfFreqErr1;
			}
			set
			{
				if (value > 2)
				{
					value = 0;
				}
				directionOfFreqErr1 = value;
			}
		}

		/// <summary>
		/// Accepts 0 to 6, starting at 1; assigning 7 stores 0 rather than the largest allowed
		/// step.
		/// </summary>
		public byte FrequencyStep
		{
			get
			{
				return frequencyStep;
			}
			set
			{
				if (value > 6)
				{
					value = 0;
				}
				frequencyStep = value;
			}
		}

		public byte FrequencyStep1
		{
			get
			{
				return frequencyStep1;
			}
			set
			{
				if (value > 6)
				{
					value = 0;
				}
				frequencyStep1 = value;
			}
		}

		/// <summary>
		/// Accepts 0 to 9, starting at 5. An overflow drops to zero instead of being capped at the
		/// maximum, so assigning 10 stores 0, not 9.
		/// </summary>
		public byte Sq
		{
			get
			{
				return sq;
			}
			set
			{
				if (value > 9)
				{
					value = 0;
				}
				sq = value;
			}
		}

		public byte Sq1
		{
			get
			{
				return sq1;
			}
			set
			{
				if (value > 9)
				{
					value = 0;
				}
				sq1 = value;
			}
		}

		/// <summary>
		/// Accepts 0 or 1, starting at 1; any larger value becomes 0.
		/// </summary>
		public byte BandWide
		{
			get
			{
				return bandWide;
			}
			set
			{
				if (value > 1)
				{
					value = 0;
				}
				bandWide = value;
			}
		}

		public byte BandWide1
		{
			get
			{
				return bandWide1;
			}
			set
			{
				if (value > 1)
				{
					value = 0;
				}
				bandWide1 = value;
			}
		}

		/// <summary>
		/// Kept as text and never parsed here, so a non-numeric string is stored unchanged.
		/// </summary>
		public string FreqErrFrequency
		{
			get
			{
				return freqErrFrequency;
			}
			set
			{
				freqErrFrequency = value;
			}
		}

		public string FreqErrFrequency1
		{
			get
			{
				return freqErrFrequency1;
			}
			set
			{
				freqErrFrequency1 = value;
			}
		}

		/// <summary>
		/// The boolean and code properties below carry no validation.
		/// </summary>
		public bool Scramble
		{
			get => scramble;
			set => scramble = value;
		}

		public bool Scramble1
		{
			get => scramble1;
			set => scramble1 = value;
		}

		public bool Compander
		{
			get => compander;
			set => compander = value;
		}

		public bool Compander1
		{
			get => compander1;
			set => compander1 = value;
		}

		public bool FrequencyHopping
		{
			get => frequencyHopping;
			set => frequencyHopping = value;
		}

		public bool FrequencyHopping1
		{
			get => frequencyHopping1;
			set => frequencyHopping1 = value;
		}

		public bool MeasureFreq
		{
			get => measureFreq;
			set => measureFreq = value;
		}

		public bool MeasureFreq1
		{
			get => measureFreq1;
			set => measureFreq1 = value;
		}

		public string Code
		{
			get => code;
			set => code = value;
		}

		public string Code1
		{
			get => code1;
			set => code1 = value;
		}

		/// <summary>
		/// Strings start as "" rather than null, so readers see an empty value until one is
		/// assigned.
		/// </summary>
		private string chName = "";

		private string chName1 = "";

		private string rxFreq = "";

		private string rxFreq1 = "";

		private string txFreq = "";

		private string txFreq1 = "";

		/// <summary>
		/// The offset starts as the text "0.0", not an empty string.
		/// </summary>
		private string freqErrFrequency = "0.0";

		private string freqErrFrequency1 = "0.0";

		/// <summary>
		/// The tone fields start with the same non-empty text value instead of "".
		/// </summary>
		private string rxCtsDcs = "关闭";

		private string rxCtsDcs1 = "关闭";

		private string txCtsDcs = "关闭";

		private string txCtsDcs1 = "关闭";

		private byte txDoubleToneStart = 0;

		private byte txDoubleToneStart1 = 0;

		private byte txDoubleToneEnd = 0;

		private byte txDoubleToneEnd1 = 0;

		/// <summary>
		/// The byte initial values all lie within their setters' ranges.
		/// </summary>
		private byte powerMode = 1;

		private byte powerMode1 = 1;

		private byte directionOfFreqErr = 0;

		private byte directionOfFreqErr1 = 0;

		private byte frequencyStep = 1;

		private byte frequencyStep1 = 1;

		private byte sq = 5;

		private byte sq1 = 5;

		private byte bandWide = 1;

		private byte bandWide1 = 1;

		/// <summary>
		/// All flags start as false.
		/// </summary>
		private bool scramble = false;

		private bool scramble1 = false;

		private bool compander = false;

		private bool compander1 = false;

		private bool frequencyHopping = false;

		private bool frequencyHopping1 = false;

		private bool measureFreq = false;

		private bool measureFreq1 = false;

		private string code = "";

		private string code1 = "";
	}
}
