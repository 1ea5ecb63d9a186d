/*
 * Stands in for the two-way radio that src/Data/WriFreq.cs programs over a serial cable; written
 * only from what WriFreq.cs sends and expects. It opens a pseudo-terminal, links the slave as a
 * serial device name that SerialPort.GetPortNames() lists (default /dev/ttyUSB9), prints
 * "READY <port>" and answers on the master:
 *   "PROGRAM\r\n"                  -> 'A', enters programming mode (a new session)
 *   frames 'S' 'Y' a0 a1 cmd len, then len bytes whose last is the XOR of bytes 2 on (frames with
 *   a bad one are dropped); answers have the same shape and echo a0 a1 cmd:
 *     69 02 02 model query          -> platform name + NUL
 *     69 02 01 version query        -> version text
 *     69 n 09 pwd (or 0D)           -> 09 41 when pwd is the password, 09 4E when not
 *     69 n 88 new (or 8C)           -> 88 41, password becomes new (needs a good pwd first)
 *     72 02 cnt                     -> cnt bytes of memory from a0 | a1 << 8 (needs a good pwd)
 *     77 n data                     -> 41, data stored at a0 | a1 << 8 (needs a good pwd)
 *     65 03 "END" / "RST"           -> no answer, session ends (WriFreq sends these unsummed)
 *   AT text lines, in or out of a session:
 *     AT+XY=?                       -> XYOK
 *     AT+XYACCOUNT=K,V              -> XYOK; K 0 or 1 sets the account flag and code, others store V
 *     AT+XYACCOUNT=K                -> V
 *     AT+XYACCOUNT=?                -> flag, code padded to 19 bytes with NUL
 * Options (defaults): --port /dev/ttyUSB9  --platform BND (ZZD, BND, SL)  --version V1.0.0
 * --password ""  --image FILE (its bytes replace memory from address 0)  --mute (answers nothing)
 * --verbose (logs to stderr).
 * Runs until stdin closes or SIGTERM/SIGINT/SIGHUP, then removes the link.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;

static class RadioStandIn
{
	[StructLayout(LayoutKind.Sequential)] struct PollFd { public int fd; public short events, revents; }
	[DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
	[DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
	[DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
	[DllImport("libc")] static extern IntPtr ptsname(int fd);
	[DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
	[DllImport("libc")] static extern int close(int fd);
	[DllImport("libc", SetLastError = true)] static extern IntPtr read(int fd, byte[] buf, IntPtr n);
	[DllImport("libc", SetLastError = true)] static extern IntPtr write(int fd, byte[] buf, IntPtr n);
	[DllImport("libc", SetLastError = true)] static extern int poll([In, Out] PollFd[] fds, uint n, int ms);
	[DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
	[DllImport("libc")] static extern int tcsetattr(int fd, int when, byte[] termios);
	[DllImport("libc")] static extern void cfmakeraw(byte[] termios);
	[DllImport("libc")] static extern int tcflush(int fd, int queue);
	[DllImport("libc", SetLastError = true)] static extern int symlink(string target, string link);
	[DllImport("libc")] static extern int unlink(string path);
	[DllImport("libc")] static extern IntPtr readlink(string path, byte[] buf, IntPtr n);
	const int O_RDWR = 2, O_NOCTTY = 0x100, POLLIN = 1;

	static readonly byte[] mem = new byte[0x10000];
	static string port = "/dev/ttyUSB9", platform = "BND", version = "V1.0.0", password = "";
	static bool mute, verbose, prog, authed;
	static int master, slave;
	static volatile bool stop;
	// Account flag and code (AT+XYACCOUNT=0/1 and =?), and the other AT values by key:
	// 4 account password, A server URL, C user name, D user password, E APN data, F APN name.
	static char flag = '1';
	static string code = "1234567";
	static readonly Dictionary<string, string> at = new Dictionary<string, string> {
		{ "4", "zzd00001" }, { "A", "demo" }, { "C", "user0001" }, { "D", "pass0001" }, { "E", "1.1.0.0" }, { "F", "cmnet" } };

	static int Main(string[] args)
	{
		string image = null;
		for (int i = 0; i < args.Length; i++)
		{
			string a = args[i];
			if (a == "--mute") { mute = true; continue; }
			if (a == "--verbose") { verbose = true; continue; }
			if (i + 1 == args.Length) return Usage();
			string v = args[++i];
			if (a == "--port") port = v;
			else if (a == "--platform") platform = v;
			else if (a == "--version") version = v;
			else if (a == "--password") password = v;
			else if (a == "--image") image = v;
			else return Usage();
		}
		Factory();
		if (image != null)
		{
			byte[] b = File.ReadAllBytes(image);
			Array.Copy(b, mem, Math.Min(b.Length, mem.Length));
		}

		master = posix_openpt(O_RDWR | O_NOCTTY);
		if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0) return Fail("cannot open a pseudo-terminal");
		string slavePath = Marshal.PtrToStringAnsi(ptsname(master));
		// The stand-in keeps the slave open too, so the master never reads EIO between sessions.
		slave = open(slavePath, O_RDWR | O_NOCTTY);
		var tio = new byte[256];
		if (slave < 0 || tcgetattr(slave, tio) != 0) return Fail("cannot open " + slavePath);
		cfmakeraw(tio);
		tcsetattr(slave, 0, tio);
		if ((long)readlink(port, new byte[256], (IntPtr)256) >= 0) unlink(port);  // a stale link
		if (symlink(slavePath, port) != 0) return Fail("cannot link " + port + " (errno " + Marshal.GetLastWin32Error() + ")");

		var sigs = new[] { new UnixSignal(Signum.SIGTERM), new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGHUP) };
		new Thread(() => { UnixSignal.WaitAny(sigs, -1); stop = true; }) { IsBackground = true }.Start();
		new Thread(() =>
		{
			try { var s = Console.OpenStandardInput(); var b = new byte[256]; while (s.Read(b, 0, b.Length) > 0) { } }
			catch (IOException) { }
			stop = true;
		}) { IsBackground = true }.Start();
		Console.WriteLine("READY " + port);
		Console.Out.Flush();

		var inb = new List<byte>();
		var buf = new byte[4096];
		var fds = new PollFd[1];
		DateTime last = DateTime.Now;
		try
		{
			while (!stop)
			{
				fds[0].fd = master; fds[0].events = POLLIN; fds[0].revents = 0;
				if (poll(fds, 1, 100) > 0 && (fds[0].revents & POLLIN) != 0)
				{
					int n = (int)read(master, buf, (IntPtr)buf.Length);
					if (n <= 0) { Thread.Sleep(50); continue; }
					last = DateTime.Now;
					if (mute) { Log("mute: ignored " + n + " bytes"); continue; }
					for (int i = 0; i < n; i++) inb.Add(buf[i]);
					Parse(inb);
				}
				else if (inb.Count > 0 && (DateTime.Now - last).TotalMilliseconds > 1000)
				{
					Log("dropped " + inb.Count + " bytes of an unfinished message");
					inb.Clear();
				}
			}
		}
		finally
		{
			unlink(port);
			close(slave);
			close(master);
		}
		return 0;
	}

	static int Usage()
	{
		Console.Error.WriteLine("usage: mono RadioStandIn.exe [--port /dev/ttyUSB9] [--platform ZZD|BND|SL] [--version TEXT]"
			+ " [--password TEXT] [--image FILE] [--mute] [--verbose]");
		return 2;
	}

	static int Fail(string why) { Console.Error.WriteLine("RadioStandIn: " + why); return 1; }

	static void Log(string s) { if (verbose) Console.Error.WriteLine(s); }

	/// <summary>Factory memory: blank (0xFF) except the settings block, the four VFO records,
	/// the channel bitmap and two programmed channels, laid out as RecdataForAppdata decodes.</summary>
	static void Factory()
	{
		for (int i = 0; i < mem.Length; i++) mem[i] = 0xFF;
		Array.Clear(mem, 0x40, 0x40);
		mem[0x4F] = 27;                              // ScrambleFreq 0, stored plus 27
		mem[0x54] = mem[0x55] = mem[0x5D] = 1;       // what WriFreq always writes there
		string[] names = { "VFOA", "VFOB", "AIR", "FM" };
		uint[] hz = { 438500000, 145500000, 126800000, 96400000 };
		for (int j = 0; j < 4; j++) Record(0x800 + j * 64, names[j], hz[j], 0, 0xFFFF, 0xFFFF);
		Array.Clear(mem, 0x900, 32);
		mem[0x900] = 0x03;                           // channels 1 and 2 enabled
		Record(0x940, "CH1", 438500000, 0xFFFFFFFF, 0x0885, 0x8023);  // CTCSS 88.5 / DCS D023N
		Record(0x980, "CH2", 145000000, 0xFFFFFFFF, 0xFFFF, 0xFFFF);  // no tones
	}

	/// <summary>One 64-byte record: UTF-16 name (16 bytes), rx and tx frequency in Hz, offset,
	/// rx and tx tone (low byte first, 0xFFFF none), power 1, step 1, squelch 5, bandwidth 1,
	/// no flags, code 0.</summary>
	static void Record(int a, string name, uint hz, uint offset, int rxTone, int txTone)
	{
		Array.Clear(mem, a, 64);
		byte[] nb = Encoding.Unicode.GetBytes(name);
		Array.Copy(nb, 0, mem, a, Math.Min(16, nb.Length));
		Put(a + 0x10, hz, 4); Put(a + 0x14, hz, 4); Put(a + 0x18, offset, 4);
		Put(a + 0x1C, (uint)rxTone, 2); Put(a + 0x1E, (uint)txTone, 2);
		mem[a + 0x22] = 1; mem[a + 0x24] = 1; mem[a + 0x25] = 5; mem[a + 0x26] = 1;
	}

	static void Put(int a, uint v, int n) { for (int i = 0; i < n; i++) mem[a + i] = (byte)(v >> 8 * i); }

	static byte Xor(byte[] b, int from, int end) { byte x = 0; for (int i = from; i < end; i++) x ^= b[i]; return x; }

	/// <summary>Takes whole frames and text lines off the front of the input; stray bytes go.</summary>
	static void Parse(List<byte> b)
	{
		while (b.Count > 0)
		{
			if (b[0] == 'S')
			{
				if (b.Count < 2) return;
				if (b[1] != 'Y') { b.RemoveAt(0); continue; }
				if (b.Count < 6 || b.Count < 6 + b[5]) return;
				byte[] f = b.GetRange(0, 6 + b[5]).ToArray();
				b.RemoveRange(0, f.Length);
				Frame(f);
			}
			else if (b[0] == 'A' || b[0] == 'P')
			{
				int nl = b.IndexOf((byte)'\n');
				if (nl < 0) return;
				string line = Encoding.UTF8.GetString(b.GetRange(0, nl).ToArray()).TrimEnd('\r');
				b.RemoveRange(0, nl + 1);
				Text(line);
			}
			else b.RemoveAt(0);
		}
	}

	static void Frame(byte[] f)
	{
		int n = f.Length, addr = f[2] | f[3] << 8;
		byte cmd = f[4];
		string body = Encoding.ASCII.GetString(f, 6, n - 6);
		Log(string.Format("frame cmd {0:X2} addr {1:X4} len {2}", cmd, addr, f[5]));
		if (cmd == 0x65 && (body == "END" || body == "RST")) { prog = authed = false; return; }
		if (n < 7 || Xor(f, 2, n - 1) != f[n - 1]) { Log("bad checksum, dropped"); return; }
		if (!prog) { Log("not in a session, ignored"); return; }
		byte sub = f[6];
		if (cmd == 0x69 && sub == 0x02) Reply(f, Encoding.ASCII.GetBytes(platform + "\0"));
		else if (cmd == 0x69 && sub == 0x01) Reply(f, Encoding.ASCII.GetBytes(version));
		else if (cmd == 0x69 && (sub == 0x09 || sub == 0x0D))
		{
			authed = Encoding.ASCII.GetString(f, 7, n - 8) == password;
			Reply(f, sub, (byte)(authed ? 0x41 : 0x4E));
		}
		else if (cmd == 0x69 && (sub == 0x88 || sub == 0x8C) && authed)
		{
			password = Encoding.ASCII.GetString(f, 7, n - 8);
			Reply(f, sub, 0x41);
		}
		else if (cmd == 0x72 && authed)
		{
			var d = new byte[Math.Min((int)sub, 254)];
			for (int i = 0; i < d.Length; i++) d[i] = mem[(addr + i) & 0xFFFF];
			Reply(f, d);
		}
		else if (cmd == 0x77 && authed)
		{
			for (int i = 6; i < n - 1; i++) mem[(addr + i - 6) & 0xFFFF] = f[i];
			Reply(f, 0x41);
		}
		else Log("refused");
	}

	static void Reply(byte[] req, params byte[] payload)
	{
		var r = new byte[7 + payload.Length];
		r[0] = (byte)'S'; r[1] = (byte)'Y'; r[2] = req[2]; r[3] = req[3]; r[4] = req[4];
		r[5] = (byte)(payload.Length + 1);
		payload.CopyTo(r, 6);
		r[r.Length - 1] = Xor(r, 2, r.Length - 1);
		Send(r);
	}

	static void Text(string s)
	{
		Log("text " + s);
		if (s == "PROGRAM" || s == "AT+XY=?")
		{
			// A real port drops unread input when the program closes it; the stand-in holds the
			// slave open, so it drops what is left over when the next session starts.
			tcflush(slave, 0);
			if (s == "PROGRAM") { prog = true; authed = false; Send(new[] { (byte)'A' }); return; }
		}
		string r = "ERROR\r\n";
		if (s == "AT+XY=?") r = "XYOK\r\n";
		else if (s == "AT+XYACCOUNT=?") r = flag + code.PadRight(19, '\0') + "\r\n";
		else if (s.StartsWith("AT+XYACCOUNT="))
		{
			string k = s.Substring(13), v = null;
			int c = k.IndexOf(',');
			if (c >= 0) { v = k.Substring(c + 1); k = k.Substring(0, c); }
			if (v == null) { if (at.TryGetValue(k, out v)) r = v + "\r\n"; }
			else
			{
				if (k == "0" || k == "1") { flag = k[0]; code = v.TrimEnd('\0'); }
				else at[k] = v;
				r = "XYOK\r\n";
			}
		}
		Send(Encoding.UTF8.GetBytes(r));
	}

	static void Send(byte[] b)
	{
		for (int off = 0; off < b.Length; )
		{
			byte[] part = b;
			if (off > 0) { part = new byte[b.Length - off]; Array.Copy(b, off, part, 0, part.Length); }
			int n = (int)write(master, part, (IntPtr)part.Length);
			if (n <= 0) return;
			off += n;
		}
	}
}
