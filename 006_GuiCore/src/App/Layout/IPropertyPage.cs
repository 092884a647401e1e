/*
 * Enums for layout phases and tiers, a status-command callback and a tick contract.
 */
namespace App.Layout
{
	internal enum Phase
	{
		Primary,
		Secondary,
		Tertiary,
		Empty = -1,
		/// <summary>
		/// Column, Row and Total are aliases of the first three values, so Column equals Primary
		/// (0).
		/// </summary>
		Column = Primary,
		Row = Secondary,
		Total = Tertiary
	}
	internal delegate void CommandHandler(StatusKind actCommand);
	internal enum Tier
	{
		Alpha,
		Beta,
		Gamma
	}
	internal interface ITickable
	{
		void Tick();
	}
}
