/*
 * Looks up each culture's resource file under a decimal hash of its usual name instead of the name
 * itself.
 */
using System.Reflection;
using System.Resources;

namespace App.Shell
{
	internal class HashedResourceManager : ResourceManager
	{
		public HashedResourceManager(string baseName, Assembly assembly) : base(baseName, assembly)
		{

		}

		protected override string GetResourceFileName(System.Globalization.CultureInfo culture)
		{
			return ComputeNameHash(base.GetResourceFileName(culture));
		}

		internal static string ComputeNameHash(string name)
		{
			uint hash = 0u;

			foreach (char symbol in name)
			{
				hash ^= symbol;
				// Rotates the hash right one bit, carrying the low bit into bit 31.
				hash = (hash >> 1) | ((hash & 1u) << 31);
			}

			return hash.ToString();
		}
	}
}
