/*
 * Wraps a single Unit as read-only event arguments, with the callback passed to ParamEventArgs.
 * The unit is stored unchecked, so null passes through.
 */
using System;
using System.Drawing.Design;
using core.compilers;
using utils;
using interfaces;
using b = utils.resources.ResourceConverter;

namespace core.interfaces
{
    public class UnitArgs : ParamEventArgs
    {
        private Unit unit;

        public Unit Unit
        {
            get { return unit; }
        }
        public UnitArgs(Unit unit, EventHandler callBack)
            : base(callBack)
        {
            this.unit = unit;
        }
    }
}
