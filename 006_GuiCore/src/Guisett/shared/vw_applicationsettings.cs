#region Using directives

using System;

using guicore;
using guicore.controls;
using guicore.controls.element;


#endregion

namespace App.Panels
{
	[utils.settings.ClassConverter("app", typeof(PanelSettings))]
	class PanelSettings : ICloneable
	{
		#region Variables

		private string connection;
		private bool visible;
		private string browser;
		private string con;
		private int cprum;
		private int mcp;
		private int pmcp1;
		private int pmcp2;
		private int pmcp3;
		private int locsys;
		private string style;
		private bool mtw;
		private string enabled;
		private ICloneable basepanel;
		private ICloneable pane;

		#endregion


		#region Construction

		public PanelSettings()
		{}

		#endregion


		protected virtual void CopyFrom(PanelSettings basePanel)
		{
			this.cprum = basePanel.cprum;
			this.mcp = basePanel.mcp;
			this.pmcp1 = basePanel.pmcp1;
			this.pmcp2 = basePanel.pmcp2;
			this.pmcp3 = basePanel.pmcp3;
			this.con = basePanel.con;
			this.style = basePanel.style;
			this.locsys = basePanel.locsys;
			this.visible = basePanel.visible;
			this.enabled = basePanel.enabled;
			this.pane = (basePanel.pane != null) ? (ICloneable)basePanel.pane.Clone() : null;
			this.mtw = basePanel.mtw;
			this.browser = basePanel.browser;
			this.connection = basePanel.connection;
		}


		#region ICloneable Members

		public virtual object Clone()
		{
			PanelSettings s = new PanelSettings();
			s.cprum = this.cprum;
			s.mcp = this.mcp;
			s.pmcp1 = this.pmcp1;
			s.pmcp2 = this.pmcp2;
			s.pmcp3 = this.pmcp3;
			s.con = this.con;
			s.style = this.style;
			s.locsys = this.locsys;
			s.visible = this.visible;
			s.enabled = this.enabled;
			s.pane = (this.pane != null) ? (ICloneable)this.pane.Clone() : null;
			s.mtw = this.mtw;
			s.browser = this.browser;
			s.connection = this.connection;
			s.basepanel = (this.basepanel != null) ? this.basepanel : null;
			return s;
		}

		#endregion
	}

	[utils.settings.ClassConverter("lcp", typeof(LayoutPanelSettings))]
	class LayoutPanelSettings : PanelSettings
	{
		#region Variables

		private bool cdv;
		private bool cpd;
		private bool cpdrk;
		private bool cepst;

		#endregion


		#region Construction

		public LayoutPanelSettings()
			: base()
		{}

		public LayoutPanelSettings(PanelSettings basePanel)
			: base()
		{
			this.CopyFrom(basePanel);
		}

		#endregion


		public override object Clone()
		{
			LayoutPanelSettings s = new LayoutPanelSettings((PanelSettings)base.Clone());
			s.cepst = this.cepst;
			s.cdv = this.cdv;
			s.cpdrk = this.cpdrk;
			s.cpd = this.cpd;
			return s;
		}

		protected virtual void CopyFrom(LayoutPanelSettings basePanel)
		{
			base.CopyFrom(basePanel);
			this.cdv = basePanel.cdv;
			this.cpd = basePanel.cpd;
			this.cpdrk = basePanel.cpdrk;
			this.cepst = basePanel.cepst;
		}
	}
}
