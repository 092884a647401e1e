/*
 * Keeps a reference to an owner object alongside private state and result constants and internal
 * mode values. This part of the partial class only stores the owner handed to its constructor.
 */
namespace Caching
{
	/// <summary>
	/// Summary description for ProcessState.
	/// </summary>
	internal partial class ProcessState
	{
		private const int StateNone = 0;
		private const int StateStarted = 1;
		private const int StateRunning = 2;
		private const int StateStopped = 3;
		private const int ResultFailed = -2;
		private const int ResultUnknown = -1;
		private const int InvalidValue = -5000000;

		internal const int ModeEnabled = 1;
		internal const int ModeDisabled = -1;
		internal const int ModeDefault = 0;
		internal const int ModeExtended = 2;

		private object owner;
		private int state;
		private bool busy;

		internal ProcessState(object owner)
		{
			this.owner = owner;
		}
	}
}
