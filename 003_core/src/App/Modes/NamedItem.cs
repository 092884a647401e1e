namespace App.Modes
{
	/// <summary>
	/// Named item.
	/// </summary>
	internal class NamedItem : NamedBase
	{
		/// <summary>
		/// Initializes a new instance of the NamedItem class.
		/// </summary>
		/// <param name="name"></param>
		internal NamedItem(string name) : base(name)
		{
		}
	}
}
