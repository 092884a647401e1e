/*
 * Shows a modal, topmost message box in the styled-form look, with an optional icon, up to three
 * result buttons and a "show next time" check box whose state can be handed back to the caller.
 * Each static ShowMessage overload builds the form through a constructor chain: the icon
 * constructor calls the buttons constructor, which calls the parameterless one that runs
 * InitializeComponent. The overload then calls ArrangeControls and ShowDialog. ArrangeControls
 * sizes the form from whichever children report Visible, and OnLoad runs it again. The
 * DialogResult values that the constructor assigns to the buttons decide what ShowDialog returns.
 */
using System;
using System.Text;
using controls.element;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using System.Drawing;
using utils;
using utils.resources;

namespace guicore.controls.element
{
    public class AdvancedMessageBox : StyledForm
    {
        /// <summary>
        /// Container for designer-created components; it stays null here because
        /// InitializeComponent never fills it, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the container; a finalizer call (disposing false)
            // goes straight to the base.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private class MessageLabel : Label
        {
            private bool dragging = false;
            public MessageLabel()
            {
            }
        }

        private class ShowNextCheckBox : CheckBox
        {
            private bool dragging = false;
            public ShowNextCheckBox()
            {
            }
        }
        /// <summary>
        /// Private subclasses are used for every child control, so these fields can only hold
        /// controls created inside this form.
        /// </summary>
        private MessageLabel labelMessage;
        private ShowNextCheckBox checkBoxShowNext;
        private class MessageButton : MyButton
        {
            private bool dragging = false;
            public MessageButton()
            {
            }
        }

        /// <summary>
        /// Three fixed button slots; the constructor decides per MessageBoxButtons value which
        /// slots are shown and what result each returns.
        /// </summary>
        private MessageButton buttonButton1;
        private MessageButton buttonButton2;
        private MessageButton buttonButton3;
        private class MessageIcon : PictureBox
        {
            private bool dragging = false;
            public MessageIcon()
            {
            }
        }

        private MessageIcon pictureIcon;

