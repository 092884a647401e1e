using System.Text;

namespace utils.net
{
	/// <summary>
	/// IEncorder of an Encoding; a character split between two reads is kept until its rest comes.
	/// </summary>
	public class Encoder : IEncorder
	{
		private Decoder decoder;

		public Encoder(Encoding encoding)
		{
			decoder = encoding.GetDecoder();
		}

		public string ToString(byte[] data, int length)
		{
			lock (decoder)
			{
				char[] chars = new char[decoder.GetCharCount(data, 0, length)];
				int count = decoder.GetChars(data, 0, length, chars, 0);
				return new string(chars, 0, count);
			}
		}
	}
}
