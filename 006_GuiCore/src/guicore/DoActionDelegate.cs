/*
 * Handler signature taking a sender, a string action id and ParamEventArgs, and returning a bool.
 */
using System;
using core;
using interfaces;
using guicore.controls.element;

namespace guicore
{
	public delegate bool DoActionDelegate(object sender, String actionId, ParamEventArgs args);
}
