namespace Plugins
{
	/// <summary>
	/// Summary description for ProviderHolder.
	/// </summary>
	internal partial class ProviderHolder
	{
		private PluginHost host;
		private object provider;

		internal ProviderHolder(PluginHost host)
		{
			this.host = host;
		}
	}
}
