/*
 * Event arguments that pair a UICommand with visible, checked and enabled states and an optional
 * replacement text, all of them settable.
 */
namespace guicore.interfaces
{
    using core.interfaces;
    using global::interfaces;
    using System;
    using utils.resources;

    public class AskUICommandArgs : ParamEventArgs
    {
        private UICommand command;
        private BoolState visible;
        private BoolState isChecked;
        private BoolState enabled;
        private string textToReplace;

        /// <summary>
        /// Passes a null EventHandler to ParamEventArgs; UICommand stays null until SetUICommand is
        /// called.
        /// </summary>
        public AskUICommandArgs() : base((EventHandler) null)
        {
        }

        public UICommand UICommand =>
            this.command;

        /// <summary>
        /// Resets all three states to Undefined and the replacement text to null before storing the
        /// command. One instance can therefore be reused for each command without values carrying
        /// over from the last one. Returns itself for chaining.
        /// </summary>
        public AskUICommandArgs SetUICommand(UICommand value)
        {
            this.enabled = BoolState.Undefined;
            this.visible = BoolState.Undefined;
            this.isChecked = BoolState.Undefined;
            this.command = value;
            this.textToReplace = null;
            return this;
        }

        public BoolState Visible
        {
            get => 
                this.visible;
            set => 
                this.visible = value;
        }

        public BoolState Checked
        {
            get => 
                this.isChecked;
            set => 
                this.isChecked = value;
        }

        public BoolState Enabled
        {
            get => 
                this.enabled;
            set => 
                this.enabled = value;
        }

        public string TextToReplace
        {
            get => 
                this.textToReplace;
            set => 
                this.textToReplace = value;
        }
    }
}
