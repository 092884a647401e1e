using System.Windows.Forms;
using controls.element;

namespace guicore.controls.element
{	
	/// <summary>
	/// This class represents the physical view of the Numeric in a LayoutCell
	/// </summary>
	public class LayoutNumeric : PFNumeric
	{
		private LayoutTable table;

		/// <summary>
		/// Constructor for <see cref="LayoutNumeric"/>
		/// </summary>
		/// <param name="owner"><see cref="LayoutTable"/> which this <see cref="LayoutNumeric"/> belongs to</param>
		public LayoutNumeric(LayoutTable owner)
		{
			this.table = owner;
		}

		/// <summary>
		/// Event triggered on pressing a key
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Escape ends editing and drops the edited value, while Return ends it and applies the
			// value.
			if (e.KeyCode == Keys.Escape)
			{
				this.table.CompleteEditing(false);
			}
			else if (e.KeyCode == Keys.Return)
			{
				this.table.CompleteEditing(true);
			}
			// The base handler still runs for every key, Escape and Return included, after editing
			// has completed.
			base.OnKeyDown(e);
		}
	}
}
