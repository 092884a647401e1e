/*
 * Attribute type carrying a single warning string fixed at construction.
 */
using System;

namespace Briberex.ProTrader3
{
	class Watermarks : Attribute
	{
		internal Watermarks(string warning) { Warning = warning; }
		internal readonly string Warning;
	}
}
