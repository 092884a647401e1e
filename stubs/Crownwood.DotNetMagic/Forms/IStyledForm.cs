// Stands in for the Crownwood DotNetMagic library: a plain replacement written from this program's callers.
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Forms
{
	/// <summary>
	/// A form or control that takes a visual style.
	/// </summary>
	public interface IStyledForm
	{
		VisualStyle Style { get; set; }
	}
}
