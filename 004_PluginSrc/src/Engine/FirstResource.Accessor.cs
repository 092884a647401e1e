/*
 * Part of a partial class: two static fields, null by default, read through the nested Accessor,
 * whose GetInstance and GetObject return the same object.
 */
namespace Engine
{
	partial class FirstResource
	{
		#region Nested type: Accessor

		internal class Accessor
		{
			#region Methods

			internal static object GetInstance()
			{
				return instance;
			}

			internal static byte[] GetBytes()
			{
				return bytes;
			}

			internal static object GetObject()
			{
				return instance;
			}
			#endregion
		}

		#endregion

		private static byte[] bytes;
		private static object instance;
	}
}
