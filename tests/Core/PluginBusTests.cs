using core;
using utils.resources;
using Xunit;

namespace ProTrader.Tests.Core
{
	[Collection("ResourceConverter")]
	public class PluginBusTests
	{
		/// <summary>
		/// The bus puts the caller's arguments into a text no plug-in formatted (the updater's "Release notes: ver. {0}").
		/// </summary>
		[Fact]
		public void GetStringPutsTheArgumentsIntoTheText()
		{
			global::core.Core.Init();
			global::core.Core.LoadCore();
			try
			{
				Assert.Equal("Release notes: ver. 3.1", ResourceConverter.GetString("Release notes: ver. {0}", "3.1"));
			}
			finally
			{
				global::core.Core.Dispose();
			}
		}
	}
}
