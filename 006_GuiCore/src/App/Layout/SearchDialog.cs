/*
 * A find window that collects a search text and three options (match case, search backwards, wrap
 * around) and reports them to subscribers when Find is clicked. Texts that have been searched for
 * are kept in a static table shared by every instance, so a newly opened dialog offers them again
 * in its combo box. The dialog registers with its workspace when built and unregisters when
 * closed. Captions are set only when Localize is called.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using App.Forms;

using controls.element;

using interfaces;

using utils.resources;

namespace App.Layout
{
	/// <summary> 
	/// Search window
	/// </summary>
	internal partial class SearchDialog : StyledForm, ILocalizable
	{
        private Label label1;
        private ComboBox comboBoxColumn;
        /// <summary>
        /// Static search history shared across all dialogs; each text is both key and value, so
        /// duplicates are kept out. Hashtable enumeration order decides the order of the combo
        /// items.
        /// </summary>
        private static Hashtable _columns = new Hashtable();
        private CheckBox checkBoxCase;
        private CheckBox checkBoxBack;
        private System.ComponentModel.Container components = null;
        private CheckBox checkBoxWrap;
        private MyButton buttonFind;
        private MyButton buttonClose;
        /// <summary>
        /// Workspace the dialog registers with; it may be null, and then registration is skipped.
        /// </summary>
        private IWorkSpace _workSpace;
        /// <summary>
        /// Backing delegate for SearchTextEvent, invoked by the Find button.
        /// </summary>
        private System.EventHandler<guicore.interfaces.SearchTextArgs> setSearchFocused;

		/// <summary>
		/// Construnctor
		/// </summary>
		internal SearchDialog(IWorkSpace owner)
		{
			//
			// Required for Windows Form Designer support
			//
            this.InitializeComponent();
            _workSpace = owner;
            if (_workSpace != null)
            {
                // Paired with RemoveForm in OnClosed, so the workspace only lists the dialog while
                // it is open.
                _workSpace.AddForm(this);
            }
            this.Icon = (Icon)ResourceConverter.GetResource(StringTable.DecodeText29356Len36());
            this.comboBoxColumn.Items.Clear();
            // Refills the combo box from the shared history so texts from earlier dialogs are
            // offered.
            foreach (string text in _columns.Keys)
            {
                this.comboBoxColumn.Items.Add(text);
            }
            if (this.comboBoxColumn.Items.Count > 0)
            {
                this.comboBoxColumn.SelectedIndex = 0;
            }
            this.StartPosition = FormStartPosition.CenterScreen;
		}

        protected override void OnClosed(EventArgs e)
        {
            if (_workSpace != null)
            {
                _workSpace.RemoveForm(this);
            }
            base.OnClosed(e);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        public override string ToString()
        {
            // Returns the same key that Localize uses for the window title.
            return StringTable.DecodeText28498Len38();
        }

        #region ILocalizable Members

        public void Localize(string locale)
        {
            // The constructor does not call this, so captions stay as designed until Localize
            // runs.
            this.Text = ResourceConverter.GetString(StringTable.DecodeText28498Len38());
            this.label1.Text = ResourceConverter.GetString(StringTable.DecodeText22048Len44());
            this.checkBoxCase.Text = ResourceConverter.GetString(StringTable.DecodeText40372Len46());
            this.checkBoxBack.Text = ResourceConverter.GetString(StringTable.DecodeText20582Len54());
            this.checkBoxWrap.Text = ResourceConverter.GetString(StringTable.DecodeText19760Len46());
            this.buttonFind.Text = ResourceConverter.GetString(StringTable.LoadText286());
            this.buttonClose.Text = ResourceConverter.GetString(StringTable.LoadText318());
        }

        #endregion

        /// <summary>
        /// Raised by the Find button with the text and the options
        /// </summary>
        internal event System.EventHandler<guicore.interfaces.SearchTextArgs> SearchTextEvent
        {
            add { setSearchFocused += value; }
            remove { setSearchFocused -= value; }
        }

        /// <summary>
        /// Brings the dialog to the front with the text selected
        /// </summary>
        internal void SetFocus()
        {
            this.Activate();
            this.comboBoxColumn.Focus();
            // Selecting the existing text lets new typing replace it.
            this.comboBoxColumn.SelectAll();
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            string text = this.comboBoxColumn.Text;
            // Empty texts are kept out of the history, and texts already present are not added
            // twice.
            if (!string.IsNullOrEmpty(text) && !_columns.ContainsKey(text))
            {
                _columns[text] = text;
                this.comboBoxColumn.Items.Add(text);
            }
            // The event is still raised for an empty text; the checkbox states are passed in the
            // order case, backwards, wrap.
            if (setSearchFocused != null)
            {
                setSearchFocused(this, new guicore.interfaces.SearchTextArgs(text, this.checkBoxCase.Checked, this.checkBoxBack.Checked, this.checkBoxWrap.Checked));
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
