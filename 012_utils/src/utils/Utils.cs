/*
 * Gathers static helpers for a desktop program: path token substitution, reflection calls, hex and
 * byte conversions, raw binary packing, assembly listing, tolerant number parsing, file dialogs,
 * image format lookup, memory trimming, colour shifts, sound playback and rounding. Most methods
 * stand alone, but a few share cached static state: one XmlDocument acts as the factory for every
 * created node, the entry assembly is cached after its first lookup, and the assembly name table
 * is built once by GetAllAssemblies and then reused. The binary writers and readers come in
 * matching pairs. Data must be read back with the same pair, in the same order and on a machine
 * with the same byte order, because the bytes are copied straight from memory.
 */
namespace utils {
	using System;
	using System.Text;
	using System.IO;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	using System.Reflection;
	using System.Xml;
	using System.Diagnostics;
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Has no instance state, and every member is static; the only shared data are the three static
	/// fields xmlDoc, entryAssembly and assemblyNames.
	/// </summary>
	public class Utils {
		//---------------------------------------------------------------------------
		// Memory
		//---------------------------------------------------------------------------
		[ System.Runtime.InteropServices.DllImport( "Psapi.dll" ) ]
		private static extern bool EmptyWorkingSet( IntPtr hProcess );

		/// <summary>
		/// CallGarbageCollector passes -1 for both sizes, which the Windows API treats as a request
		/// to trim the process working set.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport( "kernel32.dll" ) ]
		public static extern bool SetProcessWorkingSetSize (
			IntPtr handle, int minimumWorkingSetSize, int maximumWorkingSetSize );

		/// <summary>
		/// The public PlaySound(string) overload calls this import with 0 for both trailing
		/// arguments, so the sound plays synchronously on the calling thread.
		/// </summary>
		[ System.Runtime.InteropServices.DllImport( "winmm.dll" ) ]
		private static extern bool PlaySound( string fileName, int dummy1, int dummy2 );

		/// <summary>
		/// Keeps the first two characters and the bare file name, and puts Resources.ellipsis
		/// between them. For example, a long path "C:\a\b\c.txt" becomes "C:" + ellipsis + "c.txt".
		/// The file name is kept whole, so the result's length depends on the name and not on
		/// maxLength.
		/// </summary>
		public static string WrapFileName( string fileName, int maxLength )
		{
			if ( fileName.Length > maxLength ) {
				string name = Path.GetFileName( fileName );
				return fileName.Substring( 0, 2 ) + Resources.ellipsis + name;
			}
			return fileName;
		}

		/// <summary>
		/// These tokens stand in for real folders in stored paths: SetPathParameter writes them and
		/// GetPathParameter resolves them.
		/// </summary>
		public static string PATH_PROGRAM_FOLDER { get { return Resources.patPROGRAM; } }
		public static string PATH_APPLICATION_DATA { get { return Resources.patAPPLICATION; } }
		/// <summary>
		/// Is the application-data token followed by Resources.patPROGRAM_DATA, so GetPathParameter
		/// resolves it through the PATH_APPLICATION_DATA replacement.
		/// </summary>
		public static string PATH_PROGRAM_DATA { get { return PATH_APPLICATION_DATA + Resources.patPROGRAM_DATA; } }

		/// <summary>
		/// Makes a path machine-independent by replacing the entry assembly's directory, then the
		/// user's roaming AppData folder, with their tokens. string.Replace is case-sensitive, so a
		/// path that differs from the real folder only in letter case is left untouched. Null comes
		/// back as null.
		/// </summary>
		public static string SetPathParameter( string path ) {
			if ( path == null ) return path;

			string programPath = EntryAssembly.Location;
			programPath = Path.GetDirectoryName( programPath );
			path = path.Replace( programPath, PATH_PROGRAM_FOLDER );

			string appDataPath = Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData );
			path = path.Replace( appDataPath, PATH_APPLICATION_DATA );

			return path;
		}

		/// <summary>
		/// Is the inverse of SetPathParameter: it swaps the tokens back for the current machine's
		/// folders. Null gives "" rather than null, so callers can use the result directly.
		/// </summary>
		public static string GetPathParameter( string path ) {
			if ( path == null ) return "";

			string programPath = EntryAssembly.Location;
			programPath = Path.GetDirectoryName( programPath );
			path = path.Replace( PATH_PROGRAM_FOLDER, programPath );

			string appDataPath = Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData );
			path = path.Replace( PATH_APPLICATION_DATA, appDataPath );

