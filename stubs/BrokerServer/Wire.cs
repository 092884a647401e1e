// Stand-in for the JALMENEX broker's trading server (the real one can't be had): the frame and field format
// of the protocol the 014 provider speaks.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace BrokerServer
{
	/// <summary>
	/// A frame is 254, the body length (2 bytes, big-endian) and the body. The body's first byte is the message
	/// code, the rest UTF-8 text: records split by '\n', fields by '\t' ('\\', '\t', '\n' escaped inside a field).
	/// </summary>
	internal static class Wire
	{
		internal const string TimeFormat = "yyyy-MM-dd HH:mm:ss.fff";
		internal const int MaxBody = 65535;

		internal static byte[] Frame(int code, string text)
		{
			byte[] data = Encoding.UTF8.GetBytes(text ?? "");
			int length = data.Length + 1;
			if (length > MaxBody) throw new ArgumentException("frame too long");
			byte[] frame = new byte[length + 3];
			frame[0] = 254;
			frame[1] = (byte)(length >> 8);
			frame[2] = (byte)length;
			frame[3] = (byte)code;
			Buffer.BlockCopy(data, 0, frame, 4, data.Length);
			return frame;
		}

		/// <summary>The next frame's body, or null when the stream ends.</summary>
		internal static byte[] ReadFrame(Stream stream)
		{
			byte[] header = ReadExactly(stream, 3);
			if (header == null) return null;
			if (header[0] != 254) throw new IOException("bad frame marker " + header[0]);
			int length = (header[1] << 8) | header[2];
			return length == 0 ? null : ReadExactly(stream, length);
		}

		private static byte[] ReadExactly(Stream stream, int count)
		{
			byte[] buffer = new byte[count];
			int offset = 0;
			while (offset < count)
			{
				int read = stream.Read(buffer, offset, count - offset);
				if (read <= 0) return null;
				offset += read;
			}
			return buffer;
		}

		internal static string[][] Records(byte[] body)
		{
			string text = Encoding.UTF8.GetString(body, 1, body.Length - 1);
			string[] lines = text.Split('\n');
			string[][] records = new string[lines.Length][];
			for (int i = 0; i < lines.Length; i++)
			{
				string[] fields = lines[i].Split('\t');
				for (int j = 0; j < fields.Length; j++) fields[j] = Unescape(fields[j]);
				records[i] = fields;
			}
			return records;
		}

		internal static string Line(params object[] fields)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < fields.Length; i++)
			{
				if (i > 0) sb.Append('\t');
				sb.Append(Escape(Text(fields[i])));
			}
			return sb.ToString();
		}

		private static string Text(object value)
		{
			if (value == null) return "";
			if (value is double) return ((double)value).ToString("R", CultureInfo.InvariantCulture);
			if (value is DateTime) return ((DateTime)value).ToString(TimeFormat, CultureInfo.InvariantCulture);
			if (value is bool) return (bool)value ? "1" : "0";
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		private static string Escape(string text)
		{
			return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
		}

		private static string Unescape(string text)
		{
			if (text.IndexOf('\\') < 0) return text;
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '\\' && i + 1 < text.Length)
				{
					c = text[++i];
					if (c == 't') c = '\t';
					else if (c == 'n') c = '\n';
				}
				sb.Append(c);
			}
			return sb.ToString();
		}

		internal static double Num(string text)
		{
			double value;
			return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : double.NaN;
		}

		internal static int Int(string text)
		{
			int value;
			return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		internal static DateTime Time(string text)
		{
			DateTime value;
			return DateTime.TryParseExact(text, TimeFormat, CultureInfo.InvariantCulture,
				DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out value) ? value : DateTime.MinValue;
		}

		internal static string Field(string[] fields, int index)
		{
			return index < fields.Length ? fields[index] : "";
		}
	}
}
