/*
 * Maps eleven period labels, from Ticks to Monthly, to IntPair values whose first number is the
 * period in seconds, such as 300 for 5 minutes and 86400 for Daily. Ticks maps to 0 and Monthly to
 * -1 in that first number.
 */
using controls.settings;
using core.data;
using utils.settings;
using Caching;

namespace interfaces.settings
{
		public class PeriodTypeConverter : VariantTypeConverter
		{
				private object[] values = null;
				
				public override string[] Keys
				{
						get { return new string[] { "Ticks", "30 seconds", 
							"1 minute", "5 minutes", "15 minutes", "30 minutes", 
							"1 hour", "4 hours", "Daily", "Weekly", "Monthly" }; }
				}

				public override object[] Values
				{
						get
						{
								// Builds the pairs on first read and returns that same array
								// afterwards, so every caller shares one instance, while Keys
								// builds a new array on each read.
								if (values == null)
								{
										values = new object[]{
											new IntPair(0, 0),
											new IntPair(30, 0),
											new IntPair(60, 60),
											new IntPair(300, 60),
											new IntPair(900, 60),
											new IntPair(1800, 60),
											new IntPair(3600, 3600),
											new IntPair(14400, 3600),
											new IntPair(86400, 3600),
											new IntPair(604800, 3600),
											new IntPair(-1, 3600)};
								}
								return values;
						}
				}
		}

}
