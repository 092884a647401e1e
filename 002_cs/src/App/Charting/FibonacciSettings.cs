/*
 * Holds a drawing's begin and end date-price pairs and a list of level percentages, registered for
 * conversion and for settings under the same key.
 */
using System;
using System.Collections.Generic;

using core.data;
using interfaces;
using utils.settings;
using controls.settings;

namespace App.Charting
{
	[ClassConverter("ffs", typeof(FibonacciSettings))]
	[Settings("ffs", typeof(FibonacciSettings))]
	class FibonacciSettings : SettingsBase
	{
		public FibonacciSettings() { }

		private DateTime beginDateTime = DateTime.MinValue;
		private double beginPrice;
		private DateTime endDateTime = DateTime.MinValue;
		private double endPrice;

		public double[] Levels = new double[] { 61.8,50,38.2 };

		public override object Clone()
		{
            // MemberwiseClone would share the Levels array, so the array is copied to keep each
            // clone's levels independent.
            FibonacciSettings cloned = (FibonacciSettings)this.MemberwiseClone();
            double[] LevelsClone = new double[Levels.Length];
            Levels.CopyTo(LevelsClone,0); 
            cloned.Levels = LevelsClone;

			return cloned;
		}
	}
}
