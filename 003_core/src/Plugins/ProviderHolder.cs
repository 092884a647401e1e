namespace Plugins
{
	/// <summary>
	/// Summary description for ProviderHolder.
	/// </summary>
	internal partial class ProviderHolder
	{
		private PluginHost host;
		private object settingTypes;

		internal ProviderHolder(PluginHost host)
		{
			this.host = host;
		}
	}
}
