/*
 * Lets a property grid edit a value in a modal dialog: a subclass supplies the form through
 * UIForm, and EditValue shows it through the editor service, taking back the form's Value only on
 * OK.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using utils.settings;

namespace interfaces.settings {
	public interface IValueEditForm {
		/// <summary>
		/// Устанавливает или возвращает значение редактируемого параметра
		/// </summary>
		object Value { get; set; }
	}

	public class FormUIEditor: UITypeEditor {

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			if (context != null)
				return UITypeEditorEditStyle.Modal;
			return base.GetEditStyle (context);
		}

		/// <summary>
		/// Null here, so without an override the value is never edited.
		/// </summary>
		protected virtual IValueEditForm UIForm { get { return null; } }	

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			if (context != null && provider != null) {
				IWindowsFormsEditorService service = (IWindowsFormsEditorService) provider.GetService(typeof(IWindowsFormsEditorService));
				if (service != null) {
					IValueEditForm form = UIForm;
					if (form != null) {
						// The form must also be a Form, or this cast throws.
						if (service.ShowDialog((Form)form) == DialogResult.OK)
							value = form.Value;
					}
				}
			}
			return base.EditValue (context, provider, value);
		}
	}
}
