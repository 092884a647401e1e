using System;
using System.Drawing;
using System.Windows.Forms;
using guicore;
using guicore.controls;
using guicore.controls.element;
using guicore.controls.panels;
using interfaces;
using utils;
using core.data;

namespace Trading
{
	[utils.settings.ClassConverter("trics", typeof(ColorSettings2))]
	[controls.settings.TabPage("setc001", "setc002")]
	[controls.settings.Settings("trics", typeof(ColorSettings2))]
	class ColorSettings2 : ICloneable
	{
		#region Private data
		#region Colors order
		// нормальная гашеная (цель не достигнута)
		private Color ColorOfLimitNormalNO = Color.RoyalBlue;
		// нормальная стоп лосс (цель не достигнута)
		private Color ColorOfLimitNormalTS = Color.RoyalBlue;
		// нормальная маркетная (цель не достигнута)
		private Color ColorOfLimitNormalMO = Color.RoyalBlue;
		// нормальная лучшая цена (цель не достигнута)
		private Color ColorOfLimitNormalLO = Color.RoyalBlue;
		// проскользнувшая гашеная (цель не достигнута)
		private Color ColorOfLimitSlippingNO = Color.RoyalBlue;
		// проскользнувшая стоп лосс (цель не достигнута)
		private Color ColorOfLimitSlippingTS = Color.RoyalBlue;
		// проскользнувшая маркетная (цель не достигнута)
		private Color ColorOfLimitSlippingMO = Color.RoyalBlue;
		// проскользнувшая лучшая цена (цель не достигнута)
		private Color ColorOfLimitSlippingLO = Color.FromArgb(0x80, 0xFF, 0x80);
		// истекшая гашеная
		private Color ColorOfLimitExpiredNO = Color.FromArgb(0xFF, 0x80, 0x80);
		// истекшая стоп лосс
		private Color ColorOfLimitExpiredTS = SystemColors.ControlDarkDark;
		#endregion
		#endregion
		public ColorSettings2() { }
		public object Clone()
		{
			ColorSettings2 instance = new ColorSettings2();
			instance.ColorOfLimitNormalNO = ColorOfLimitNormalNO;
			instance.ColorOfLimitSlippingLO = ColorOfLimitSlippingLO;
			instance.ColorOfLimitExpiredNO = ColorOfLimitExpiredNO;
			instance.ColorOfLimitNormalMO = ColorOfLimitNormalMO;
			instance.ColorOfLimitNormalTS = ColorOfLimitNormalTS;
			instance.ColorOfLimitNormalLO = ColorOfLimitNormalLO;
			instance.ColorOfLimitSlippingTS = ColorOfLimitSlippingTS;
			instance.ColorOfLimitSlippingNO = ColorOfLimitSlippingNO;
			instance.ColorOfLimitSlippingMO = ColorOfLimitSlippingMO;
			instance.ColorOfLimitExpiredTS = ColorOfLimitExpiredTS;
			return instance;
		}
	}
}
