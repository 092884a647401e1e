using System;

namespace utils.net
{
	/// <summary>
	/// Growing byte buffer of received data.
	/// </summary>
	public class DataBuffer
	{
		private byte[] buffer;
		private int length;

		public DataBuffer(int capacity)
		{
			buffer = new byte[capacity];
		}

		public int Length
		{
			get { return length; }
		}

		public void Append(byte[] data, int count)
		{
			if (length + count > buffer.Length)
			{
				byte[] grown = new byte[Math.Max(buffer.Length * 2, length + count)];
				Buffer.BlockCopy(buffer, 0, grown, 0, length);
				buffer = grown;
			}
			Buffer.BlockCopy(data, 0, buffer, length, count);
			length += count;
		}

		/// <summary>
		/// Removes count bytes from index; all up to the end if fewer are there.
		/// </summary>
		public void Remove(int index, int count)
		{
			count = Math.Min(count, length - index);
			Buffer.BlockCopy(buffer, index + count, buffer, index, length - index - count);
			length -= count;
		}

		public void Clear()
		{
			length = 0;
		}

		public byte[] GetBytes()
		{
			return GetBytes(length);
		}

		/// <summary>
		/// Copy of the first count bytes (of all if fewer are there).
		/// </summary>
		public byte[] GetBytes(int count)
		{
			byte[] result = new byte[Math.Min(count, length)];
			Buffer.BlockCopy(buffer, 0, result, 0, result.Length);
			return result;
		}
	}
}
