using System;
using System.Drawing;
using System.Windows.Forms;

namespace Trading {

  /// <summary>
  /// Summary of the positions a command closes: the user closes them or cancels
  /// </summary>
  internal partial class OrderSummaryForm {
    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
      instrumentCaptionLabel = new Label();
      instrumentValueLabel = new Label();
      positionsGroupBox = new GroupBox();
      positionsCaptionLabel = new Label();
      positionsListBox = new ListBox();
      totalAmountCaptionLabel = new Label();
      totalAmountValueLabel = new Label();
      closeButton = new controls.element.MyButton();
      cancelButton = new controls.element.MyButton();
      SuspendLayout();
      instrumentCaptionLabel.SetBounds(8, 12, 100, 20);
      instrumentValueLabel.SetBounds(112, 12, 200, 20);
      positionsCaptionLabel.SetBounds(8, 18, 300, 20);
      positionsListBox.SetBounds(8, 40, 300, 120);
      positionsGroupBox.Controls.Add(positionsCaptionLabel);
      positionsGroupBox.Controls.Add(positionsListBox);
      positionsGroupBox.SetBounds(8, 36, 316, 168);
      totalAmountCaptionLabel.SetBounds(8, 212, 100, 20);
      totalAmountValueLabel.SetBounds(112, 212, 200, 20);
      closeButton.SetBounds(124, 240, 96, 25);
      closeButton.DialogResult = DialogResult.OK;
      cancelButton.SetBounds(228, 240, 96, 25);
      cancelButton.DialogResult = DialogResult.Cancel;
      Controls.AddRange(new Control[] { instrumentCaptionLabel, instrumentValueLabel, positionsGroupBox, totalAmountCaptionLabel, totalAmountValueLabel, closeButton, cancelButton });
      AcceptButton = closeButton;
      CancelButton = cancelButton;
      ClientSize = new Size(332, 274);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      StartPosition = FormStartPosition.CenterScreen;
      ResumeLayout(false);
    }
  }
}
