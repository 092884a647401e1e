namespace utils.net
{
	/// <summary>
	/// Turns received bytes into text.
	/// </summary>
	public interface IEncorder
	{
		string ToString(byte[] data, int length);
	}
}