        /// <summary>
        /// Sets the design-time layout, which ArrangeControls later overwrites. The check box
        /// starts checked, so callers get true back unless the user clears it.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMessage = new MessageLabel();
            this.checkBoxShowNext = new ShowNextCheckBox();
            this.buttonButton1 = new MessageButton();
            this.buttonButton2 = new MessageButton();
            this.buttonButton3 = new MessageButton();
            this.pictureIcon = new MessageIcon();
            ((System.ComponentModel.ISupportInitialize)(this.pictureIcon)).BeginInit();
            this.SuspendLayout();
            //
            // labelMessage
            //
            this.labelMessage.AutoSize = true;
            this.labelMessage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelMessage.Font = new System.Drawing.Font(App.Forms.StringTable.DecodeText40750Len10(), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelMessage.ForeColor = System.Drawing.Color.Black;
            this.labelMessage.Location = new System.Drawing.Point(56, 9);
            this.labelMessage.Name = App.Forms.StringTable.DecodeText34468Len18();
            this.labelMessage.Size = new System.Drawing.Size(227, 32);
            this.labelMessage.TabIndex = 2;
            this.labelMessage.Text = App.Forms.StringTable.DecodeText34048Len112();
            this.labelMessage.TextAlign = ContentAlignment.MiddleCenter;
            //
            // checkBoxShowNext
            //
            this.checkBoxShowNext.AutoSize = true;
            this.checkBoxShowNext.Checked = true;
            this.checkBoxShowNext.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowNext.Location = new System.Drawing.Point(6, 103);
            this.checkBoxShowNext.Name = App.Forms.StringTable.DecodeText32966Len40();
            this.checkBoxShowNext.Size = new System.Drawing.Size(98, 17);
            this.checkBoxShowNext.TabIndex = 3;
            this.checkBoxShowNext.Text = App.Forms.StringTable.DecodeText32512Len28();
            this.checkBoxShowNext.UseVisualStyleBackColor = true;
            //
            // buttonButton1
            //
            this.buttonButton1.Location = new System.Drawing.Point(127, 72);
            this.buttonButton1.Name = App.Forms.StringTable.LoadText253();
            this.buttonButton1.Size = new System.Drawing.Size(75, 23);
            this.buttonButton1.TabIndex = 4;
            this.buttonButton1.Text = App.Forms.StringTable.LoadText253();
            this.buttonButton1.UseVisualStyleBackColor = true;
            //
            // buttonButton2
            //
            this.buttonButton2.Location = new System.Drawing.Point(208, 72);
            this.buttonButton2.Name = App.Forms.StringTable.LoadText254();
            this.buttonButton2.Size = new System.Drawing.Size(75, 23);
            this.buttonButton2.TabIndex = 5;
            this.buttonButton2.Text = App.Forms.StringTable.LoadText254();
            this.buttonButton2.UseVisualStyleBackColor = true;
            //
            // buttonButton3
            //
            this.buttonButton3.Location = new System.Drawing.Point(289, 72);
            this.buttonButton3.Name = App.Forms.StringTable.DecodeText20030Len18();
            this.buttonButton3.Size = new System.Drawing.Size(75, 23);
            this.buttonButton3.TabIndex = 6;
            this.buttonButton3.Text = App.Forms.StringTable.DecodeText20030Len18();
            this.buttonButton3.UseVisualStyleBackColor = true;
            //
            // pictureIcon
            //
            this.pictureIcon.Location = new System.Drawing.Point(6, 9);
            this.pictureIcon.Name = App.Forms.StringTable.LoadText025();
            this.pictureIcon.Size = new System.Drawing.Size(40, 40);
            this.pictureIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureIcon.TabIndex = 7;
            this.pictureIcon.TabStop = false;
            //
            // AdvancedMessageBox
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(374, 124);
            this.Controls.Add(this.pictureIcon);
            this.Controls.Add(this.buttonButton3);
            this.Controls.Add(this.buttonButton2);
            this.Controls.Add(this.buttonButton1);
            this.Controls.Add(this.checkBoxShowNext);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = App.Forms.StringTable.DecodeText31900Len36();
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Style = VisualStyle.Office2003;
            this.Text = App.Forms.StringTable.DecodeText31900Len36();
            ((System.ComponentModel.ISupportInitialize)(this.pictureIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region properties
        /// <summary>
        /// Reads the check box live, so it is meaningful only after the dialog has closed.
        /// </summary>
        public bool ShowNextTime
        {
            get { return checkBoxShowNext.Checked; }
        }
        #endregion

        /// <summary>
        /// Sums the visible buttons plus one gap after slot 1 and after slot 2; slot 3 adds no
        /// trailing gap. With all three at 75 and offset 10 this gives 75+10+75+10+75 = 245; with
        /// only slot 1 it gives 85. The formWidth argument does not enter the sum.
        /// </summary>
        private int GetButtonsWidth(int formWidth, int offset)
        {
            int buttonsWidth = 0;

            if (buttonButton1.Visible)
            {
                buttonsWidth += buttonButton1.Width + offset;
            }
            if (buttonButton2.Visible)
            {
                buttonsWidth += buttonButton2.Width + offset;
            }
            if (buttonButton3.Visible)
            {
                buttonsWidth += buttonButton3.Width;
            }

            return buttonsWidth;
        }

        /// <summary>
        /// Computes the form size and then places the children in rows: icon and message, then
        /// buttons, then the check box. Everything depends on Visible, so the result changes with
        /// the visibility state at the moment of the call.
        /// </summary>
        private void ArrangeControls()
        {
            const int offset = 10;

            // Размер по ширине
            int labelWidth = offset * 3;
            // Width of the top row is three gaps plus the icon and message widths. For example, 30
            // + 40 + 227 = 297.
            if (pictureIcon.Visible)
            {
                labelWidth += pictureIcon.Width;
            }
            if (labelMessage.Visible)
            {
                labelWidth += labelMessage.Width;
            }
            // The button row always reserves four gaps, however many buttons are shown. One button
            // of width 75 gives 115, so with the example above the form width is max(115, 297) =
            // 297.
            int buttonWith = 4 * offset;
            if (buttonButton1.Visible)
            {
                buttonWith += buttonButton1.Width;
            }
            if (buttonButton2.Visible)
            {
                buttonWith += buttonButton2.Width;
            }
            if (buttonButton3.Visible)
            {
                buttonWith += buttonButton3.Width;
            }
            int width = Math.Max(buttonWith, labelWidth);

            // Размер по высоте
            int height = offset * 6;
            // Height is six gaps plus the taller of icon and message, plus one button height, plus
            // the check box if shown, plus a final gap. For example, 60 + max(40, 32) + 23 + 17 +
            // 10 = 150.
            height += Math.Max(pictureIcon.Visible ? pictureIcon.Height : 0, labelMessage.Visible ? labelMessage.Height : 0);
            // Button 1's height is used even when slot 1 is hidden, on the assumption that all
            // slots share one height.
            height += buttonButton1.Height;
            if (checkBoxShowNext.Visible)
            {
                height += checkBoxShowNext.Height;
            }
            height += offset;

            // Размещение элементов
            SuspendLayout();
            Width = width;
            Height = height;
            int left = offset;
            int top = offset;
            if (pictureIcon.Visible)
            {
                pictureIcon.Location = new Point(left, top);
                left += pictureIcon.Width + offset;
            }
            if (labelMessage.Visible)
            {
                labelMessage.Location = new Point(left, top);
            }
            // The buttons start two gaps below the taller of icon and message: 10 + 40 + 20 = 70,
            // matching the designer's row at 72 closely.
            top += Math.Max(pictureIcon.Visible ? pictureIcon.Height : 0, labelMessage.Visible ? labelMessage.Height : 0);
            top += 2 * offset;
            // The buttons are centred as a group. With one 75-pixel button in a 297-wide form,
            // left is (297 - 85) / 2 = 106.
            left = (width - GetButtonsWidth(width, offset)) / 2;
            if (buttonButton1.Visible)
            {
                buttonButton1.Location = new Point(left, top);
                left += buttonButton1.Width + offset;
            }
            if (buttonButton2.Visible)
            {
                buttonButton2.Location = new Point(left, top);
                left += buttonButton2.Width + offset;
            }
            if (buttonButton3.Visible)
            {
                buttonButton3.Location = new Point(left, top);
            }
            // The check box goes one gap below the button row at the left margin. For example, 70
            // + 23 + 10 = 103, the designer's own position.
            top += buttonButton1.Height + offset;
            checkBoxShowNext.Location = new Point(offset, top);
            ResumeLayout(false);
        }

        protected override void OnLoad(EventArgs e)
        {
            // the children read Visible = true only once the form is shown
            ArrangeControls();
            base.OnLoad(e);
        }

        /// <summary>
        /// Base of the constructor chain; it forces the message and check box visible, while the
        /// icon and buttons are set by the other constructors.
        /// </summary>
        private AdvancedMessageBox()
        {
            InitializeComponent();
            labelMessage.Visible = true;
            checkBoxShowNext.Visible = true;
        }

        /// <summary>
        /// The icon constructor runs the buttons constructor first, then picks an image. Hand,
        /// Question, Exclamation and Asterisk cover their enum aliases (Error and Stop, Warning,
        /// Information). None matches no case, so the icon is hidden and the text row starts at the
        /// left margin.
        /// </summary>
        private AdvancedMessageBox(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, VisualStyle style) : this(message, caption, buttons, style)
        {
            Image iconImage = null;
            switch (icon)
            {
                case MessageBoxIcon.Hand:
                    iconImage = (System.Drawing.Image)utils.resources.ResourceConverter.GetResource(App.Forms.StringTable.DecodeText19430Len34());
                    break;

                case MessageBoxIcon.Question:
                    iconImage = (System.Drawing.Image)utils.resources.ResourceConverter.GetResource(App.Forms.StringTable.DecodeText18392Len40());
                    break;

                case MessageBoxIcon.Exclamation:
                    iconImage = (System.Drawing.Image)utils.resources.ResourceConverter.GetResource(App.Forms.StringTable.DecodeText18074Len38());
                    break;

                case MessageBoxIcon.Asterisk:
                    iconImage = (System.Drawing.Image)utils.resources.ResourceConverter.GetResource(App.Forms.StringTable.DecodeText19036Len46());
                    break;
            }

            // A null image from the resource lookup also hides the picture, so a missing resource
            // leaves the layout without an icon gap.
            if (iconImage != null)
            {
                pictureIcon.Image = iconImage;
                pictureIcon.Visible = true;
            }
            else
            {
                pictureIcon.Visible = false;
            }
        }

        /// <summary>
        /// Sets the caption, message and style, then fills the button slots. Enter triggers
        /// AcceptButton and Escape triggers CancelButton, which is how the keyboard maps to
        /// results.
        /// </summary>
        private AdvancedMessageBox(string message, string caption, MessageBoxButtons buttons, VisualStyle style)
            : this()
        {
            Text = caption;
            labelMessage.Text = message;
            Style = style;
            switch (buttons)
            {
                // All three slots are used here, with Enter on Retry and Escape on Abort.
                case MessageBoxButtons.AbortRetryIgnore:
                    buttonButton1.DialogResult = DialogResult.Abort;
                    buttonButton1.Text = ResourceConverter.GetString(App.Forms.StringTable.DecodeText31564Len24());
                    buttonButton1.Visible = true;

                    buttonButton2.DialogResult = DialogResult.Retry;
                    buttonButton2.Text = ResourceConverter.GetString(App.Forms.StringTable.DecodeText31050Len24());
                    buttonButton2.Visible = true;

                    buttonButton3.DialogResult = DialogResult.Ignore;
                    buttonButton3.Text = ResourceConverter.GetString(App.Forms.StringTable.DecodeText30758Len26());
                    buttonButton3.Visible = true;

                    AcceptButton = buttonButton2;
                    CancelButton = buttonButton1;
                    break;

                case MessageBoxButtons.OK:
                    buttonButton1.DialogResult = DialogResult.OK;
                    buttonButton1.Text = ResourceConverter.GetString(App.Forms.StringTable.LoadText139());
                    // This position is replaced when ArrangeControls centres the visible buttons.
                    buttonButton1.Left = 153;
                    buttonButton1.Visible = true;

                    buttonButton2.Visible = false;
                    buttonButton3.Visible = false;

                    AcceptButton = buttonButton1;
                    break;

                // Two-button layouts leave slot 1 hidden and use slots 2 and 3, so the centring in
                // ArrangeControls does not need to handle a gap on the left.
                case MessageBoxButtons.OKCancel:
                    buttonButton1.Visible = false;

                    buttonButton2.DialogResult = DialogResult.OK;
                    buttonButton2.Text = ResourceConverter.GetString(App.Forms.StringTable.LoadText139());
                    buttonButton2.Visible = true;

                    buttonButton3.DialogResult = DialogResult.Cancel;
                    buttonButton3.Text = ResourceConverter.GetString(App.Forms.StringTable.LoadText159());
                    buttonButton3.Visible = true;

                    AcceptButton = buttonButton2;
                    CancelButton = buttonButton3;
                    break;

                case MessageBoxButtons.RetryCancel:
                    buttonButton1.Visible = false;

                    buttonButton2.DialogResult = DialogResult.Retry;
                    buttonButton2.Text = ResourceConverter.GetString(App.Forms.StringTable.DecodeText31050Len24());
                    buttonButton2.Visible = true;

                    buttonButton3.DialogResult = DialogResult.Cancel;
                    buttonButton3.Text = ResourceConverter.GetString(App.Forms.StringTable.LoadText159());
                    buttonButton3.Visible = true;

                    AcceptButton = buttonButton2;
                    CancelButton = buttonButton3;
                    break;

                case MessageBoxButtons.YesNo:
                    buttonButton1.Visible = false;

                    buttonButton2.DialogResult = DialogResult.Yes;
                    buttonButton2.Text = ResourceConverter.GetString(App.Forms.StringTable.DecodeText30452Len20());
                    buttonButton2.Visible = true;

                    buttonButton3.DialogResult = DialogResult.No;
                    buttonButton3.Text = ResourceConverter.GetString(App.Forms.StringTable.DecodeText30240Len18());
                    buttonButton3.Visible = true;

                    AcceptButton = buttonButton2;
                    CancelButton = buttonButton3;
                    break;

                // Enter returns Yes and Escape returns Cancel; No can only be clicked.
                case MessageBoxButtons.YesNoCancel:
                    buttonButton1.DialogResult = DialogResult.Yes;
                    buttonButton1.Text = ResourceConverter.GetString(App.Forms.StringTable.DecodeText30452Len20());
                    buttonButton1.Visible = true;

                    buttonButton2.DialogResult = DialogResult.No;
                    buttonButton2.Text = ResourceConverter.GetString(App.Forms.StringTable.DecodeText30240Len18());
                    buttonButton2.Visible = true;

                    buttonButton3.DialogResult = DialogResult.Cancel;
                    buttonButton3.Text = ResourceConverter.GetString(App.Forms.StringTable.LoadText159());
                    buttonButton3.Visible = true;

                    AcceptButton = buttonButton1;
                    CancelButton = buttonButton3;
                    break;

            }

            checkBoxShowNext.Text = ResourceConverter.GetString(App.Forms.StringTable.DecodeText29974Len38());
        }

        /// <summary>
        /// These delegate types mirror the three ShowMessage overloads in the same parameter order,
        /// so a matching overload can be bound to each one.
        /// </summary>
        public delegate DialogResult ShowMessageInvokeDelegate1(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, VisualStyle style);
        public delegate DialogResult ShowMessageInvokeDelegate2(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, ref bool showNextParam, VisualStyle style);
        public delegate DialogResult ShowMessageInvokeDelegate3(string message, string caption, MessageBoxButtons buttons, ref bool showNextParam, VisualStyle style);

        /// <summary>
        /// Hides the check box before arranging, so the layout leaves no row for it and the caller
        /// gets no show-next value. The form is topmost and modal, and the result is whatever
        /// DialogResult the clicked button carries, or Cancel if the window is closed.
        /// </summary>
        public static DialogResult ShowMessage(
            string message,
            string caption,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            VisualStyle style
            )
        {
            AdvancedMessageBox amb = new AdvancedMessageBox(message, caption, buttons, icon, style);
            amb.TopMost = true;
            amb.checkBoxShowNext.Visible = false;
            amb.ArrangeControls();
            DialogResult dr = amb.ShowDialog();
            return dr;
        }

        /// <summary>
        /// The check box stays visible. The incoming value of showNextParam is never read; it is
        /// overwritten with the box's state after the dialog closes.
        /// </summary>
        public static DialogResult ShowMessage(
            string message,
            string caption,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            ref bool showNextParam,
            VisualStyle style
            )
        {
            AdvancedMessageBox amb = new AdvancedMessageBox(message, caption, buttons, icon, style);
            amb.TopMost = true;
            amb.ArrangeControls();
            DialogResult dr = amb.ShowDialog();
            showNextParam = amb.checkBoxShowNext.Checked;
            return dr;
        }


        /// <summary>
        /// Same as the previous overload but without an icon. This constructor path never touches
        /// pictureIcon, so its Visible state comes only from the designer.
        /// </summary>
        public static DialogResult ShowMessage(
            string message,
            string caption,
            MessageBoxButtons buttons,
            ref bool showNextParam,
            VisualStyle style
            )
        {
            AdvancedMessageBox amb = new AdvancedMessageBox(message, caption, buttons, style);
            amb.TopMost = true;
            amb.ArrangeControls();
            DialogResult dr = amb.ShowDialog();
            // The check box is still readable after ShowDialog returns, because a modal form is
            // hidden but not disposed on close.
            showNextParam = amb.checkBoxShowNext.Checked;
            return dr;
        }
    }
}
