/*
 * Runs programming sessions with a radio over a serial port. DoIt reads or writes the radio's
 * memory image, while DoIt3 and DoItUrl read or write account, password, APN and server settings
 * as AT-style text. Every protocol step is a polling loop on the shared state field that runs
 * while flagTransmitting is true, and an 800 ms timer clears that flag when a step stops
 * advancing. Binary frames start with 'S' 'Y' and end with an XOR checksum. Read blocks are copied
 * into bufDataApplication at their memory address and RecdataForAppdata decodes them into a
 * DataApplication; for writing, AppdataToRecdataBuf encodes one into the same buffer before
 * writeInfo sends slices of it.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Text;
using CPS_NoneDisplay.Data;
using System.Collections.Generic;
using System.Management;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

namespace CPS_NoneDisplay.Data
{
	/// <summary>
	/// Built for one direction at construction. Fields carry protocol state from one step method to
	/// the next, such as the block address, the receive buffer, the retry counters and the FormMain
	/// values earlier steps set, so the steps depend on the order in which DoIt, DoIt3 and DoItUrl
	/// call them.
	/// </summary>
	public class WriFreq
	{
		private MySerialPort sP;
		
		
		/// <summary>
		/// Creates the timeout timer that Timer_Elapsed handles. The constructor calls this and the
		/// timer is enabled here, so ticks start counting from construction, before any step loop
		/// begins.
		/// </summary>
		private void TimerInit()
		{
			timer = new System.Timers.Timer();
			// Each tick takes one from timesForRetry, and every step resets that count to 3, so a
			// step that makes no progress is stopped between 1.6 s and 2.4 s after its last reset,
			// depending on where the first tick falls.
			timer.Interval = 800;
			timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
			timer.AutoReset = true;
			timer.Enabled = true;
			
		}
		//vfoResult解析结果
		private DataApplication dataApplication = new DataApplication();
		//通讯过程中交互指令记数[0-15]返回串最后一个字节需要比发送多1
		private byte counts = 0;
		// 产品型号，800默认为true 800Pd
		public bool model_pd = true;
		private bool single_comport = false;
		public int progressV = 96;
		private bool headerReceived = false;
		// 控制频率相关字段
		private int packetPageLen = 0;
		private int times = 1;
		/// <summary>
		/// pkt_count and chkIdx are both set to 5 + packetPageLen for each reply: the checksum
		/// covers indices pktIdx (2) up to pkt_count - 1 and is compared with the byte at chkIdx,
		/// the last byte of the reply.
		/// </summary>
		private int pkt_count = 0;
		/// <summary>
		/// Number of payload bytes readInfo copies out of each read reply; it matches the 0x20 step
		/// by which readInfo advances eepAddr, so consecutive blocks sit end to end in the image.
		/// </summary>
		private int data_count = 32;
		/// <summary>
		/// Data bytes carried by each write_cmd frame and the step writeInfo adds to eepAddr; 0xF0
		/// is 240, the number of filler bytes after the six header bytes of write_cmd.
		/// </summary>
		private int write_count = 0xF0;
		/// <summary>
		/// Replies are checksummed from index 2, past the two sync bytes, the same start
		/// Composition_Package uses for outgoing frames.
		/// </summary>
		private int pktIdx = 2;
		private int chkIdx = 0;
		/// <summary>
		/// Index in bufForReceiveData where a reply's payload starts, right after the two sync
		/// bytes and the four header bytes.
		/// </summary>
		private int dataIdx = 6;
		private byte[] send_data_package = new byte[100];
		/// <summary>
		/// Image of the radio memory, indexed by memory address, so block data is copied to and
		/// from the same offset it has on the device. Its first 18752 bytes equal
		/// NEWCHANNELOFFSET (0x940) plus 256 channel records of 64 bytes; one 240-byte write frame
		/// more holds the last write frame or read block, which can start near the end of the
		/// records when nearly all of them are in use.
		/// </summary>
		private byte[] bufDataApplication = new byte[(1024 * 18) + 320 + 0xF0];
		/// <summary>
		/// Cursor into bufDataApplication for the next block. The value 0x40 doubles as a marker:
		/// while it is 0x40, readInfo sends read_cmd1 and writeInfo sends the 64-byte write_cmd1;
		/// after the first block it has moved on, so the general frames are used.
		/// </summary>
		private int bufDataIdx = 0x40;
		/// <summary>
		/// 在接收返回数据时去除电台配置数据无效段
		/// </summary>
		private const int DATABLOCKCOUNT = 64;	//全局参数大小
		private const int INTERCOMBASICCOUNT = 8;	//全局参数内容大小
		private const int ANABASICCOUNT = 8;	//模拟基本设置内容大小
		private const int RADIOBASICSETCOUNT = 8;	//电台基本设置内容大小
		private const int RADIOFUNCCOUNT = 16;	//主学习信道参数内容大小
		private const int SUBJECTCOUNT = 96;	//子电台参数大小
		private const int VFOCHANNELCOUNT = 64;		//监听/发射参数大小
		private const int CHANNELLISTCOUNT = 64;		//513~1024信道参数大小
		private const int CHANNECOUNT = 64;		//513~1024信道参数大小
		private const int NEWVFOCHANNELCOUNT = 64;	//新监听/发射参数大小
		private const int NEWCHANNELLISTCOUNT = 64;	//新513~1024信道参数大小
		private const int NEWCHANNECOUNT = 64;	//新513~1024信道参数大小

		/// <summary>
		/// These addresses are positions in the radio memory and, because bufDataApplication
		/// mirrors that memory, also indices into that buffer; RecdataForAppdata and
		/// AppdataToRecdataBuf use them as field positions.
		/// </summary>
		private const int DATABLOCKOFFSET = 0x000;	//全局参数地址
		private const int INTERCOMBASICOFFSET = 0x040;	//对讲基本设置地址
		private const int ANABASICOFFSET = 0x048;		//模拟基本设置地址
		private const int RADIOBASICSETOFFSET = 0x050;	//电台基本设置地址
		private const int RADIOFUNCOFFSET = 0x058;	//主学习信道参数地址
		private const int VFOCHANNELOFFSET = 0x0E0;	//监听信道参数地址
		private const int CHANNELLISTOFFSET = 0x120;	//513~1024信道开关参数地址
		private const int CHANNELOFFSET = 0x160;	//信道参数地址1
		/// <summary>
		/// The NEW layout is the one the transfer loops move through: four 64-byte VFO records from
		/// 0x800, a 32-byte channel enable bitmap at 0x900 and 64-byte channel records from 0x940.
		/// </summary>
		private const int NEWVFOCHANNELOFFSET = 0x800;	//新监听信道参数地址
		private const int NEWCHANNELLISTOFFSET = 0x900;	//新513~1024信道开关参数地址
		private const int NEWCHANNELOFFSET = 0x940;	//新信道参数地址1
		/// <summary>
		/// Holds one reply: 'S' and 'Y' at indices 0 and 1, four header bytes at 2 to 5 whose last
		/// is the reply length, then that many bytes from index 6, the last of which is the
		/// checksum. AT text replies are read into it from index 0.
		/// </summary>
		private byte[] bufForReceiveData = new byte[0x190];	//接收数据缓存区
		/// <summary>
		/// In read mode a new DataApplication that RecdataForAppdata fills for the caller to pick
		/// up; in write mode the caller's own object.
		/// </summary>
		public DataApplication bufForData = null;
		/// <summary>
		/// Source of the values AppdataToRecdataBuf encodes for writing.
		/// </summary>
		private DataApplication appData = null;
		private DataApplication dataApp = new DataApplication();

		/// <summary>
		/// Read request. Bytes 2 and 3 hold the block address, low byte first, and readInfo
		/// rewrites them after each block; the final 0xFF is a placeholder that Composition_Package
		/// overwrites with the checksum before every send, so the checksum follows the changing
		/// address.
		/// </summary>
		private byte[] read_cmd = { 0x53, 0x59, 0x40, 0x00, 0x72, 0x02, 0x20, 0xFF };				//数据读取指令
		/// <summary>
		/// Used only for the first block; its address bytes stay at 0x0040 and are never rewritten.
		/// </summary>
		private byte[] read_cmd1 = { 0x53, 0x59, 0x40, 0x00, 0x72, 0x02, 0x20, 0xFF };			//第二段数据读取指令
		/// <summary>
		/// end() and rst() send these two as they stand, without a Composition_Package pass, so
		/// every byte including the last is fixed.
		/// </summary>
		private byte[] finish_cmd = { 0x53, 0x59, 0x00, 0x00, 0x65, 0x03, 0x45, 0x4E, 0x44 };		//通讯结束指令
		private byte[] rst_cmd = { 0x53, 0x59, 0x00, 0x00, 0x65, 0x03, 0x52, 0x53, 0x54 };			//重启指令
		/// <summary>
		/// A fresh instance holds only the five header bytes; checkPwd and checkPlatformPwd append
		/// the length, a command byte, the password and a checksum placeholder.
		/// </summary>
		private List<byte> customerPwd_cmd = new List<byte> { 0x53, 0x59, 0x00, 0x00, 0x69 };	//客户密码校验

		/// <summary>
		/// The model and version queries differ only in byte 6; their last byte is filled in by
		/// Composition_Package before sending.
		/// </summary>
		private byte[] read_Model_cmd = { 0x53, 0x59, 0x00, 0x00, 0x69, 0x02, 0x02, 0x00 }; 	//设备型号
		private byte[] read_Version_cmd = { 0x53, 0x59, 0x00, 0x00, 0x69, 0x02, 0x01, 0x00 }; 	//版本号

		/// <summary>
		/// Text probe that writeCode, writeApn, writeUrl, readCode and readApn send first; each
		/// continues only when the reply's first four bytes read "XYOK".
		/// </summary>
		private byte[] searchCom_cmd = Encoding.ASCII.GetBytes("AT+XY=?\r\n");//搜索COM口

		//编辑账户关联码
		private byte[] writeOpen_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=1," + FormMain.writeCode.PadRight(19, '\0') + "\r\n");
		/// <summary>
		/// writeCode replaces this with a different fixed command before use.
		/// </summary>
		private byte[] writeClose_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=0,0000000000000000000\r\n");
		/// <summary>
		/// Query sent by readCode; its reply starts with a flag byte followed by the account code.
		/// </summary>
		private byte[] readCode_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=?\r\n");

		//编辑账户PWD
		private byte[] readPWD4_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=4\r\n");
		private byte[] readPWD3_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=3\r\n");

		//编辑账户URL
		private byte[] url_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=A\r\n");

		//编辑账户userName
		private byte[] userName_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=C\r\n");
		//编辑账户userPWD
		private byte[] userPwd_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=D\r\n");
		//编辑账户apnData
		private byte[] apnData_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=E\r\n");
		//编辑账户apnName
		private byte[] apnName_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=F\r\n");
		byte[] buf1 = new byte[8];

		/// <summary>
		/// Plain-text handshake sent by handshake() and ProtocolPortChangeBaudRate; the radio is
		/// accepted only when its first reply byte is 0x41.
		/// </summary>
		private byte[] handshake_cmd = Encoding.ASCII.GetBytes("PROGRAM\r\n"); 	//写频握手指令
		/// <summary>
		/// Write frame: six header bytes (sync, address low and high at 2 and 3, command, length
		/// 0xF1), 240 data bytes that writeInfo overwrites from bufDataApplication, and one
		/// checksum byte, 247 bytes in all. The length 0xF1 = 241 counts the data plus the checksum
		/// byte, the same convention replies use.
		/// </summary>
		private byte[] write_cmd = new byte[] {
			0x53, 0x59, 0x40, 0x00, 0x77, 0xF1,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF
		};
		/// <summary>
		/// First-block write frame: 64 data bytes plus checksum (length 0x41 = 65), 71 bytes in
		/// all. Its address bytes are fixed at 0x0040 and never rewritten, so it only ever covers
		/// 0x40 to 0x7F.
		/// </summary>
		private byte[] write_cmd1 = new byte[] {
			0x53, 0x59, 0x40, 0x00, 0x77, 0x41,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
			0xFF
		};

		private byte[] TableEndCommunication = new byte[4] { 0x45, 0x4E, 0x44, (byte)'#' };	//通讯异常退出

		// 等待超时定时器
		private System.Timers.Timer timer;
		/// <summary>
		/// Port list captured once in the constructor; SearchPorts walks it by index, so ports that
		/// appear later are not tried.
		/// </summary>
		private string[] Ports;
		// 是否开启串口检测标志
		private bool checkPortFlag;
		// 记录当前串口列表计数索引
		private int CurrentPortIdx = 0;
		// 从选中的端口及之前的串口进行遍历
		private int Traversal_num = 0;
		// 从首个端口开始遍历
		private bool Traversal_flg = false;
		/// <summary>
		/// Port shared by every step; rst() closes it.
		/// </summary>
		public MySerialPort sp = null;
		public WRIFREQ_DIR opDir = WRIFREQ_DIR.DIR_READ;
		/// <summary>
		/// Current step of whichever loop is running. Each loop sets its own starting value, and
		/// Timer_Elapsed reads it on the timer thread.
		/// </summary>
		public STATE state = STATE.STATE_HANDSHAKE1;
		/// <summary>
		/// Every step loop runs only while this is true. DoIt, DoIt3, DoItUrl, end and rst set it;
		/// Timer_Elapsed clears it when the retries run out, which is how a silent radio makes a
		/// step return false.
		/// </summary>
		public bool flagTransmitting = false;
		/// <summary>
		/// Set by Timer_Elapsed while it handles a tick; loops skip their switch while it is set,
		/// and the handshake, block and AT loops clear it in their else branch.
		/// </summary>
		public bool flagRetry = false;
		/// <summary>
		/// Ticks left before the timer stops the transfer; every state change in the step loops
		/// resets it to 3.
		/// </summary>
		private int timesForRetry = 3;	//重试次数
		/// <summary>
		/// Address of the next block, advanced by readInfo (0x20 per block) and writeInfo
		/// (write_count per block); its low and high bytes are copied into the request frame.
		/// </summary>
		public ushort eepAddr = 64;	//0x0040
		/// <summary>
		/// Write stop address, set by DoIt per WriteType; writeInfo returns after acknowledging a
		/// block whose address is at or past it.
		/// </summary>
		public ushort eepEndAddr = 0x380;
		public ushort eepAddr1 = 0x3E0;
		/// <summary>
		/// total1 is the block estimate DoIt computes for a write; total counts blocks acknowledged
		/// by readInfo or writeInfo, excluding the final one. Both are public for callers.
		/// </summary>
		public int total1 = 472;
		public int total2 = 472;
		public int total = 0;
		/// <summary>
		/// Field initializers run before this body, including the one that builds writeOpen_cmd
		/// from FormMain.writeCode with PadRight, so that value must not be null at construction.
		/// In read mode the caller's data is only kept as appData and results go to a new
		/// bufForData; in write mode both fields point to the caller's data.
		/// </summary>
		public WriFreq(MySerialPort sP, DataApplication data, WRIFREQ_DIR dir)
		{
			sp = sP;
			if (dir == WRIFREQ_DIR.DIR_READ)
			{
				appData = data;
				bufForData = new DataApplication();
				opDir = WRIFREQ_DIR.DIR_READ;
			}
			else
			{
				bufForData = data;
				appData = data;
				opDir = WRIFREQ_DIR.DIR_WRITE;
			}
			// Snapshot that DoIt, DoIt3 and DoItUrl search for FormMain.portName and that
			// SearchPorts walks.
			Ports = SerialPort.GetPortNames();
			TimerInit();
		}

		//写频处理委托
		public delegate void comState();
		//写频状态机执行事件
		public event comState comstate;

		//写频处理委托
		public delegate void RWState();
		//写频状态机执行事件
		public event RWState rwstate;
		/// <summary>
		/// 异或校验
		/// </summary>
		/// <param name="buf"></param>
		/// <param name="offset"></param>
		/// <param name="len"></param>
		/// <returns></returns>
		private byte xorChecksum(byte[] buf, int offset, int len)
		{
			// len is an end index, not a count: the XOR runs over indices offset to len - 1. With
			// offset 2 and len 8 it combines bytes 2 to 7.
			byte res = buf[offset];
			for (int i = offset + 1; i < len; i++)
			{
				res = (byte)(res ^ buf[i]);
			}
			return res;
		}
		/// <summary>
		/// A code as hex text left-padded with '0' to 26 digits, as 13 bytes: the form the
		/// decoder reads back with ToString("X2").
		/// </summary>
		private static byte[] codeToBytes(string code)
		{
			return Enumerable.Range(0, 13).Select(b => Convert.ToByte(code.PadLeft(26, '0').Substring(b * 2, 2), 16)).ToArray();
		}
		private static string ToHexString(byte[] bytes)	//c#字节数组转16进制string
		{
			string hexString = string.Empty;
			if (bytes != null)
			{
				StringBuilder strB = new StringBuilder();

				for (int i = 0; i < bytes.Length; i++)
				{
					strB.Append(bytes[i].ToString("X2"));
				}
				hexString = strB.ToString();
			}
			return hexString;
		}
		/// <summary>
		/// 执行写频操作
		/// </summary>
		/// <returns></returns>
		public RESULT_STATE DoIt()
		{
			// Records where the chosen port sits in the captured list (-1 if absent); SearchPorts
			// starts from there, and Traversal_num marks where its wrap-around pass stops.
			CurrentPortIdx = Array.IndexOf(Ports, FormMain.portName);
			Traversal_flg = false;
			Traversal_num = CurrentPortIdx;
			// Re-arms the step loops and the timer in case Timer_Elapsed stopped them during an
			// earlier session on the same instance.
			flagTransmitting = true;
			timer.Start();
			if (opDir == WRIFREQ_DIR.DIR_READ)
			{
				// Read order: handshake, model and version check, password, memory blocks, account
				// code, then the end command; the first step that fails decides the result.
				if (handshake())
				{
					if (checkModelInfo())
					{
						if (checkPwd())
						{
							if (readInfo())
							{
								if (readCode())
								{
									// The end command goes out before decoding, which works on
									// bufDataApplication alone and needs no more port traffic.
									end();
									// bufForData is filled only after every block has arrived; on
									// any earlier failure it is left as constructed.
									RecdataForAppdata();
									return RESULT_STATE.SUCCESS;
								}
								else
								{
									return RESULT_STATE.READCODEFAIL;
								}
							}
							else
							{
								return RESULT_STATE.FAIL;
							}
						}
						else
						{
							return RESULT_STATE.ILLEAGE_PWD;
						}
					}
					else
					{
						return RESULT_STATE.ILLEAGE_MODEL;
					}
				}
				else
				{
					return RESULT_STATE.ILLEAGE_HANDSHAKE;
				}
			}
			else
			{
				// Encodes appData into bufDataApplication once, before any frame is sent, so
				// writeInfo only copies slices of it.
				AppdataToRecdataBuf();	//将写入数据内容转换到发送缓冲
				switch (FormMain.WriteType)
				{
					// NET: start and stop are both 0x40, so writeInfo sends the single 64-byte
					// write_cmd1 frame covering 0x40 to 0x7F and returns after its
					// acknowledgement.
					case WRITETYPE.WRITETYPE_NET:
						{
							eepAddr = 0x40;
							eepEndAddr = 0x0040;
							bufDataIdx = 0x40;

						}
						// The address goes into write_cmd low byte first. For NET and ALL the
						// first frame is write_cmd1 with its fixed address, and writeInfo rewrites
						// these bytes before write_cmd is used.
						write_cmd[2] = (byte)eepAddr;
						write_cmd[3] = (byte)(eepAddr >> 8);
						break;
					// ANA: bufDataIdx starts at 0x48, not the 0x40 marker, so the first frame is a
					// full 240-byte write_cmd at 0x48 that covers 0x48 to 0x137.
					case WRITETYPE.WRITETYPE_ANA:
						{
							eepAddr = ANABASICOFFSET;//0x48
							// The stop address grows 64 bytes per enabled channel past 16: 16
							// channels give 0xCF8, 32 give 0x10F8.
							eepEndAddr = (ushort)(0xCF8 + (FormMain.g_EnableChannelNum - 16) * 64); // 更新数组修改地址
							// With 16 enabled channels: (0x900 + 16 * 64) / 240 = 3328 / 240 = 13
							// in integer division, plus 1 gives 14.
							total1 = 1 + ((NEWCHANNELLISTOFFSET + (FormMain.g_EnableChannelNum) * 64)) / write_count;	//VFO数据数量+VFO数据数据量*信道长度/每次传输数量+1
							bufDataIdx = ANABASICOFFSET; // 更新数组修改地址
						}
						write_cmd[2] = (byte)eepAddr;
						write_cmd[3] = (byte)(eepAddr >> 8);
						break;
					// ALL with 16 channels: one 64-byte frame at 0x40, then 240-byte frames at
					// 0x800, 0x8F0, 0x9E0, 0xAD0, 0xBC0, 0xCB0 and 0xDA0; after the
					// acknowledgement at 0xDA0 the address is past 0xCF8 and writeInfo returns.
					case WRITETYPE.WRITETYPE_ALL:
						{
							eepAddr = 0x40;
							eepEndAddr = (ushort)(0xCF8 + (FormMain.g_EnableChannelNum - 16) * 64); // 更新数组修改地址
							total1 = 1 + ((NEWCHANNELLISTOFFSET + (FormMain.g_EnableChannelNum) * 64)) / write_count;	//VFO数据数量+VFO数据数据量*信道长度/每次传输数量+1
							bufDataIdx = 0x40; // 更新数组修改地址
						}
						write_cmd[2] = (byte)eepAddr;
						write_cmd[3] = (byte)(eepAddr >> 8);
						break;
				}
				// Write order: handshake, model check (which refuses a radio whose model maps to a
				// different FormMain.Platform), password, blocks, then reset.
				if (handshake())
				{
					if (checkModelInfo())
					{
						if (checkPwd())
						{
							if (writeInfo())
							{
								// rst() also closes the port before the result is returned.
								rst();
								return RESULT_STATE.SUCCESS;
							}
							else
							{
								return RESULT_STATE.FAIL;
							}
						}
						else
						{
							return RESULT_STATE.ILLEAGE_PWD;
						}
					}
					else
					{
						return RESULT_STATE.ILLEAGE_MODEL;
					}
				}
				else
				{
					return RESULT_STATE.ILLEAGE_HANDSHAKE;
				}
			}
		}
		/// <summary>
		/// 执行写频操作
		/// </summary>
		/// <returns></returns>
		public RESULT_STATE DoIt3(int type)
		{
			// type 0 selects the APN settings, any other value the account code. Writing goes
			// through handshake, model and password first and resets the radio after success;
			// reading goes straight to the AT queries with no handshake, model or password step.
			CurrentPortIdx = Array.IndexOf(Ports, FormMain.portName);
			Traversal_flg = false;
			Traversal_num = CurrentPortIdx;
			flagTransmitting = true;
			timer.Start();
			try
			{
				if (opDir == WRIFREQ_DIR.DIR_WRITE)
				{
					if (handshake())
					{
						if (checkModelInfo())
						{
							if (checkPwd())
							{
								if (type == 0)
								{
									if (writeApn())
									{
										rst();
										return RESULT_STATE.WRITECODESUCCESS;
									}
								}
								else
								{
									if (writeCode())
									{
										rst();
										return RESULT_STATE.WRITECODESUCCESS;
									}
								}
								// Reached when the chosen write step returns false, including when
								// the timer stops it.
								return RESULT_STATE.WRITECODEFAIL;
							}
							else
							{
								return RESULT_STATE.ILLEAGE_PWD;
							}
						}
						else
						{
							return RESULT_STATE.ILLEAGE_MODEL;
						}
					}
					else
					{
						return RESULT_STATE.ILLEAGE_HANDSHAKE;
					}
				}
				else
				{
					if (type == 0)
					{
						if (readApn())
						{
							return RESULT_STATE.READCODESUCCESS;
						}
						return RESULT_STATE.READCODEFAIL;
					}
					else
					{
						if (readCode())
						{
							return RESULT_STATE.READCODESUCCESS;
						}
						return RESULT_STATE.READCODEFAIL;
					}
				}
			}
			catch (Exception)
			{
				// Any exception inside, such as the ArgumentOutOfRangeException readApn raises on
				// a reply without '\r', is reported as ILLEGAL_DATA instead of propagating.
				return RESULT_STATE.ILLEGAL_DATA;
			}
		}
		/// <summary>
		/// 执行写频操作
		/// </summary>
		/// <returns></returns>
		public RESULT_STATE DoItUrl()
		{
			// Same flow as DoIt3 with writeUrl as the write step; the read branch runs readCode,
			// which fills the account code and its password, not the URL.
			CurrentPortIdx = Array.IndexOf(Ports, FormMain.portName);
			Traversal_flg = false;
			Traversal_num = CurrentPortIdx;
			flagTransmitting = true;
			timer.Start();
			try
			{
				if (opDir == WRIFREQ_DIR.DIR_WRITE)
				{
					if (handshake())
					{
						if (checkModelInfo())
						{
							if (checkPwd())
							{
								if (writeUrl())
								{
									rst();
									return RESULT_STATE.WRITECODESUCCESS;
								}
								return RESULT_STATE.WRITECODEFAIL;
							}
							else
							{
								return RESULT_STATE.ILLEAGE_PWD;
							}
						}
						else
						{
							return RESULT_STATE.ILLEAGE_MODEL;
						}
					}
					else
					{
						return RESULT_STATE.ILLEAGE_HANDSHAKE;
					}
				}
				else
				{
					if (readCode())
					{
						return RESULT_STATE.READCODESUCCESS;
					}
					return RESULT_STATE.READCODEFAIL;
				}
			}
			catch (Exception)
			{
				return RESULT_STATE.ILLEGAL_DATA;
			}
		}
		/// <summary>
		/// 进入写频模式
		/// </summary>
		/// <returns></returns>
		public bool handshake()
		{
			// Sends the text handshake and polls every 500 ms for the first reply byte. Only 0x41
			// counts as acceptance; any other first byte fails at once, and if nothing arrives the
			// timer clears flagTransmitting and the loop returns false.
			state = STATE.STATE_READ1;
			
			while (flagTransmitting)
			{
				if (!flagRetry)
				{
					switch (state)
					{
						case STATE.STATE_READ1:
							headerReceived = false;
							times = 1;
							sp.Write(handshake_cmd, 0, handshake_cmd.Length);
							state = STATE.STATE_READ2;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_READ2:
							Thread.Sleep(500);
							if (sp.BytesToRead >= 1)
							{
								// Only one byte is consumed; anything after it stays in the port,
								// and the next step's frame search discards bytes until it finds
								// an 'S'.
								sp.Read(bufForReceiveData, 0, 1);
								if (bufForReceiveData[0] == 0x41)
								{
									return true;
								}
								else
								{
									return false;
								}
							}
							break;
					}
				}
				else
				{
					// Clears a retry flag the timer left set, as when its count ran out before
					// this session began, so the handshake starts.
					flagRetry = false;
				}
			}
			return false;
		}
		/// <summary>
		/// 检测客户密码
		/// </summary>
		/// <returns></returns>
		private bool checkPwd()
		{
			// Sends the customer password frame and, in write mode with FormMain.WriteNewPwdFlg
			// set, follows it with the new-password frame. Returns true on acceptance, false on
			// refusal or when the timer stops the loop.
			state = STATE.STATE_PWD1;
			while (flagTransmitting)
			{
				if (!flagRetry)
				{
					switch (state)
					{
						case STATE.STATE_PWD1:
							headerReceived = false;
							times = 1;
							// The length byte is the password length plus 2, counting the command
							// byte and the checksum: a 4-character password gives 6, and the frame
							// is 5 header bytes + length + command + 4 + placeholder = 12 bytes.
							this.customerPwd_cmd.Add((byte)(Encoding.ASCII.GetBytes(FormMain.Password).Length + 2));
							this.customerPwd_cmd.Add((byte)0x09);
							this.customerPwd_cmd.AddRange(Encoding.ASCII.GetBytes(FormMain.Password));
							this.customerPwd_cmd.Add(0x00);
							byte[] customerPwdByte = this.customerPwd_cmd.ToArray();
							// Overwrites the trailing 0x00 placeholder with the XOR of bytes 2
							// onward.
							Composition_Package(customerPwdByte);
							sp.Write(customerPwdByte, 0, customerPwdByte.Length);
							state = STATE.STATE_PWD2;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_PWD2:
							// Frame search: bytes are taken one at a time until an 'S'; an 'S'
							// followed by 'Y' makes the next four bytes the header, whose last
							// (index 5) is the reply length, and headerReceived records that the header is
							// in. Later passes then skip this part and wait until packetPageLen
							// bytes are buffered.
							if (sp.IsOpen && !headerReceived && (sp.BytesToRead > 0))
							{
								sp.Read(bufForReceiveData, 0, 1);
								if (bufForReceiveData[0] != (byte)'S')
								{
									break;
								}
								sp.Read(bufForReceiveData, 1, 1);
								if (bufForReceiveData[1] == (byte)'Y')
								{
									sp.Read(bufForReceiveData, 2, 4);
									this.packetPageLen = bufForReceiveData[5];
									headerReceived = true;
								}
							}
							else if (!sp.IsOpen || (sp.BytesToRead == 0) || !headerReceived)
							{
								break;
							}
							if (single_comport && (times == 1) && (sp.BytesToRead >= packetPageLen))
							{
								sp.Read(bufForReceiveData, 0, packetPageLen);
								times = 2;
								headerReceived = false;
							}
							else if ((!single_comport || (times == 2)) && (sp.BytesToRead >= packetPageLen))
							{
								// Payload and checksum land from index 6 onward.
								sp.Read(bufForReceiveData, 6, packetPageLen);
								this.pkt_count = 5 + this.packetPageLen;
								this.chkIdx = 5 + this.packetPageLen;

								// With packetPageLen 3, bytes 6, 7 and 8 are read and the XOR of
								// bytes 2 to 7 must equal byte 8. On a mismatch the loop stays in
								// this state and keeps polling until the timer ends it.
								if (xorChecksum(bufForReceiveData, this.pktIdx, this.pkt_count) == bufForReceiveData[this.chkIdx])
								{
									// The second payload byte carries the verdict: 0x41 accepts,
									// and any other value fails at once.
									if (bufForReceiveData[7] == 0x41)
									{
										if (opDir == WRIFREQ_DIR.DIR_READ)
										{
											return true;
										}
										else
										{
											// Only the write direction can go on to set a new
											// password.
											if (FormMain.WriteNewPwdFlg)
											{
												state = STATE.STATE_PWD3;
											}
											else
											{
												return true;
											}
										}
									}
									else
									{
										return false;
									}
								}
							}

							break;
						case STATE.STATE_PWD3:
							//选择操作写密码
							headerReceived = false;
							times = 1;
							// The frame is rebuilt from scratch with the same header bytes, a
							// different command byte and FormMain.NewPassword, following the same
							// length rule as the first frame.
							this.customerPwd_cmd.Clear();
							this.customerPwd_cmd.Add((byte)'S');
							this.customerPwd_cmd.Add((byte)'Y');
							this.customerPwd_cmd.Add((byte)0x00);
							this.customerPwd_cmd.Add((byte)0x00);
							this.customerPwd_cmd.Add((byte)0x69);
							//写入长度
							this.customerPwd_cmd.Add((byte)(Encoding.ASCII.GetBytes(FormMain.NewPassword).Length + 2));
							//写入客户密码指令
							this.customerPwd_cmd.Add((byte)0x88);
							//写入客户密码，及结束指令
							this.customerPwd_cmd.AddRange(Encoding.ASCII.GetBytes(FormMain.NewPassword));
							this.customerPwd_cmd.Add(0x00);
							byte[] customerPwdByte1 = this.customerPwd_cmd.ToArray();
							Composition_Package(customerPwdByte1);
							sp.Write(customerPwdByte1, 0, customerPwdByte1.Length);
							state = STATE.STATE_PWD4;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_PWD4:
							if (sp.IsOpen && !headerReceived && (sp.BytesToRead > 0))
							{
								sp.Read(bufForReceiveData, 0, 1);
								if (bufForReceiveData[0] != (byte)'S')
								{
									break;
								}
								sp.Read(bufForReceiveData, 1, 1);
								if (bufForReceiveData[1] == (byte)'Y')
								{
									sp.Read(bufForReceiveData, 2, 4);
									this.packetPageLen = bufForReceiveData[5];
									headerReceived = true;
								}
							}
							else if (!sp.IsOpen || (sp.BytesToRead == 0) || !headerReceived)
							{
								break;
							}
							if (single_comport && (times == 1) && (sp.BytesToRead >= packetPageLen))
							{
								sp.Read(bufForReceiveData, 0, packetPageLen);
								times = 2;
								headerReceived = false;
							}
							else if ((!single_comport || (times == 2)) && (sp.BytesToRead >= packetPageLen))
							{
								sp.Read(bufForReceiveData, 6, packetPageLen);
								this.pkt_count = 5 + this.packetPageLen;
								this.chkIdx = 5 + this.packetPageLen;

								if (xorChecksum(bufForReceiveData, this.pktIdx, this.pkt_count) == bufForReceiveData[this.chkIdx])
								{
									if (bufForReceiveData[7] == 0x41)
									{
										return true;
									}
									else
									{
										return false;
									}
								}
							}

							break;
					}
				}
			}
			return false;
		}
		public ProtocolResult checkPlatformPwd(string NewPWD, string PWD, bool WriteNewPwdFlg)
		{
			// Same two-frame exchange as checkPwd, but the passwords and the new-password switch
			// come from the arguments, the command bytes are 0x0D and 0x8C, and the outcome is a
			// ProtocolResult: PWDERROR when the first password is refused, FAIL when the second is
			// refused or the timer stops the loop. It does not set flagTransmitting itself.
			state = STATE.STATE_PWD1;
			while (flagTransmitting)
			{
				if (!flagRetry)
				{
					switch (state)
					{
						case STATE.STATE_PWD1:
							headerReceived = false;
							times = 1;
							this.customerPwd_cmd.Add((byte)(Encoding.ASCII.GetBytes(PWD).Length + 2));
							this.customerPwd_cmd.Add((byte)0x0D);
							this.customerPwd_cmd.AddRange(Encoding.ASCII.GetBytes(PWD));
							this.customerPwd_cmd.Add(0x00);
							byte[] customerPwdByte = this.customerPwd_cmd.ToArray();
							Composition_Package(customerPwdByte);
							sp.Write(customerPwdByte, 0, customerPwdByte.Length);
							state = STATE.STATE_PWD2;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_PWD2:
							if (sp.IsOpen && !headerReceived && (sp.BytesToRead > 0))
							{
								sp.Read(bufForReceiveData, 0, 1);
								if (bufForReceiveData[0] != (byte)'S')
								{
									break;
								}
								sp.Read(bufForReceiveData, 1, 1);
								if (bufForReceiveData[1] == (byte)'Y')
								{
									sp.Read(bufForReceiveData, 2, 4);
									this.packetPageLen = bufForReceiveData[5];
									headerReceived = true;
								}
							}
							else if (!sp.IsOpen || (sp.BytesToRead == 0) || !headerReceived)
							{
								break;
							}
							if (single_comport && times == 1 && (sp.BytesToRead >= packetPageLen))
							{
								sp.Read(bufForReceiveData, 0, packetPageLen);
								times = 2;
								headerReceived = false;
							}
							else if ((!single_comport || times == 2) && (sp.BytesToRead >= packetPageLen))
							{
								sp.Read(bufForReceiveData, 6, packetPageLen);
								this.pkt_count = 5 + this.packetPageLen;
								this.chkIdx = 5 + this.packetPageLen;

								if (xorChecksum(bufForReceiveData, this.pktIdx, this.pkt_count) == bufForReceiveData[this.chkIdx])
								{
									if (bufForReceiveData[7] == 0x41)
									{
										if (WriteNewPwdFlg)
										{
											state = STATE.STATE_PWD3;
										}
										else
										{
											return ProtocolResult.SUCCESS;
										}
									}
									else
									{
										return ProtocolResult.PWDERROR;
									}
								}
							}

							break;
						case STATE.STATE_PWD3:
							//选择操作写密码
							headerReceived = false;
							times = 1;
							this.customerPwd_cmd.Clear();
							this.customerPwd_cmd.Add((byte)'S');
							this.customerPwd_cmd.Add((byte)'Y');
							this.customerPwd_cmd.Add((byte)0x00);
							this.customerPwd_cmd.Add((byte)0x00);
							this.customerPwd_cmd.Add((byte)0x69);
							//写入长度
							this.customerPwd_cmd.Add((byte)(Encoding.ASCII.GetBytes(NewPWD).Length + 2));
							//写入客户密码指令
							this.customerPwd_cmd.Add((byte)0x8C);
							//写入客户密码，及结束指令
							this.customerPwd_cmd.AddRange(Encoding.ASCII.GetBytes(NewPWD));
							this.customerPwd_cmd.Add(0x00);
							byte[] customerPwdByte1 = this.customerPwd_cmd.ToArray();
							Composition_Package(customerPwdByte1);
							sp.Write(customerPwdByte1, 0, customerPwdByte1.Length);
							state = STATE.STATE_PWD4;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_PWD4:
							if (sp.IsOpen && !headerReceived && (sp.BytesToRead > 0))
							{
								sp.Read(bufForReceiveData, 0, 1);
								if (bufForReceiveData[0] != (byte)'S')
								{
									break;
								}
								sp.Read(bufForReceiveData, 1, 1);
								if (bufForReceiveData[1] == (byte)'Y')
								{
									sp.Read(bufForReceiveData, 2, 4);
									this.packetPageLen = bufForReceiveData[5];
									headerReceived = true;
								}
							}
							else if (!sp.IsOpen || (sp.BytesToRead == 0) || !headerReceived)
							{
								break;
							}
							if (single_comport && times == 1 && (sp.BytesToRead >= packetPageLen))
							{
								sp.Read(bufForReceiveData, 0, packetPageLen);
								times = 2;
								headerReceived = false;
							}
							else if ((!single_comport || times == 2) && (sp.BytesToRead >= packetPageLen))
							{
								sp.Read(bufForReceiveData, 6, packetPageLen);
								this.pkt_count = 5 + this.packetPageLen;
								this.chkIdx = 5 + this.packetPageLen;

								if (xorChecksum(bufForReceiveData, this.pktIdx, this.pkt_count) == bufForReceiveData[this.chkIdx])
								{
									if (bufForReceiveData[7] == 0x41)
									{
										return ProtocolResult.SUCCESS;
									}
									else
									{
										return ProtocolResult.FAIL;
									}
								}
							}
							break;
					}
				}
			}
			return ProtocolResult.FAIL;
		}
		/// <summary>
		/// 检测设备型号
		/// </summary>
		/// <returns></returns>
		public bool checkModelInfo()
		{
			// Two exchanges: the model query, whose text answer sets FormMain.Platform when
			// reading or must agree with it when writing, then the version query, whose text
			// answer goes to FormMain.Version.
			state = STATE.STATE_MODEL1;
			while (flagTransmitting)
			{
				if (!flagRetry)
				{
					switch (state)
					{
						case STATE.STATE_MODEL1:
							headerReceived = false;
							times = 1;
							Composition_Package(read_Model_cmd);
							sp.Write(read_Model_cmd, 0, read_Model_cmd.Length);
							state = STATE.STATE_MODEL2;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_MODEL2:
							if (sp.IsOpen && !headerReceived && (sp.BytesToRead > 0))
							{
								sp.Read(bufForReceiveData, 0, 1);
								if (bufForReceiveData[0] != (byte)'S')
								{
									break;
								}
								sp.Read(bufForReceiveData, 1, 1);
								if (bufForReceiveData[1] == (byte)'Y')
								{
									sp.Read(bufForReceiveData, 2, 4);
									this.packetPageLen = bufForReceiveData[5];
									headerReceived = true;
								}
							}
							else if (!sp.IsOpen || (sp.BytesToRead == 0) || !headerReceived)
							{
								break;
							}
							if (single_comport && times == 1 && (sp.BytesToRead >= packetPageLen))
							{
								sp.Read(bufForReceiveData, 0, packetPageLen);
								times = 2;
								headerReceived = false;
							}
							else if ((!single_comport || times == 2) && (sp.BytesToRead >= packetPageLen))
							{
								sp.Read(bufForReceiveData, 6, packetPageLen);
								this.pkt_count = 5 + this.packetPageLen;
								this.chkIdx = 5 + this.packetPageLen;

								if (xorChecksum(bufForReceiveData, this.pktIdx, this.pkt_count) == bufForReceiveData[this.chkIdx])
								{
									if (opDir == WRIFREQ_DIR.DIR_READ)
									{
										// The model text is the payload minus its last two bytes,
										// the checksum and the one before it. Read mode maps
										// "ZZD", "BND" and "SL" to Platform 1, 0 and 2; any other
										// text leaves Platform as it was and still moves on.
										if ("ZZD" == Encoding.UTF8.GetString(bufForReceiveData, 6, packetPageLen - 2))
										{
											FormMain.Platform = 1;
										}
										else if ("BND" == Encoding.UTF8.GetString(bufForReceiveData, 6, packetPageLen - 2))
										{
											FormMain.Platform = 0;
										}
										else if ("SL" == Encoding.UTF8.GetString(bufForReceiveData, 6, packetPageLen - 2))
										{
											FormMain.Platform = 2;
										}
									}
									else
									{
										// Write mode refuses a radio whose model maps to a
										// different Platform than the one loaded; an unrecognised
										// model string is not refused.
										if ("ZZD" == Encoding.UTF8.GetString(bufForReceiveData, 6, packetPageLen - 2))
										{
											if (FormMain.Platform != 1)
											{
												return false;
											}
										}
										else if ("BND" == Encoding.UTF8.GetString(bufForReceiveData, 6, packetPageLen - 2))
										{
											if (FormMain.Platform != 0)
											{
												return false;
											}
										}
										else if ("SL" == Encoding.UTF8.GetString(bufForReceiveData, 6, packetPageLen - 2))
										{
											if (FormMain.Platform != 2)
											{
												return false;
											}
										}
									}
									// Only a checksum-valid model reply that passed the test above
									// reaches the version query.
									state = STATE.STATE_MODEL3;
								}
							}
							break;
						case STATE.STATE_MODEL3:
							headerReceived = false;
							times = 1;
							Composition_Package(read_Version_cmd);
							sp.Write(read_Version_cmd, 0, read_Version_cmd.Length);
							state = STATE.STATE_MODEL4;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_MODEL4:
							if (sp.IsOpen && !headerReceived && (sp.BytesToRead > 0))
							{
								sp.Read(bufForReceiveData, 0, 1);
								if (bufForReceiveData[0] != (byte)'S')
								{
									break;
								}
								sp.Read(bufForReceiveData, 1, 1);
								if (bufForReceiveData[1] == (byte)'Y')
								{
									sp.Read(bufForReceiveData, 2, 4);
									this.packetPageLen = bufForReceiveData[5];
									headerReceived = true;
								}
							}
							else if (!sp.IsOpen || (sp.BytesToRead == 0) || !headerReceived)
							{
								break;
							}
							if (single_comport && times == 1 && (sp.BytesToRead >= packetPageLen))
							{
								sp.Read(bufForReceiveData, 0, packetPageLen);
								times = 2;
								headerReceived = false;
							}
							else if ((!single_comport || times == 2) && (sp.BytesToRead >= packetPageLen))
							{
								sp.Read(bufForReceiveData, 6, packetPageLen);
								this.pkt_count = 5 + this.packetPageLen;
								this.chkIdx = 5 + this.packetPageLen;

								if (xorChecksum(bufForReceiveData, this.pktIdx, this.pkt_count) == bufForReceiveData[this.chkIdx])
								{
									// The version text is the whole payload except the checksum
									// byte.
									FormMain.Version = Encoding.UTF8.GetString(bufForReceiveData, 6, packetPageLen - 1);
									return true;
								}
							}
							break;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// 结束写频操作
		/// </summary>
		/// <returns></returns>
		private bool end()
		{
			// Sends the fixed end command without reading any reply; a 10 ms pause before and a
			// 700 ms pause after are the only pacing, and it returns true after the second pause.
			flagTransmitting = true;
			state = STATE.STATE_END1;
			while (flagTransmitting)
			{
				if (!flagRetry)
				{
					switch (state)
					{
						case STATE.STATE_END1:
							Thread.Sleep(10);
							headerReceived = false;
							times = 1;
							sp.Write(finish_cmd, 0, finish_cmd.Length);
							state = STATE.STATE_END2;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_END2:
							Thread.Sleep(700);
							return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		///重启
		/// </summary>
		/// <returns></returns>
		private bool rst()
		{
			// Same as end() but with the reset command, and the port is closed right after
			// writing, so it has to be opened again before this or another instance can talk to
			// the radio.
			flagTransmitting = true;
			state = STATE.STATE_END1;
			while (flagTransmitting)
			{
				if (!flagRetry)
				{
					switch (state)
					{
						case STATE.STATE_END1:
							Thread.Sleep(10);
							headerReceived = false;
							times = 1;
							sp.Write(rst_cmd, 0, rst_cmd.Length);
							state = STATE.STATE_END2;
							timesForRetry = 3;
							flagRetry = false;
							// Closing here, before the 700 ms pause, means the caller always gets
							// the port back closed.
							sp.Close();
							break;
						case STATE.STATE_END2:
							Thread.Sleep(700);
							return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// 读取电台信息
		/// </summary>
		/// <returns></returns>
		private bool readInfo()
		{
			// Reads the memory image in 32-byte blocks: request, wait for the reply, copy its
			// payload into bufDataApplication at bufDataIdx, advance eepAddr, and repeat. Blocks
			// 0x40 and 0x60 come first, then the address jumps to 0x800 and climbs by 0x20 to the
			// stop address. Returns true after the last block, false if the timer ends the loop.
			state = STATE.STATE_READ3;
			while (flagTransmitting)
			{
				if (!flagRetry)
				{
					switch (state)
					{
						case STATE.STATE_READ3:
							headerReceived = false;
							times = 1;
							if (bufDataIdx == 0x40)
							{
								Composition_Package(read_cmd1);
								sp.Write(read_cmd1, 0, read_cmd1.Length);
							}
							else
							{
								Composition_Package(read_cmd);
								sp.Write(read_cmd, 0, read_cmd.Length);
							}
							state = STATE.STATE_READ4;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_READ4:
							// Gives the radio 40 ms per pass to answer before the port is polled.
							Thread.Sleep(40);
							if (sp.IsOpen && !headerReceived && (sp.BytesToRead > 0))
							{
								sp.Read(bufForReceiveData, 0, 1);
								if (bufForReceiveData[0] != (byte)'S')
								{
									break;
								}
								sp.Read(bufForReceiveData, 1, 1);
								if (bufForReceiveData[1] == (byte)'Y')
								{
									sp.Read(bufForReceiveData, 2, 4);
									this.packetPageLen = bufForReceiveData[5];
									headerReceived = true;
								}
							}
							else if (!sp.IsOpen || (sp.BytesToRead == 0) || !headerReceived)
							{
								break;
							}
							if (single_comport && times == 1 && (sp.BytesToRead >= packetPageLen))
							{
								sp.Read(bufForReceiveData, 0, packetPageLen);
								times = 2;
								headerReceived = false;
							}
							else if ((!single_comport || times == 2) && (sp.BytesToRead >= packetPageLen))
							{
								sp.Read(bufForReceiveData, 6, packetPageLen);
								this.pkt_count = 5 + this.packetPageLen;
								this.chkIdx = 5 + this.packetPageLen;

								if (xorChecksum(bufForReceiveData, this.pktIdx, this.pkt_count) == bufForReceiveData[this.chkIdx])
								{
									// Copies data_count (32) bytes from index 6 into the image;
									// bufDataIdx moves with them, so the image offset stays equal
									// to the block address.
									for (int i = 0; i < data_count; i++)
									{
										bufDataApplication[bufDataIdx++] = bufForReceiveData[i + dataIdx];
									}
									// Stop address: 0xE00 for 16 channels, 64 bytes further per
									// channel above 16. The block at the stop address is still
									// requested, since the test runs before adding 0x20. With 16
									// channels that is 2 blocks below 0x80 plus 49 from 0x800 to
									// 0xE00, 51 in all, and total rises by 50.
									if (eepAddr < (0xE00 + ((FormMain.channelNum - 16) * 64)))
									{
										eepAddr += 0x20;
										// After 0x40 and 0x60 the address reaches 0x80, and both
										// it and the buffer cursor jump to NEWVFOCHANNELOFFSET, so
										// 0x80 to 0x7FF is never requested.
										if (eepAddr >= 0x80 && eepAddr < NEWVFOCHANNELOFFSET)
										{
											eepAddr = NEWVFOCHANNELOFFSET;
											bufDataIdx = NEWVFOCHANNELOFFSET;
										}
										// Only read_cmd gets the new address; read_cmd1 is sent
										// once, for 0x40.
										read_cmd[2] = (byte)eepAddr;
										read_cmd[3] = (byte)(eepAddr >> 8);
										total++;
										state = STATE.STATE_READ3;
									}
									else
									{
										return true;
									}
									timesForRetry = 3;
									flagRetry = false;
								}
							}
							break;
					}
				}
				else
				{
					// Clears a retry flag the timer left set, so the loop resumes its current
					// state.
					flagRetry = false;
				}
			}
			return false;
		}
		/// <summary>
		/// 写电台信息
		/// </summary>
		/// <returns></returns>
		private bool writeInfo()
		{
			// Mirror of readInfo: each pass copies the next slice of bufDataApplication into a
			// frame, sends it, waits for a checksum-valid reply, then advances eepAddr by
			// write_count and the cursor by the slice length. Any checksum-valid reply counts as
			// an acknowledgement. Returns true after acknowledging the block at or past
			// eepEndAddr, false if the timer ends the loop.
			state = STATE.STATE_WRITE3;
			while (flagTransmitting)
			{
				if (!flagRetry)
				{
					switch (state)
					{
						case STATE.STATE_WRITE3:
							headerReceived = false;
							times = 1;
							// First frame for NET and ALL: 64 bytes from 0x40, after which the
							// cursor sits at 0x80.
							if (bufDataIdx == 0x40)
							{
								Array.Copy(bufDataApplication, bufDataIdx, write_cmd1, 6, 64);
								bufDataIdx += 64;
								Composition_Package(write_cmd1);
								sp.Write(write_cmd1, 0, write_cmd1.Length);
							}
							else
							{
								// 240 bytes from the cursor; for ANA the first such frame starts
								// at 0x48.
								Array.Copy(bufDataApplication, bufDataIdx, write_cmd, 6, write_count);
								bufDataIdx += write_count;
								Composition_Package(write_cmd);
								sp.Write(write_cmd, 0, write_cmd.Length);
							}
							state = STATE.STATE_WRITE4;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_WRITE4:
							Thread.Sleep(40);
							if (sp.IsOpen && !headerReceived && (sp.BytesToRead > 0))
							{
								sp.Read(bufForReceiveData, 0, 1);
								if (bufForReceiveData[0] != (byte)'S')
								{
									break;
								}
								sp.Read(bufForReceiveData, 1, 1);
								if (bufForReceiveData[1] == (byte)'Y')
								{
									sp.Read(bufForReceiveData, 2, 4);
									this.packetPageLen = bufForReceiveData[5];
									headerReceived = true;
								}
							}
							else if (!sp.IsOpen || (sp.BytesToRead == 0) || !headerReceived)
							{
								break;
							}
							if (single_comport && times == 1 && (sp.BytesToRead >= packetPageLen))
							{
								sp.Read(bufForReceiveData, 0, packetPageLen);
								times = 2;
								headerReceived = false;
							}
							else if ((!single_comport || times == 2) && (sp.BytesToRead >= packetPageLen))
							{
								sp.Read(bufForReceiveData, 6, packetPageLen);
								this.pkt_count = 5 + this.packetPageLen;
								this.chkIdx = 5 + this.packetPageLen;

								if (xorChecksum(bufForReceiveData, this.pktIdx, this.pkt_count) == bufForReceiveData[this.chkIdx])
								{
									if (eepAddr < eepEndAddr)
									{
										eepAddr += (ushort)write_count;
										if (FormMain.WriteType == WRITETYPE.WRITETYPE_ANA && eepAddr == RADIOBASICSETOFFSET)
										{
											eepAddr = NEWVFOCHANNELOFFSET;
											bufDataIdx = NEWVFOCHANNELOFFSET;
										}
										// Any address between 0x80 and 0x800 is moved to 0x800
										// together with the cursor, so after the first frame the
										// transfer continues at the new VFO block: 0x40 + 0xF0 =
										// 0x130 and 0x48 + 0xF0 = 0x138 both jump to 0x800.
										if (eepAddr >= 0x80 && eepAddr < NEWVFOCHANNELOFFSET)
										{
											eepAddr = NEWVFOCHANNELOFFSET;
											bufDataIdx = NEWVFOCHANNELOFFSET;
										}
										// Address for the next write_cmd, low byte first;
										// Composition_Package recomputes the checksum when the
										// frame is sent.
										write_cmd[2] = (byte)eepAddr;
										write_cmd[3] = (byte)(eepAddr >> 8);
										total++;
										state = STATE.STATE_WRITE3;
									}
									else
									{
										return true;
									}
									timesForRetry = 3;
									flagRetry = false;
								}
							}
							break;
					}
				}
				else
				{
					flagRetry = false;
				}
			}
			return false;
		}
		/// <summary>
		/// 写账户
		/// </summary>
		/// <returns></returns>
		private bool writeCode()
		{
			// Writes the account code as AT text. After the "XYOK" probe it sends either the code
			// with "=1," when FormMain.loginFlg is set, as readCode left it, or a fixed "=0,"
			// command when not. With a code written and Platform 0 or 1 it also sends
			// FormMain.writePWD with "=4,". A reply counts as success only when its first four
			// bytes read "XYOK".
			state = STATE.STATE_WRITECODE1;
			writeOpen_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=1," + FormMain.writeCode + "\r\n");
			writeClose_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=0,21345\r\n");
			while (flagTransmitting)
			{
				if (!flagRetry)
				{
					switch (state)
					{
						case STATE.STATE_WRITECODE1:
							headerReceived = false;
							times = 1;
							sp.Write(searchCom_cmd, 0, searchCom_cmd.Length);
							state = STATE.STATE_WRITECODE2;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_WRITECODE2:
							// Waits 500 ms per pass, then needs at least four bytes and reads
							// everything buffered at once.
							Thread.Sleep(500);
							if (sp.BytesToRead >= 4)
							{
								sp.Read(bufForReceiveData, 0, sp.BytesToRead);
								// Only the first four bytes are compared; anything after them is
								// ignored.
								if (Encoding.UTF8.GetString(bufForReceiveData, 0, 4) == "XYOK")
								{
									// loginFlg comes from the flag byte readCode decoded, which is
									// why a read of the account normally precedes this write.
									if (FormMain.loginFlg)
										state = STATE.STATE_WRITECODE3;
									else
										state = STATE.STATE_WRITECODE5;
								}
								else
								{
									return false;
								}
								timesForRetry = 3;
								flagRetry = false;
							}
							break;
						case STATE.STATE_WRITECODE3:
							headerReceived = false;
							times = 1;
							// Sends the code command built at entry, which carries
							// FormMain.writeCode without padding.
							sp.Write(writeOpen_cmd, 0, writeOpen_cmd.Length);
							state = STATE.STATE_WRITECODE4;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_WRITECODE4:
							if (sp.BytesToRead >= 4)
							{
								sp.Read(bufForReceiveData, 0, sp.BytesToRead);
								if (Encoding.UTF8.GetString(bufForReceiveData, 0, 4) == "XYOK")
								{
									if (FormMain.Platform == 1 || FormMain.Platform == 0)
									{
										state = STATE.STATE_WRITECODE11;
									}
									else
									{
										return true;
									}
								}
								else
								{
									return false;
								}
								timesForRetry = 3;
								flagRetry = false;
							}
							break;
						case STATE.STATE_WRITECODE5:
							headerReceived = false;
							times = 1;
							// Sent when loginFlg is clear; its reply ends the call either way.
							sp.Write(writeClose_cmd, 0, writeClose_cmd.Length);
							state = STATE.STATE_WRITECODE6;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_WRITECODE6:
							if (sp.BytesToRead >= 4)
							{
								sp.Read(bufForReceiveData, 0, sp.BytesToRead);
								if (Encoding.UTF8.GetString(bufForReceiveData, 0, 4) == "XYOK")
								{
									return true;
								}
								else
								{
									return false;
								}
							}
							break;
						case STATE.STATE_WRITECODE11:
							headerReceived = false;
							times = 1;
							// The password text comes from FormMain.writePWD, the value readCode
							// fills from the "=4" query.
							writeOpen_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=4," + FormMain.writePWD + "\r\n");
							sp.Write(writeOpen_cmd, 0, writeOpen_cmd.Length);
							state = STATE.STATE_WRITECODE12;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_WRITECODE12:
							if (sp.BytesToRead >= 4)
							{
								sp.Read(bufForReceiveData, 0, sp.BytesToRead);
								if (Encoding.UTF8.GetString(bufForReceiveData, 0, 4) == "XYOK")
								{
									return true;
								}
								else
								{
									return false;
								}
							}
							break;
					}
				}
				else
				{
					flagRetry = false;
				}
			}
			return false;
		}
		/// <summary>
		/// 写APN账户
		/// </summary>
		/// <returns></returns>
		private bool writeApn()
		{
			// Sends the APN settings as AT text after the "XYOK" probe, in the order user name,
			// user password, APN data, APN name. The name, password and APN name steps are skipped
			// when the FormMain value is null or empty; APN data is always sent. Any reply not
			// starting with "XYOK" fails the whole call; success is the reply to the last command
			// sent.
			state = STATE.STATE_WRITECODE1;
			// The set forms are built from FormMain once, at entry, and replace the query forms
			// these fields held, which a later readApn on the same instance would then send.
			url_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=A," + FormMain.url + "\r\n");
			userName_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=C," + FormMain.userName + "\r\n");
			userPwd_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=D," + FormMain.userPwd + "\r\n");
			apnName_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=F," + FormMain.apnName + "\r\n");
			apnData_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=E," + FormMain.apnData + "\r\n");
			while (flagTransmitting)
			{
				if (!flagRetry)
				{
					switch (state)
					{
						case STATE.STATE_WRITECODE1:
							headerReceived = false;
							times = 1;
							sp.Write(searchCom_cmd, 0, searchCom_cmd.Length);
							state = STATE.STATE_WRITECODE2;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_WRITECODE2:
							Thread.Sleep(500);
							if (sp.BytesToRead >= 4)
							{
								sp.Read(bufForReceiveData, 0, sp.BytesToRead);
								if (Encoding.UTF8.GetString(bufForReceiveData, 0, 4) == "XYOK")
								{
									state = STATE.STATE_WRITECODE3;
								}
								else
								{
									return false;
								}
								timesForRetry = 3;
								flagRetry = false;
							}
							break;
						case STATE.STATE_WRITECODE3:
							if (FormMain.userName == null || FormMain.userName == "")
							{
								state = STATE.STATE_WRITECODE5;
								timesForRetry = 3;
								flagRetry = false;
							}
							else
							{
								headerReceived = false;
								times = 1;
								sp.Write(userName_cmd, 0, userName_cmd.Length);
								state = STATE.STATE_WRITECODE4;
								timesForRetry = 3;
								flagRetry = false;
							}
							break;

						case STATE.STATE_WRITECODE4:
							if (sp.BytesToRead >= 4)
							{
								sp.Read(bufForReceiveData, 0, sp.BytesToRead);
								if (Encoding.UTF8.GetString(bufForReceiveData, 0, 4) == "XYOK")
								{
									state = STATE.STATE_WRITECODE5;
								}
								else
								{
									return false;
								}
								timesForRetry = 3;
								flagRetry = false;
							}
							break;
						case STATE.STATE_WRITECODE5:
							if (FormMain.userPwd == null || FormMain.userPwd == "")
							{
								state = STATE.STATE_WRITECODE7;
								timesForRetry = 3;
								flagRetry = false;
							}
							else
							{
								headerReceived = false;
								times = 1;
								sp.Write(userPwd_cmd, 0, userPwd_cmd.Length);
								state = STATE.STATE_WRITECODE6;
								timesForRetry = 3;
								flagRetry = false;
							}
							break;
						case STATE.STATE_WRITECODE6:
							if (sp.BytesToRead >= 4)
							{
								sp.Read(bufForReceiveData, 0, sp.BytesToRead);
								if (Encoding.UTF8.GetString(bufForReceiveData, 0, 4) == "XYOK")
								{
									state = STATE.STATE_WRITECODE7;
								}
								else
								{
									return false;
								}
								timesForRetry = 3;
								flagRetry = false;
							}
							break;
						case STATE.STATE_WRITECODE7:
							headerReceived = false;
							times = 1;
							sp.Write(apnData_cmd, 0, apnData_cmd.Length);
							state = STATE.STATE_WRITECODE8;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_WRITECODE8:
							if (sp.BytesToRead >= 4)
							{
								sp.Read(bufForReceiveData, 0, sp.BytesToRead);
								if (Encoding.UTF8.GetString(bufForReceiveData, 0, 4) == "XYOK")
								{
									state = STATE.STATE_WRITECODE9;
								}
								else
								{
									return false;
								}
								timesForRetry = 3;
								flagRetry = false;
							}
							break;
						case STATE.STATE_WRITECODE9:
							if (FormMain.apnName == null || FormMain.apnName == "")
							{
								return true;
							}
							else
							{
								headerReceived = false;
								times = 1;
								sp.Write(apnName_cmd, 0, apnName_cmd.Length);
								state = STATE.STATE_WRITECODE10;
								timesForRetry = 3;
								flagRetry = false;
							}
							break;
						case STATE.STATE_WRITECODE10:
							if (sp.BytesToRead >= 4)
							{
								sp.Read(bufForReceiveData, 0, sp.BytesToRead);
								if (Encoding.UTF8.GetString(bufForReceiveData, 0, 4) == "XYOK")
								{
									return true;
								}
								else
								{
									return false;
								}
							}
							break;
						case STATE.STATE_WRITECODE11:
							headerReceived = false;
							times = 1;
							sp.Write(url_cmd, 0, url_cmd.Length);
							state = STATE.STATE_WRITECODE12;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_WRITECODE12:
							if (sp.BytesToRead >= 4)
							{
								sp.Read(bufForReceiveData, 0, sp.BytesToRead);
								if (Encoding.UTF8.GetString(bufForReceiveData, 0, 4) == "XYOK")
								{
									return true;
								}
								else
								{
									return false;
								}
							}
							break;
					}
				}
				else
				{
					flagRetry = false;
				}
			}
			return false;
		}
		/// <summary>
		/// 写URL账户
		/// </summary>
		/// <returns></returns>
		private bool writeUrl()
		{
			// Probe, then the server address from FormMain.url with "=A,"; true when that reply
			// starts with "XYOK".
			state = STATE.STATE_WRITECODE1;
			url_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=A," + FormMain.url + "\r\n");
			userName_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=C," + FormMain.userName + "\r\n");
			userPwd_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=D," + FormMain.userPwd + "\r\n");
			apnData_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=E," + FormMain.apnData + "\r\n");
			apnName_cmd = Encoding.ASCII.GetBytes("AT+XYACCOUNT=F," + FormMain.apnName + "\r\n");
			while (flagTransmitting)
			{
				if (!flagRetry)
				{
					switch (state)
					{
						case STATE.STATE_WRITECODE1:
							headerReceived = false;
							times = 1;
							sp.Write(searchCom_cmd, 0, searchCom_cmd.Length);
							state = STATE.STATE_WRITECODE2;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_WRITECODE2:
							Thread.Sleep(500);
							if (sp.BytesToRead >= 4)
							{
								sp.Read(bufForReceiveData, 0, sp.BytesToRead);
								if (Encoding.UTF8.GetString(bufForReceiveData, 0, 4) == "XYOK")
								{
									state = STATE.STATE_WRITECODE3;
								}
								else
								{
									return false;
								}
								timesForRetry = 3;
								flagRetry = false;
							}
							break;
						case STATE.STATE_WRITECODE3:
							headerReceived = false;
							times = 1;
							sp.Write(url_cmd, 0, url_cmd.Length);
							state = STATE.STATE_WRITECODE4;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_WRITECODE4:
							if (sp.BytesToRead >= 4)
							{
								sp.Read(bufForReceiveData, 0, sp.BytesToRead);
								if (Encoding.UTF8.GetString(bufForReceiveData, 0, 4) == "XYOK")
								{
									return true;
								}
								else
								{
									return false;
								}
							}
							break;
					}
				}
				else
				{
					flagRetry = false;
				}
			}
			return false;
		}
		/// <summary>
		/// 读账户
		/// </summary>
		/// <returns></returns>
		private bool readCode()
		{
			// Reads the account code and its password after the "XYOK" probe. The first reply also
			// sets FormMain.loginFlg, which writeCode later uses to choose between writing a code
			// and clearing it.
			state = STATE.STATE_READCODE1;
			while (flagTransmitting)
			{
				if (!flagRetry)
				{
					switch (state)
					{
						case STATE.STATE_READCODE1:
							headerReceived = false;
							times = 1;
							sp.Write(searchCom_cmd, 0, searchCom_cmd.Length);
							state = STATE.STATE_READCODE2;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_READCODE2:
							Thread.Sleep(500);
							if (sp.BytesToRead >= 4)
							{
								sp.Read(bufForReceiveData, 0, sp.BytesToRead);
								if (Encoding.UTF8.GetString(bufForReceiveData, 0, 4) == "XYOK")
								{
									state = STATE.STATE_READCODE3;
								}
								else
								{
									return false;
								}
								timesForRetry = 3;
								flagRetry = false;
							}
							break;
						case STATE.STATE_READCODE3:
							headerReceived = false;
							times = 1;
							sp.Write(readCode_cmd, 0, readCode_cmd.Length);
							state = STATE.STATE_READCODE4;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_READCODE4:
							Thread.Sleep(100);
							// Checked once, 100 ms after sending: a reply of 19 bytes or fewer
							// fails the call without waiting longer.
							if (sp.BytesToRead > 19)
							{
								int mm = sp.BytesToRead;
								int i = 0;
								//必须先读出，否则回显数据影响写频成功返回
								sp.Read(bufForReceiveData, 0, sp.BytesToRead);
								//平台一和平台四发送回数据携带流量卡账户标志，根据此判断是否有卡
								if (FormMain.Platform == 0 || FormMain.Platform == 2)
								{
									// For Platform 0 and 2 a first byte of 0x30 clears loginFlg
									// and anything else sets it; other platforms always set it.
									if (bufForReceiveData[0] == 0x30)
									{
										FormMain.loginFlg = false;
									}
									else
									{
										FormMain.loginFlg = true;
									}
								}
								else
								{
									FormMain.loginFlg = true;
								}
								// The code is the run of printable ASCII (0x20 to 0x7E) starting
								// after the flag byte. Example: flag, 'A', 'B', 'C', 0x0D, 0x0A
								// gives "ABC".
								i = 1;
								for (; i < mm; i++)
								{
									if (bufForReceiveData[i] < 0x20 || bufForReceiveData[i] > 0x7E)
									{
										break;
									}
								}
								FormMain.writeCode = Encoding.UTF8.GetString(bufForReceiveData, 1, i - 1);
								state = STATE.STATE_READCODE5;
								timesForRetry = 3;
								flagRetry = false;
							}
							else
							{
								return false;
							}
							break;
						case STATE.STATE_READCODE5:
							headerReceived = false;
							times = 1;
							sp.Write(readPWD4_cmd, 0, readPWD4_cmd.Length);
							state = STATE.STATE_READCODE6;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_READCODE6:
							Thread.Sleep(100);
							if (sp.BytesToRead > 0)
							{
								int mm = sp.BytesToRead;
								int i = 0;
								sp.Read(bufForReceiveData, 0, sp.BytesToRead);
								// Takes everything before the first CR LF; with none, i ends at
								// the reply length and the whole reply becomes the password.
								for (i = 0; i < mm; i++)
								{
									if (bufForReceiveData[i] == 0x0d && bufForReceiveData[i + 1] == 0x0a)
									{
										break;
									}
								}
								FormMain.writePWD = Encoding.UTF8.GetString(bufForReceiveData, 0, i);
								return true;
							}
							else
							{
								return false;
							}
					}
				}
				else
				{
					flagRetry = false;
				}
			}
			return false;
		}
		/// <summary>
		/// 读APN账户
		/// </summary>
		/// <returns></returns>
		private bool readApn()
		{
			// Queries user name, user password, APN data, APN name and server address in turn
			// after the "XYOK" probe, storing each answer in FormMain. It sends whatever the
			// command fields hold: the query forms on a fresh instance, the set forms if writeApn
			// or writeUrl ran earlier on it.
			state = STATE.STATE_READCODE1;
			while (flagTransmitting)
			{
				if (!flagRetry)
				{
					switch (state)
					{
						case STATE.STATE_READCODE1:
							headerReceived = false;
							times = 1;
							sp.Write(searchCom_cmd, 0, searchCom_cmd.Length);
							state = STATE.STATE_READCODE2;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_READCODE2:
							Thread.Sleep(500);
							if (sp.BytesToRead >= 4)
							{
								sp.Read(bufForReceiveData, 0, sp.BytesToRead);
								if (Encoding.UTF8.GetString(bufForReceiveData, 0, 4) == "XYOK")
								{
									state = STATE.STATE_READCODE3;
								}
								else
								{
									return false;
								}
								timesForRetry = 3;
								flagRetry = false;
							}
							break;
						case STATE.STATE_READCODE3:
							headerReceived = false;
							times = 1;
							sp.Write(userName_cmd, 0, userName_cmd.Length);
							state = STATE.STATE_READCODE4;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_READCODE4:
							Thread.Sleep(100);
							// Checked once after 100 ms. At most 32 bytes are taken, and the value
							// is the text before the first '\r'. Five bytes or fewer fail the
							// call; a reply with no '\r' in those bytes makes Substring throw
							// ArgumentOutOfRangeException, which DoIt3 turns into ILLEGAL_DATA.
							if (sp.BytesToRead > 5)
							{
								int count;
								count = sp.BytesToRead;
								if (count > 32)
								{
									count = 32;
								}
								sp.Read(bufForReceiveData, 0, count);
								string s = Encoding.UTF8.GetString(bufForReceiveData, 0, count);
								s = s.Substring(0, count).Substring(0, s.IndexOf('\r'));
								FormMain.userName = s;
								state = STATE.STATE_READCODE5;
								timesForRetry = 3;
								flagRetry = false;
							}
							else
							{
								return false;
							}
							break;
						case STATE.STATE_READCODE5:
							headerReceived = false;
							times = 1;
							sp.Write(userPwd_cmd, 0, userPwd_cmd.Length);
							state = STATE.STATE_READCODE6;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_READCODE6:
							Thread.Sleep(100);
							if (sp.BytesToRead > 5)
							{
								int count;
								count = sp.BytesToRead;
								if (count > 32)
								{
									count = 32;
								}
								sp.Read(bufForReceiveData, 0, count);
								string s = Encoding.UTF8.GetString(bufForReceiveData, 0, count);
								s = s.Substring(0, count).Substring(0, s.IndexOf('\r'));
								FormMain.userPwd = s;
								state = STATE.STATE_READCODE7;
								timesForRetry = 3;
								flagRetry = false;
							}
							else
							{
								return false;
							}
							break;
						case STATE.STATE_READCODE7:
							headerReceived = false;
							times = 1;
							sp.Write(apnData_cmd, 0, apnData_cmd.Length);
							state = STATE.STATE_READCODE8;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_READCODE8:
							Thread.Sleep(100);
							if (sp.BytesToRead > 5)
							{
								int count;
								count = sp.BytesToRead;
								if (count > 32)
								{
									count = 32;
								}
								sp.Read(bufForReceiveData, 0, count);
								string s = Encoding.UTF8.GetString(bufForReceiveData, 0, count);
								s = s.Substring(0, count).Substring(0, s.IndexOf('\r'));
								FormMain.apnData = s;
								state = STATE.STATE_READCODE9;
								timesForRetry = 3;
								flagRetry = false;
							}
							else
							{
								return false;
							}
							break;
						case STATE.STATE_READCODE9:
							headerReceived = false;
							times = 1;
							sp.Write(apnName_cmd, 0, apnName_cmd.Length);
							state = STATE.STATE_READCODE10;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_READCODE10:
							Thread.Sleep(100);
							// The last two answers need only one byte to be accepted.
							if (sp.BytesToRead > 0)
							{
								int count;
								count = sp.BytesToRead;
								if (count > 32)
								{
									count = 32;
								}
								sp.Read(bufForReceiveData, 0, count);
								string s = Encoding.UTF8.GetString(bufForReceiveData, 0, count);
								s = s.Substring(0, count).Substring(0, s.IndexOf('\r'));
								FormMain.apnName = s;
								state = STATE.STATE_READCODE11;
								timesForRetry = 3;
								flagRetry = false;
							}
							else
							{
								return false;
							}
							break;
						case STATE.STATE_READCODE11:
							headerReceived = false;
							times = 1;
							sp.Write(url_cmd, 0, url_cmd.Length);
							state = STATE.STATE_READCODE12;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.STATE_READCODE12:
							Thread.Sleep(100);
							if (sp.BytesToRead > 0)
							{
								int count;
								count = sp.BytesToRead;
								if (count > 32)
								{
									count = 32;
								}
								sp.Read(bufForReceiveData, 0, count);
								string s = Encoding.UTF8.GetString(bufForReceiveData, 0, count);
								s = s.Substring(0, count).Substring(0, s.IndexOf('\r'));
								FormMain.url = s;
								return true;
							}
							else
							{
								return false;
							}
					}
				}
				else
				{
					flagRetry = false;
				}
			}
			return false;
		}
		/// <summary>
		/// 数据包处理函数
		/// </summary>
		/// <param name="data"></param>
		private void Composition_Package(byte[] data)
		{
			// Checksum for outgoing frames: the XOR of every byte from index 2 to the one before
			// last, stored in the last byte. The array is changed in place, so reused command
			// arrays get a fresh checksum each send. For read_cmd1 the XOR of 0x40, 0x00, 0x72,
			// 0x02 and 0x20 is 0x10.
			int len = data.Length;
			byte sum = 0;
			for (int i = 2; i < len - 1; i++)
			{
				sum ^= data[i];
			}
			data[len - 1] = sum;
		}
		/// <summary>
		/// 串口关闭处理
		/// </summary>
		private void CloseComPort()
		{
			// Closes the port only when it is open, so calling it twice is harmless.
			if (sp.IsOpen)
				sp.Close();
		}
		/// <summary>
		/// 写频前测试串口能否通讯
		/// </summary>
		/// <returns></returns>
		public bool ProtocolPortChangeBaudRate()
		{
			// Repeats handshake()'s exchange under its own state names. It runs only while
			// flagTransmitting is already true and does not set it.
			state = STATE.PROTOCOL_STATE1;
			while (flagTransmitting)
			{
				if (!flagRetry)
				{
					switch (state)
					{
						case STATE.PROTOCOL_STATE1:
							headerReceived = false;
							times = 1;
							sp.Write(handshake_cmd, 0, handshake_cmd.Length);
							state = STATE.PROTOCOL_STATE2;
							timesForRetry = 3;
							flagRetry = false;
							break;
						case STATE.PROTOCOL_STATE2:
							Thread.Sleep(500);
							if (sp.BytesToRead >= 1)
							{
								sp.Read(bufForReceiveData, 0, 1);
								if (bufForReceiveData[0] == 0x41)
								{
									return true;
								}
								else
								{
									return false;
								}
							}
							break;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// 修改串口的波特率
		/// </summary>
		/// <param name="BaudRate"></param>
		public void ComPortChangeBaudRate(int BaudRate)
		{
			// Sets the rate, then closes the port if open and opens it, so a closed port ends up
			// open too.
			sp.BaudRate = BaudRate;
			if (sp.IsOpen)
			{
				sp.Close();
			}
			sp.Open();
		}
		/// <summary>
		/// 串口数据通讯配置
		/// </summary>
		/// <param name="pName"></param>
		/// <returns></returns>
		private bool ConfigComPort(string pName)
		{
			// Opens the named port at 9600 baud, 8 data bits, no parity and one stop bit, with DTR
			// and RTS raised. If anything throws, SearchPorts puts the next candidate in
			// FormMain.portName and the method calls itself with it; the recursion ends at the
			// first port that opens or when SearchPorts returns false.
			try
			{
				sp.PortName = pName;
				sp.BaudRate = 9600;
				sp.DataBits = 8;
				sp.Parity = Parity.None;
				sp.StopBits = StopBits.One;
				sp.WriteBufferSize = 1024;
				sp.ReadBufferSize = 1024;
				sp.DtrEnable = true;
				sp.RtsEnable = true;
				sp.Open();
				return true;
			}
			catch
			{
				if (SearchPorts())
				{
					if (this.ConfigComPort(FormMain.portName))
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
		}
		/// <summary>
		/// 处理超时
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Runs on a timer thread every 800 ms and shares state, flagRetry, timesForRetry and
			// flagTransmitting with the step loop on the calling thread. While flagRetry is set it
			// does nothing.
			string[] strTempPort = SerialPort.GetPortNames();
			if (!flagRetry)
			{
				flagRetry = true;
				// Third tick since the last reset: the transfer stops and flagRetry stays set, so
				// loops end on their next check. Both branches below do the same. The timer stops
				// too, until DoIt, DoIt3 or DoItUrl starts a session again.
				if (--timesForRetry == 0)
				{
					if (state == STATE.STATE_HANDSHAKE2)
					{
						flagTransmitting = false;
					}
					else
					{
						flagTransmitting = false;
					}
					timer.Stop();

				}
				else
				{
					if (state == STATE.STATE_HANDSHAKE2)
					{
						state = STATE.STATE_HANDSHAKE1;
					}
					// Otherwise the tick only counts down, and flagRetry is released straight
					// away.
					flagRetry = false;
				}
			}
		}
		/// <summary>
		/// 检测可写频串口
		/// </summary>
		/// <returns></returns>
		private bool SearchPorts()
		{
			// 初始化标志或者遍历状态进行串口选择
			if (Traversal_flg == false)
			{
				// Picks the next port after CurrentPortIdx. The first pass runs to the end of the
				// list, wraps to index 0 and sets Traversal_flg; the second pass stops before
				// Traversal_num, the index the session began at. With four ports and a start at
				// index 2 it yields 3, 0, 1, then returns false. With an empty list, Ports[0]
				// throws IndexOutOfRangeException.
				if (++CurrentPortIdx < Ports.Length)
				{
					FormMain.portName = Ports[CurrentPortIdx];
				}
				else
				{
					CurrentPortIdx = 0;
					FormMain.portName = Ports[CurrentPortIdx];
					Traversal_flg = true;
				}
			}
			else
			{
				if (++CurrentPortIdx < Traversal_num)
				{
					FormMain.portName = Ports[CurrentPortIdx];
				}
				else
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// 将接收数据转换为appdata定义的结构数据
		/// </summary>
		private void RecdataForAppdata()
		{
			// Decodes bufDataApplication into bufForData: settings bytes from 0x40, the VFO record
			// at 0xE0, channel records at CHANNELOFFSET selected by the bitmap at 0x120, then the
			// four VFO records at 0x800 and the channel records at 0x940 selected by the bitmap at
			// 0x900. Ends by printing raw record bytes to the console.
			string code = "";
			List<byte> soundLogData = new List<byte>();
			byte[] tmp = new byte[64];

			// ToneQuality takes bit 0 of the byte at 0x40 and VolumeAuto its bit 1, the same
			// packing AppdataToRecdataBuf writes.
			bufForData.intercomBasicInfo.ToneQuality = (byte)(bufDataApplication[0x40] & 0x01);
			bufForData.intercomBasicInfo.VolumeAuto = (byte)((bufDataApplication[0x40] & 0x02) >> 1);
			bufForData.intercomBasicInfo.SingleCallTimeOut = bufDataApplication[0x41];
			bufForData.intercomBasicInfo.TxVolume = bufDataApplication[0x42];
			bufForData.intercomBasicInfo.RxVolume = bufDataApplication[0x43];
			bufForData.intercomBasicInfo.NetworkSet = bufDataApplication[68];
			bufForData.intercomBasicInfo.SwitchPlatform = bufDataApplication[69];
			bufForData.anaBasicInfo.SelectFreq = bufDataApplication[ANABASICOFFSET];
			if (FormMain.ConfigInfo.FreqMode)
			{
				bufForData.anaBasicInfo.ChannelMode = bufDataApplication[0x49];
			}
			else
			{
				bufForData.anaBasicInfo.ChannelMode = bufDataApplication[0x49];
			}
			bufForData.anaBasicInfo.ChannelModeA = bufDataApplication[0x49];
			bufForData.anaBasicInfo.ChannelModeB = bufDataApplication[0x4A];
			bufForData.anaBasicInfo.StartUpChNumB = bufDataApplication[0x4B];
			bufForData.anaBasicInfo.AirborneFreq = ((bufDataApplication[0x4C] & 0x01) != 0);
			bufForData.anaBasicInfo.TxTimeOut = bufDataApplication[0x4D];
			bufForData.anaBasicInfo.StartUpChNumA = bufDataApplication[0x4E];
			// Stored with an offset of 27: a byte of 30 reads as 3, the inverse of the + 27 in
			// AppdataToRecdataBuf.
			bufForData.anaBasicInfo.ScrambleFreq = (byte)(bufDataApplication[0x4F] - 27);
			bufForData.radioBasicSetInfo.BackLightTime = bufDataApplication[RADIOBASICSETOFFSET];	//0x050
			bufForData.radioBasicSetInfo.KeyTone = bufDataApplication[0x51];
			bufForData.radioBasicSetInfo.AutoKeyLock = bufDataApplication[0x52];
			bufForData.radioBasicSetInfo.ResetData = bufDataApplication[0x53];
			bufForData.radioBasicSetInfo.BackgroundTheme = bufDataApplication[0x54];
			bufForData.radioBasicSetInfo.StartUpVoice = bufDataApplication[0x55];
			bufForData.radioBasicSetInfo.MenuVoice = bufDataApplication[0x56];
			bufForData.radioBasicSetInfo.LanguageMenu = bufDataApplication[0x57];
			bufForData.radioFuncSetInfo.IntercomSwitch = bufDataApplication[RADIOFUNCOFFSET];	//0x058
			bufForData.radioFuncSetInfo.AnaSwitch = bufDataApplication[0x59];
			bufForData.radioFuncSetInfo.RxPriority = bufDataApplication[0x5A];
			bufForData.radioFuncSetInfo.Transfer = bufDataApplication[0x5B];
			bufForData.radioFuncSetInfo.Polling = bufDataApplication[0x5C];
			bufForData.radioFuncSetInfo.GpsSwitch = bufDataApplication[0x5D];
			// SUBJECTCOUNT is used as an index here: 96, the byte at 0x60.
			bufForData.radioFuncSetInfo.SaveBattery = bufDataApplication[SUBJECTCOUNT];
			bufForData.radioFuncSetInfo.SideMachineSelection = bufDataApplication[0x62];
			// Byte 0x63 holds SimSwitch in bit 0 and SimSwitchmode in bit 1.
			bufForData.radioFuncSetInfo.SimSwitch = (byte)(bufDataApplication[0x63] & 0x01);
			bufForData.radioFuncSetInfo.SimSwitchmode = (byte)((bufDataApplication[0x63] & 0x02) >> 1);
			// Byte 0x66 holds IncomingTone in bit 7, TxStartTone in bits 4 and 5, and RxStartTone
			// in bits 0 and 1.
			bufForData.radioFuncSetInfo.IncomingTone = (byte)((bufDataApplication[0x66] & 0x80) >> 7);
			bufForData.radioFuncSetInfo.TxStartTone = (byte)((bufDataApplication[0x66] & 0x30) >> 4);
			bufForData.radioFuncSetInfo.RxStartTone = (byte)(bufDataApplication[0x66] & 0x03);
			bufForData.radioFuncSetInfo.NowPlatform = bufDataApplication[0x67];
			bufForData.radioFuncSetInfo.PttTone = (byte)(bufDataApplication[0x68] & 0x01);//new
			bufForData.radioFuncSetInfo.DoubleGuard = (byte)(bufDataApplication[0x68] & 0x01);
			bufForData.radioFuncSetInfo.TimeZone = bufDataApplication[0x69];
			//--监听信道A
			bufForData.vfoChannelInfo.ChName = Bytes2String(bufDataApplication, VFOCHANNELOFFSET, RADIOFUNCCOUNT);//0x0E0
			bufForData.vfoChannelInfo.RxFreq = calculateFreq(bufDataApplication, 0xF0);
			bufForData.vfoChannelInfo.TxFreq = calculateFreq(bufDataApplication, 0xF4);
			// calculateShiftFreq decodes the two bytes at 0xF8 and divides the value by 100.
			bufForData.vfoChannelInfo.FreqErrFrequency = calculateShiftFreq(bufDataApplication, 0xF8);
			byte[] tmp1 = new byte[2] { bufDataApplication[0xFC], bufDataApplication[0xFD] };
			byte[] tmp2 = new byte[2] { bufDataApplication[0xFE], bufDataApplication[0xFF] };
			// Bit 7 of the high tone byte picks the decoder: set means a DCS code, clear a CTCSS
			// tone. The all-0xFF pattern has bit 7 set and comes back from calculateCDCSS as "关闭".
			if (getTypeOfSubaudio(tmp1[1]) == SUBAUDIO_TYPE.CTCSS)
			{
				bufForData.vfoChannelInfo.RxCtsDcs = calculateCTCSS(tmp1);
			}
			else
			{
				bufForData.vfoChannelInfo.RxCtsDcs = calculateCDCSS(tmp1);
			}

			if (getTypeOfSubaudio(tmp2[1]) == SUBAUDIO_TYPE.CTCSS)
			{
				bufForData.vfoChannelInfo.TxCtsDcs = calculateCTCSS(tmp2);
			}
			else
			{
				bufForData.vfoChannelInfo.TxCtsDcs = calculateCDCSS(tmp2);
			}
			bufForData.vfoChannelInfo.TxDoubleToneStart = bufDataApplication[0x100];
			bufForData.vfoChannelInfo.TxDoubleToneEnd = bufDataApplication[0x101];
			bufForData.vfoChannelInfo.PowerMode = bufDataApplication[0x102];
			bufForData.vfoChannelInfo.DirectionOfFreqErr = bufDataApplication[0x103];
			bufForData.vfoChannelInfo.FrequencyStep = bufDataApplication[0x104];
			bufForData.vfoChannelInfo.Sq = bufDataApplication[0x105];
			bufForData.vfoChannelInfo.BandWide = bufDataApplication[0x106];
			// Byte 0x107 packs four flags: bit 0 Scramble, bit 1 Compander, bit 2
			// FrequencyHopping, bit 3 MeasureFreq.
			bufForData.vfoChannelInfo.Scramble = ((bufDataApplication[0x107] & 0x01) != 0);
			bufForData.vfoChannelInfo.Compander = ((bufDataApplication[0x107] >> 1 & 0x01) != 0);
			bufForData.vfoChannelInfo.FrequencyHopping = ((bufDataApplication[0x107] >> 2 & 0x01) != 0);
			bufForData.vfoChannelInfo.MeasureFreq = ((bufDataApplication[0x107] >> 3 & 0x01) != 0);
			// The 13 bytes at 0x108 are read as text in the system default code page and cut at
			// the first NUL.
			code = Encoding.Default.GetString(bufDataApplication, 0x108, 13);
			if (code.Contains('\0'))
			{
				code = code.Remove(code.IndexOf('\0'), 13 - code.IndexOf('\0'));
			}
			bufForData.vfoChannelInfo.Code = code;
			//信道数据从512开始拼包到1024
			int enableWord0 = 0;
			int enableWord1 = 0;
			int enableWord2 = 0;
			int enableWord3 = 0;
			int enableWord4 = 0;
			int enableWord5 = 0;
			int enableWord6 = 0;
			int enableWord7 = 0;

			enableWord0 = 0;
			enableWord1 = 0;
			enableWord2 = 0;
			enableWord3 = 0;
			enableWord4 = 0;
			enableWord5 = 0;
			enableWord6 = 0;
			enableWord7 = 0;
			// The enable words take four bytes each from CHANNELLISTOFFSET, low byte first; the
			// seventh word takes only the byte at 0x138.
			enableWord0 |= (bufDataApplication[CHANNELLISTOFFSET]);
			enableWord0 |= ((bufDataApplication[0x121]) << 8);
			enableWord0 |= ((bufDataApplication[0x122]) << 16);
			enableWord0 |= ((bufDataApplication[0x123]) << 24);
			enableWord1 |= (bufDataApplication[0x124]);
			enableWord1 |= ((bufDataApplication[0x125]) << 8);
			enableWord1 |= ((bufDataApplication[0x126]) << 16);
			enableWord1 |= ((bufDataApplication[0x127]) << 24);
			enableWord2 |= (bufDataApplication[0x128]);
			enableWord2 |= ((bufDataApplication[0x129]) << 8);
			enableWord2 |= ((bufDataApplication[0x12A]) << 16);
			enableWord2 |= ((bufDataApplication[0x12B]) << 24);
			enableWord3 |= (bufDataApplication[0x12C]);
			enableWord3 |= ((bufDataApplication[0x12D]) << 8);
			enableWord3 |= ((bufDataApplication[0x12E]) << 16);
			enableWord3 |= ((bufDataApplication[0x12F]) << 24);
			enableWord4 |= (bufDataApplication[0x130]);
			enableWord4 |= ((bufDataApplication[0x131]) << 8);
			enableWord4 |= ((bufDataApplication[0x132]) << 16);
			enableWord4 |= ((bufDataApplication[0x133]) << 24);
			enableWord5 |= (bufDataApplication[0x134]);
			enableWord5 |= ((bufDataApplication[0x135]) << 8);
			enableWord5 |= ((bufDataApplication[0x136]) << 16);
			enableWord5 |= ((bufDataApplication[0x137]) << 24);
			enableWord6 |= (bufDataApplication[0x138]);

			// Records whose enable bit is clear keep whatever bufForData.channelInfo already held;
			// the others are decoded from CHANNELOFFSET + i0 * 64 with the 64-byte record layout
			// listed at the 0x940 loop below.
			for (int i0 = 0; i0 < bufForData.channelInfo.Length; i0++)
			{
				if (i0 > 192)
				{
					if ((enableWord6 >> (i0 - 192) & 0x01) == 0)
					{
						continue;
					}
				}
				else if (i0 > 160)
				{
					if ((enableWord5 >> (i0 - 160) & 0x01) == 0)
					{
						continue;
					}
				}
				else if (i0 > 128)
				{
					if ((enableWord4 >> (i0 - 128) & 0x01) == 0)
					{
						continue;
					}
				}
				else if (i0 > 96)
				{
					if ((enableWord3 >> (i0 - 96) & 0x01) == 0)
					{
						continue;
					}
				}
				else if (i0 > 64)
				{
					if ((enableWord2 >> (i0 - 64) & 0x01) == 0)
					{
						continue;
					}
				}
				else if (i0 > 32)
				{
					if ((enableWord1 >> (i0 - 32) & 0x01) == 0)
					{
						continue;
					}
				}
				else
				{
					if ((enableWord0 >> i0 & 0x01) == 0)
					{
						continue;
					}
				}
				bufForData.channelInfo[i0].ChName = Bytes2String(bufDataApplication, CHANNELOFFSET + i0 * 64, RADIOFUNCCOUNT);
				bufForData.channelInfo[i0].RxFreq = calculateFreq(bufDataApplication, CHANNELOFFSET + (i0 * 64) + RADIOFUNCCOUNT);
				bufForData.channelInfo[i0].TxFreq = calculateFreq(bufDataApplication, CHANNELOFFSET + (i0 * 64) + 0x14);
				bufForData.channelInfo[i0].FreqErrFrequency = calculateFreq(bufDataApplication, CHANNELOFFSET + (i0 * 64) + 0x18);
				tmp1 = new byte[2] { bufDataApplication[CHANNELOFFSET + (i0 * 64) + 0x1C], bufDataApplication[CHANNELOFFSET + (i0 * 64) + 0x1D] };
				tmp2 = new byte[2] { bufDataApplication[CHANNELOFFSET + (i0 * 64) + 0x1E], bufDataApplication[CHANNELOFFSET + (i0 * 64) + 0x1F] };
				if (getTypeOfSubaudio(tmp1[1]) == SUBAUDIO_TYPE.CTCSS)
				{
					bufForData.channelInfo[i0].RxCtsDcs = calculateCTCSS(tmp1);
				}
				else
				{
					bufForData.channelInfo[i0].RxCtsDcs = calculateCDCSS(tmp1);
				}
				if (getTypeOfSubaudio(tmp2[1]) == SUBAUDIO_TYPE.CTCSS)
				{
					bufForData.channelInfo[i0].TxCtsDcs = calculateCTCSS(tmp2);
				}
				else
				{
					bufForData.channelInfo[i0].TxCtsDcs = calculateCDCSS(tmp2);
				}
				bufForData.channelInfo[i0].TxDoubleToneStart = bufDataApplication[CHANNELOFFSET + (i0 * 64) + 0x20];
				bufForData.channelInfo[i0].TxDoubleToneEnd = bufDataApplication[CHANNELOFFSET + (i0 * 64) + 0x21];
				bufForData.channelInfo[i0].PowerMode = bufDataApplication[CHANNELOFFSET + (i0 * 64) + 0x22];
				bufForData.channelInfo[i0].DirectionOfFreqErr = bufDataApplication[CHANNELOFFSET + (i0 * 64) + 0x23];
				bufForData.channelInfo[i0].FrequencyStep = bufDataApplication[CHANNELOFFSET + (i0 * 64) + 0x24];
				bufForData.channelInfo[i0].Sq = bufDataApplication[CHANNELOFFSET + (i0 * 64) + 0x25];
				bufForData.channelInfo[i0].BandWide = bufDataApplication[CHANNELOFFSET + (i0 * 64) + 0x26];
				bufForData.channelInfo[i0].Scramble = ((bufDataApplication[CHANNELOFFSET + (i0 * 64) + 0x27] & 0x01) != 0);
				bufForData.channelInfo[i0].Compander = ((bufDataApplication[CHANNELOFFSET + (i0 * 64) + 0x27] >> 1 & 0x01) != 0);
				bufForData.channelInfo[i0].FrequencyHopping = ((bufDataApplication[CHANNELOFFSET + (i0 * 64) + 0x27] >> 2 & 0x01) != 0);
				bufForData.channelInfo[i0].MeasureFreq = ((bufDataApplication[CHANNELOFFSET + (i0 * 64) + 0x27] >> 3 & 0x01) != 0);
				code = "";
				// The 13-byte code is rendered as 26 uppercase hex digits, two per byte.
				for (int i = 0; i < 13; i++)
				{
					code += bufDataApplication[CHANNELOFFSET + (i0 * 64) + 0x28 + i].ToString("X2");
				}
				bufForData.channelInfo[i0].Code = code;
			}
			//-----------------以下为日本版本的数据填充部分-----------------------
			int j = 0;
			// The four VFO records at 0x800, 0x840, 0x880 and 0x8C0 share the channel record
			// layout, with j selecting the record; the first three are also copied into
			// soundLogData for the console dump.
			Array.Copy(bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j), tmp, 0, 64);
			soundLogData.AddRange(tmp);
			bufForData.vfoChannelInfo.ChName1 = Bytes2String(bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j), RADIOFUNCCOUNT);
			bufForData.vfoChannelInfo.RxFreq1 = calculateFreq(bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j) + RADIOFUNCCOUNT);
			bufForData.vfoChannelInfo.TxFreq1 = calculateFreq(bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j) + 0x14);
			// VFO offsets go through calculateShiftFreq, while channel records decode their +0x18
			// field with calculateFreq.
			bufForData.vfoChannelInfo.FreqErrFrequency1 = calculateShiftFreq(bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j) + 0x18);
			tmp1 = new byte[2] { bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1C], bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1D] };
			tmp2 = new byte[2] { bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1E], bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1F] };
			if (getTypeOfSubaudio(tmp1[1]) == SUBAUDIO_TYPE.CTCSS)
			{
				bufForData.vfoChannelInfo.RxCtsDcs1 = calculateCTCSS(tmp1);
			}
			else
			{
				bufForData.vfoChannelInfo.RxCtsDcs1 = calculateCDCSS(tmp1);
			}
			if (getTypeOfSubaudio(tmp2[1]) == SUBAUDIO_TYPE.CTCSS)
			{
				bufForData.vfoChannelInfo.TxCtsDcs1 = calculateCTCSS(tmp2);
			}
			else
			{
				bufForData.vfoChannelInfo.TxCtsDcs1 = calculateCDCSS(tmp2);
			}
			bufForData.vfoChannelInfo.TxDoubleToneStart1 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x20];
			bufForData.vfoChannelInfo.TxDoubleToneEnd1 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x21];
			bufForData.vfoChannelInfo.PowerMode1 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x22];
			bufForData.vfoChannelInfo.DirectionOfFreqErr1 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x23];
			bufForData.vfoChannelInfo.FrequencyStep1 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x24];
			bufForData.vfoChannelInfo.Sq1 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x25];
			bufForData.vfoChannelInfo.BandWide1 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x26];
			bufForData.vfoChannelInfo.Scramble1 = ((bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] & 0x01) != 0);
			bufForData.vfoChannelInfo.Compander1 = ((bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] >> 1 & 0x01) != 0);
			bufForData.vfoChannelInfo.FrequencyHopping1 = ((bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] >> 2 & 0x01) != 0);
			bufForData.vfoChannelInfo.MeasureFreq1 = ((bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] >> 3 & 0x01) != 0);
			code = "";
			try
			{
				for (int i = 0; i < 13; i++)
				{
					code += bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x28 + i].ToString("X2");
				}
				bufForData.vfoChannelInfo.Code1 = code;
			}
			catch (Exception)
			{
				bufForData.vfoChannelInfo.Code1 = "";
			}
			j++;
			Array.Copy(bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j), tmp, 0, 64);
			soundLogData.AddRange(tmp);
			bufForData.vfoChannelInfo.ChName2 = Bytes2String(bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j), RADIOFUNCCOUNT);
			bufForData.vfoChannelInfo.RxFreq2 = calculateFreq(bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j) + RADIOFUNCCOUNT);
			bufForData.vfoChannelInfo.TxFreq2 = calculateFreq(bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j) + 0x14);
			bufForData.vfoChannelInfo.FreqErrFrequency2 = calculateShiftFreq(bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j) + 0x18);
			tmp1 = new byte[2] { bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1C], bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1D] };
			tmp2 = new byte[2] { bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1E], bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1F] };
			if (getTypeOfSubaudio(tmp1[1]) == SUBAUDIO_TYPE.CTCSS)
			{
				bufForData.vfoChannelInfo.RxCtsDcs2 = calculateCTCSS(tmp1);
			}
			else
			{
				bufForData.vfoChannelInfo.RxCtsDcs2 = calculateCDCSS(tmp1);
			}
			if (getTypeOfSubaudio(tmp2[1]) == SUBAUDIO_TYPE.CTCSS)
			{
				bufForData.vfoChannelInfo.TxCtsDcs2 = calculateCTCSS(tmp2);
			}
			else
			{
				bufForData.vfoChannelInfo.TxCtsDcs2 = calculateCDCSS(tmp2);
			}
			bufForData.vfoChannelInfo.TxDoubleToneStart2 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x20];
			bufForData.vfoChannelInfo.TxDoubleToneEnd2 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x21];
			bufForData.vfoChannelInfo.PowerMode2 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x22];
			bufForData.vfoChannelInfo.DirectionOfFreqErr2 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x23];
			bufForData.vfoChannelInfo.FrequencyStep2 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x24];
			bufForData.vfoChannelInfo.Sq2 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x25];
			bufForData.vfoChannelInfo.BandWide2 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x26];
			bufForData.vfoChannelInfo.Scramble2 = ((bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] & 0x01) != 0);
			bufForData.vfoChannelInfo.Compander2 = ((bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] >> 1 & 0x01) != 0);
			bufForData.vfoChannelInfo.FrequencyHopping2 = ((bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] >> 2 & 0x01) != 0);
			bufForData.vfoChannelInfo.MeasureFreq2 = ((bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] >> 3 & 0x01) != 0);
			code = "";
			try
			{
				for (int i = 0; i < 13; i++)
				{
					code += bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x28 + i].ToString("X2");
				}
				bufForData.vfoChannelInfo.Code2 = code;
			}
			catch (Exception)
			{
				bufForData.vfoChannelInfo.Code2 = "";
			}
			j++;
			Array.Copy(bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j), tmp, 0, 64);
			soundLogData.AddRange(tmp);
			bufForData.vfoChannelInfo.ChName3 = Bytes2String(bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j), RADIOFUNCCOUNT);
			bufForData.vfoChannelInfo.RxFreq3 = calculateFreq(bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j) + RADIOFUNCCOUNT);
			bufForData.vfoChannelInfo.TxFreq3 = calculateFreq(bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j) + 0x14);
			bufForData.vfoChannelInfo.FreqErrFrequency3 = calculateShiftFreq(bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j) + 0x18);
			tmp1 = new byte[2] { bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1C], bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1D] };
			tmp2 = new byte[2] { bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1E], bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1F] };
			if (getTypeOfSubaudio(tmp1[1]) == SUBAUDIO_TYPE.CTCSS)
			{
				bufForData.vfoChannelInfo.RxCtsDcs3 = calculateCTCSS(tmp1);
			}
			else
			{
				bufForData.vfoChannelInfo.RxCtsDcs3 = calculateCDCSS(tmp1);
			}
			if (getTypeOfSubaudio(tmp2[1]) == SUBAUDIO_TYPE.CTCSS)
			{
				bufForData.vfoChannelInfo.TxCtsDcs3 = calculateCTCSS(tmp2);
			}
			else
			{
				bufForData.vfoChannelInfo.TxCtsDcs3 = calculateCDCSS(tmp2);
			}
			bufForData.vfoChannelInfo.TxDoubleToneStart3 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x20];
			bufForData.vfoChannelInfo.TxDoubleToneEnd3 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x21];
			bufForData.vfoChannelInfo.PowerMode3 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x22];
			bufForData.vfoChannelInfo.DirectionOfFreqErr3 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x23];
			bufForData.vfoChannelInfo.FrequencyStep3 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x24];
			bufForData.vfoChannelInfo.Sq3 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x25];
			bufForData.vfoChannelInfo.BandWide3 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x26];
			bufForData.vfoChannelInfo.Scramble3 = ((bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] & 0x01) != 0);
			bufForData.vfoChannelInfo.Compander3 = ((bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] >> 1 & 0x01) != 0);
			bufForData.vfoChannelInfo.FrequencyHopping3 = ((bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] >> 2 & 0x01) != 0);
			bufForData.vfoChannelInfo.MeasureFreq3 = ((bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] >> 3 & 0x01) != 0);
			code = "";
			try
			{
				for (int i = 0; i < 13; i++)
				{
					code += bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x28 + i].ToString("X2");
				}
				bufForData.vfoChannelInfo.Code3 = code;
			}
			catch (Exception)
			{
				bufForData.vfoChannelInfo.Code3 = "";
			}
			j++;
			// The fourth record is decoded but not added to soundLogData, so the dump's channel
			// section starts right after the third.
			bufForData.vfoChannelInfo.ChName4 = Bytes2String(bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j), RADIOFUNCCOUNT);
			bufForData.vfoChannelInfo.RxFreq4 = calculateFreq(bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j) + RADIOFUNCCOUNT);
			bufForData.vfoChannelInfo.TxFreq4 = calculateFreq(bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j) + 0x14);
			bufForData.vfoChannelInfo.FreqErrFrequency4 = calculateShiftFreq(bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j) + 0x18);
			tmp1 = new byte[2] { bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1C], bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1D] };
			tmp2 = new byte[2] { bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1E], bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1F] };
			if (getTypeOfSubaudio(tmp1[1]) == SUBAUDIO_TYPE.CTCSS)
			{
				bufForData.vfoChannelInfo.RxCtsDcs4 = calculateCTCSS(tmp1);
			}
			else
			{
				bufForData.vfoChannelInfo.RxCtsDcs4 = calculateCDCSS(tmp1);
			}
			if (getTypeOfSubaudio(tmp2[1]) == SUBAUDIO_TYPE.CTCSS)
			{
				bufForData.vfoChannelInfo.TxCtsDcs4 = calculateCTCSS(tmp2);
			}
			else
			{
				bufForData.vfoChannelInfo.TxCtsDcs4 = calculateCDCSS(tmp2);
			}
			bufForData.vfoChannelInfo.TxDoubleToneStart4 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x20];
			bufForData.vfoChannelInfo.TxDoubleToneEnd4 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x21];
			bufForData.vfoChannelInfo.PowerMode4 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x22];
			bufForData.vfoChannelInfo.DirectionOfFreqErr4 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x23];
			bufForData.vfoChannelInfo.FrequencyStep4 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x24];
			bufForData.vfoChannelInfo.Sq4 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x25];
			bufForData.vfoChannelInfo.BandWide4 = bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x26];
			bufForData.vfoChannelInfo.Scramble4 = ((bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] & 0x01) != 0);
			bufForData.vfoChannelInfo.Compander4 = ((bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] >> 1 & 0x01) != 0);
			bufForData.vfoChannelInfo.FrequencyHopping4 = ((bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] >> 2 & 0x01) != 0);
			bufForData.vfoChannelInfo.MeasureFreq4 = ((bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] >> 3 & 0x01) != 0);
			code = "";
			try
			{
				for (int i = 0; i < 13; i++)
				{
					code += bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x28 + i].ToString("X2");
				}
				bufForData.vfoChannelInfo.Code4 = code;
			}
			catch (Exception)
			{
				bufForData.vfoChannelInfo.Code4 = "";
			}
			enableWord0 = 0;
			enableWord1 = 0;
			enableWord2 = 0;
			enableWord3 = 0;
			enableWord4 = 0;
			enableWord5 = 0;
			enableWord6 = 0;
			enableWord7 = 0;
			// The new bitmap is 32 bytes read as eight little-endian words; bit n of word w
			// enables channel 32 * w + n.
			enableWord0 |= (bufDataApplication[NEWCHANNELLISTOFFSET]);
			enableWord0 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x01]) << 8);
			enableWord0 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x02]) << 16);
			enableWord0 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x03]) << 24);
			enableWord1 |= (bufDataApplication[NEWCHANNELLISTOFFSET + 0x04]);
			enableWord1 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x05]) << 8);
			enableWord1 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x06]) << 16);
			enableWord1 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x07]) << 24);
			enableWord2 |= (bufDataApplication[NEWCHANNELLISTOFFSET + 0x08]);
			enableWord2 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x09]) << 8);
			enableWord2 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x0A]) << 16);
			enableWord2 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x0B]) << 24);
			enableWord3 |= (bufDataApplication[NEWCHANNELLISTOFFSET + 0x0C]);
			enableWord3 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x0D]) << 8);
			enableWord3 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x0E]) << 16);
			enableWord3 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x0F]) << 24);
			enableWord4 |= (bufDataApplication[NEWCHANNELLISTOFFSET + 0x10]);
			enableWord4 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x11]) << 8);
			enableWord4 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x12]) << 16);
			enableWord4 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x13]) << 24);
			enableWord5 |= (bufDataApplication[NEWCHANNELLISTOFFSET + 0x14]);
			enableWord5 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x15]) << 8);
			enableWord5 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x16]) << 16);
			enableWord5 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x17]) << 24);
			enableWord6 |= (bufDataApplication[NEWCHANNELLISTOFFSET + 0x18]);
			enableWord6 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x19]) << 8);
			enableWord6 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x1A]) << 16);
			enableWord6 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x1B]) << 24);
			enableWord7 |= (bufDataApplication[NEWCHANNELLISTOFFSET + 0x1C]);
			enableWord7 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x1D]) << 8);
			enableWord7 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x1E]) << 16);
			enableWord7 |= ((bufDataApplication[NEWCHANNELLISTOFFSET + 0x1F]) << 24);

			// Runs after the loop over CHANNELOFFSET, so for a channel enabled here these values
			// replace anything decoded earlier.
			for (int i1 = 0; i1 < bufForData.channelInfo.Length; i1++)
			{
				// Every record is copied to soundLogData before the enable check, so the dump
				// shows disabled records too.
				Array.Copy(bufDataApplication, NEWCHANNELOFFSET + (i1 * 64), tmp, 0, 64);
				soundLogData.AddRange(tmp);
				// Example: channel 37 uses word 1 (bytes 0x904 to 0x907), bit 5, which is bit 5 of
				// the byte at 0x904.
				if (i1 < 32)
				{
					if ((enableWord0 >> i1 & 0x01) == 0)
					{
						continue;
					}
				}
				else if (i1 < 64)
				{
					if ((enableWord1 >> (i1 - 32) & 0x01) == 0)
					{
						continue;
					}
				}
				else if (i1 < 96)
				{
					if ((enableWord2 >> (i1 - 64) & 0x01) == 0)
					{
						continue;
					}
				}
				else if (i1 < 128)
				{
					if ((enableWord3 >> (i1 - 96) & 0x01) == 0)
					{
						continue;
					}
				}
				else if (i1 < 160)
				{
					if ((enableWord4 >> (i1 - 128) & 0x01) == 0)
					{
						continue;
					}
				}
				else if (i1 < 192)
				{
					if ((enableWord5 >> (i1 - 160) & 0x01) == 0)
					{
						continue;
					}
				}
				else if (i1 < 224)
				{
					if ((enableWord6 >> (i1 - 192) & 0x01) == 0)
					{
						continue;
					}
				}
				else
				{
					if ((enableWord7 >> (i1 - 224) & 0x01) == 0)
					{
						continue;
					}
				}

				// Record layout from its start: name at 0x00 (16 bytes), receive and transmit
				// frequency at 0x10 and 0x14, offset at 0x18, receive and transmit tone at 0x1C
				// and 0x1E, single-byte settings from 0x20 to 0x26, flag bits at 0x27 and the code
				// from 0x28.
				bufForData.channelInfo[i1].ChName = Bytes2String(bufDataApplication, NEWCHANNELOFFSET + (i1 * 64), RADIOFUNCCOUNT);
				bufForData.channelInfo[i1].RxFreq = calculateFreq(bufDataApplication, NEWCHANNELOFFSET + (i1 * 64) + RADIOFUNCCOUNT);
				bufForData.channelInfo[i1].TxFreq = calculateFreq(bufDataApplication, NEWCHANNELOFFSET + (i1 * 64) + 0x14);
				bufForData.channelInfo[i1].FreqErrFrequency = calculateFreq(bufDataApplication, NEWCHANNELOFFSET + (i1 * 64) + 0x18);
				tmp1 = new byte[2] { bufDataApplication[NEWCHANNELOFFSET + (i1 * 64) + 0x1C], bufDataApplication[NEWCHANNELOFFSET + (i1 * 64) + 0x1D] };
				tmp2 = new byte[2] { bufDataApplication[NEWCHANNELOFFSET + (i1 * 64) + 0x1E], bufDataApplication[NEWCHANNELOFFSET + (i1 * 64) + 0x1F] };
				if (getTypeOfSubaudio(tmp1[1]) == SUBAUDIO_TYPE.CTCSS)
				{
					bufForData.channelInfo[i1].RxCtsDcs = calculateCTCSS(tmp1);
				}
				else
				{
					bufForData.channelInfo[i1].RxCtsDcs = calculateCDCSS(tmp1);
				}
				if (getTypeOfSubaudio(tmp2[1]) == SUBAUDIO_TYPE.CTCSS)
				{
					bufForData.channelInfo[i1].TxCtsDcs = calculateCTCSS(tmp2);
				}
				else
				{
					bufForData.channelInfo[i1].TxCtsDcs = calculateCDCSS(tmp2);
				}
				bufForData.channelInfo[i1].TxDoubleToneStart = bufDataApplication[NEWCHANNELOFFSET + (i1 * 64) + 0x20];
				bufForData.channelInfo[i1].TxDoubleToneEnd = bufDataApplication[NEWCHANNELOFFSET + (i1 * 64) + 0x21];
				bufForData.channelInfo[i1].PowerMode = bufDataApplication[NEWCHANNELOFFSET + (i1 * 64) + 0x22];
				bufForData.channelInfo[i1].DirectionOfFreqErr = bufDataApplication[NEWCHANNELOFFSET + (i1 * 64) + 0x23];
				bufForData.channelInfo[i1].FrequencyStep = bufDataApplication[NEWCHANNELOFFSET + (i1 * 64) + 0x24];
				bufForData.channelInfo[i1].Sq = bufDataApplication[NEWCHANNELOFFSET + (i1 * 64) + 0x25];
				bufForData.channelInfo[i1].BandWide = bufDataApplication[NEWCHANNELOFFSET + (i1 * 64) + 0x26];
				bufForData.channelInfo[i1].Scramble = ((bufDataApplication[NEWCHANNELOFFSET + (i1 * 64) + 0x27] & 0x01) != 0);
				bufForData.channelInfo[i1].Compander = ((bufDataApplication[NEWCHANNELOFFSET + (i1 * 64) + 0x27] >> 1 & 0x01) != 0);
				bufForData.channelInfo[i1].FrequencyHopping = ((bufDataApplication[NEWCHANNELOFFSET + (i1 * 64) + 0x27] >> 2 & 0x01) != 0);
				bufForData.channelInfo[i1].MeasureFreq = ((bufDataApplication[NEWCHANNELOFFSET + (i1 * 64) + 0x27] >> 3 & 0x01) != 0);
				code = "";
				for (int i = 0; i < 13; i++)
				{
					code += bufDataApplication[NEWCHANNELOFFSET + (i1 * 64) + 0x28 + i].ToString("X2");
				}
				bufForData.channelInfo[i1].Code = code;
			}
			j = 0;
			// The dump prints VFO records 1 to 3 (bytes 0 to 191 of soundLogData) and then 1024
			// bytes, the first 16 channel records, in rows of 16. soundLogData therefore needs at
			// least 16 channel records, 1216 bytes, or the indexer throws
			// ArgumentOutOfRangeException.
			System.Console.WriteLine("[VFOA段数据]");
			for (int i = 0; i < 64; i++)
			{
				j++;
				System.Console.Write("0x" + soundLogData[i].ToString("X2") + ",");
				if (j % 16 == 0)
				{
					System.Console.WriteLine();
				}
			}
			System.Console.WriteLine();
			j = 0;
			System.Console.WriteLine("[VFOB段数据]");
			for (int i = 64; i < 128; i++)
			{
				j++;
				System.Console.Write("0x" + soundLogData[i].ToString("X2") + ",");
				if (j % 16 == 0)
				{
					System.Console.WriteLine();
				}
			}
			System.Console.WriteLine();
			j = 0;
			System.Console.WriteLine("[航空数据]");
			for (int i = 128; i < 192; i++)
			{
				j++;
				System.Console.Write("0x" + soundLogData[i].ToString("X2") + ",");
				if (j % 16 == 0)
				{
					System.Console.WriteLine();
				}
			}
			System.Console.WriteLine();
			j = 0;
			System.Console.WriteLine("[信道数据]");
			for (int i = 192; i < 1216; i++)
			{
				j++;
				System.Console.Write("0x" + soundLogData[i].ToString("X2") + ",");
				if (j % 16 == 0)
				{
					System.Console.WriteLine();
				}
			}
		}
		/// <summary>
		/// 将appdata数据保存到发送缓冲区中
		/// </summary>
		private void AppdataToRecdataBuf()
		{
			// Encodes appData into bufDataApplication: settings bytes from 0x40, the VFO record at
			// 0xE0, the four VFO records at 0x800, the enable bitmap at 0x900 and every channel
			// record from 0x940. writeInfo later sends slices of the result.
			bufDataApplication[0x40] = appData.intercomBasicInfo.ToneQuality;
			// ToneQuality and VolumeAuto share 0x40, VolumeAuto in bit 1.
			bufDataApplication[0x40] |= (byte)((appData.intercomBasicInfo.VolumeAuto) << 1);
			bufDataApplication[0x41] = appData.intercomBasicInfo.SingleCallTimeOut;
			bufDataApplication[0x42] = appData.intercomBasicInfo.TxVolume;
			bufDataApplication[0x43] = appData.intercomBasicInfo.RxVolume;
			if (FormMain.ConfigInfo.NetWork)
			{
				bufDataApplication[68] = appData.intercomBasicInfo.NetworkSet;
			}
			else
			{
				bufDataApplication[68] = 0x01;
			}
			bufDataApplication[68] = appData.intercomBasicInfo.NetworkSet;
			bufDataApplication[69] = appData.intercomBasicInfo.SwitchPlatform;
			bufDataApplication[ANABASICOFFSET] = appData.anaBasicInfo.SelectFreq;
			if (FormMain.ConfigInfo.FreqMode)
			{
				bufDataApplication[0x049] = appData.anaBasicInfo.ChannelMode;
			}
			else
			{
				bufDataApplication[0x049] = (byte)(appData.anaBasicInfo.ChannelMode + 1);
			}
			bufDataApplication[0x049] = appData.anaBasicInfo.ChannelModeA;
			bufDataApplication[0x04A] = appData.anaBasicInfo.ChannelModeB;
			bufDataApplication[0x04B] = appData.anaBasicInfo.StartUpChNumB;
			bufDataApplication[0x04C] = (Byte)(appData.anaBasicInfo.AirborneFreq ? 0x01 : 0x00);
			bufDataApplication[0x04D] = appData.anaBasicInfo.TxTimeOut;
			bufDataApplication[0x04E] = appData.anaBasicInfo.StartUpChNumA;
			// Stored with an offset of 27: a ScrambleFreq of 3 is written as 30.
			bufDataApplication[0x04F] = (byte)(appData.anaBasicInfo.ScrambleFreq + 27);
			bufDataApplication[RADIOBASICSETOFFSET] = appData.radioBasicSetInfo.BackLightTime;
			bufDataApplication[0x051] = appData.radioBasicSetInfo.KeyTone;
			bufDataApplication[0x052] = appData.radioBasicSetInfo.AutoKeyLock;
			bufDataApplication[0x053] = appData.radioBasicSetInfo.ResetData;
			bufDataApplication[0x054] = appData.radioBasicSetInfo.BackgroundTheme;
			bufDataApplication[0x055] = appData.radioBasicSetInfo.StartUpVoice;
			bufDataApplication[0x054] = 0x01;
			bufDataApplication[0x055] = 0x01;//开机语音位置修改
			bufDataApplication[0x056] = appData.radioBasicSetInfo.MenuVoice;
			bufDataApplication[0x057] = appData.radioBasicSetInfo.LanguageMenu;
			bufDataApplication[RADIOFUNCOFFSET] = appData.radioFuncSetInfo.IntercomSwitch;
			bufDataApplication[0x059] = appData.radioFuncSetInfo.AnaSwitch;
			bufDataApplication[0x05A] = appData.radioFuncSetInfo.RxPriority;
			bufDataApplication[0x05B] = appData.radioFuncSetInfo.Transfer;
			bufDataApplication[0x05C] = appData.radioFuncSetInfo.Polling;
			bufDataApplication[0x05D] = 0x01;
			bufDataApplication[SUBJECTCOUNT] = appData.radioFuncSetInfo.SaveBattery;
			bufDataApplication[0x062] = appData.radioFuncSetInfo.SideMachineSelection;
			bufDataApplication[0x63] = 0x00;
			bufDataApplication[0x63] |= appData.radioFuncSetInfo.SimSwitch;
			bufDataApplication[0x63] |= (byte)((appData.radioFuncSetInfo.SimSwitchmode) << 1);
			// Bytes 0x66 to 0x69 are ORed into without being cleared first, so they build on the
			// buffer's existing contents, all zero in a fresh instance.
			bufDataApplication[0x66] |= (byte)((appData.radioFuncSetInfo.IncomingTone) << 7);
			bufDataApplication[0x66] |= (byte)((appData.radioFuncSetInfo.TxStartTone) << 4);
			bufDataApplication[0x66] |= appData.radioFuncSetInfo.RxStartTone;
			bufDataApplication[0x67] |= appData.radioFuncSetInfo.NowPlatform;
			bufDataApplication[0x68] |= appData.radioFuncSetInfo.DoubleGuard;
			bufDataApplication[0x69] |= appData.radioFuncSetInfo.TimeZone;
			//--A基本信道
			byte[] tmp;
			byte[] tmp1 = new byte[RADIOFUNCCOUNT];
			// The name's UTF-16 bytes are copied into a 16-byte array; a name over 8 characters
			// makes Array.Copy throw ArgumentException, and a shorter one leaves zero bytes after
			// it, which Bytes2String reads as the end.
			Array.Copy(Encoding.Unicode.GetBytes(appData.vfoChannelInfo.ChName), tmp1, Encoding.Unicode.GetBytes(appData.vfoChannelInfo.ChName).Length);
			Array.Copy(tmp1, 0, bufDataApplication, VFOCHANNELOFFSET, tmp1.Length);
			tmp = new byte[4];
			tmp = calculateFreqForTx(appData.vfoChannelInfo.RxFreq);
			bufDataApplication[0xF0] = tmp[0];
			bufDataApplication[0xF1] = tmp[1];
			bufDataApplication[0xF2] = tmp[2];
			bufDataApplication[0xF3] = tmp[3];
			tmp = calculateFreqForTx(appData.vfoChannelInfo.TxFreq);
			bufDataApplication[0xF4] = tmp[0];
			bufDataApplication[0xF5] = tmp[1];
			bufDataApplication[0xF6] = tmp[2];
			bufDataApplication[0xF7] = tmp[3];
			// The offset is divided by 10000 and calculateFreqForTx multiplies by 1000000, so the
			// stored integer is the value times 100: "500" becomes 50000, bytes 0x50 0xC3, which
			// calculateShiftFreq reads back as 500.000000. Only the low two bytes are read back, so
			// the round trip holds up to 655.35.
			double tmp3 = (double.Parse(appData.vfoChannelInfo.FreqErrFrequency)) / 10000;
			tmp = calculateFreqForTx(tmp3.ToString());
			bufDataApplication[0xF8] = tmp[0];
			bufDataApplication[0xF9] = tmp[1];
			bufDataApplication[0xFA] = tmp[2];
			bufDataApplication[0xFB] = tmp[3];
			tmp = new byte[2];
			// calculateSubAudio turns the tone text into two bytes, low digit pair first.
			tmp = calculateSubAudio(appData.vfoChannelInfo.RxCtsDcs);
			bufDataApplication[0xFC] = tmp[0];
			bufDataApplication[0xFD] = tmp[1];
			tmp = calculateSubAudio(appData.vfoChannelInfo.TxCtsDcs);
			bufDataApplication[0xFE] = tmp[0];
			bufDataApplication[0xFF] = tmp[1];
			bufDataApplication[0x100] = appData.vfoChannelInfo.TxDoubleToneStart;
			bufDataApplication[0x101] = appData.vfoChannelInfo.TxDoubleToneEnd;
			bufDataApplication[0x102] = appData.vfoChannelInfo.PowerMode;
			bufDataApplication[0x103] = appData.vfoChannelInfo.DirectionOfFreqErr;
			bufDataApplication[0x104] = appData.vfoChannelInfo.FrequencyStep;
			bufDataApplication[0x105] = appData.vfoChannelInfo.Sq;
			bufDataApplication[0x106] = appData.vfoChannelInfo.BandWide;
			bufDataApplication[0x107] = 0x00;
			bufDataApplication[0x107] |= (Byte)(appData.vfoChannelInfo.Scramble ? 0x01 : 0x00);
			bufDataApplication[0x107] |= (Byte)((appData.vfoChannelInfo.Compander ? 0x01 : 0x00) << 1);
			bufDataApplication[0x107] |= (Byte)((appData.vfoChannelInfo.FrequencyHopping ? 0x01 : 0x00) << 2);
			bufDataApplication[0x107] |= (Byte)((appData.vfoChannelInfo.MeasureFreq ? 0x01 : 0x00) << 3);
			// Code text bytes in the system default code page, zero-filled up to 24 bytes from
			// 0x108.
			tmp = Encoding.Default.GetBytes(appData.vfoChannelInfo.Code);
			Array.Copy(tmp, 0, bufDataApplication, 0x108, tmp.Length);
			if (tmp.Length < 24)
			{
				for (int i = tmp.Length; i < 24; i++)
				{
					bufDataApplication[0x108 + i] = 0;
				}
			}

			//-------------以上为VFO部分数据---------
			tmp1 = new byte[RADIOFUNCCOUNT];
			int j = 0;
			// Same encoding as the VFO record at 0xE0, once for each of the four records at 0x800
			// + 0x40 * j.
			Array.Copy(Encoding.Unicode.GetBytes(appData.vfoChannelInfo.ChName1), tmp1, Encoding.Unicode.GetBytes(appData.vfoChannelInfo.ChName1).Length);
			Array.Copy(tmp1, 0, bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j), tmp1.Length);
			tmp = new byte[0x4];
			tmp = calculateFreqForTx(appData.vfoChannelInfo.RxFreq1);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + RADIOFUNCCOUNT] = tmp[0];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x11] = tmp[1];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x12] = tmp[2];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x13] = tmp[3];
			tmp = calculateFreqForTx(appData.vfoChannelInfo.TxFreq1);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x14] = tmp[0];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x15] = tmp[1];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x16] = tmp[2];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x17] = tmp[3];
			tmp3 = (double.Parse(appData.vfoChannelInfo.FreqErrFrequency1)) / 10000;
			tmp = calculateFreqForTx(tmp3.ToString());
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x18] = tmp[0];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x19] = tmp[1];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1A] = tmp[2];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1B] = tmp[3];
			tmp = new byte[2];
			tmp = calculateSubAudio(appData.vfoChannelInfo.RxCtsDcs1);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1C] = tmp[0];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1D] = tmp[1];
			tmp = calculateSubAudio(appData.vfoChannelInfo.TxCtsDcs1);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1E] = tmp[0];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1F] = tmp[1];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x20] = appData.vfoChannelInfo.TxDoubleToneStart1;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x21] = appData.vfoChannelInfo.TxDoubleToneEnd1;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x22] = appData.vfoChannelInfo.PowerMode1;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x23] = appData.vfoChannelInfo.DirectionOfFreqErr1;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x24] = appData.vfoChannelInfo.FrequencyStep1;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x25] = appData.vfoChannelInfo.Sq1;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x26] = appData.vfoChannelInfo.BandWide1;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] = 0x00;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] |= (Byte)(appData.vfoChannelInfo.Scramble1 ? 0x01 : 0x00);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] |= (Byte)((appData.vfoChannelInfo.Compander1 ? 0x01 : 0x00) << 1);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] |= (Byte)((appData.vfoChannelInfo.FrequencyHopping1 ? 0x01 : 0x00) << 2);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] |= (Byte)((appData.vfoChannelInfo.MeasureFreq1 ? 0x01 : 0x00) << 3);
			tmp = codeToBytes(appData.vfoChannelInfo.Code1);
			Array.Copy(tmp, 0, bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j) + 0x28, tmp.Length);
			if (tmp.Length < 24)
			{
				for (int i = tmp.Length; i < 24; i++)
				{
					bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x28 + i] = 0;
				}
			}
			j++;
			tmp1 = new byte[RADIOFUNCCOUNT];
			Array.Copy(Encoding.Unicode.GetBytes(appData.vfoChannelInfo.ChName2), tmp1, Encoding.Unicode.GetBytes(appData.vfoChannelInfo.ChName2).Length);
			Array.Copy(tmp1, 0, bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j), tmp1.Length);
			tmp = new byte[0x04];
			tmp = calculateFreqForTx(appData.vfoChannelInfo.RxFreq2);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + RADIOFUNCCOUNT] = tmp[0];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x11] = tmp[1];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x12] = tmp[2];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x13] = tmp[3];
			tmp = calculateFreqForTx(appData.vfoChannelInfo.TxFreq2);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x14] = tmp[0];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x15] = tmp[1];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x16] = tmp[2];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x17] = tmp[3];
			tmp3 = (double.Parse(appData.vfoChannelInfo.FreqErrFrequency2)) / 10000;
			tmp = calculateFreqForTx(tmp3.ToString());
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x18] = tmp[0];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x19] = tmp[1];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1A] = tmp[2];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1B] = tmp[3];
			tmp = new byte[2];
			tmp = calculateSubAudio(appData.vfoChannelInfo.RxCtsDcs2);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1C] = tmp[0];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1D] = tmp[1];
			tmp = calculateSubAudio(appData.vfoChannelInfo.TxCtsDcs2);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1E] = tmp[0];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1F] = tmp[1];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x20] = appData.vfoChannelInfo.TxDoubleToneStart2;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x21] = appData.vfoChannelInfo.TxDoubleToneEnd2;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x22] = appData.vfoChannelInfo.PowerMode2;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x23] = appData.vfoChannelInfo.DirectionOfFreqErr2;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x24] = appData.vfoChannelInfo.FrequencyStep2;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x25] = appData.vfoChannelInfo.Sq2;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x26] = appData.vfoChannelInfo.BandWide2;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] = 0x00;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] |= (Byte)(appData.vfoChannelInfo.Scramble2 ? 0x01 : 0x00);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] |= (Byte)((appData.vfoChannelInfo.Compander2 ? 0x01 : 0x00) << 1);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] |= (Byte)((appData.vfoChannelInfo.FrequencyHopping2 ? 0x01 : 0x00) << 2);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] |= (Byte)((appData.vfoChannelInfo.MeasureFreq2 ? 0x01 : 0x00) << 3);
			tmp = codeToBytes(appData.vfoChannelInfo.Code2);
			Array.Copy(tmp, 0, bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j) + 0x28, tmp.Length);
			if (tmp.Length < 24)
			{
				for (int i = tmp.Length; i < 24; i++)
				{
					bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x28 + i] = 0;
				}
			}
			j++;
			tmp1 = new byte[RADIOFUNCCOUNT];
			Array.Copy(Encoding.Unicode.GetBytes(appData.vfoChannelInfo.ChName3), tmp1, Encoding.Unicode.GetBytes(appData.vfoChannelInfo.ChName3).Length);
			Array.Copy(tmp1, 0, bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j), tmp1.Length);
			tmp = new byte[4];
			tmp = calculateFreqForTx(appData.vfoChannelInfo.RxFreq3);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + RADIOFUNCCOUNT] = tmp[0];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x11] = tmp[1];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x12] = tmp[2];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x13] = tmp[3];
			tmp = calculateFreqForTx(appData.vfoChannelInfo.TxFreq3);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x14] = tmp[0];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x15] = tmp[1];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x16] = tmp[2];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x17] = tmp[3];
			tmp3 = (double.Parse(appData.vfoChannelInfo.FreqErrFrequency3)) / 10000;
			tmp = calculateFreqForTx(tmp3.ToString());
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x18] = tmp[0];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x19] = tmp[1];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1A] = tmp[2];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1B] = tmp[3];
			tmp = new byte[2];
			tmp = calculateSubAudio(appData.vfoChannelInfo.RxCtsDcs3);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1C] = tmp[0];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1D] = tmp[1];
			tmp = calculateSubAudio(appData.vfoChannelInfo.TxCtsDcs3);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1E] = tmp[0];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1F] = tmp[1];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x20] = appData.vfoChannelInfo.TxDoubleToneStart3;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x21] = appData.vfoChannelInfo.TxDoubleToneEnd3;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x22] = appData.vfoChannelInfo.PowerMode3;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x23] = appData.vfoChannelInfo.DirectionOfFreqErr3;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x24] = appData.vfoChannelInfo.FrequencyStep3;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x25] = appData.vfoChannelInfo.Sq3;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x26] = appData.vfoChannelInfo.BandWide3;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] = 0x00;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] |= (Byte)(appData.vfoChannelInfo.Scramble3 ? 0x01 : 0x00);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] |= (Byte)((appData.vfoChannelInfo.Compander3 ? 0x01 : 0x00) << 1);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] |= (Byte)((appData.vfoChannelInfo.FrequencyHopping3 ? 0x01 : 0x00) << 2);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] |= (Byte)((appData.vfoChannelInfo.MeasureFreq3 ? 0x01 : 0x00) << 3);
			tmp = codeToBytes(appData.vfoChannelInfo.Code3);
			Array.Copy(tmp, 0, bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j) + 0x28, tmp.Length);
			if (tmp.Length < 24)
			{
				for (int i = tmp.Length; i < 24; i++)
				{
					bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x28 + i] = 0;
				}
			}
			j++;
			tmp1 = new byte[RADIOFUNCCOUNT];
			Array.Copy(Encoding.Unicode.GetBytes(appData.vfoChannelInfo.ChName4), tmp1, Encoding.Unicode.GetBytes(appData.vfoChannelInfo.ChName4).Length);
			Array.Copy(tmp1, 0, bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j), tmp1.Length);
			tmp = new byte[0x04];
			tmp = calculateFreqForTx(appData.vfoChannelInfo.RxFreq4);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + RADIOFUNCCOUNT] = tmp[0];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x11] = tmp[1];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x12] = tmp[2];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x13] = tmp[3];
			tmp = calculateFreqForTx(appData.vfoChannelInfo.TxFreq4);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x14] = tmp[0];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x15] = tmp[1];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x16] = tmp[2];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x17] = tmp[3];
			tmp3 = (double.Parse(appData.vfoChannelInfo.FreqErrFrequency4)) / 10000;
			tmp = calculateFreqForTx(tmp3.ToString());
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x18] = tmp[0];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x19] = tmp[1];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1A] = tmp[2];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1B] = tmp[3];
			tmp = new byte[2];
			tmp = calculateSubAudio(appData.vfoChannelInfo.RxCtsDcs4);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1C] = tmp[0];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1D] = tmp[1];
			tmp = calculateSubAudio(appData.vfoChannelInfo.TxCtsDcs4);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1E] = tmp[0];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x1F] = tmp[1];
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x20] = appData.vfoChannelInfo.TxDoubleToneStart4;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x21] = appData.vfoChannelInfo.TxDoubleToneEnd4;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x22] = appData.vfoChannelInfo.PowerMode4;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x23] = appData.vfoChannelInfo.DirectionOfFreqErr4;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x24] = appData.vfoChannelInfo.FrequencyStep4;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x25] = appData.vfoChannelInfo.Sq4;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x26] = appData.vfoChannelInfo.BandWide4;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] = 0x00;
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] |= (Byte)(appData.vfoChannelInfo.Scramble4 ? 0x01 : 0x00);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] |= (Byte)((appData.vfoChannelInfo.Compander4 ? 0x01 : 0x00) << 1);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] |= (Byte)((appData.vfoChannelInfo.FrequencyHopping4 ? 0x01 : 0x00) << 2);
			bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x27] |= (Byte)((appData.vfoChannelInfo.MeasureFreq4 ? 0x01 : 0x00) << 3);
			tmp = codeToBytes(appData.vfoChannelInfo.Code4);
			Array.Copy(tmp, 0, bufDataApplication, NEWVFOCHANNELOFFSET + (0x40 * j) + 0x28, tmp.Length);
			if (tmp.Length < 24)
			{
				for (int i = tmp.Length; i < 24; i++)
				{
					bufDataApplication[NEWVFOCHANNELOFFSET + (0x40 * j) + 0x28 + i] = 0;
				}
			}
			//------------以上为监听VFO数据写入------------------
			int enableWord0 = 0;
			int enableWord1 = 0;
			int enableWord2 = 0;
			int enableWord3 = 0;
			int enableWord4 = 0;
			int enableWord5 = 0;
			int enableWord6 = 0;
			int enableWord7 = 0;

			enableWord0 = 0;
			enableWord1 = 0;
			enableWord2 = 0;
			enableWord3 = 0;
			enableWord4 = 0;
			enableWord5 = 0;
			enableWord6 = 0;
			enableWord7 = 0;
			enableWord0 = 0;
			enableWord1 = 0;
			enableWord2 = 0;
			enableWord3 = 0;
			enableWord4 = 0;
			enableWord5 = 0;
			enableWord6 = 0;
			enableWord7 = 0;
			// A channel is enabled when its RxFreq text is not empty; bit positions mirror the
			// decoding in RecdataForAppdata, so channel 37 sets bit 5 of the byte at 0x904.
			for (int i = 0; i < appData.channelInfo.Length; i++)
			{
				if (appData.channelInfo[i].RxFreq != "")
				{
					if (i < 32)
					{
						enableWord0 |= 1 << i;
					}
					else if (i < 64)
					{
						enableWord1 |= (1 << (i - 32));
					}
					else if (i < 96)
					{
						enableWord2 |= (1 << (i - 64));
					}
					else if (i < 128)
					{
						enableWord3 |= (1 << (i - 96));
					}
					else if (i < 160)
					{
						enableWord4 |= (1 << (i - 128));
					}
					else if (i < 192)
					{
						enableWord5 |= (1 << (i - 160));
					}
					else if (i < 224)
					{
						enableWord6 |= (1 << (i - 192));
					}
					else
					{
						enableWord7 |= (1 << (i - 224));
					}
				}
			}
			// Each word is stored low byte first, four bytes per 32 channels.
			bufDataApplication[NEWCHANNELLISTOFFSET] = (byte)enableWord0;
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x01] = (byte)(enableWord0 >> 8);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x02] = (byte)(enableWord0 >> 16);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x03] = (byte)(enableWord0 >> 24);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x04] = (byte)enableWord1;
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x05] = (byte)(enableWord1 >> 8);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x06] = (byte)(enableWord1 >> 16);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x07] = (byte)(enableWord1 >> 24);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x08] = (byte)enableWord2;
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x09] = (byte)(enableWord2 >> 8);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x0A] = (byte)(enableWord2 >> 16);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x0B] = (byte)(enableWord2 >> 24);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x0C] = (byte)enableWord3;
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x0D] = (byte)(enableWord3 >> 8);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x0E] = (byte)(enableWord3 >> 16);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x0F] = (byte)(enableWord3 >> 24);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x10] = (byte)enableWord4;
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x11] = (byte)(enableWord4 >> 8);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x12] = (byte)(enableWord4 >> 16);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x13] = (byte)(enableWord4 >> 24);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x14] = (byte)enableWord5;
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x15] = (byte)(enableWord5 >> 8);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x16] = (byte)(enableWord5 >> 16);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x17] = (byte)(enableWord5 >> 24);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x18] = (byte)enableWord6;
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x19] = (byte)(enableWord6 >> 8);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x1A] = (byte)(enableWord6 >> 16);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x1B] = (byte)(enableWord6 >> 24);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x1C] = (byte)enableWord7;
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x1D] = (byte)(enableWord7 >> 8);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x1E] = (byte)(enableWord7 >> 16);
			bufDataApplication[NEWCHANNELLISTOFFSET + 0x1F] = (byte)(enableWord7 >> 24);

			// Every record is written, enabled or not; an empty frequency becomes 0xFF bytes
			// through calculateFreqForTx.
			for (int i = 0; i < appData.channelInfo.Length; i++)
			{
				tmp1 = new byte[RADIOFUNCCOUNT];
				Array.Copy(Encoding.Unicode.GetBytes(appData.channelInfo[i].ChName), tmp1, Encoding.Unicode.GetBytes(appData.channelInfo[i].ChName).Length);
				Array.Copy(tmp1, 0, bufDataApplication, NEWCHANNELOFFSET + i * 64, tmp1.Length);
				tmp = calculateFreqForTx(appData.channelInfo[i].RxFreq);
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + RADIOFUNCCOUNT] = tmp[0];
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x11] = tmp[1];
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x12] = tmp[2];
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x13] = tmp[3];
				tmp = calculateFreqForTx(appData.channelInfo[i].TxFreq);
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x14] = tmp[0];
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x15] = tmp[1];
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x16] = tmp[2];
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x17] = tmp[3];
				// Channel offsets are stored by calculateFreqForTx directly, with no division, and
				// read back by calculateFreq.
				tmp = calculateFreqForTx(appData.channelInfo[i].FreqErrFrequency);
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x18] = tmp[0];
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x19] = tmp[1];
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x1A] = tmp[2];
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x1B] = tmp[3];
				tmp = calculateSubAudio(appData.channelInfo[i].RxCtsDcs);
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x1C] = tmp[0];
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x1D] = tmp[1];
				tmp = calculateSubAudio(appData.channelInfo[i].TxCtsDcs);
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x1E] = tmp[0];
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x1F] = tmp[1];
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x20] = appData.channelInfo[i].TxDoubleToneStart;
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x21] = appData.channelInfo[i].TxDoubleToneEnd;
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x22] = appData.channelInfo[i].PowerMode;
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x23] = appData.channelInfo[i].DirectionOfFreqErr;
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x24] = appData.channelInfo[i].FrequencyStep;
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x25] = appData.channelInfo[i].Sq;
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x26] = appData.channelInfo[i].BandWide;
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x27] = 0x00;
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x27] |= (Byte)(appData.channelInfo[i].Scramble ? 0x01 : 0x00);
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x27] |= (Byte)((appData.channelInfo[i].Compander ? 0x01 : 0x00) << 1);
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x27] |= (Byte)((appData.channelInfo[i].FrequencyHopping ? 0x01 : 0x00) << 2);
				bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x27] |= (Byte)((appData.channelInfo[i].MeasureFreq ? 0x01 : 0x00) << 3);
				// The code must be hex text: it is left-padded with '0' to 26 characters and
				// parsed two digits per byte into 13 bytes, so "1A2B" ends up as 0x1A and 0x2B in
				// the last two. Only the first 26 characters are used. The remaining 11 bytes up
				// to +0x3F are zeroed. A non-hex character throws FormatException.
				string codeTmp = appData.channelInfo[i].Code.PadLeft(26, '0');
				for (int k = 0; k < 24; k++)
				{
					if (k < 13)
					{
						bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x28 + k] = System.Convert.ToByte(codeTmp.Substring(k * 2, 2), 16);
					}
					else
					{
						bufDataApplication[NEWCHANNELOFFSET + i * 64 + 0x28 + k] = 0;
					}
				}
			}
		}
		/// <summary>
		/// 频率转换hex
		/// </summary>
		/// <param name="freq"></param>
		/// <returns></returns>
		private byte[] calculateFreqForTx(string freq)
		{
			// Parses the text as a number and stores it times 1000000 (10e5), rounded to a whole
			// number, as four bytes, low byte first: "438.5" gives 438500000 = 0x1A22FAA0, stored
			// A0 FA 22 1A. Text that does not parse, including an empty string, gives FF FF FF FF,
			// which calculateFreq reads back as empty.
			byte[] ret = new byte[0x4];
			uint tmp = 0;
			try
			{
				double value = double.Parse(freq);
				tmp = (uint)Math.Round(value * 10e5);
				ret[3] = (byte)(tmp >> 24);
				ret[2] = (byte)(tmp >> 16);
				ret[1] = (byte)(tmp >> 8);
				ret[0] = (byte)(tmp);
			}
			catch
			{
				ret[3] = 0xFF;
				ret[2] = 0xFF;
				ret[1] = 0xFF;
				ret[0] = 0xFF;
			}
			return ret;
		}
		/// <summary>
		/// 亚音转换
		/// </summary>
		/// <param name="strDat"></param>
		/// <returns></returns>
		private byte[] calculateSubAudio(string strDat)
		{
			// Accepts three forms: a five-character DCS code, "D" plus three digits plus 'N' or
			// another letter; OFF, Off or 关闭 for no tone; and anything else as a CTCSS value with
			// one decimal digit. The string must not be empty, since strDat[0] is read first.
			byte[] ret = new byte[2];
			if ('D' == strDat[0] && strDat.Length == 5)                        //DCS
			{
				int tmp_1 = int.Parse(strDat[1].ToString());           //获取第二个字符
				int tmp_2 = int.Parse(strDat[2].ToString());           //获取第三个字符
				int tmp_3 = int.Parse(strDat[3].ToString());           //获取第四个字符
				// Each DCS digit becomes one nibble: "D023N" gives 0x023, stored as 0x23 then
				// 0x80; with a last letter other than 'N' the high byte is ORed with 0xC0 instead,
				// so "D023I" stores 0x23 then 0xC0.
				int tmp_4 = tmp_1 << 8 | tmp_2 << 4 | tmp_3;
				if ('N' == strDat[4])                                      //判断第五个字符是'N'
				{
					ret[0] = (byte)(tmp_4);
					ret[1] = (byte)((byte)(tmp_4 >> 8) | 0x80);
				}
				else
				{
					ret[0] = (byte)(tmp_4);
					ret[1] = (byte)((byte)(tmp_4 >> 8) | 0xC0);
				}
			}
			else if ("OFF" != strDat && "Off" != strDat && "关闭" != strDat)                           //CTCSS
			{
				// The character at Length - 2, the decimal point when there is one decimal digit,
				// is removed, and the up to four digits are packed as BCD, low pair first. "88.5"
				// gives 885, stored 0x85 0x08; "123.0" gives 1230, stored 0x30 0x12.
				int tmp = strDat.Length - 2;
				strDat = strDat.Remove(tmp, 1);

				ushort value = ushort.Parse(strDat);
				byte s = (byte)(value % 10);
				byte S = (byte)((value % 100) / 10);
				byte b = (byte)((value % 1000) / 100);
				byte B = (byte)(value / 1000);
				ret[0] = (byte)(S << 4 | s);
				ret[1] = (byte)(B << 4 | b);
			}
			else                                                                     //OFF
			{
				// No tone is stored as FF FF.
				ret[0] = 0xFF;
				ret[1] = 0xFF;
			}
			return ret;
		}
		/// <summary>
		/// 调用结构体成员之前先转换成string
		/// </summary>
		/// <param name="dat"></param>
		/// <param name="idx"></param>
		/// <param name="len"></param>
		/// <returns></returns>
		private string Bytes2String(byte[] dat, int idx, int len)
		{
			// Copies len bytes from idx, decodes them as UTF-16 little-endian and keeps the text
			// before the first NUL character; 16 bytes give at most 8 characters.
			byte[] tmpDat = new byte[len];
			string Res;
			int j;
			for (j = 0; j < len; j++)
			{
				tmpDat[j] = dat[idx + j];
			}
			Res = Encoding.Unicode.GetString(tmpDat);
			for (j = 0; j < Res.Length; j++)
			{
				if (Res[j] == 0x00)
				{
					break;
				}
			}
			Res = Res.Substring(0, j);
			return Res;
		}
		/// <summary>
		/// 结构体赋值
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		private byte[] String2Bytes(string str)
		{
			return Encoding.ASCII.GetBytes(str);
		}
		/// <summary>
		/// 频率计算
		/// </summary>
		/// <param name="data"></param>
		/// <param name="idx"></param>
		/// <returns></returns>
		private string calculateFreq(byte[] data, int idx)
		{
			// Inverse of calculateFreqForTx: four bytes, low first, become an integer in millionths
			// printed with six decimals. 438500000 becomes "438.500000"; an 8-digit value such as
			// 50000000 becomes "50.000000". A first byte of 0xFF marks an empty slot and gives "".
			uint tmp = 0;
			byte[] FreqTmp = new byte[4];
			string res;
			int i;
			for (i = 0; i < 4; i++)
			{
				FreqTmp[i] = data[idx + i];
			}
			if (FreqTmp[0] != 0xFF)
			{
				tmp = FreqTmp[3];
				tmp = (tmp << 8) | FreqTmp[2];
				tmp = (tmp << 8) | FreqTmp[1];
				tmp = (tmp << 8) | FreqTmp[0];
				try
				{
					if (tmp.ToString().Length == 8)                             //136.1.
					{
						res = tmp.ToString().Insert(2, ".");     //插入第三个字符为'.'
					}
					else                                                        //400.1
					{
						// Six decimals whatever the digit count, so an offset of 5000000 gives
						// "5.000000" and 600000 gives "0.600000".
						res = ((double)tmp / 1000000).ToString("F6");
					}
				}
				catch
				{
					res = "";
				}
				return res;
			}
			else                                                              //频率为FF的时候看做为空
			{
				return "";
			}
		}
		/// <summary>
		/// 计算收发频偏
		/// </summary>
		/// <param name="data"></param>
		/// <param name="idx"></param>
		/// <returns></returns>
		private string calculateShiftFreq(byte[] data, int idx)
		{
			// Reads two bytes, low first, and divides by 100 (times 10000 over 1000000), printed
			// with six decimals: 0x50 0xC3 is 50000 and gives "500.000000". A first byte of 0xFF
			// gives "".
			uint tmp = 0;
			byte[] FreqTmp = new byte[2];
			string res;
			int i;
			for (i = 0; i < 2; i++)
			{
				FreqTmp[i] = data[idx + i];
			}
			if (FreqTmp[0] != 0xFF)
			{
				tmp = (tmp << 8) | FreqTmp[1];
				tmp = (tmp << 8) | FreqTmp[0];
				try
				{
					res = (((double)tmp * 10000) / 1000000).ToString("F6");
				}
				catch
				{
					res = "";
				}
				return res;
			}
			else
			{
				return "";
			}

		}
		//指定频点亚音
		private SUBAUDIO_TYPE getTypeOfSubaudio(byte dat)
		{
			// Takes the high tone byte; bit 7 set means DCS, which also covers the all-0xFF
			// no-tone pattern.
			if ((dat & 0x80) == 0x80) return SUBAUDIO_TYPE.CDCSS;
			else return SUBAUDIO_TYPE.CTCSS;
		}
		/// <summary>
		/// Reads four BCD digits, dat[1] holding thousands and hundreds and dat[0] tens and units:
		/// dat[0] = 0x85 with dat[1] = 0x08 gives 885. Below 1000 the point goes after two digits
		/// ("88.5"), otherwise after three ("123.0"). Either byte at 0xFF gives "关闭", and values
		/// under 10 make Insert throw, which also gives "关闭".
		/// </summary>
		private string calculateCTCSS(byte[] dat)
		{
			uint tmp;
			try
			{
				if ((dat[0] != 0xFF) && (dat[1] != 0xFF))
				{
					tmp = (uint)(((dat[1] >> 4) & 0xf) * 1000);
					tmp += (((uint)dat[1] & 0xf) * 100);
					tmp += (uint)(((dat[0] >> 4) & 0xf) * 10);
					tmp += (uint)(dat[0] & 0xf);

					string strret;
					if (tmp < 1000) //例如：60.70
					{
						strret = tmp.ToString().Insert(2, ".");     //插入第三个字符为'.'
					}
					else
					{
						strret = tmp.ToString().Insert(3, ".");
					}
					return strret;
				}
				else
				{
					return "关闭";
				}
			}
			catch (Exception)
			{
				return "关闭";
			}
			
		}
		/// <summary>
		/// Builds the DCS text from the low nibble of dat[1] and both nibbles of dat[0],
		/// zero-padded to three digits after "D"; both top bits of dat[1] set (0xC0) append "I",
		/// otherwise "N". dat[0] = 0x23 with dat[1] = 0x80 gives "D023N". Either byte at 0xFF gives
		/// "关闭".
		/// </summary>
		private string calculateCDCSS(byte[] dat)
		{
			bool isI = false;
			if (dat[1] != 0xFF && dat[0] != 0xFF)
			{
				if ((dat[1] & 0xc0) == 0xc0)
				{
					isI = true;

				}
				string str;
				ushort data_tmp = 0;
				data_tmp = (ushort)(((dat[1] & 0x0f) * 100) + (((dat[0] >> 4) & 0xf) * 10) + (dat[0] & 0xf));
				str = data_tmp.ToString();
				if (str.Length == 2)
				{
					str = "D0" + str;
				}
				else if (str.Length == 1)
				{
					str = "D00" + str;
				}
				else
				{
					str = "D" + str;
				}
				if (isI)
				{
					str = str + "I";
				}
				else
				{
					str = str + "N";
				}
				return str;
			}
			return "关闭";
		}
		/// <summary>
		/// 音调转换
		/// </summary>
		/// <param name="tone"></param>
		/// <param name="flag"></param>
		/// <returns></returns>
		private byte ConvertTone(byte tone, int flag)
		{
			// flag 0 caps the value at 1 (2 or more becomes 1), flag 1 turns 1 into 2, and any
			// other flag or value passes through unchanged.
			if (flag == 0)
			{
				if (tone >= 2)
				{
					return 1;
				}
				else
				{
					return tone;
				}
			}
			else if (flag == 1)
			{
				if (tone == 1)
				{
					return 2;
				}
				else
				{
					return tone;
				}
			}
			else
			{
				return tone;
			}
		}
		private static byte[] lastsettime1 = new byte[8];
		private static byte[] lastsettime2 = new byte[8];
		private static int pIdx = 0;
	}
}
