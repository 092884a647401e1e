using System;

namespace utils.resources
{
	/// <summary>
	/// The answer of a plug-in to an enabled-state request (see ResourceConverter.GetEnabled).
	/// </summary>
	public enum BoolState
	{
		Undefined,
		True,
		False,
		Undefied = Undefined,
		DoesntMatter = Undefined,
		Show = True,
		Hidden = False,
		No = False
	}
}
