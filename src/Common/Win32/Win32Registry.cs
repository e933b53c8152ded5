/*
 * Writes, reads and deletes registry values in two ways. String values, reads and deletes go
 * through the managed RegistryKey API. DWORD values are written with advapi32 calls fed a raw byte
 * buffer, which ConvertFromString builds from text one hex pair at a time through
 * ConvertToDecimal. Each of the four access methods reports exceptions to LogManager instead of
 * throwing them.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;

using System.Runtime.InteropServices.ComTypes;	// Avoid conflicts with Microsoft.Win32.FILETIME
using Landevik.Common.Log;

namespace Landevik.Common.Win32
{
	class Win32Registry
	{
		#region Structures

		public const int ERROR_SUCCESS = 0;
		/// <summary>
		/// These hive handles have the top bit set, so they are uint here. SetDWord casts them to
		/// Int32, which keeps the bits, so 0x80000001 becomes -2147483647.
		/// </summary>
		public const uint HKEY_CLASSES_ROOT = 0x80000000;
		public const uint HKEY_CURRENT_USER = 0x80000001;
		public const uint HKEY_LOCAL_MACHINE = 0x80000002;
		public const uint HKEY_USERS = 0x80000003;
		public const uint HKEY_PERFORMANCE_DATA = 0x80000004;
		public const uint HKEY_CURRENT_CONFIG = 0x80000005;
		public const uint HKEY_DYN_DATA = 0x80000006;

		/// <summary>
		/// These are the value-type codes taken as dwType. ConvertFromString returns null for codes
		/// it has no branch for, such as REG_NONE or REG_DWORD_BIG_ENDIAN.
		/// </summary>
		public const int REG_NONE = 0; // No value type
		public const int REG_SZ = 1; // Unicode nul terminated string
		public const int REG_EXPAND_SZ = 2; // Unicode nul terminated string
		// (with environment variable references)
		public const int REG_BINARY = 3; // Free form binary
		public const int REG_DWORD = 4; // 32-bit number
		public const int REG_DWORD_LITTLE_ENDIAN = 4; // 32-bit number (same as REG_DWORD)
		public const int REG_DWORD_BIG_ENDIAN = 5; // 32-bit number
		public const int REG_LINK = 6; // Symbolic Link (unicode)
		public const int REG_MULTI_SZ = 7; // Multiple Unicode strings
		public const int REG_RESOURCE_LIST = 8; // Resource list in the resource map
		public const int REG_FULL_RESOURCE_DESCRIPTOR = 9; // Resource list in the hardware description
		public const int REG_RESOURCE_REQUIREMENTS_LIST = 10;

		#endregion

		#region Libraries
		/// <summary>
		/// No CharSet is given, so string parameters are marshaled as ANSI, matching the A entry
		/// points found for these unsuffixed names.
		/// </summary>
		[DllImport("advapi32.dll", EntryPoint = "RegOpenKey")]
		public static extern Int32 RegOpenKeyA(Int32 hKey, string lpSubKey, ref Int32 phkResult);
		[DllImport("advapi32.dll", EntryPoint = "RegCloseKey")]
		public static extern Int32 RegCloseKey(Int32 hKey);
		[DllImport("advapi32.dll", EntryPoint = "RegQueryInfoKey")]
		public static extern Int32 RegQueryInfoKeyA(Int32 hKey, string lpClass, ref Int32 lpcbClass, Int32 lpReserved, ref Int32 lpcSubKeys, ref Int32 lpcbMaxSubKeyLen, ref Int32 lpcbMaxClassLen, ref Int32 lpcValues, ref Int32 lpcbMaxValueNameLen, ref Int32 lpcbMaxValueLen, ref Int32 lpcbSecurityDescriptor, ref System.Runtime.InteropServices.ComTypes.FILETIME lpftLastWriteTime);
		[DllImport("advapi32.dll", EntryPoint = "RegEnumValue")]
		public static extern Int32 RegEnumValueA(Int32 hKey, Int32 dwIndex, ref byte lpValueName, ref Int32 lpcbValueName, Int32 lpReserved, ref Int32 lpType, ref byte lpData, ref Int32 lpcbData);
		[DllImport("advapi32.dll", EntryPoint = "RegEnumKeyEx")]
		public static extern Int32 RegEnumKeyExA(Int32 hKey, Int32 dwIndex, ref byte lpName, ref Int32 lpcbName, Int32 lpReserved, string lpClass, ref Int32 lpcbClass, ref System.Runtime.InteropServices.ComTypes.FILETIME lpftLastWriteTime);
		[DllImport("advapi32.dll", EntryPoint = "RegSetValueEx")]
		public static extern Int32 RegSetValueExA(Int32 hKey, string lpSubKey, Int32 reserved, Int32 dwType, ref byte lpData, Int32 cbData);

		public static byte[] ConvertFromString(string strValue, int dwType)
		{
			int m_iDataCount = 0;
			byte[] m_Data = null;

			if (dwType == REG_SZ || dwType == REG_EXPAND_SZ) {
				ASCIIEncoding aEnc = new ASCIIEncoding();
				// The appended space reserves the slot that the next line overwrites with a
				// terminating zero, so "ab  " trims to "ab", becomes "ab " and ends as 'a','b',0.
				m_Data = aEnc.GetBytes(strValue.TrimEnd() + " ");
				m_Data[m_Data.Length - 1] = 0;
			}

			else if (dwType == REG_BINARY
				|| dwType == REG_RESOURCE_LIST || dwType == REG_RESOURCE_REQUIREMENTS_LIST) {
				if (strValue.Length == 0) {
					m_Data = new byte[1];
					m_Data[0] = 0;
				}
				else {
					// Input is hex pairs separated by one character each, so "0A,FF" has length 5
					// and gives (5+1)/3 = 2 bytes, 0x0A and 0xFF.
					int m_DataCount = (strValue.Length + 1) / 3;
					byte[] lpData = new byte[m_DataCount];
					if (lpData != null) {
						m_iDataCount = m_DataCount;
						int i = 0;
						int j = 0;
						while (j < m_DataCount) {
							lpData[j] = ConvertToDecimal(strValue[i], strValue[i + 1]);
							i += 3;
							j++;
						}
						m_Data = lpData;
					}
				}
			}
			// 4 bytes
			else if (dwType == REG_DWORD) {
				if (strValue.Length == 0) {
					byte[] lpData = new byte[4];
					if (lpData != null) {
						lpData[0] = 0;
						lpData[1] = 0;
						lpData[2] = 0;
						lpData[3] = 0;
						m_iDataCount = 4;
						m_Data = lpData;
					}
				}
				else {
					int m_DataCount = 4;
					byte[] lpData = new byte[m_DataCount];
					if (lpData != null) {
						// Max 4 bytes
						int j = strValue.Length;
						// Starting at index 2 skips a two-character prefix, such as the 0x that
						// SetDWord adds.
						int i = 2;
						// Pairs fill the buffer from the last byte backwards, so "0x00000102"
						// yields bytes 02 01 00 00, which is 258 little-endian. A shorter string
						// fills only the top bytes, so "0x12" yields 00 00 00 12.
						for (int pos = m_DataCount - 1; pos >= 0; i += 2, --pos) {
							if (j <= i)
								lpData[pos] = 0;
							else
								lpData[pos] = ConvertToDecimal(strValue[i], strValue[i + 1]);
						}
						m_Data = lpData;
					}
				}
			}
			// 8 bytes
			else if (dwType == 11) {
				if (strValue.Length == 0) {
					byte[] lpData = new byte[8];
					if (lpData != null) {
						lpData[0] = 0;
						lpData[1] = 0;
						lpData[2] = 0;
						lpData[3] = 0;
						lpData[4] = 0;
						lpData[5] = 0;
						lpData[6] = 0;
						lpData[7] = 0;
						m_iDataCount = 8;
						m_Data = lpData;
					}
				}
				else {
					int m_DataCount = 8;
					byte[] lpData = new byte[m_DataCount];
					if (lpData != null) {
						// Max 8 bytes
						int j = strValue.Length;
						int i = 2;
						// This branch uses the same layout as the four-byte branch, with eight
						// bytes and up to sixteen hex digits after the prefix.
						for (int pos = m_DataCount - 1; pos >= 0; i += 2, --pos) {
							if (j <= i)
								lpData[pos] = 0;
							else
								lpData[pos] = ConvertToDecimal(strValue[i], strValue[i + 1]);
						}
						m_Data = lpData;
					}
				}
			}
			else if (dwType == REG_LINK) {
				ASCIIEncoding aEnc = new ASCIIEncoding();
				UnicodeEncoding wideEnc = new UnicodeEncoding();
				// The ASCII bytes become UTF-16 little-endian, two bytes per character, with no
				// terminator added.
				m_Data = Encoding.Convert(aEnc, wideEnc, aEnc.GetBytes(strValue));
			}
			// Multi-string
			else if (dwType == REG_MULTI_SZ) {
				byte[] lpData = new byte[strValue.Length + 2];
				if (lpData != null) {
					// Convert to a byte array
					int j = 0;
					int m_Length = strValue.Length;
					for (int i = 0; i < m_Length; i++) {
						char ch = strValue[i];
						// Carriage returns are dropped and each newline ends a string with a zero,
						// so "a\r\nb" becomes 'a',0,'b',0,0 in a six-byte buffer of length Length
						// + 2.
						if (ch != '\r' && ch != '\n')
							lpData[j++] = (byte)ch;
						else if (ch == '\n')
							lpData[j++] = 0;
					}

					lpData[j++] = 0;
					lpData[j++] = 0;

					if (m_Length == 0)
						j = 1;
					m_iDataCount = j;
					m_Data = lpData;
				}
			}

			return m_Data;
		}
		/// <summary>
		/// Reads two hex digits in either case, high nibble first, and counts any other character
		/// as 0, so ('F','f') gives 255 and ('G','1') gives 1.
		/// </summary>
		public static byte ConvertToDecimal(char c1, char c2)
		{
			byte first = 0;
			byte second = 0;

			if (c1 >= '0' && c1 <= '9')
				first = (byte)(c1 - '0');

			else if (c1 >= 'A' && c1 <= 'F')
				first = (byte)(c1 - 'A' + 10);

			else if (c1 >= 'a' && c1 <= 'f')
				first = (byte)(c1 - 'a' + 10);

			if (c2 >= '0' && c2 <= '9')
				second = (byte)(c2 - '0');

			else if (c2 >= 'A' && c2 <= 'F')
				second = (byte)(c2 - 'A' + 10);

			else if (c2 >= 'a' && c2 <= 'f')
				second = (byte)(c2 - 'a' + 10);

			return (byte)(first * 0x10 + second);
		}

		#endregion

		#region Win32 Registry static methods
		public static bool SetString(RegistryKey hive, string key, string val, string datas)
		{
			try {
				// Varify Dir existance
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("Win32Registry::SetString", hive.Name + "\\" + key + "\\" + val + " = " + datas);
				RegistryKey RegKey = hive.CreateSubKey(key);
				try {
					RegKey.SetValue(val, datas);
				}
				finally {
					if (RegKey != null) RegKey.Dispose();
				}
				return true;
			}
			catch(Exception e) {
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("Win32Registry::SetSring", e.ToString());
				return false;
			}
		}

		public static bool SetDWord(uint hive, string key, string val, uint idatas)
		{
			try {
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("Win32Registry::SetDWord", "@" + hive + "\\" + key + "\\" + val + " = " + idatas);
				int hKey = 0;
				// When the key cannot be opened the write is skipped and true is still returned;
				// false comes only from an exception.
				if (RegOpenKeyA((int) hive, key, ref hKey) == ERROR_SUCCESS) {
					// Produces lower-case hex padded to eight digits with a 0x prefix, the layout
					// ConvertFromString needs, so 258 becomes "0x00000102".
					string strData = String.Format("{0:x}", idatas);
					if (strData.Length < 8) strData = new string('0', 8 - strData.Length) + strData;
					strData = "0x" + strData;

					byte[] pDatas = ConvertFromString(strData, REG_DWORD);
					RegSetValueExA(hKey, val, 0, REG_DWORD, ref pDatas[0], pDatas.Length);
					RegCloseKey(hKey);
				}
				return true;
			}
			catch(Exception e) {
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("Win32Registry::SetDWord", e.ToString());
				return false;
			}
		}

		/// <summary>
		/// Returns null for a missing key or value, or for a value that is not a string. The
		/// failure is logged. The key is opened for reading only.
		/// </summary>
		public static string GetString(RegistryKey hive, string key, string val)
		{
			try {
				using (RegistryKey rkey = hive.OpenSubKey(key, false)) {
					// A missing value makes GetValue return null, which the cast passes through
					// without a log entry. A missing key leaves rkey null, so the call throws and
					// the error is logged.
					return (string) rkey.GetValue(val);
				}
			}
			catch(Exception e) {
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("Win32Registry::GetString", "Can't get " + hive.Name + "\\" + key + "\\" + val + ": " + e.ToString());
				return null;
			}
		}

		public static void DeleteValue(RegistryKey hive, string key, string val)
		{
			try {
				using (RegistryKey rkey = hive.OpenSubKey(key, true)) {
					// A missing key gives a null rkey, and a missing value makes DeleteValue
					// throw; both are only logged, so callers cannot tell whether a value was
					// removed.
					rkey.DeleteValue(val);
				}
			}
			catch(Exception e) {
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("Win32Registry::DeleteValue", e.ToString());
			}
		}
		#endregion
	}
}
