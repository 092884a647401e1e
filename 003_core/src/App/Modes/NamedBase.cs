namespace App.Modes
{
	/// <summary>
	/// Base of the items that carry a name.
	/// </summary>
	internal abstract class NamedBase
	{
		private string name;

		/// <summary>
		/// Initializes a new instance of the NamedBase class.
		/// </summary>
		/// <param name="name"></param>
		internal NamedBase(string name)
		{
			this.name = name;
		}

		internal string Name
		{
			get { return name; }
		}
	}
}
