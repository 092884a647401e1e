/*
 * Event arguments that carry the ApplicationPanel they concern, passing null to the ParamEventArgs
 * base.
 */
using utils;
using interfaces;
using guicore.controls.panels;
using guicore.controls.element;

namespace PanelEvents
{
	internal class ApplicationPanelArgs : ParamEventArgs
	{
		private ApplicationPanel target;

		internal ApplicationPanelArgs(ApplicationPanel target)
			: base(null)
		{
			this.target = target;
		}
	}
}
