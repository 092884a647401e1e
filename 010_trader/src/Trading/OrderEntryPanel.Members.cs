/*
 * Sets up an order entry panel with two matching sets of order type, time in force, combo box,
 * numeric box and button. The constructor fills both sets with the same choices, the Style setter
 * passes the panel's style on to the inputs, and Localize sets the captions. PositionSettings
 * holds an array of PositionSettings2 entries. It can deep-copy them through Clone, and it exposes
 * them through a getter and setter pair that share the "pos001" converter key.
 */
using System;
using guicore.controls.panels;
using guicore.controls.element;
using guicore;
using core.data;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using System.ComponentModel;
using utils;
using utils.settings;
using guicore.controls;
using controls.element;
using core;
using interfaces;
using Crownwood.DotNetMagic.Common;
using utils.resources;

namespace Trading
{
	internal partial class OrderEntryPanel : ExpandablePanel
	{
		private System.Windows.Forms.Label m_label1;
		private System.Windows.Forms.Label m_label2;
		private System.Windows.Forms.Label m_label4;
		private System.Windows.Forms.Label m_label3;
		private System.Windows.Forms.ComboBox m_orderTypeCombo1;
		private System.Windows.Forms.ComboBox m_tifCombo1;
		private System.Windows.Forms.ComboBox m_combo1;
		private PFNumeric m_numeric1;
		private MyButton m_firstButton;
		private MyButton m_secondButton;
		private PFNumeric m_numeric2;
		private System.Windows.Forms.ComboBox m_combo2;
		private System.Windows.Forms.ComboBox m_tifCombo2;
		private System.Windows.Forms.ComboBox m_orderTypeCombo2;
		private IContainer components;
        private IDataCacheAccessControl m_controlPoint;
        private Instrument m_instrument;
        private Account m_account;
        private EventHandler m_eventHandler;

		public OrderEntryPanel()
		{
			// InitializeComponent must run first because it creates the combo boxes; each list is
			// cleared before filling so only the choices added here remain.
			InitializeComponent();
			
			m_orderTypeCombo1.Items.Clear();
			m_orderTypeCombo1.Items.Add( Const.OrderTypeName(Const.VALUE_MARKET));
			m_orderTypeCombo1.Items.Add( Const.OrderTypeName(Const.VALUE_LIMIT));
			m_orderTypeCombo1.Items.Add( Const.OrderTypeName(Const.VALUE_STOP));
			// Index 1 preselects the limit type in both order type lists.
			m_orderTypeCombo1.SelectedIndex = 1;

			m_orderTypeCombo2.Items.Clear();
			m_orderTypeCombo2.Items.Add( Const.OrderTypeName(Const.VALUE_MARKET));
			m_orderTypeCombo2.Items.Add( Const.OrderTypeName(Const.VALUE_LIMIT));
			m_orderTypeCombo2.Items.Add( Const.OrderTypeName(Const.VALUE_STOP));
			m_orderTypeCombo2.SelectedIndex = 1;

			m_tifCombo1.Items.Clear();
			m_tifCombo1.Items.Add( Const.TIFName(Const.VALUE_GTC));
			m_tifCombo1.Items.Add( Const.TIFName(Const.VALUE_DAY));
			// Index 0 preselects GTC in both time in force lists.
			m_tifCombo1.SelectedIndex = 0;

			m_tifCombo2.Items.Clear();
			m_tifCombo2.Items.Add( Const.TIFName(Const.VALUE_GTC));
			m_tifCombo2.Items.Add( Const.TIFName(Const.VALUE_DAY));
			m_tifCombo2.SelectedIndex = 0;
		}


		protected override void Dispose(bool disposing)
		{
			// The designer container is released only on an explicit dispose, never from a
			// finalizer call with disposing false.
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		public override VisualStyle Style
		{
			get
			{
				return base.Style;
			}
			set
			{
				// The base style is set first; after that only the six combo boxes and two numeric
				// boxes are restyled, while labels and buttons are left to the base.
				base.Style = value;
				
				StyledForm.ApplyStyleToControl(m_orderTypeCombo1, value);
				StyledForm.ApplyStyleToControl(m_tifCombo1, value);
				StyledForm.ApplyStyleToControl(m_combo1, value);
				StyledForm.ApplyStyleToControl(m_orderTypeCombo2, value);
				StyledForm.ApplyStyleToControl(m_tifCombo2, value);
				StyledForm.ApplyStyleToControl(m_combo2, value);

				StyledForm.ApplyStyleToControl(m_numeric1, value);
				StyledForm.ApplyStyleToControl(m_numeric2, value);
			}

		}
		
		public override void Localize(string locale)
		{
					// Labels and the caption go through ResourceConverter.GetString, but the two
					// button texts are taken from StringTable directly without that lookup; the
					// locale argument is not read.
					m_label1.Text = ResourceConverter.GetString(StringTable.GetText274());
					m_label2.Text = ResourceConverter.GetString(StringTable.GetText275());
					m_label3.Text = ResourceConverter.GetString(StringTable.GetText276());
					m_label4.Text = ResourceConverter.GetString(StringTable.GetText277());
					this.Text = ResourceConverter.GetString(StringTable.GetText273());
			m_firstButton.Text = StringTable.GetText278();
			m_secondButton.Text = StringTable.GetText279();
		}
	}
	[ClassConverter("pos", typeof(PositionSettings))]
	internal class PositionSettings : ICloneable
	{
		private PositionSettings2[] m_positions;
		public PositionSettings()
		{	}
		#region ICloneable Members
		/// <summary>
		/// A null array gives a copy with a null array. Otherwise each non-null entry is copied
		/// through CreateCopy and null slots stay null at the same index, so [a, null, b] becomes
		/// [copy of a, null, copy of b].
		/// </summary>
		public object Clone()
		{
			PositionSettings copy = new PositionSettings();
			if (m_positions != null)
			{
				copy.m_positions = new PositionSettings2[m_positions.Length];
				for (int iIndex = 0; iIndex < copy.m_positions.Length; iIndex++)
				{
					PositionSettings2 tmpItem = m_positions[iIndex];
					if (tmpItem != null)
						copy.m_positions[iIndex] = (PositionSettings2)tmpItem.CreateCopy();
					else
						copy.m_positions[iIndex] = null;
				}
			}
			return copy;
		}
		#endregion


		/// <summary>
		/// Both accessors carry the key "pos001", told apart by 1 and 2; the array is handed out
		/// and stored by reference, so changes a caller makes to it later show up here.
		/// </summary>
		[ArrayConverter("pos001", typeof(PositionSettings2), 1)]
		public PositionSettings2[] GetAccountInstruments()
		{
			return m_positions;
		}
		[ArrayConverter("pos001", typeof(PositionSettings2), 2)]
		public void SetAccountInstruments(PositionSettings2[] positions)
		{
			m_positions = positions;
		}
	}

}
