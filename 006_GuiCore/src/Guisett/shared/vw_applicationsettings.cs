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
			this.basepanel = basePanel.basepanel;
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

		#region Serialization helpers

		[utils.settings.XmlValueCoverter("ap1", typeof(string), 1)]
		public string GetInstanceId()
		{
			return this.connection;
		}
		[utils.settings.XmlValueCoverter("ap1", typeof(string), 2)]
		public void SetInstanceId(string value)
		{
			this.connection = value;
		}

		[utils.settings.XmlValueCoverter("ap2", typeof(string), 1)]
		public string GetVisName()
		{
			return this.browser;
		}
		[utils.settings.XmlValueCoverter("ap2", typeof(string), 2)]
		public void SetVisName(string value)
		{
			this.browser = value;
		}

		[utils.settings.XmlValueCoverter("ap3", typeof(bool), 1)]
		public bool GetRenamed()
		{
			return this.visible;
		}
		[utils.settings.XmlValueCoverter("ap3", typeof(bool), 2)]
		public void SetRenamed(bool value)
		{
			this.visible = value;
		}

		[utils.settings.XmlValueCoverter("ap4", typeof(string), 1)]
		public string GetLinkCode()
		{
			return this.con;
		}
		[utils.settings.XmlValueCoverter("ap4", typeof(string), 2)]
		public void SetLinkCode(string value)
		{
			this.con = value;
		}

		[utils.settings.XmlValueCoverter("ap5", typeof(string), 1)]
		public string GetSymbol()
		{
			return this.style;
		}
		[utils.settings.XmlValueCoverter("ap5", typeof(string), 2)]
		public void SetSymbol(string value)
		{
			this.style = value;
		}

		[utils.settings.XmlValueCoverter("ap6", typeof(string), 1)]
		public string GetPanelId()
		{
			return this.enabled;
		}
		[utils.settings.XmlValueCoverter("ap6", typeof(string), 2)]
		public void SetPanelId(string value)
		{
			this.enabled = value;
		}

		[utils.settings.XmlValueCoverter("ap7", typeof(int), 1)]
		public int GetTop()
		{
			return this.cprum;
		}
		[utils.settings.XmlValueCoverter("ap7", typeof(int), 2)]
		public void SetTop(int value)
		{
			this.cprum = value;
		}

		[utils.settings.XmlValueCoverter("ap8", typeof(int), 1)]
		public int GetLeft()
		{
			return this.mcp;
		}
		[utils.settings.XmlValueCoverter("ap8", typeof(int), 2)]
		public void SetLeft(int value)
		{
			this.mcp = value;
		}

		[utils.settings.XmlValueCoverter("ap9", typeof(int), 1)]
		public int GetWidth()
		{
			return this.pmcp1;
		}
		[utils.settings.XmlValueCoverter("ap9", typeof(int), 2)]
		public void SetWidth(int value)
		{
			this.pmcp1 = value;
		}

		[utils.settings.XmlValueCoverter("ap10", typeof(int), 1)]
		public int GetHeight()
		{
			return this.pmcp2;
		}
		[utils.settings.XmlValueCoverter("ap10", typeof(int), 2)]
		public void SetHeight(int value)
		{
			this.pmcp2 = value;
		}

		[utils.settings.XmlValueCoverter("ap11", typeof(int), 1)]
		public int GetWindowState()
		{
			return this.pmcp3;
		}
		[utils.settings.XmlValueCoverter("ap11", typeof(int), 2)]
		public void SetWindowState(int value)
		{
			this.pmcp3 = value;
		}

		[utils.settings.XmlValueCoverter("ap12", typeof(int), 1)]
		public int GetPanelState()
		{
			return this.locsys;
		}
		[utils.settings.XmlValueCoverter("ap12", typeof(int), 2)]
		public void SetPanelState(int value)
		{
			this.locsys = value;
		}

		[utils.settings.XmlValueCoverter("ap13", typeof(bool), 1)]
		public bool GetThinHeader()
		{
			return this.mtw;
		}
		[utils.settings.XmlValueCoverter("ap13", typeof(bool), 2)]
		public void SetThinHeader(bool value)
		{
			this.mtw = value;
		}

		[utils.settings.ObjectConverter("ap14", 1)]
		public ICloneable GetSpecialSettings()
		{
			return this.pane;
		}
		[utils.settings.ObjectConverter("ap14", 2)]
		public void SetSpecialSettings(ICloneable value)
		{
			this.pane = value;
		}

		[utils.settings.ObjectConverter("ap15", 1)]
		public ICloneable GetLayoutSettings()
		{
			return this.basepanel;
		}
		[utils.settings.ObjectConverter("ap15", 2)]
		public void SetLayoutSettings(ICloneable value)
		{
			this.basepanel = value;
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


		#region Properties

		public bool TopPanelExpanded
		{
			[utils.settings.XmlValueCoverter("lcp1", typeof(bool), 1)]
			get { return this.cepst; }
			[utils.settings.XmlValueCoverter("lcp1", typeof(bool), 2)]
			set { this.cepst = value; }
		}

		public bool BottomPanelExpanded
		{
			[utils.settings.XmlValueCoverter("lcp2", typeof(bool), 1)]
			get { return this.cpd; }
			[utils.settings.XmlValueCoverter("lcp2", typeof(bool), 2)]
			set { this.cpd = value; }
		}

		public bool LeftPanelExpanded
		{
			[utils.settings.XmlValueCoverter("lcp3", typeof(bool), 1)]
			get { return this.cpdrk; }
			[utils.settings.XmlValueCoverter("lcp3", typeof(bool), 2)]
			set { this.cpdrk = value; }
		}

		public bool RightPanelExpanded
		{
			[utils.settings.XmlValueCoverter("lcp4", typeof(bool), 1)]
			get { return this.cdv; }
			[utils.settings.XmlValueCoverter("lcp4", typeof(bool), 2)]
			set { this.cdv = value; }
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
