using System;
using System.Drawing;
using System.Windows.Forms;

namespace Trading {

  /// <summary>
  /// Choice of the vendor a request goes to
  /// </summary>
  internal partial class VendorSelectForm {
    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
      vendorLabel = new Label();
      vendorComboBox = new ComboBox();
      selectButton = new controls.element.MyButton();
      closeButton = new controls.element.MyButton();
      SuspendLayout();
      vendorLabel.SetBounds(8, 14, 80, 20);
      vendorComboBox.SetBounds(92, 11, 180, 21);
      vendorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      selectButton.SetBounds(72, 44, 96, 25);
      selectButton.DialogResult = DialogResult.OK;
      closeButton.SetBounds(176, 44, 96, 25);
      closeButton.DialogResult = DialogResult.Cancel;
      Controls.AddRange(new Control[] { vendorLabel, vendorComboBox, selectButton, closeButton });
      AcceptButton = selectButton;
      CancelButton = closeButton;
      ClientSize = new Size(280, 78);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      StartPosition = FormStartPosition.CenterScreen;
      ResumeLayout(false);
    }

    /// <summary>
    /// The vendor chosen
    /// </summary>
    internal string SelectedVendor {
      get {
        return (string)vendorComboBox.SelectedItem;
      }
    }
  }
}