			return path;
		}

		/// <summary>
		/// Every reflection helper below looks up the member by name through Type.InvokeMember. A
		/// missing member surfaces as an exception from InvokeMember, and an exception thrown
		/// inside the invoked member arrives wrapped in TargetInvocationException.
		/// </summary>
		public static object GetProperty( object o, string name ) {
			return o.GetType().InvokeMember( name, BindingFlags.GetProperty, null, o, null );
		}

		public static void SetProperty( object o, string name, object value ) {
			o.GetType().InvokeMember( name, BindingFlags.SetProperty, null, o, new object[] { value } );
		}

		/// <summary>
		/// The index goes to InvokeMember as the only argument, which selects an indexer-style
		/// property that takes one parameter.
		/// </summary>
		public static object GetIndexedProperty( object o, string name, object index ) {
			return o.GetType().InvokeMember( name, BindingFlags.GetProperty, null, o, new object[] { index } );
		}

		public static void SetIndexedProperty( object o, string name, object index, object value ) {
			o.GetType().InvokeMember( name, BindingFlags.SetProperty, null, o, new object[] { index, value } );
		}

		/// <summary>
		/// Passes the Type itself as the target; the call is meant for static members, and the Type
		/// argument is what locates the member.
		/// </summary>
		public static object InvokeStaticMethod( System.Type t, string name, params object[] args ) {
			return t.InvokeMember( name, BindingFlags.InvokeMethod, null, t, args );
		}

		public static void InvokeStaticVoidMethod( System.Type t, string name, params object[] args ) {
			t.InvokeMember( name, BindingFlags.InvokeMethod, null, t, args );
		}

		/// <summary>
		/// Takes an explicit type so a member can be found on that declared type instead of on o's
		/// runtime type; the overload below passes o.GetType().
		/// </summary>
		public static object InvokeMethod( object o, System.Type type, string name, params object[] args ) {
			return type.InvokeMember( name, BindingFlags.InvokeMethod, null, o, args );
		}

		public static object InvokeMethod( object o, string name, params object[] args ) {
			return InvokeMethod( o, o.GetType(), name, args );
		}

		public static void InvokeVoidMethod( object o, string name, params object[] args ) {
			o.GetType().InvokeMember( name, BindingFlags.InvokeMethod, null, o, args );
		}

		/// <summary>
		/// Serves only as a node factory. Nodes created here belong to this document, so a caller
		/// must ImportNode them into its own document before appending them; XmlDocument rejects
		/// nodes owned by another document.
		/// </summary>
		private static XmlDocument xmlDoc = new XmlDocument();

		public static XmlElement GetXmlElement( string name ) {
			return xmlDoc.CreateElement( name );
		}

		/// <summary>
		/// value.ToString() is called without a null check, so a null value throws
		/// NullReferenceException.
		/// </summary>
		public static XmlElement GetXmlElement( string name, object value ) {
			XmlElement e = xmlDoc.CreateElement( name );
			e.InnerText = value.ToString();
			return e;
		}

		public static XmlAttribute GetXmlAttribute( string name, object value ) {
			XmlAttribute a = xmlDoc.CreateAttribute( name );
			a.Value = value.ToString();
			return a;
		}

		public static XmlNode ImportXmlNode( XmlNode xmlNode ) {
			return ImportXmlNode( xmlNode, true );
		}

		/// <summary>
		/// Copies a node from any document into the shared factory document; deep = true also
		/// copies its children and attributes.
		/// </summary>
		public static XmlNode ImportXmlNode( XmlNode xmlNode, bool deep ) {
			return xmlDoc.ImportNode( xmlNode, deep );
		}

		/// <summary>
		/// Derives a repeatable Guid from text: the 16-byte MD5 of the UTF-8 bytes fills the Guid's
		/// fields in order. The same password always yields the same Guid. BitConverter reads the
		/// first three fields in the machine's byte order.
		/// </summary>
		public static Guid GetGuid( string password ) {
			byte[] md5Bytes = System.Security.Cryptography.MD5.Create().ComputeHash( Encoding.UTF8.GetBytes( password ) );
			return new Guid(
				BitConverter.ToInt32( md5Bytes, 0 ), 
				BitConverter.ToInt16( md5Bytes, 4 ), 
				BitConverter.ToInt16( md5Bytes, 6 ), 
				md5Bytes[8], md5Bytes[9], md5Bytes[10], 
				md5Bytes[11], md5Bytes[12], md5Bytes[13], 
				md5Bytes[14], md5Bytes[15] );
		}

		/// <summary>
		/// Maps any character that is not a hex digit to 0 instead of failing. DecryptString relies
		/// on this, while HexToByte throws on such input.
		/// </summary>
		public static byte GetHexDigit( char hexDig ) {
			switch ( hexDig ) {
				case '0': return 0; case '1': return 1; case '2': return 2; case '3': return 3; case '4': return 4; 
				case '5': return 5; case '6': return 6; case '7': return 7; case '8': return 8; case '9': return 9;
				case 'A':
				case 'a': return 10; case 'B':
				case 'b':
					return 11; case 'C':
				case 'c': return 12; case 'D':
				case 'd':
					return 13; case 'E':
				case 'e': return 14; case 'F':
				case 'f':
					return 15;
			}
			return 0;
		}

		/// <summary>
		/// Walks the string from its right end two characters at a time and fills the array from
		/// the back. An odd-length string gets an implied leading '0'. For example, "ABC" gives
		/// length 4 and 2 bytes: i=2 stores HexToByte('B','C') = 0xBC at index 1, then i=0 stores
		/// HexToByte('0','A') = 0x0A at index 0.
		/// </summary>
		public static byte[] HexStringToByteArray( string str ) {
			int length = str.Length;
			if ( length % 2 != 0 ) {
				length++;
			}
			byte[] bytes = new byte[length / 2];
			int byteIdx = bytes.Length - 1;

			for ( int i = str.Length - 1; i >= 0; i -= 2 ) {
				if ( i == 0 ) {
					bytes[byteIdx--] = HexToByte( '0', str[0] );
				}
				else {
					bytes[byteIdx--] = HexToByte( str[i - 1], str[i] );
				}
			}
			return bytes;
		}

		/// <summary>
		/// Emits two characters per byte in array order, so the output is exactly twice the array
		/// length and HexStringToByteArray can read it back.
		/// </summary>
		public static string ByteArrayToHexString( byte[] array, bool capitalize ) {
			StringBuilder sb = new StringBuilder( array.Length * 2 );
			for ( int i = 0; i < array.Length; i++ ) {
				sb.Append( ByteToHexStr( array[i], capitalize ) );
			}
			return sb.ToString();
		}

		/// <summary>
		/// The first character becomes the high nibble and the second the low nibble. For example,
		/// 'a','3' gives (10 &lt;&lt; 4) | 3 = 0xA3. Any other character throws with
		/// Resources.strBadHexFormat.
		/// </summary>
		private static byte HexToByte( char a, char b ) {
			byte bt = 0;
			if ( a >= '0' && a <= '9' ) {
				bt = (byte)( ( a - '0' ) << 4 );
			}
			else if ( a >= 'A' && a <= 'F' ) {
                bt = (byte)( ( a - 'A' + 10 ) << 4 );
			}
			else if ( a >= 'a' && a <= 'f' ) {
                bt = (byte)( ( a - 'a' + 10 ) << 4 );
			}
			else {
				throw new Exception( Resources.strBadHexFormat );
			}
			if ( b >= '0' && b <= '9' ) {
				bt |= (byte)( b - '0' );
			}
			else if ( b >= 'A' && b <= 'F' ) {
				bt |= (byte)( b - 'A' + 10 );
			}
			else if ( b >= 'a' && b <= 'f' ) {
				bt |= (byte)( b - 'a' + 10 );
			}
			else {
				throw new Exception( Resources.strBadHexFormat );
			}
			return bt;
		}

		/// <summary>
		/// Is indexed by nibble value 0..15, so the order of the entries must match those values.
		/// </summary>
		private static string[] HEX_SYMBOLS_LOWERCASE = new string[] {
			Resources.strHex0, Resources.strHex1, Resources.strHex2, Resources.strHex3, Resources.strHex4, Resources.strHex5, Resources.strHex6, Resources.strHex7, Resources.strHex8, Resources.strHex9,
			Resources.strHexa, Resources.strHexb, Resources.strHexc, Resources.strHexd, Resources.strHexe, Resources.strHexf
		};

		private static string[] HEX_SYMBOLS_UPPERCASE = new string[] {
			Resources.strHex0, Resources.strHex1, Resources.strHex2, Resources.strHex3, Resources.strHex4, Resources.strHex5, Resources.strHex6, Resources.strHex7, Resources.strHex8, Resources.strHex9,
			Resources.strHexA, Resources.strHexB, Resources.strHexC, Resources.strHexD, Resources.strHexE, Resources.strHexF
		};

		/// <summary>
		/// bt / 16 selects the high nibble and bt % 16 the low one. For example, 0xA3 = 163 gives
		/// indexes 10 and 3.
		/// </summary>
		public static string ByteToHexStr( byte bt, bool capitalize ) {
			if ( !capitalize ) {
				return HEX_SYMBOLS_LOWERCASE[ bt / 16 ] + HEX_SYMBOLS_LOWERCASE[ bt % 16 ];
			}
			return HEX_SYMBOLS_UPPERCASE[ bt / 16 ] + HEX_SYMBOLS_UPPERCASE[ bt % 16 ];
		}

		/// <summary>
		/// Converts the text to ASCII bytes, where characters outside ASCII become '?', and passes
		/// them to EncryptionProvider.Encrypt. Each resulting byte is appended as text formatted
		/// with Resources.strX2, with Resources.strZero placed first for values below 16.
		/// DecryptString reads this text back two characters per byte.
		/// </summary>
		public static string EncryptString( string toSave ) {
			EncryptionProvider de = new EncryptionProvider();
			byte[] toEncript = System.Text.Encoding.ASCII.GetBytes( toSave );
			byte[] encripted = de.Encrypt( toEncript );

			string res = "";
			for ( int i = 0; i < encripted.Length; i++ ) {
				res += ( encripted[i] < 16 ? Resources.strZero + encripted[i].ToString( Resources.strX2 ) : encripted[i].ToString( Resources.strX2 ) );
			}
			return res;
		}

		/// <summary>
		/// Rebuilds the bytes two characters at a time through GetHexDigit, so invalid digits
		/// silently become 0. Any failure returns "" instead of throwing. An odd-length input is
		/// one such failure: the last ss[i+1] falls past the end of the string.
		/// </summary>
		public static string DecryptString( string fromSaved ) {
			try {
				EncryptionProvider de = new EncryptionProvider();
				string toDec = "";

				string ss = fromSaved;
				byte[] bb = new byte[ss.Length / 2];
				int j = 0;
				for ( int i = 0; i < ss.Length; i += 2 ) {
					bb[j++] = (byte)( 16 * GetHexDigit( ss[i] ) + GetHexDigit( ss[i+1] ) );
				}

				toDec = System.Text.Encoding.ASCII.GetString( de.Decrypt( bb ) );
				return toDec;
			}
			catch ( Exception ) {
				return "";
			}
		}

		/// <summary>
		/// Appends each value's 8 in-memory bytes in machine byte order. A pointer to a local needs
		/// no fixed statement, because locals don't move. The double and int overloads below work
		/// the same way with 8 and 4 bytes.
		/// </summary>
		public static unsafe void WriteArray( System.Collections.Generic.List<byte> byteBuffer, long[] array ) {
			long longVal = 0;
			byte* pValue = (byte*)&longVal;
			for ( int i = 0; i < array.Length; i++ ) {
				longVal = array[i];
				byte* vByte = pValue;
				byteBuffer.Add( *vByte++ );
				byteBuffer.Add( *vByte++ );
				byteBuffer.Add( *vByte++ );
				byteBuffer.Add( *vByte++ );
				byteBuffer.Add( *vByte++ );
				byteBuffer.Add( *vByte++ );
				byteBuffer.Add( *vByte++ );
				byteBuffer.Add( *vByte );
			}
		}

		public static unsafe void WriteArray( System.Collections.Generic.List<byte> byteBuffer, double[] array ) {
			double doubleVal = 0;
			byte* pValue = (byte*)&doubleVal;
			for ( int i = 0; i < array.Length; i++ ) {
				doubleVal = array[i];
				byte* vByte = pValue;
				byteBuffer.Add( *vByte++ );
				byteBuffer.Add( *vByte++ );
				byteBuffer.Add( *vByte++ );
				byteBuffer.Add( *vByte++ );
				byteBuffer.Add( *vByte++ );
				byteBuffer.Add( *vByte++ );
				byteBuffer.Add( *vByte++ );
				byteBuffer.Add( *vByte );
			}
		}

		public static unsafe void WriteArray( System.Collections.Generic.List<byte> byteBuffer, int[] array ) {
			int intVal = 0;
			byte* pValue = (byte*)&intVal;
			for( int i = 0; i < array.Length; i++ ) {
				intVal = array[i];
				byte* vByte = pValue;
				byteBuffer.Add( *vByte++ );
				byteBuffer.Add( *vByte++ );
				byteBuffer.Add( *vByte++ );
				byteBuffer.Add( *vByte );
			}
		}

		/// <summary>
		/// Copies valueSize bytes per element into a reused local, lowest address first, and stops
		/// when the array is full or fewer than valueSize bytes remain. For example, with a 20-byte
		/// buffer, valueSize 8 and byteOffset 0, elements 0 and 1 are read from offsets 0 and 8.
		/// The next offset, 16, exceeds the limit of 12, so later elements keep their old values.
		/// The local is not cleared between elements, so with valueSize below 8 the untouched bytes
		/// carry over from the previous element.
		/// </summary>
		public static unsafe void ReadArray( byte[] byteBuffer, int byteOffset, long[] array, int valueSize ) {
			long longVal = 0;
			byte* vByte = (byte*)&longVal;
			int doubleOffset = byteBuffer.Length - valueSize;
			for ( int i = 0; i < array.Length && byteOffset <= doubleOffset; i++ ) {
				for ( int j = 0; j < valueSize; j++ ) {
					vByte[j] = byteBuffer[byteOffset++];
				}
				array[i] = longVal;
			}
		}

		/// <summary>
		/// Follows the same scheme as the long overload. byteOffset is passed by value, so the
		/// caller must work out where the read stopped.
		/// </summary>
		public static unsafe void ReadArray( byte[] byteBuffer, int byteOffset, double[] array, int valueSize ) {
			double doubleVal = 0;
			byte* vByte = (byte*)&doubleVal;
			int doubleOffset = byteBuffer.Length - valueSize;
			for ( int i = 0; i < array.Length && byteOffset <= doubleOffset; i++ ) {
				for ( int j = 0; j < valueSize; j++ ) {
					vByte[j] = byteBuffer[byteOffset++];
				}
				array[i] = doubleVal;
			}
		}

		/// <summary>
		/// Follows the same scheme with a 4-byte local.
		/// </summary>
		public static unsafe void ReadArray( byte[] byteBuffer, int byteOffset, int[] array, int valueSize ) {
			int intVal = 0;
			byte* vByte = (byte*)&intVal;
			int doubleOffset = byteBuffer.Length - valueSize;
			for ( int i = 0; i < array.Length && byteOffset <= doubleOffset; i++ ) {
				for ( int j = 0; j < valueSize; j++ ) {
					vByte[j] = byteBuffer[byteOffset++];
				}
				array[i] = intVal;
			}
		}

		/// <summary>
		/// Copies through a managed array before calling BitConverter, so pBase + offset does not
		/// need to be aligned. The caller must guarantee 8 readable bytes there.
		/// </summary>
		public static unsafe double DoubleFromPointer( byte* pBase, int offset ) {
			byte[] value = new byte[8];
			for ( int i = 0; i < 8; i++ ) {
				value[i] = pBase[offset++];
			}
			return BitConverter.ToDouble( value, 0 );
		}

		/// <summary>
		/// Writes BitConverter's 8 bytes in machine byte order, which is the order
		/// DoubleFromPointer expects back. The other pointer pairs below mirror this with 4-byte
		/// int and float values and 8-byte long values.
		/// </summary>
		public static unsafe void DoubleToPointer( double what, byte* pBase, int offset ) {
			byte[] valBytes = BitConverter.GetBytes( what );
			for ( int i = 0; i < valBytes.Length; i++ ) {
				pBase[offset++] = valBytes[i];
			}
		}

		public static unsafe int IntFromPointer( byte* pBase, int offset ) {
			byte[] value = new byte[4];
			for ( int i = 0; i < 4; i++ ) {
				value[i] = pBase[offset++];
			}
			return BitConverter.ToInt32( value, 0 );
		}

		public static unsafe void IntToPointer( int what, byte* pBase, int offset ) {
			byte[] valBytes = BitConverter.GetBytes( what );
			for ( int i = 0; i < valBytes.Length; i++ ) {
				pBase[offset++] = valBytes[i];
			}
		}

		public static unsafe float FloatFromPointer( byte* pBase, int offset ) {
			byte[] value = new byte[4];
			for ( int i = 0; i < 4; i++ ) {
				value[i] = pBase[offset++];
			}
			return BitConverter.ToSingle( value, 0 );
		}

		public static unsafe void FloatToPointer( float what, byte* pBase, int offset ) {
			byte[] valBytes = BitConverter.GetBytes( what );
			for ( int i = 0; i < valBytes.Length; i++ ) {
				pBase[offset++] = valBytes[i];
			}
		}

		public static unsafe long LongFromPointer( byte* pBase, int offset ) {
			byte[] value = new byte[8];
			for ( int i = 0; i < 8; i++ ) {
				value[i] = pBase[offset++];
			}
			return BitConverter.ToInt64( value, 0 );
		}
		
		public static unsafe void LongToPointer( long what, byte* pBase, int offset ) {
			byte[] valBytes = BitConverter.GetBytes( what );
			for ( int i = 0; i < valBytes.Length; i++ ) {
				pBase[offset++] = valBytes[i];
			}
		}

		/// <summary>
		/// With length &lt;= 0, the method reads a zero-terminated string of any length. Otherwise
		/// it reads at most length bytes and still stops early at a zero byte. Each byte becomes
		/// the char with the same code (0..255). For example, the bytes 'H','i',0 with length 5
		/// give "Hi".
		/// </summary>
		public static unsafe string StringFromPointer( byte* pByte, int offset, int length ) {
			string tString = "";
			if ( length <= 0 ) {
				for ( int i = 0; pByte[offset] != 0; i++ ) {
					tString = tString + (char)pByte[offset++];
				}
			}
			else {
				// fixed length;
				for ( int i = 0; ( i < length ) && pByte[offset] != 0; i++ ) {
					tString = tString + (char)pByte[offset++];
				}
			}
			return tString;
		}

		/// <summary>
		/// With length &lt;= 0, every character is written and no terminating zero follows.
		/// Otherwise exactly length bytes are written: the text is cut off or zero-padded to fit.
		/// The (byte) cast keeps only the low 8 bits of each char.
		/// </summary>
		public static unsafe void StringToPointer( string tString, byte* pByte, int offset, int length ) {
			if ( length <= 0 ) {
				for ( int i = 0; i < tString.Length; i++ ) {
					pByte[ offset++ ] = (byte)tString[i];
				}
			}
			else {
				for ( int i = 0; i < length; i++ ) {
					pByte[offset++] = ( i < tString.Length) ? (byte)tString[i] : (byte)0;
				}
			}
		}

		/// <summary>
		/// Returns the offset just past the written bytes, so writes can be chained with off =
		/// IntToByteArray(a, off, x). The readers advance a ref offset instead, and must be called
		/// in the same order as the writes.
		/// </summary>
		public static unsafe int IntToByteArray( byte[] array, int offset, int value ) {
			int intVal = value;
			int* vInt = &intVal;
			byte* vByte = (byte*)vInt;
			for( int i = 0; i < 4; i++ ) {
				array[offset++] = *vByte++;
			}
			return offset;
		}

		public static unsafe int IntFromByteArray( byte[] array, ref int offset ) {
			int intVal = 0;
			int* vInt = &intVal;
			byte* vByte = (byte*)vInt;
			for( int i = 0; i < 4; i++ ) {
				*vByte++ = array[ offset++ ];
			}
			return intVal;
		}
		
		public static unsafe int FloatToByteArray( byte[] array, int offset, float value ) {
			float floatVal = value;
			float* vFloat = &floatVal;
			byte* vByte = (byte*)vFloat;
			for( int i = 0; i < 4; i++ ) {
				array[offset++] = *vByte++;
			}
			return offset;
		}

		public static unsafe float FloatFromByteArray( byte[] array, ref int offset ) {
			float floatVal = 0;
			float* vFloat = &floatVal;
			byte* vByte = (byte*)vFloat;
			for( int i = 0; i < 4; i++ ) {
				*vByte++ = array[offset++];
			}
			return floatVal;
		}
		
		/// <summary>
		/// Writes one length byte and then one byte per character. For example, "abc" at offset 0
		/// gives [3,'a','b','c'] and returns 4. (byte)len keeps only the low 8 bits, so the prefix
		/// matches the text only up to 255 characters.
		/// </summary>
		public static int StringToByteArray( byte[] array, int offset, string value ) {
			int len = value.Length;
			array[offset++] = (byte)len;
			for( int i = 0; i < len; i++ ) {
				array[offset++] = (byte)value[i];
			}
			return offset;
		}
		
		/// <summary>
		/// Reads the length byte first and then exactly that many bytes, and leaves offset just
		/// past the string for the next read.
		/// </summary>
		public static string StringFromByteArray( byte[] array, ref int offset ) {
			string value = "";
			for( int i = 0, len = array[offset++]; i < len; i++ ) {
				value += (char)array[offset++];
			}
			return value;
		}

		public static unsafe int LongToByteArray( byte[] array, int offset, long value ) {
			long longVal = value;
			long* vLong = &longVal;
			byte* vByte = (byte*)vLong;
			for( int i = 0; i < 8; i++ ) {
				array[offset++] = *vByte++;
			}
			return offset;
		}
		
		public static unsafe long LongFromByteArray( byte[] array, ref int offset ) {
			long longVal = 0;
			long* vLong = &longVal;
			byte* vByte = (byte*)vLong;
			for( int i = 0; i < 8; i++ ) {
				*vByte++ = array[offset++];
			}
			return longVal;
		}

		/// <summary>
		/// Caches Assembly.GetEntryAssembly on first use. A null result is not cached and is looked
		/// up again on the next access.
		/// </summary>
		public static Assembly EntryAssembly {
			get {
				if ( entryAssembly == null ) {
					return entryAssembly = Assembly.GetEntryAssembly();
				}
				return entryAssembly;
			}
		}

		private static int CompareAssemblyNames( AssemblyName x, AssemblyName y ) {
			return x.Name.CompareTo( y.Name );
		}

		/// <summary>
		/// Decides whether an assembly name is listed. Names with the excluded prefixes, code bases
		/// ending in Resources.strAppExtension, names ending in Resources.strProfilerBase, and
		/// FullNames already seen are rejected. A name that passes is recorded in assemblyNames as
		/// a side effect. assemblyNames must already exist, which GetAllAssemblies ensures.
		/// </summary>
		private static bool IsValidAssemblyName( AssemblyName assemblyName ) {
			if ( assemblyName.Name.StartsWith( Resources.strNETMemProf ) || assemblyName.Name.StartsWith( Resources.strMicrosoft ) || assemblyName.Name.StartsWith( Resources.strSystem, StringComparison.CurrentCultureIgnoreCase ) || assemblyName.Name.StartsWith( Resources.strMScorLib ) )
				return false;
			if ( assemblyName.CodeBase != null && assemblyName.CodeBase.EndsWith( Resources.strAppExtension, StringComparison.CurrentCultureIgnoreCase ) )
				return false;
			if ( assemblyName.Name.EndsWith( Resources.strProfilerBase ) )
				return false;
			if ( assemblyNames.ContainsKey( assemblyName.FullName ) )
				return false;
			assemblyNames[assemblyName.FullName] = assemblyName;
			return true;
		}

		/// <summary>
		/// Builds the table once, on first access. The filter is applied to each loaded assembly;
		/// the direct references of an assembly are added only when that assembly itself passes.
		/// Assemblies loaded after the first access never appear.
		/// </summary>
		private static ICollection<AssemblyName> GetAllAssemblies {
			get {
				if ( assemblyNames == null ) {
					Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
					assemblyNames = new Dictionary<string, AssemblyName>();
					foreach ( Assembly assembly in assemblies ) {
						if ( IsValidAssemblyName( assembly.GetName() ) ) {
							foreach ( AssemblyName an in assembly.GetReferencedAssemblies() ) {
								IsValidAssemblyName( an );
							}
						}
					}
				}
				return assemblyNames.Values;
			}
		}

		/// <summary>
		/// Splits the input on ' ' and matches the name and the version string. If a name matches
		/// but the input has no space, names[1] throws. On a match, the build date is computed the
		/// same way as in GetBuildDate; with no match, the input comes back unchanged.
		/// </summary>
		public static string GetAssemblyFullName( string shortName ) {
			string[] names = shortName.Split( ' ' );
			foreach ( AssemblyName an in GetAllAssemblies ) {
				if ( an.Name == names[0] && an.Version.ToString() == names[1] ) {
					shortName = Resources.strAppName + an.FullName.Replace( Resources.strOldAppName, Resources.strNewAppName );
					TimeSpan time = new TimeSpan( an.Version.Build, 0, 0, 0, 0 );
					DateTime d = new DateTime( time.Ticks );
					DateTime dd = new DateTime( 2000 + d.Year, d.Month, d.Day );
					return shortName + Resources.strBuilt + dd.ToShortDateString();
				}
			}
			return shortName;
		}

		/// <summary>
		/// Sizes the array from Count before filling it. This works because the cached table does
		/// not change between the two accesses.
		/// </summary>
		public static string[] GetAllAssembliesNames( bool fullString ) {
			string[] names = new string[GetAllAssemblies.Count];
			int i = 0;
			foreach ( AssemblyName an in GetAllAssemblies ) {
				names[i++] = ( !fullString ) ? an.Name + Resources.strSpace + an.Version : an.Name + Resources.strEqual + an.Version + Resources.strSpace + GetBuildDate( an.Version );
			}
			return names;
		}

		/// <summary>
		/// Returns three parts in a fixed order: the name plus Resources.strAppExtension, the
		/// version and the build date.
		/// </summary>
		public static string[] GetMainAssemblyName() {
			AssemblyName an = EntryAssembly.GetName();
			return new string[] { an.Name + Resources.strAppExtension, an.Version.ToString(), GetBuildDate( an.Version ) };
		}

		/// <summary>
		/// Treats Version.Build as a count of days from DateTime's zero tick and keeps that day's
		/// month and day. The year is 2000 plus the calendar year reached, and the result is
		/// formatted with the current culture's short date pattern.
		/// </summary>
		public static string GetBuildDate( Version vers ) {
			TimeSpan time = new TimeSpan( vers.Build, 0, 0, 0, 0 );
			DateTime d = new DateTime( time.Ticks );
			DateTime dd = new DateTime( 2000 + d.Year, d.Month, d.Day );
			return dd.ToShortDateString();
		}

		/// <summary>
		/// Makes sure a non-empty result ends with the directory separator so callers can append
		/// names directly. An empty string is returned as is, and an exception gives null.
		/// </summary>
		public static string GetAppDataDir() {
			try {
				string appData = Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData );
				if ( appData != null && appData.Length > 0 && appData[appData.Length - 1] != Path.DirectorySeparatorChar ) {
					appData = appData + Path.DirectorySeparatorChar;
				}
				return appData;
			}
			catch ( Exception ) {
				return null;
			}
		}

		/// <summary>
		/// Follows the same trailing-separator rule, applied to the entry assembly's directory. Any
		/// exception, such as a null entry assembly, gives null.
		/// </summary>
		public static string GetProgramDir() {
			try {
				string dir = EntryAssembly.Location;
				dir = Path.GetDirectoryName( dir );
				if ( dir != null && dir.Length > 0 && dir[dir.Length - 1] != Path.DirectorySeparatorChar ) {
					dir = dir + Path.DirectorySeparatorChar;
				}
				return dir;
			}
			catch ( Exception ) {
				return null;
			}
		}


		//--------------------------------------------------
		public static float ParseFloat( string str, char div ) {
			// Uses a fresh NumberFormatInfo with div as the decimal separator and
			// Resources.strSpace as the group separator, so the current culture plays no part.
			// Malformed text throws FormatException and out-of-range text throws
			// OverflowException.
			System.Globalization.NumberFormatInfo numInfo = new System.Globalization.NumberFormatInfo();
			numInfo.NumberDecimalSeparator = div.ToString();
			numInfo.NumberGroupSeparator = Resources.strSpace;
			return Convert.ToSingle( str, numInfo );
		}

		public static float ParseFloat( string str ) {
			// Replaces Resources.strComma with Resources.strDot and then parses with '.' as the
			// separator. A null str throws here, from Replace.
			return ParseFloat( str.Replace( Resources.strComma, Resources.strDot ), '.' );
		}

		public static bool TryParseFloat( string str, char div, ref float number ) {
			try {
				// number is assigned only on success, so it keeps the caller's value when any
				// exception makes this return false.
				number = ParseFloat( str, div );
				return true;
			}
			catch ( Exception ) {
				return false;
			}
		}

		public static bool TryParseFloat( string str, ref float number ) {
			return TryParseFloat( str.Replace( Resources.strComma, Resources.strDot ), '.', ref number );
		}

		//--------------------------------------------------
		public static double ParseDouble( string str, char div ) {
			System.Globalization.NumberFormatInfo numInfo = new System.Globalization.NumberFormatInfo();
			numInfo.NumberDecimalSeparator = div.ToString();
			numInfo.NumberGroupSeparator = Resources.strSpace;
			return Convert.ToDouble( str, numInfo );
		}

		public static double ParseDouble( string str ) {
			return ParseDouble( str.Replace( Resources.strComma, Resources.strDot ), '.' );
		}

		public static bool TryParseDouble( string str, char div, ref double number ) {
			try {
				number = ParseDouble( str, div );
				return true;
			}
			catch ( Exception ) {
				return false;
			}
		}

		public static bool TryParseDouble( string str, ref double number ) {
			// A null str throws from Replace before the try inside the char overload is reached.
			return TryParseDouble( str.Replace( Resources.strComma, Resources.strDot ), '.', ref number );
		}

		//----------------------------------------------------
		public static bool TryParseInt( string str, ref int number ) {
			try {
				// Parses with the current culture; any exception, including one for null, returns
				// false and leaves number unchanged.
				number = Int32.Parse( str );
				return true;
			}
			catch ( Exception ) {
				return false;
			}
		}

		/// <summary>
		/// Parses the digits after the last Resources.strUnderscore, or the whole string when there
		/// is none, because LastIndexOf gives -1 and -1 + 1 = 0. For example, "item_42" gives 42
		/// and "item_4a" gives -1. For "item_" the remaining text is empty, Int32.Parse throws
		/// FormatException, and the result is -1. Too many digits raise OverflowException, which is
		/// not caught and reaches the caller.
		/// </summary>
		public static int ParseStringId( string id ) {
			int res = -1;
			if ( id != null && id.Length > 0 ) {
				id = id.Remove( 0, id.LastIndexOf( Resources.strUnderscore ) + 1 );
				bool filtered = true;
				for ( int i = 0; i < id.Length; i++ ) {
					if ( !Char.IsDigit( id[i] ) ) {
						filtered = false;
						break;
					}
				}
				if ( filtered ) {
					try {
						res = Int32.Parse( id );
					}
					catch ( FormatException ) {
						filtered = false;
					}
				}
			}
			return res;
		}

		/// <summary>
		/// Copies until Read returns 0. Neither stream is rewound, flushed or closed, so both
		/// positions are left at their ends.
		/// </summary>
		public static void CopyStream( Stream sourceStream, Stream destStream ) {
			byte[] buffer = new byte[65535];
			int bytesRead = -1;
			do {
				bytesRead = sourceStream.Read( buffer, 0, 65535 );
				if ( bytesRead > 0 ) {
					destStream.Write( buffer, 0, bytesRead );
				}
			} while ( bytesRead > 0 );
		}

		public delegate void CopyStreamUpdateDelegate ( int byteCopied );

		/// <summary>
		/// The callback receives the running total after each write, not the size of the chunk. For
		/// example, two reads of 65535 and 34465 bytes report 65535 and then 100000.
		/// </summary>
		public static void CopyStream( Stream sourceStream, Stream destStream, CopyStreamUpdateDelegate updateEvent ) {
			byte[] buffer = new byte[65535];
			int bytesRead = -1;
			int copied = 0;
			do {
				bytesRead = sourceStream.Read( buffer, 0, 65535 );
				if ( bytesRead > 0 ) {
					destStream.Write( buffer, 0, bytesRead );
					if ( updateEvent != null ) {
						updateEvent( copied += bytesRead );
					}
				}
			} while ( bytesRead > 0 );
		}

		/// <summary>
		/// Opens at folder when it names an existing directory and at defaultPath otherwise. folder
		/// is overwritten only when the user confirms with OK.
		/// </summary>
		public static bool FolderBrowse( string defaultPath, ref string folder ) {
			FolderBrowserDialog ofDlg = new FolderBrowserDialog();
			ofDlg.ShowNewFolderButton = true;
			ofDlg.SelectedPath = ( folder != null && folder != "" && Directory.Exists( folder ) ) 
				? folder 
				: defaultPath;

			if ( ofDlg.ShowDialog() == DialogResult.OK ) {
				folder = ofDlg.SelectedPath;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Starts in fileName's directory and preselects fileName when that directory exists;
		/// otherwise it starts in defaultPath with no name preselected. A bare name has an empty
		/// directory, which fails Directory.Exists. fileName changes only on OK, and the dialog
		/// result is returned either way.
		/// </summary>
		public static DialogResult FileDialogAction( FileDialog fileDialog, string defaultPath, ref string fileName, string filter ) {
			fileDialog.RestoreDirectory = false;
			fileDialog.AddExtension = true;
			fileDialog.Filter = filter;
			string dir = ( fileName != null && fileName != "" ) ? Path.GetDirectoryName( fileName ) : defaultPath;
			if ( Directory.Exists( dir ) ) {
				fileDialog.InitialDirectory = dir;
				fileDialog.FileName = fileName;
			}
			else {
				fileDialog.InitialDirectory = defaultPath;
			}
			DialogResult drez = fileDialog.ShowDialog();
			if ( drez == DialogResult.OK ) {
				fileName = fileDialog.FileName;
			}
			return drez;
		}

		public static DialogResult SaveFileBrowse( string defaultPath, ref string fileName, string filter ) {
			SaveFileDialog ofDlg = new SaveFileDialog();
			return FileDialogAction( ofDlg, defaultPath, ref fileName, filter );
		}

		/// <summary>
		/// Requires the chosen file and path to exist and allows a single selection only, then
		/// shares the rest of the setup with the save dialog.
		/// </summary>
		public static DialogResult OpenFileBrowse( string defaultPath, ref string fileName, string filter ) {
			OpenFileDialog ofDlg = new OpenFileDialog();
			ofDlg.ShowReadOnly = false;
			ofDlg.Multiselect = false;
			ofDlg.CheckFileExists = true;
			ofDlg.CheckPathExists = true;

			return FileDialogAction( ofDlg, defaultPath, ref fileName, filter );
		}

		/// <summary>
		/// Accepts either the mask form or the extension form of each format and returns the
		/// extension. Unknown names fall back to the PNG extension. The case labels compile only
		/// because these Resources members are constants.
		/// </summary>
		public static string GetImageFileExtention( string formatName ) {
			switch ( formatName ) {
				case Resources.strBmpExtMask:			return Resources.strBmpExt;
				case Resources.strBmpExt:				return Resources.strBmpExt;
				case Resources.strEmfExtMask:			return Resources.strEmfExt;
				case Resources.strEmfExt:				return Resources.strEmfExt;
				case Resources.strExifExtMask:			return Resources.strExifExt;
				case Resources.strExifExt:				return Resources.strExifExt;
				case Resources.strGifExtMask:			return Resources.strGifExt;
				case Resources.strGifExt:				return Resources.strGifExt;
				case Resources.strIcoExtMask:			return Resources.strIcoExt;
				case Resources.strIcoExt:				return Resources.strIcoExt;
				case Resources.strJpegExtMask:			return Resources.strJpegExt;
				case Resources.strJpegExt:				return Resources.strJpegExt;
				case Resources.strJpgExt:				return Resources.strJpegExt;
				case Resources.strPngExtMask:			return Resources.strPngExt;
				case Resources.strPngExt:				return Resources.strPngExt;
				case Resources.strTiffExtMask:			return Resources.strTiffExt;
				case Resources.strTiffExt:				return Resources.strTiffExt;
				case Resources.strWmfExtMask:			return Resources.strWmfExt;
				case Resources.strWmfExt:				return Resources.strWmfExt;
			}
			return Resources.strPngExt;
		}

		/// <summary>
		/// Uses the same accepted names and the same PNG fallback as GetImageFileExtention, so the
		/// two methods must be kept in step when formats are added.
		/// </summary>
		public static ImageFormat GetImageFormat( string formatName ) {
			switch ( formatName ) {
				case Resources.strBmpExt:				return ImageFormat.Bmp;
				case Resources.strBmpExtMask:			return ImageFormat.Bmp;
				case Resources.strEmfExt:				return ImageFormat.Emf;
				case Resources.strEmfExtMask:			return ImageFormat.Emf;
				case Resources.strExifExt:				return ImageFormat.Exif;
				case Resources.strExifExtMask:			return ImageFormat.Exif;
				case Resources.strGifExt:				return ImageFormat.Gif;
				case Resources.strGifExtMask:			return ImageFormat.Gif;
				case Resources.strIcoExt:				return ImageFormat.Icon;
				case Resources.strIcoExtMask:			return ImageFormat.Icon;
				case Resources.strJpegExt:				return ImageFormat.Jpeg;
				case Resources.strJpegExtMask:			return ImageFormat.Jpeg;
				case Resources.strJpgExt:				return ImageFormat.Jpeg;
				case Resources.strPngExt:				return ImageFormat.Png;
				case Resources.strPngExtMask:			return ImageFormat.Png;
				case Resources.strTiffExt:				return ImageFormat.Tiff;
				case Resources.strTiffExtMask:			return ImageFormat.Tiff;
				case Resources.strWmfExt:				return ImageFormat.Wmf;
				case Resources.strWmfExtMask:			return ImageFormat.Wmf;
			}
			return ImageFormat.Png;
		}

		/// <summary>
		/// Trims the working set through both native calls first, then forces a full collection and
		/// waits for finalizers. GetTotalMemory(true) at the end lets the collector run again
		/// before it returns.
		/// </summary>
		public static void CallGarbageCollector() {
			long memory = GC.GetTotalMemory( false );
			Process process = Process.GetCurrentProcess();
			EmptyWorkingSet( process.Handle );
			SetProcessWorkingSetSize( process.Handle, -1, -1 );
			GC.Collect( 2 );
			GC.WaitForPendingFinalizers();
			memory = GC.GetTotalMemory( true );
		}

		/// <summary>
		/// Subtracts value from each channel and clamps at 0. For example, (200,10,50) with value
		/// 20 gives (180,0,30). A negative value counts by its size, and the three-argument
		/// FromArgb makes the result fully opaque, whatever the input's alpha.
		/// </summary>
		public static Color DarkenColor( Color color, int value ) {
			if ( value < 0 ) value = -value;
			int argb = color.ToArgb();
			int baseR = ( ( argb & 0xFF0000 ) >> 0x10 ) - value;
			int baseG = ( ( argb & 0x00FF00 ) >> 0x8 ) - value;
			int baseB = ( ( argb & 0x0000FF ) ) - value;
			return Color.FromArgb( baseR < 0 ? 0 : baseR, baseG < 0 ? 0 : baseG, baseB < 0 ? 0 : baseB );
		}

		/// <summary>
		/// Adds value to each channel and clamps at 255. For example, (250,100,0) with value 20
		/// gives (255,120,20). As in DarkenColor, the alpha becomes fully opaque.
		/// </summary>
		public static Color LightenColor( Color color, int value ) {
			if ( value < 0 ) value = -value;
			int argb = color.ToArgb();
			int baseR = ( ( argb & 0xFF0000 ) >> 0x10 ) + value;
			int baseG = ( ( argb & 0x00FF00 ) >> 0x8 ) + value;
			int baseB = ( ( argb & 0x0000FF ) ) + value;
			return Color.FromArgb( baseR > 255 ? 255 : baseR, baseG > 255 ? 255 : baseG, baseB > 255 ? 255 : baseB );
		}

		//---------------------------------------------------------
		private static void PlaySoundInternal( object soundFileName ) {
			// Takes an object so it can serve as a WaitCallback. A null name does nothing, and any
			// exception is written to Trace using Resources.strSoundError instead of propagating.
			try {
				string fName = (string)soundFileName;
				if ( fName != null ) {
					PlaySound( fName, 0, 0 );
				}
			}
			catch ( Exception e ) {
				Trace.WriteLine( string.Format( Resources.strSoundError, soundFileName != null ? soundFileName : Resources.strVOID, e.Message ) );
			}

		}

		public static void BeginPlaySound( string soundFileName ) {
			// Hands PlaySoundInternal to SeparateThread.QueueUserWorkItem with the file name as
			// its state.
			SeparateThread.QueueUserWorkItem( new System.Threading.WaitCallback( PlaySoundInternal ), soundFileName );
		}

		public static void PlaySound( string soundFileName ) {
			// Runs on the caller's thread and returns when PlaySoundInternal does.
			PlaySoundInternal( soundFileName );
		}

		public static bool SetNumericValue( NumericUpDown numeric, double value ) {
			// The double-to-decimal cast throws OverflowException for NaN, infinities and values
			// beyond the decimal range, before any clamping happens.
			return SetNumericValue( numeric, (decimal)value );
		}

		public static bool SetNumericValue( NumericUpDown numeric, float value ) {
			return SetNumericValue( numeric, (decimal)value );
		}

		/// <summary>
		/// Clamps dec into [Minimum, Maximum] and returns true only when clamping occurred. For
		/// example, with Maximum 100, a value of 150 sets 100 and returns true.
		/// </summary>
		public static bool SetNumericValue( NumericUpDown numeric, decimal dec ) {
			if ( dec > numeric.Maximum ) {
				numeric.Value = numeric.Maximum;
				return true;
			}
			if ( dec < numeric.Minimum ) {
				numeric.Value = numeric.Minimum;
				return true;
			}
			numeric.Value = dec;
			return false;
		}

		public static Font SetFontStyle( Font font, FontStyle fontStyle ) {
			// Returns a new Font and leaves the original untouched, so the caller owns and
			// disposes both.
			return new Font( font.FontFamily, font.Size, fontStyle );
		}

		//---------------------------------------------------------------
		public static bool OpenTextInExternalBrowser( string text ) {
			// Text that starts with neither Resources.strHttp nor Resources.strWww is written to a
			// temporary file as UTF-8, after Resources.strHTMLHeader and with Resources.strNL
			// replaced by Resources.strBR. That file's path is what gets opened. Any failure,
			// while writing or starting the process, returns false.
			if ( text == null ) return false;

			if ( !text.StartsWith( Resources.strHttp ) && !text.StartsWith( Resources.strWww ) ) {
				try {
					string fileName = Path.GetTempFileName();
					string ext = Path.GetExtension( fileName );
					fileName = fileName.Replace( ext, Resources.strBdhtExt );

					text = Resources.strHTMLHeader + text.Replace( Resources.strNL, Resources.strBR );

					byte[] bytes = System.Text.Encoding.UTF8.GetBytes( text );
					FileStream fs = new FileStream( fileName, FileMode.OpenOrCreate, FileAccess.Write );
					fs.Write( bytes, 0, bytes.Length );
					fs.Close();

					text = fileName;
				}
				catch ( Exception ) {
					return false;
				}
			}

			ProcessStartInfo psi;
			try {
				psi = new ProcessStartInfo( text );
				Process.Start( psi );
			}
			catch ( Exception ) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Orders objects only by hash code. Equal hash codes give -1, so the result is always 1 or
		/// -1 and never 0.
		/// </summary>
		public static int CompareObjects( object obj1, object obj2 ) {
			int hash1 = obj1.GetHashCode();
			int hash2 = obj2.GetHashCode();

			if ( hash1 > hash2 ) {
				return 1;
			}
			return -1;
		}

		/// <summary>
		/// A NaN argument is ignored in favour of the other one. For example, Min(NaN, 3) is 3;
		/// when both are NaN, NaN comes back.
		/// </summary>
		public static double Min( double val1, double val2 ) {
			if ( Double.IsNaN( val1 ) ) {
				return val2;
			}
			if ( Double.IsNaN( val2 ) ) {
				return val1;
			}

			return val1 < val2 ? val1 : val2;
		}

		/// <summary>
		/// Uses the same NaN handling as Min.
		/// </summary>
		public static double Max( double val1, double val2 ) {
			if ( Double.IsNaN( val1 ) ) {
				return val2;
			}
			if ( Double.IsNaN( val2 ) ) {
				return val1;
			}

			return val1 > val2 ? val1 : val2;
		}

		/// <summary>
		/// Snaps number to a multiple of ratio. modul is the non-negative remainder. For example,
		/// number 17 with ratio 5 gives modul 2 and lowerBound 15, and 2 &lt; 2.5 keeps 15; 18
		/// gives modul 3, which rounds up to 20. For -7, Floor(-1.4) is -2, so modul is 3 and
		/// lowerBound is -10, which rounds up to -5.
		/// </summary>
		public static double Ratio( double number, double ratio, bool toLowerLimit ) {
			double halfRatio = ratio / 2;
			double modul = number - Math.Floor( number / ratio ) * ratio;
			double lowerBound = number - modul;
			if ( toLowerLimit ) {
				return lowerBound;
			}
			else {
				return ( modul < halfRatio ) ? lowerBound : ( lowerBound + ratio );
			}
		}

		public static double Ratio( double number, double ratio ) {
			return Ratio( number, ratio, false );
		}

		/// <summary>
		/// Scales by p = 10^b, floors, and adds 1/p when the dropped fraction is at least 0.5, so
		/// halves round toward positive infinity. For example, 2.345 with b=2 gives 234.5 → 2.34 +
		/// 0.01 = 2.35, and -2.345 gives -235 → -2.35 + 0.01 = -2.34. With b &lt;= 0, p is 1 and
		/// the result is a whole number.
		/// </summary>
		public static decimal Round( decimal a, int b ) {
			decimal round, relative;
			decimal p = 1.0m;
			for ( int i = 1 ; i <= b ; i++ ) p *= 10.0m;
			round = Math.Floor( p * a );
			round /= p;
			relative = p * a - Math.Floor( p * a );
			round += ( relative < 0.5m ) ? 0.0m : ( 1.0m / p );
			return round;
		}

		/// <summary>
		/// Scales the fractional part by 10000; a fraction still left means 5 places. Otherwise it
		/// divides by 10 step by step and returns the first count that leaves a fraction. For
		/// example, 1.25 gives 2500, 250, 25 and then 2.5, so the result is 2. Five is the most it
		/// ever reports.
		/// </summary>
		public static int KolxozGetDecimalPlaces( double doubleValue ) {
			double tempValue = Math.Abs( doubleValue );
			tempValue -= Math.Truncate( tempValue );
			tempValue *= 10000;
			if(tempValue - Math.Truncate( tempValue ) > 0) {
				return 5;
			}
			tempValue /= 10;
			if(tempValue - Math.Truncate( tempValue ) > 0) {
				return 4;
			}
			tempValue /= 10;
			if(tempValue - Math.Truncate( tempValue ) > 0) {
				return 3;
			}
			tempValue /= 10;
			if(tempValue - Math.Truncate( tempValue ) > 0) {
				return 2;
			}
			tempValue /= 10;
			if(tempValue - Math.Truncate( tempValue ) > 0) {
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Runs the same ladder as KolxozGetDecimalPlaces, but picks the format string
		/// Resources.strF5 down to Resources.strF0 at each step.
		/// </summary>
		public static string KolxozFormatValue( double value ) {
			double tempValue = Math.Abs( value );
			tempValue -= Math.Truncate( tempValue );
			tempValue *= 10000;
			if(tempValue - Math.Truncate( tempValue ) > 0) {
				return value.ToString( Resources.strF5 );
			}
			tempValue /= 10;
			if(tempValue - Math.Truncate( tempValue ) > 0) {
				return value.ToString( Resources.strF4 );
			}
			tempValue /= 10;
			if(tempValue - Math.Truncate( tempValue ) > 0) {
				return value.ToString( Resources.strF3 );
			}
			tempValue /= 10;
			if(tempValue - Math.Truncate( tempValue ) > 0) {
				return value.ToString( Resources.strF2 );
			}
			tempValue /= 10;
			if(tempValue - Math.Truncate( tempValue ) > 0) {
				return value.ToString( Resources.strF1 );
			}
			return value.ToString( Resources.strF0 );
		}


		/// <summary>
		/// Stays null until EntryAssembly first finds an entry assembly.
		/// </summary>
		private static Assembly entryAssembly;
		/// <summary>
		/// Is keyed by AssemblyName.FullName and stays null until GetAllAssemblies first builds it.
		/// IsValidAssemblyName relies on it already existing.
		/// </summary>
		private static Dictionary<string, AssemblyName> assemblyNames;
	}


}
