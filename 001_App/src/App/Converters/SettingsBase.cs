/*
 * Abstract, cloneable base for settings objects; each stores the data-cache source passed to its
 * constructor.
 */
using System;
using core.data;
using core;
using interfaces;

namespace App.Converters
{
	abstract partial class SettingsBase : ICloneable
	{
		IBaseDataCacheSource aOwner;
		protected internal SettingsBase(IBaseDataCacheSource owner)
		{
			this.aOwner = owner;
		}

		public abstract object Clone();
	}
}
