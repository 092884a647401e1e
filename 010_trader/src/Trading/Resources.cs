/*
 * Looks up each culture's resource file under a numeric string hashed from the usual file name.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Trading
{
	internal class HashedResourceManager : ComponentResourceManager
	{
		public HashedResourceManager(Type type) : base(type)
		{
		}

		protected override string GetResourceFileName(CultureInfo culture)
		{
			return ComputeResourceHash(base.GetResourceFileName(culture));
		}

		/// <summary>
		/// XORs in each char, then rotates the 32 bits right by one; "A" gives 2147483680 and an
		/// empty name gives "0".
		/// </summary>
		internal static string ComputeResourceHash(string resourceName)
		{
			char[] array = resourceName.ToCharArray();
			uint num = 0u;
			for (int i = 0; i < array.Length; i++)
			{
				num ^= array[i];
				num = (uint)((int)(num >> 1) | (int)(num & 1) << 31);
			}
			return num.ToString();
		}
	}
}
