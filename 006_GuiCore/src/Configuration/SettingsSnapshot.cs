/*
 * Holds the result settings of one query and copies them field by field through ICloneable. The
 * ClassConverter attribute registers the type under ts.
 */
using System;
using interfaces;
using utils;

namespace Configuration
{
	/// <summary>
	/// Настройки результатов для запроса
	/// </summary>
	[utils.settings.ClassConverter("ts", typeof(SettingsSnapshot))]
	internal class SettingsSnapshot : System.ICloneable
	{
		/// <summary>
		/// Параметры группы
		/// </summary>
		int inpGroup;
		bool removeDuplicants;
		int minCount;
		int systemOperator;
		string param;

		#region ICloneable Members

		/// <summary>
		/// Clone copies all five fields into a new instance, so any new field must be copied here
		/// too.
		/// </summary>
		public object Clone()
		{
			SettingsSnapshot s = new SettingsSnapshot();
			s.inpGroup = inpGroup;
			s.param = param;
			s.removeDuplicants = removeDuplicants;
			s.minCount = minCount;
			s.systemOperator = systemOperator;

			return s;
		}

		#endregion
	}
}
