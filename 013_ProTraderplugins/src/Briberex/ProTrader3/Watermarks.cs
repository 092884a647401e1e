/*
 * Defines an attribute that holds one warning string, fixed at construction.
 */
using System;

namespace Briberex.ProTrader3
{
    internal class Watermarks : Attribute
    {
        internal readonly string Warning;

        internal Watermarks(string warning)
        {
            Warning = warning;
        }
    }
}
