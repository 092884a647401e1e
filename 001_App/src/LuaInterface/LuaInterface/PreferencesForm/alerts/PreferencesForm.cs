using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using utils.resources;
using guicore.controls.element;

using interfaces;
using controls.element;

namespace App.Converters
{
	class PreferencesForm : StyledForm, ILocalizable
	{
		public override VisualStyle Style
		{
			get
			{
				return base.Style;
			}

			set
			{
				base.Style = value;
				this.tabControl.Style = value;

				foreach( Crownwood.DotNetMagic.Controls.TabPage page in (this.tabControl.TabPages) )
					StyledForm.ApplyStyleToControl((Control)page.Tag, value);
			}
		}

		public void Localize(string locale)
		{
			this.Text = ResourceConverter.GetString( StringTable.Έ() );
			titleLabel.Text = ResourceConverter.GetString( StringTable.Ή() );
			descriptionLabel.Text = ResourceConverter.GetString( StringTable.Ί() );
			cancelButton.Text = ResourceConverter.GetString( StringTable.Ό() );
			okButton.Text = ResourceConverter.GetString( StringTable.Ύ() );
		}

		private ListBox itemList;
		private MyButton okButton;
		private MyButton cancelButton;
		private Label titleLabel;
		private MyButton applyButton;
		private Label descriptionLabel;
		private Crownwood.DotNetMagic.Controls.TabControl tabControl;

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if( this.tabControl.TabPages.Count == 0 )
			{
				string s1 = ResourceConverter.GetString( StringTable.TextAt1402Len50() );
				string s2 = ResourceConverter.GetString( StringTable.TextAt124Len28() );
				DialogResult dr = AdvancedMessageBox.ShowMessage(s1, s2, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, Style);
				e.Cancel = (dr == DialogResult.No);
			}
			base.OnClosing( e );
		}

		private IBaseDataCacheSource dataCacheSource;
	}
}
