using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using controls.settings;

namespace App.Converters
{
	/// <summary>
	/// Edits an alert's actions in the settings editor with the alert preferences form.
	/// </summary>
	class PreferencesEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IBaseDataCacheSource source = context != null ? Wrapper.GetObject(context.Instance) as IBaseDataCacheSource : null;
			IWindowsFormsEditorService service = provider != null ? (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService)) : null;
			using (PreferencesForm form = new PreferencesForm(source, value as ICloneable[]))
			{
				form.Localize(null);
				DialogResult result = service != null ? service.ShowDialog(form) : form.ShowDialog();
				if (result == DialogResult.OK)
				{
					return form.Actions;
				}
			}
			return value;
		}
	}
}
