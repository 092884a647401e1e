namespace guicore.controls.element
{
	/// <summary>
	/// Аргументы события изменения выделения ячейки
	/// </summary>
	public class CellSelectedEventArgs : CellCancelEventArgs
	{
		private bool FSelected;

		/// <summary>
		/// Новое состояние выделения ячейки
		/// </summary>
		public bool Selected
		{
			get { return FSelected; }
		}

		/// <summary>
		/// Selected is fixed at construction; handlers can read it but not change it.
		/// </summary>
		public CellSelectedEventArgs(Cell cell, bool selected) : base(cell)
		{
			FSelected = selected;
		}
	}
}
