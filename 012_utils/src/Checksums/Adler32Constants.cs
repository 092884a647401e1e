/*
 * Holds two private integer constants, a base and a maximum block size.
 */
namespace Checksums
{
	internal sealed class Adler32Constants
	{
		private const int Base = 65521;
		private const int MaxBlock = 5552;
	}
}
