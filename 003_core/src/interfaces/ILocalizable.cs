namespace interfaces
{
	/// <summary>
	/// A form or control that sets its texts for a locale.
	/// </summary>
	public interface ILocalizable
	{
		void Localize(string locale);
	}
}
