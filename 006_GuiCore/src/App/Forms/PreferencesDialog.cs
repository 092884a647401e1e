/*
 * Lets the user pick a period as a number plus a unit from a five-entry combo box, and converts
 * between that pair and a stored period with its base. Callers load the current values with
 * SetPeriods and, after the dialog closes, read NewPeriod and NewBasePeriod. The selected unit
 * index is the only link between those two directions. The form is registered with the owning
 * workspace while it is open, and its texts come from the resource lookup.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using controls.element;

using interfaces;

using utils.resources;

namespace App.Forms
{
    /// <summary>
    /// Preferences window
    /// </summary>
    internal partial class PreferencesDialog : StyledForm, ILocalizable
    {
        private IWorkSpace _workSpace;
        private core.SessionSettings _sessionSettings;
        private IContainer components;
        private Label label1;
        private Label label2;
        private PFNumeric numericValue;
        private ComboBox comboBoxValues;
        private MyButton buttonOk;
        private MyButton buttonCancel;
        /// <summary>
        /// Set while SetPeriods writes the controls and cleared when it ends; it starts set, so it
        /// stays set until the first SetPeriods call.
        /// </summary>
        private bool _initializing = true;

        /// <summary>
        /// Constructor
        /// </summary>
        internal PreferencesDialog(core.SessionSettings sessionSettings, IWorkSpace owner)
        {
            _sessionSettings = sessionSettings;
            _workSpace = owner;
            if (_workSpace != null)
            {
                // Added to the workspace here and removed again in OnClosed, so the dialog is
                // tracked only while it is open.
                _workSpace.AddForm(this);
            }
            this.InitializeComponent();
            this.StartPosition = FormStartPosition.CenterScreen;
            // The order of these items fixes the unit indices that SetPeriods, NewPeriod and
            // NewBasePeriod rely on: 0 minutes, 1 hours, 2 ticks (stored negative), 3 seconds, 4
            // weeks.
            this.comboBoxValues.Items.Add(StringTable.DecodeText1194Len12());
            this.comboBoxValues.Items.Add(StringTable.DecodeText1002Len10());
            this.comboBoxValues.Items.Add(StringTable.DecodeText954Len10());
            this.comboBoxValues.Items.Add(StringTable.DecodeText876Len12());
            this.comboBoxValues.Items.Add(StringTable.DecodeText34876Len10());
            // Runs after InitializeComponent, because it writes to labels and buttons that exist
            // only from then on.
            this.Localize(_sessionSettings.Locale);
        }

        protected override void OnClosed(EventArgs e)
        {
            if (_workSpace != null)
            {
                _workSpace.RemoveForm(this);
            }
            base.OnClosed(e);
        }

        #region ILocalizable Members

        public void Localize(string locale)
        {
            this.Text = ResourceConverter.GetString(StringTable.DecodeText33194Len42());
            this.label1.Text = ResourceConverter.GetString(StringTable.DecodeText32722Len42());
            this.label2.Text = ResourceConverter.GetString(StringTable.DecodeText32312Len42());
            this.buttonOk.Text = ResourceConverter.GetString(StringTable.LoadText139());
            this.buttonCancel.Text = ResourceConverter.GetString(StringTable.LoadText159());
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Period

        /// <summary>
        /// Shows a period: ticks are a negative period of base 0, seconds a period of base 0,
        /// minutes of base 60, hours and weeks of base 3600 (in seconds)
        /// </summary>
        internal void SetPeriods(int period, int basePeriod)
        {
            _initializing = true;
            int value;
            int unit;
            if (basePeriod == 0)
            {
                // With base 0 the sign picks the unit: -25 shows as 25 in unit 2, while 25 or 0
                // shows in unit 3.
                unit = period < 0 ? 2 : 3;
                value = Math.Abs(period);
            }
            else if (basePeriod == 60)
            {
                unit = 0;
                value = period / 60;
            }
            else if (period > 0 && period % 604800 == 0)
            {
                // Any base other than 0 and 60 lands in this branch or the next; a positive period
                // that is a whole number of weeks (604800 seconds) shows in weeks, so 1209600
                // gives 2 weeks and reads back as 1209600 with base 3600.
                unit = 4;
                value = period / 604800;
            }
            else
            {
                unit = 1;
                // Integer division drops any remainder, so 5400 shows as 1 hour and reads back as
                // 3600.
                value = period / 3600;
            }
            // Clamped into the control's Minimum..Maximum range before assignment, so a stored
            // period outside that range shows as the nearest bound.
            this.numericValue.Value = Math.Max(this.numericValue.Minimum, Math.Min(this.numericValue.Maximum, value));
            this.comboBoxValues.SelectedIndex = unit;
            _initializing = false;
        }

        /// <summary>
        /// The chosen period
        /// </summary>
        internal int NewPeriod
        {
            get
            {
                int value = (int)this.numericValue.Value;
                switch (this.comboBoxValues.SelectedIndex)
                {
                    case 0:
                        // Each case undoes one branch of SetPeriods; index 3 and no selection (-1)
                        // fall through and return the number as seconds.
                        return value * 60;
                    case 1:
                        return value * 3600;
                    case 2:
                        return -value;
                    case 4:
                        return value * 604800;
                }
                return value;
            }
        }

        /// <summary>
        /// The base period of the chosen period
        /// </summary>
        internal int NewBasePeriod
        {
            get
            {
                // Weeks report base 3600, the same as hours, so SetPeriods tells them apart only
                // by whether the period divides evenly into weeks.
                switch (this.comboBoxValues.SelectedIndex)
                {
                    case 0:
                        return 60;
                    case 1:
                    case 4:
                        return 3600;
                }
                return 0;
            }
        }

        #endregion
    }
}
