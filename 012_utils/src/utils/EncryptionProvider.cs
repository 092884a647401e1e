/*
 * Protects byte arrays and strings with a key taken from a Guid. Encrypt XORs each byte with a
 * fresh random pad, stores value and pad side by side, and appends a 16-byte signature. Decrypt
 * recomputes that signature, rejects a mismatch, then XORs the pairs back. The signature is
 * ComputeDigest's 64-step block digest over the mixed bytes, with its four words XORed with the
 * key words that the Key setter derives. EncryptString and DecryptString wrap this with ASCII
 * text, hex digits and a fixed default key.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace utils
{
	public class EncryptionProvider
	{
		/// <summary>
		/// Four key words XORed into each digest; every constructor replaces these initial values
		/// through the Key setter.
		/// </summary>
		protected uint FKeyA = 0xFFFFFFFF;
		protected uint FKeyB = 0xFFFFFFFF;
		protected uint FKeyC = 0xFFFFFFFF;
		protected uint FKeyD = 0xFFFFFFFF;
		private Guid keyGuid;

		// Static Methods

		public static string EncryptString(string toSave)
		{
			EncryptionProvider provider = new EncryptionProvider();
			byte[] encoded = provider.Encrypt(System.Text.Encoding.ASCII.GetBytes(toSave));
			string value = "";

			for(int i = 0; i < encoded.Length; i++)
			{
				// Two uppercase hex digits per byte: the char '0' concatenates with a single
				// digit, so 0x0A becomes "0A". Two input chars give 2 * 2 + 16 = 20 bytes, shown
				// as 40 hex chars.
				value += encoded[i] < 0x10 ? '0' + encoded[i].ToString("X") : encoded[i].ToString("X");
			}

			return value;
		}

		public static string DecryptString(string fromSaved)
		{
			EncryptionProvider provider = new EncryptionProvider();
			string value = "";
			string val = fromSaved;
			byte[] inp = new byte[val.Length / 2];

			int index = 0;
			for(int i = 0; i < val.Length; i += 2)
			{
				// Each character pair gives 16 * high + low, so "3F" yields 63; characters outside
				// 0-9, A-F and a-f count as 0.
				inp[index++] = (byte)(16 * HexCharToValue(val[i]) + HexCharToValue(val[i + 1]));
			}

			value = System.Text.Encoding.ASCII.GetString(provider.Decrypt(inp));
			return value;
		}

		internal static byte HexCharToValue(char value)
		{
			if (value >= '0' && value <= '9')
				return (byte)(value - '0');
			if (value >= 'A' && value <= 'F')
				return (byte)(value - 'A' + 10);
			if (value >= 'a' && value <= 'f')
				return (byte)(value - 'a' + 10);
			return 0;
		}

		// Properties

		public Guid Key
		{
			get
			{
				// Locking the instance lets the key XOR in ComputeDigest see all four words from
				// the same Guid.
				lock (this)
				{
					return this.keyGuid;
				}
			}
			set
			{
				lock (this)
				{
					this.keyGuid = value;
					// Guid bytes 0-3 go to FKeyA through bytes 12-15 to FKeyD, in the machine's
					// byte order.
					byte[] keys = this.keyGuid.ToByteArray();
					this.FKeyA = BitConverter.ToUInt32(keys, 0);
					this.FKeyB = BitConverter.ToUInt32(keys, 4);
					this.FKeyC = BitConverter.ToUInt32(keys, 8);
					this.FKeyD = BitConverter.ToUInt32(keys, 12);
				}
			}
		}

		// Methods

		public EncryptionProvider(string guid)
		{
			this.Key = new Guid(guid);
		}

		public EncryptionProvider(Guid guid)
		{
			this.Key = guid;
		}

		public EncryptionProvider()
		{
			// Key used by EncryptString and DecryptString; changing it makes strings saved under
			// the old key fail the signature check.
			this.Key = new Guid(0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 0);
		}

		private byte[] ComputeSignature(byte[] input)
		{
			uint dWord;
			uint dWord2;
			uint dWord3;
			uint dWord4;
			this.ComputeDigest(input, out dWord, out dWord2, out dWord3, out dWord4);

            byte[] bytesA = BitConverter.GetBytes(dWord);
            byte[] bytesB = BitConverter.GetBytes(dWord2);
            byte[] bytesC = BitConverter.GetBytes(dWord3);
            byte[] bytesD = BitConverter.GetBytes(dWord4);
            byte[] signature = new byte[]
				{
			bytesA[0], 
			bytesA[1], 
			bytesA[2], 
			bytesA[3], 
			bytesB[0], 
			bytesB[1], 
			bytesB[2], 
			bytesB[3], 
			bytesC[0], 
			bytesC[1], 
			bytesC[2], 
			bytesC[3], 
			bytesD[0], 
			bytesD[1], 
			bytesD[2], 
			bytesD[3]
				};

			return signature;
		}

		private unsafe void ComputeDigest(byte[] input, out uint rDWord, out uint rDWord2, out uint rDWord3, out uint rDWord4)
		{
			int dataLength = input.Length;
			// Pads to a multiple of 64 with room for the 8-byte length: 10 bytes give 64, 60 give
			// 128 because only 4 would remain, and 64 give 128.
			int length = dataLength + (64 - dataLength % 64);
			if (length - 8 < dataLength)
			{
				length += 64;
			}
			IntPtr buffer = Marshal.AllocHGlobal(length);
			byte* data = (byte*)buffer.ToPointer();
			for (int i = 0; i < length; i++)
			{
				// Copies the input, puts a single 1 byte right after it, and zero-fills the rest.
				data[i] = i < dataLength ? input[i] : (byte)(i == dataLength ? 1 : 0);
			}
			ulong sizeField = (ulong)dataLength;
			for (int i = 0; i < 8; i++)
			{
				// The last 8 bytes hold the input length in bytes, lowest byte first.
				data[length - 8 + i] = (byte)(sizeField >> (8 * i) & 255uL);
			}
			uint stateA = 19088743u;
			uint stateB = 2309737967u;
			uint stateC = 4275878552u;
			uint stateD = 1985229328u;
			for (int block = 0; block < length; block += 64)
			{
				uint* words = (uint*)(data + block);
				uint a = stateA;
				uint b = stateB;
				uint c = stateC;
				uint d = stateD;
				for (int step = 0; step < 64; step++)
				{
					uint mix;
					int word;
					// Each group of 16 steps has its own mixing function and word order, e.g. step
					// 17 reads word (5 * 17 + 1) % 16 = 6.
					switch (step / 16)
					{
						case 0:
							mix = (b & c) | (~b & d);
							word = step;
							break;
						case 1:
							mix = (b & d) | (c & ~d);
							word = (5 * step + 1) % 16;
							break;
						case 2:
							mix = b ^ c ^ d;
							word = (3 * step + 5) % 16;
							break;
						default:
							mix = c ^ (b | ~d);
							word = (7 * step) % 16;
							break;
					}
					// The wrapping sum of a, the mix, the word and the step constant is shifted
					// left by the step's count and added to b.
					uint next = b + ((a + mix + words[word] + RoundConstants[step]) << RoundShifts[step]);
					a = d;
					d = c;
					c = b;
					b = next;
				}
				stateA += a;
				stateB += b;
				stateC += c;
				stateD += d;
			}

			// The key XOR happens under the Key setter's lock, so a signature depends on both the
			// data and the Guid.
			lock (this)
			{
				rDWord = (stateA ^ this.FKeyA);
				rDWord2 = (stateB ^ this.FKeyB);
				rDWord3 = (stateC ^ this.FKeyC);
				rDWord4 = (stateD ^ this.FKeyD);
			}
			Marshal.FreeHGlobal(buffer);
		}

		public byte[] Encrypt(byte[] what)
		{
			int length = what.Length * 2;
			byte[] mixed = new byte[length];
			byte[] pads = new byte[what.Length];
			// Fresh pads on every call make the same input encrypt to different bytes each time.
			using (RandomNumberGenerator random = RandomNumberGenerator.Create())
			{
				random.GetBytes(pads);
			}
			for (int i = 0; i < what.Length; i++)
			{
				byte pad = pads[i];
				byte value = what[i];
				value ^= pad;
				mixed[2 * i] = value;
				mixed[2 * i + 1] = pad;
			}
			// The signature covers the whole mixed array; output is 2n + 16 bytes, only the
			// signature when the input is empty.
			byte[] signature = this.ComputeSignature(mixed);
			byte[] result = new byte[length + 16];
			for (int j = 0; j < result.Length; j++)
			{
				if (j < length)
				{
					result[j] = mixed[j];
				}
				else
				{
					result[j] = signature[j - length];
				}
			}
			return result;
		}

		public byte[] Decrypt(byte[] what)
		{
			// Everything before the last 16 bytes is mixed data, so the input must hold at least
			// 16 bytes.
			int length = what.Length - 16;
			byte[] mixed = new byte[length];
			for (int i = 0; i < length; i++)
			{
				mixed[i] = what[i];
			}
			uint digestA;
			uint digestB;
			uint digestC;
			uint digestD;
			this.ComputeDigest(mixed, out digestA, out digestB, out digestC, out digestD);
			uint storedA = 16777216u * (uint)what[length + 3] + 65536u * (uint)what[length + 2] + 256u * (uint)what[length + 1] + (uint)what[length];
			uint storedB = 16777216u * (uint)what[length + 7] + 65536u * (uint)what[length + 6] + 256u * (uint)what[length + 5] + (uint)what[length + 4];
			uint storedC = 16777216u * (uint)what[length + 11] + 65536u * (uint)what[length + 10] + 256u * (uint)what[length + 9] + (uint)what[length + 8];
			uint storedD = 16777216u * (uint)what[length + 15] + 65536u * (uint)what[length + 14] + 256u * (uint)what[length + 13] + (uint)what[length + 12];
			if (storedA != digestA || storedB != digestB || storedC != digestC || storedD != digestD)
			{
				// A plain Exception reports a signature mismatch from a different key or altered
				// data; nothing is returned.
				throw new Exception();
			}
			byte[] result = new byte[length / 2];
			for (int j = 0; j < length / 2; j++)
			{
				byte value = what[2 * j];
				byte pad = what[2 * j + 1];
				value ^= pad;
				result[j] = value;
			}
			return result;
		}

		// Static Fields

		private static readonly uint[] RoundConstants = new uint[]
		{
			3614090360u, 3905402710u, 606105819u, 3250441966u, 4118548399u, 1200080426u, 2821735955u, 4249261313u,
			1770035416u, 2336552879u, 4294925233u, 2304563134u, 1804603682u, 4254626195u, 2792965006u, 1236535329u,
			4129170786u, 3225465664u, 627989073u, 3921069994u, 3593408605u, 38016083u, 3634488961u, 3889429448u,
			568446438u, 3275163606u, 4107603335u, 1163531501u, 2850285829u, 4243563512u, 1735328473u, 2368359562u,
			4294588738u, 2272392833u, 1839030562u, 4259657740u, 2763975236u, 1272893353u, 4139469664u, 3200236656u,
			681279174u, 3936430074u, 3572445317u, 76029189u, 3654602809u, 3873151461u, 530742520u, 3299628645u,
			4096336452u, 1126891415u, 2878612391u, 4237533241u, 1700485571u, 2399980690u, 4293915773u, 2240044497u,
			1873313359u, 4264355552u, 2734768916u, 1309151649u, 4149444226u, 3174756917u, 718787259u, 3951481745u
		};

		private static readonly int[] RoundShifts = new int[]
		{
			7, 12, 17, 22, 6, 17, 4, 11, 2, 0, 28, 28, 15, 12, 23, 19,
			2, 1, 0, 21, 14, 18, 10, 6, 12, 5, 2, 12, 17, 12, 8, 20,
			21, 23, 4, 15, 12, 11, 16, 23, 21, 5, 9, 6, 1, 3, 17, 20,
			16, 25, 27, 21, 12, 31, 3, 19, 14, 7, 20, 1, 12, 18, 24, 3
		};
	}
}
