using System;
using System.Net.Sockets;
using System.Collections;
using System.Text;
using Checksums;

namespace utils
{
	/// <summary>
	/// Some static methods that can help to schemotechnique.
	/// </summary>
	public class Services
	{
		/// <summary>
		/// Stop socket and close socket.
		/// </summary>
		/// <param name="socket"> working socket. </param>
		public static void CloseSocket(Socket socket)
		{
			// Shutdown can throw on a socket that is not connected. Errors are ignored so Close
			// still runs.
			try{socket.Shutdown(SocketShutdown.Both);} // Correct close socket.
			catch(System.Exception exc){}
			try{socket.Close();} // close socket
			catch(System.Exception exc){}
		}

		/// <summary>
		/// Dispatches string by address and port.
		/// </summary>
		/// <param name="connectTo"> Input string. </param>
		/// <param name="address"> Result address. </param>
		/// <param name="port"> Result port. </param>
		/// <returns> If Input string good format and operation success, then retun true, else false. </returns>
		public static bool GetAddress(string connectTo, ref string address, ref int port)
		{
			string[] hostInfo = connectTo.Split(new char[]{':'});

			// No colon means the default port 80. An empty string also returns true here.
			if(hostInfo.Length == 1) // if only address
			{
				address = hostInfo[0];
				port = 80;
				return true;
			}
			else if(hostInfo.Length == 2) // if address and port
			{
				try
				{
					// address is assigned before parsing, so on a bad port it has already changed
					// while port has not.
					address = hostInfo[0];
					port = int.Parse(hostInfo[1]);
				}
				catch(Exception exc) // if fault then return null!
				{return false;}

				return true;
			}

			// Three or more colon-separated parts return false.
			return false;
		}

		public static bool GetAddress(Hashtable paramTable, ref string address, ref int port)
		{
			string connectTo = (string)paramTable[StringTable.PARAMS_CONNECT_TO()];
			if(connectTo == null)
				return false;
			else
				return GetAddress(connectTo, ref address, ref port);
		}

		/// <summary>
		/// Method compute the array of bytes from string of the hexadecimal digits. 
		/// </summary>
		/// <param name="str"> Input string. </param>
		/// <returns> If operation is success, then return result byte array, else null. </returns>
		public static byte[] HexStringToByteArray(string str)
		{
			// Pad always by '0'
			int btSize = str.Length;
			// An odd length gets an implied leading '0'. Example: "ABC" gives 0x0A, 0xBC, filled
			// from the end of the array.
			if(btSize % 2 != 0)
				btSize++;

			byte[] btArr = new byte[btSize / 2];
			int btArrIndex = btArr.Length - 1;
			for(int i = str.Length - 1; i >= 0; i -= 2)
				if(i == 0)
					btArr[btArrIndex--] = HexToByte('0', str[0]);
				else
					btArr[btArrIndex--] = HexToByte(str[i-1], str[i]);

			return btArr;
		}

		/// <summary>
		/// Helper method for <see cref="HexStringToByteArray"/> method.
		/// </summary>
		/// <param name="a"> high range. </param>
		/// <param name="b"> low range. </param>
		/// <returns> result byte. </returns>
		private static byte HexToByte(char a, char b)
		{
			// a is the high nibble and b the low one. Both letter cases are accepted, and any
			// other char throws.
			byte res = 0;

			// Convert high range str char
			if(a >= '0' && a <= '9')
				res = (byte)((a - '0') << 4);
			else if(a >= 'A' && a <= 'F')
				res = (byte)(((a - 'A') + 10) << 4);
			else if(a >= 'a' && a <= 'f')
				res = (byte)(((a - 'a') + 10) << 4);
			else
				throw new Exception(StringTable.BA());

			// Convert low range str char
			if(b >= '0' && b <= '9')
				res |= (byte)(b - '0');
			else if(b >= 'A' && b <= 'F')
				res |= (byte)((b - 'A') + 10);
			else if(b >= 'a' && b <= 'f')
				res |= (byte)((b - 'a') + 10);
			else
				throw new Exception(StringTable.BA());
				
			return res;
		}

		/// <summary>
		/// Indexed by nibble value 0..15. capitalize selects which table ByteToHexStr uses.
		/// </summary>
		private static string[] hexLowerDigits = new string[]{StringTable.A0(), StringTable.A1(), StringTable.A2(), StringTable.A3(),
																	   StringTable.A4(), StringTable.A5(), StringTable.A6(), StringTable.A7(),
																	   StringTable.A8(), StringTable.A9(), StringTable.AA(), StringTable.AB(),
																	   StringTable.AC(), StringTable.AD(), StringTable.AE(), StringTable.AF()};
		
		private static string[] hexHightDigits = new string[]{StringTable.A0(), StringTable.A1(), StringTable.A2(), StringTable.A3(),
																	    StringTable.A4(), StringTable.A5(), StringTable.A6(), StringTable.A7(),
																		StringTable.A8(), StringTable.A9(), StringTable.B0(), StringTable.B1(),
																		StringTable.B2(), StringTable.B3(), StringTable.B4(), StringTable.B5()};
		
		/// <summary>
		/// Casts byte to hex string representation.
		/// </summary>
		/// <param name="bt"> Readable byte. </param>
		/// <returns> Result hex representation. </returns>
		public static string ByteToHexStr(byte bt, bool capitalize)
		{
			// bt / 16 is the high nibble and bt % 16 the low one. Example: 188 gives indexes 11
			// and 12.
			if (!capitalize)
				return hexLowerDigits[bt / 16] + hexLowerDigits[bt % 16];
			else
				return hexHightDigits[bt / 16] + hexHightDigits[bt % 16];
		}

		public static string ByteArrayToHexString(byte[] array, bool capitalize)
		{
			// Capacity assumes two characters per byte.
			StringBuilder ret = new StringBuilder(array.Length *2);
			for (int i=0; i<array.Length; ++i)
				ret.Append(ByteToHexStr(array[i], capitalize));
			return ret.ToString();
		}

		private Services()
		{}
	}
}
