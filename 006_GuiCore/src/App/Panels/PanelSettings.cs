/*
 * Holds a panel's saved state: identity strings, position and size, window and panel state
 * numbers, a symbol, a header flag and two nested ICloneable settings objects. Each value is
 * exposed through a Get/Set pair tagged with a converter key from ap1 to ap15, argument 1 for
 * reading and 2 for writing. Copies made by Clone or CopyFrom clone specialSettings but share
 * layoutSettings. LayoutPanelSettings adds four expanded flags under keys lcp1 to lcp4 and builds
 * its clones from a base copy.
 */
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

		private string instanceId;
		private bool renamed;
		private string visName;
		private string linkCode;
		/// <summary>
		/// Position, size and the two state values are plain ints that are stored without range
		/// checks.
		/// </summary>
		private int top;
		private int left;
		private int width;
		private int height;
		private int windowState;
		private int panelState;
		private string symbol;
		private bool thinHeader;
		private string panelId;
		/// <summary>
		/// Copied by reference in Clone and CopyFrom, so a panel and its copies hold the same
		/// layout settings object.
		/// </summary>
		private ICloneable layoutSettings;
		/// <summary>
		/// Copied by calling its own Clone, so changes to a copy's special settings do not reach
		/// the source; null stays null.
		/// </summary>
		private ICloneable specialSettings;

		#endregion


		#region Construction

		public PanelSettings()
		{}

		#endregion


		/// <summary>
		/// Overwrites every field of this instance from basePanel, which must not be null.
		/// </summary>
		protected virtual void CopyFrom(PanelSettings basePanel)
		{
			this.top = basePanel.top;
			this.left = basePanel.left;
			this.width = basePanel.width;
			this.height = basePanel.height;
			this.windowState = basePanel.windowState;
			this.linkCode = basePanel.linkCode;
			this.symbol = basePanel.symbol;
			this.panelState = basePanel.panelState;
			this.renamed = basePanel.renamed;
			this.panelId = basePanel.panelId;
			this.specialSettings = (basePanel.specialSettings != null) ? (ICloneable)basePanel.specialSettings.Clone() : null;
			this.thinHeader = basePanel.thinHeader;
			this.visName = basePanel.visName;
			this.instanceId = basePanel.instanceId;
			this.layoutSettings = basePanel.layoutSettings;
		}


		#region ICloneable Members

		/// <summary>
		/// Builds a plain PanelSettings even when called on a subclass; LayoutPanelSettings
		/// overrides this method to add its own fields.
		/// </summary>
		public virtual object Clone()
		{
			// All fifteen fields are assigned, the same set that CopyFrom assigns; keep the two
			// methods in step when fields are added.
			PanelSettings s = new PanelSettings();
			s.top = this.top;
			s.left = this.left;
			s.width = this.width;
			s.height = this.height;
			s.windowState = this.windowState;
			s.linkCode = this.linkCode;
			s.symbol = this.symbol;
			s.panelState = this.panelState;
			s.renamed = this.renamed;
			s.panelId = this.panelId;
			s.specialSettings = (this.specialSettings != null) ? (ICloneable)this.specialSettings.Clone() : null;
			s.thinHeader = this.thinHeader;
			s.visName = this.visName;
			s.instanceId = this.instanceId;
			s.layoutSettings = this.layoutSettings;
			return s;
		}

		#endregion

		#region Serialization helpers

		/// <summary>
		/// The setters store the value as given, null included, with no validation.
		/// </summary>
		[utils.settings.XmlValueCoverter("ap1", typeof(string), 1)]
		public string GetInstanceId()
		{
			return this.instanceId;
		}
		[utils.settings.XmlValueCoverter("ap1", typeof(string), 2)]
		public void SetInstanceId(string value)
		{
			this.instanceId = value;
		}

		[utils.settings.XmlValueCoverter("ap2", typeof(string), 1)]
		public string GetVisName()
		{
			return this.visName;
		}
		[utils.settings.XmlValueCoverter("ap2", typeof(string), 2)]
		public void SetVisName(string value)
		{
			this.visName = value;
		}

		[utils.settings.XmlValueCoverter("ap3", typeof(bool), 1)]
		public bool GetRenamed()
		{
			return this.renamed;
		}
		[utils.settings.XmlValueCoverter("ap3", typeof(bool), 2)]
		public void SetRenamed(bool value)
		{
			this.renamed = value;
		}

		[utils.settings.XmlValueCoverter("ap4", typeof(string), 1)]
		public string GetLinkCode()
		{
			return this.linkCode;
		}
		[utils.settings.XmlValueCoverter("ap4", typeof(string), 2)]
		public void SetLinkCode(string value)
		{
			this.linkCode = value;
		}

		[utils.settings.XmlValueCoverter("ap5", typeof(string), 1)]
		public string GetSymbol()
		{
			return this.symbol;
		}
		[utils.settings.XmlValueCoverter("ap5", typeof(string), 2)]
		public void SetSymbol(string value)
		{
			this.symbol = value;
		}

		[utils.settings.XmlValueCoverter("ap6", typeof(string), 1)]
		public string GetPanelId()
		{
			return this.panelId;
		}
		[utils.settings.XmlValueCoverter("ap6", typeof(string), 2)]
		public void SetPanelId(string value)
		{
			this.panelId = value;
		}

		[utils.settings.XmlValueCoverter("ap7", typeof(int), 1)]
		public int GetTop()
		{
			return this.top;
		}
		[utils.settings.XmlValueCoverter("ap7", typeof(int), 2)]
		public void SetTop(int value)
		{
			this.top = value;
		}

		[utils.settings.XmlValueCoverter("ap8", typeof(int), 1)]
		public int GetLeft()
		{
			return this.left;
		}
		[utils.settings.XmlValueCoverter("ap8", typeof(int), 2)]
		public void SetLeft(int value)
		{
			this.left = value;
		}

		[utils.settings.XmlValueCoverter("ap9", typeof(int), 1)]
		public int GetWidth()
		{
			return this.width;
		}
		[utils.settings.XmlValueCoverter("ap9", typeof(int), 2)]
		public void SetWidth(int value)
		{
			this.width = value;
		}

		[utils.settings.XmlValueCoverter("ap10", typeof(int), 1)]
		public int GetHeight()
		{
			return this.height;
		}
		[utils.settings.XmlValueCoverter("ap10", typeof(int), 2)]
		public void SetHeight(int value)
		{
			this.height = value;
		}

		[utils.settings.XmlValueCoverter("ap11", typeof(int), 1)]
		public int GetWindowState()
		{
			return this.windowState;
		}
		[utils.settings.XmlValueCoverter("ap11", typeof(int), 2)]
		public void SetWindowState(int value)
		{
			this.windowState = value;
		}

		[utils.settings.XmlValueCoverter("ap12", typeof(int), 1)]
		public int GetPanelState()
		{
			return this.panelState;
		}
		[utils.settings.XmlValueCoverter("ap12", typeof(int), 2)]
		public void SetPanelState(int value)
		{
			this.panelState = value;
		}

		[utils.settings.XmlValueCoverter("ap13", typeof(bool), 1)]
		public bool GetThinHeader()
		{
			return this.thinHeader;
		}
		[utils.settings.XmlValueCoverter("ap13", typeof(bool), 2)]
		public void SetThinHeader(bool value)
		{
			this.thinHeader = value;
		}

		/// <summary>
		/// The two nested objects are tagged with ObjectConverter and no value type, unlike the
		/// scalar pairs above.
		/// </summary>
		[utils.settings.ObjectConverter("ap14", 1)]
		public ICloneable GetSpecialSettings()
		{
			return this.specialSettings;
		}
		[utils.settings.ObjectConverter("ap14", 2)]
		public void SetSpecialSettings(ICloneable value)
		{
			this.specialSettings = value;
		}

		[utils.settings.ObjectConverter("ap15", 1)]
		public ICloneable GetLayoutSettings()
		{
			return this.layoutSettings;
		}
		[utils.settings.ObjectConverter("ap15", 2)]
		public void SetLayoutSettings(ICloneable value)
		{
			this.layoutSettings = value;
		}

		#endregion
	}

	[utils.settings.ClassConverter("lcp", typeof(LayoutPanelSettings))]
	class LayoutPanelSettings : PanelSettings
	{
		#region Variables

		private bool rightPanelExpanded;
		private bool bottomPanelExpanded;
		private bool leftPanelExpanded;
		private bool topPanelExpanded;

		#endregion


		#region Construction

		public LayoutPanelSettings()
			: base()
		{}

		/// <summary>
		/// This call resolves to CopyFrom(PanelSettings), because the argument's static type is
		/// PanelSettings. The four expanded flags therefore stay false even when basePanel is a
		/// LayoutPanelSettings.
		/// </summary>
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
			get { return this.topPanelExpanded; }
			[utils.settings.XmlValueCoverter("lcp1", typeof(bool), 2)]
			set { this.topPanelExpanded = value; }
		}

		public bool BottomPanelExpanded
		{
			[utils.settings.XmlValueCoverter("lcp2", typeof(bool), 1)]
			get { return this.bottomPanelExpanded; }
			[utils.settings.XmlValueCoverter("lcp2", typeof(bool), 2)]
			set { this.bottomPanelExpanded = value; }
		}

		public bool LeftPanelExpanded
		{
			[utils.settings.XmlValueCoverter("lcp3", typeof(bool), 1)]
			get { return this.leftPanelExpanded; }
			[utils.settings.XmlValueCoverter("lcp3", typeof(bool), 2)]
			set { this.leftPanelExpanded = value; }
		}

		public bool RightPanelExpanded
		{
			[utils.settings.XmlValueCoverter("lcp4", typeof(bool), 1)]
			get { return this.rightPanelExpanded; }
			[utils.settings.XmlValueCoverter("lcp4", typeof(bool), 2)]
			set { this.rightPanelExpanded = value; }
		}

		#endregion

		public override object Clone()
		{
			// base.Clone returns a plain PanelSettings holding the shared fields, and the
			// constructor copies those in. The four flags are set here because that copy leaves
			// them false.
			LayoutPanelSettings s = new LayoutPanelSettings((PanelSettings)base.Clone());
			s.topPanelExpanded = this.topPanelExpanded;
			s.rightPanelExpanded = this.rightPanelExpanded;
			s.leftPanelExpanded = this.leftPanelExpanded;
			s.bottomPanelExpanded = this.bottomPanelExpanded;
			return s;
		}

		/// <summary>
		/// Copies the base fields first, then the four flags; this overload is chosen only when the
		/// argument's static type is LayoutPanelSettings.
		/// </summary>
		protected virtual void CopyFrom(LayoutPanelSettings basePanel)
		{
			base.CopyFrom(basePanel);
			this.rightPanelExpanded = basePanel.rightPanelExpanded;
			this.bottomPanelExpanded = basePanel.bottomPanelExpanded;
			this.leftPanelExpanded = basePanel.leftPanelExpanded;
			this.topPanelExpanded = basePanel.topPanelExpanded;
		}
	}
}
