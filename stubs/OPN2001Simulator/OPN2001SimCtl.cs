/*
 * Stand-in for the OPN-2001 ActiveX control and the scanner behind it, written from the calls
 * ScannerWorker makes. It answers on one COM port (OPN2001SIM_PORT, default 7) and its memory is
 * a text file (OPN2001SIM_BARCODES, default opn2001-barcodes.txt in the current folder), one
 * barcode per line as "barcode[,symbology]"; the scan time is the file's write time on the
 * scanner's clock. ClearData empties the file. Parameters start at the device defaults, and while
 * polling runs the control raises NewDataAvailableNotification whenever the memory changes.
 * Every call returns a negative number on failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using OPNConnector;

namespace OPN2001Simulator
{
	/// <summary>
	/// Keeps the scanner's state in fields: _openPort, set only by Init with the configured port
	/// and cleared by Restore, gates most calls, and SetParam and GetParam reject any number
	/// missing from Defaults. ReadMemory turns each non-blank line into a "codeId|barcode|stamp"
	/// packet, mapping an unknown symbology name to 0 and otherwise deriving one from the digits,
	/// so "4006381333931" gives 4. ReadData stores these in _packets, which GetPacket and
	/// GetBarcodeData read until the next ReadData or ClearData. Polling needs EnablePolling before
	/// StartPolling; the 300 ms timer then raises NewDataAvailableNotification, outside the lock,
	/// only when non-empty memory differs from the last one reported.
	/// </summary>
	public class OPN2001SimCtl : OPN2001Ctl
	{
		public const int ErrorNoDevice = -1;
		public const int ErrorNotConnected = -2;
		public const int ErrorBadParameter = -3;

		private static readonly string[] CodeTypes = { "Unknown", "Code 39", "UPC-A", "UPC-E", "EAN-13", "EAN-8", "Code 128", "Interleaved 2of5", "Industrial 2of5", "GS1 DataBar", "Codabar" };

		/// <summary>Parameter number and factory default of every parameter the device knows.</summary>
		private static readonly int[,] Defaults = {
			{31,1},{9,1},{8,1},{54,0},{53,2},{41,0},{42,0},{55,0},{43,1},{44,1},{46,0},{45,0},{37,1},{36,1},
			{52,1},{56,1},{58,1},{65,0},{64,0},{59,14},{60,0},{63,0},{57,0},{61,12},{62,0},{47,0},{48,2},
			{17,30},{4,0},{10,1},{11,1},{7,3},{15,0},{33,7},{34,30},{30,4},{35,1},{85,1},{87,1},{2,1},
			{20,0},{19,30},{5,0}
		};

		private readonly int _port;
		private readonly string _memoryFile;
		private readonly Dictionary<int, int> _parameters = new Dictionary<int, int>();
		private readonly object _sync = new object();
		private TimeSpan _clockOffset = TimeSpan.Zero;
		private int _openPort;
		private List<string> _packets = new List<string>();
		private bool _pollingEnabled;
		private Timer _pollTimer;
		private string _lastNotified = "";

		public event OPN2001CtlEvents_NewDataAvailableNotificationEventHandler NewDataAvailableNotification;
		public event OPN2001CtlEvents_OnBarcodeDataReceivedEventHandler OnBarcodeDataReceived;
		public event OPN2001CtlEvents_OnCommunicationErrorEventHandler OnCommunicationError;

		public OPN2001SimCtl()
		{
			string port = Environment.GetEnvironmentVariable("OPN2001SIM_PORT");
			_port = string.IsNullOrEmpty(port) ? 7 : int.Parse(port);
			_memoryFile = Environment.GetEnvironmentVariable("OPN2001SIM_BARCODES");
			if (string.IsNullOrEmpty(_memoryFile))
				_memoryFile = "opn2001-barcodes.txt";
			SetDefaults();
		}

		public int Init(int nComPort)
		{
			if (nComPort != _port)
				return ErrorNoDevice;
			_openPort = nComPort;
			return 0;
		}

		public int InitEx(int nComPort) { return Init(nComPort); }

		public int Restore()
		{
			StopPolling();
			_openPort = 0;
			return 0;
		}

		public int WakeUp() { return _openPort > 0 ? 0 : ErrorNotConnected; }
		public int PowerDown() { return WakeUp(); }
		public int Interrogate() { return WakeUp(); }

		public int DataAvailable()
		{
			if (_openPort == 0)
				return ErrorNotConnected;
			return ReadMemory().Count;
		}

		/// <summary>Copies the memory into the packet buffer; returns the number of barcodes.</summary>
		public int ReadData()
		{
			if (_openPort == 0)
				return ErrorNotConnected;
			lock (_sync)
			{
				_packets = ReadMemory();
				return _packets.Count;
			}
		}

		public int ClearData()
		{
			if (_openPort == 0)
				return ErrorNotConnected;
			lock (_sync)
			{
				File.WriteAllText(_memoryFile, "");
				_packets.Clear();
				_lastNotified = "";
			}
			return 0;
		}

		/// <summary>Packet nBcrNr of the last ReadData as "codeId|barcode|yyyyMMddHHmmss".</summary>
		public int GetPacket(out string szData, int nBcrNr)
		{
			szData = "";
			if (nBcrNr < 0 || nBcrNr >= _packets.Count)
				return ErrorBadParameter;
			szData = _packets[nBcrNr];
			return szData.Length;
		}

		public int GetCodeType(int nBcrCodeID, out string szCodeTypeBuf)
		{
			szCodeTypeBuf = nBcrCodeID >= 0 && nBcrCodeID < CodeTypes.Length ? CodeTypes[nBcrCodeID] : CodeTypes[0];
			return 0;
		}

		public int GetTime(out object CurrTime)
		{
			CurrTime = DateTime.Now + _clockOffset;
			return WakeUp();
		}

		public int SetTime(object CurrTime)
		{
			if (_openPort == 0)
				return ErrorNotConnected;
			_clockOffset = Convert.ToDateTime(CurrTime) - DateTime.Now;
			return 0;
		}

		public int SetDefaults()
		{
			for (int i = 0; i < Defaults.GetLength(0); i++)
				_parameters[Defaults[i, 0]] = Defaults[i, 1];
			return 0;
		}

		public int SetParam(int nParamNr, object ParamVal)
		{
			if (_openPort == 0)
				return ErrorNotConnected;
			if (!_parameters.ContainsKey(nParamNr))
				return ErrorBadParameter;
			_parameters[nParamNr] = Convert.ToInt32(ParamVal);
			return 0;
		}

		public int GetParam(int nParamNr, out object ParamVal)
		{
			ParamVal = null;
			if (_openPort == 0)
				return ErrorNotConnected;
			if (!_parameters.ContainsKey(nParamNr))
				return ErrorBadParameter;
			ParamVal = _parameters[nParamNr];
			return 0;
		}

		public int GetDeviceId(out string cDeviceId)
		{
			cDeviceId = _openPort > 0 ? "0000" + _port.ToString("X4") : "";
			return WakeUp();
		}

		public int GetSwVersion(out string szSwVersion)
		{
			szSwVersion = _openPort > 0 ? "RBDV0000 (stand-in)" : "";
			return WakeUp();
		}

		/// <summary>Battery status: 0 means the battery is fine.</summary>
		public int GetSystemStatus() { return WakeUp(); }

		public int GetDllVersion(out string szDllVersion)
		{
			szDllVersion = "OPN2001Simulator 1.0";
			return 0;
		}

		public int EnablePolling() { _pollingEnabled = true; return 0; }

		public int DisablePolling()
		{
			StopPolling();
			_pollingEnabled = false;
			return 0;
		}

		public int StartPolling()
		{
			if (_openPort == 0)
				return ErrorNotConnected;
			if (!_pollingEnabled)
				return ErrorBadParameter;
			lock (_sync)
			{
				if (_pollTimer == null)
					_pollTimer = new Timer(Poll, null, 0, 300);
			}
			return 0;
		}

		public int StopPolling()
		{
			lock (_sync)
			{
				if (_pollTimer != null)
					_pollTimer.Dispose();
				_pollTimer = null;
			}
			return 0;
		}

		public void NotifyWithData(bool bDataIncluded) { }

		public Array GetBarcodeData() { return _packets.ToArray(); }
		public int GetNumberOfBarcodes() { return _packets.Count; }

		public int GetProtocol() { return 0; }
		public int GetASCIIMode() { return 0; }
		public int GetRTCMode() { return 1; }
		public int SetRetryCount(int nRetries) { return 0; }
		public int GetRetryCount() { return 0; }
		public int ReadRawData(out string aResultBuf) { aResultBuf = string.Join("\n", _packets.ToArray()); return _packets.Count; }
		public int GetCTS() { return 0; }
		public int SetDTR(int nOn) { return 0; }
		public int GetDSR() { return 0; }
		public int SetDebugMode(int nOn) { return 0; }
		public int GetCommInfo(int nComPort) { return nComPort == _port ? 0 : ErrorNoDevice; }
		public void InitProgram(string strWorkingDirectory, string strDllName) { }
		public string GetAtlLog() { return ""; }
		public void RepeatRead() { }
		public void FinishedLoggingData() { }
		public void SetParentThreadID(uint threadid) { }

		private List<string> ReadMemory()
		{
			List<string> packets = new List<string>();
			if (!File.Exists(_memoryFile))
				return packets;
			string stamp = (File.GetLastWriteTime(_memoryFile) + _clockOffset).ToString("yyyyMMddHHmmss");
			foreach (string line in File.ReadAllLines(_memoryFile))
			{
				if (line.Trim().Length == 0)
					continue;
				string[] fields = line.Split(',');
				string barcode = fields[0].Trim();
				int codeId = fields.Length > 1 ? Array.FindIndex(CodeTypes, t => t.Equals(fields[1].Trim(), StringComparison.OrdinalIgnoreCase)) : Decode(barcode);
				packets.Add(Math.Max(codeId, 0) + "|" + barcode + "|" + stamp);
			}
			return packets;
		}

		/// <summary>The symbology the decoder would report for a barcode read without one.</summary>
		private static int Decode(string barcode)
		{
			bool digits = barcode.Length > 0 && barcode.TrimStart("0123456789".ToCharArray()).Length == 0;
			if (digits && barcode.Length == 13) return 4;
			if (digits && barcode.Length == 12) return 2;
			if (digits && barcode.Length == 8) return 5;
			return 6;
		}

		private void Poll(object state)
		{
			List<string> memory;
			lock (_sync)
			{
				if (_pollTimer == null)
					return;
				try
				{
					memory = ReadMemory();
				}
				catch (IOException ex)
				{
					if (OnCommunicationError != null)
						OnCommunicationError(_openPort, ErrorNoDevice, ex.Message, "Polling");
					return;
				}
				string snapshot = string.Join("\n", memory.ToArray());
				if (memory.Count == 0 || snapshot == _lastNotified)
					return;
				_lastNotified = snapshot;
			}
			if (NewDataAvailableNotification != null)
				NewDataAvailableNotification(_openPort, memory.Count);
		}
	}
}
