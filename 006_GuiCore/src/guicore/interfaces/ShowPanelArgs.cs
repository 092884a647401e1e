/*
 * Carries a panel id in; a handler can set Panel to return the panel it found or showed.
 */
using System;

using guicore.controls.panels;

namespace guicore.interfaces
{
    /// <summary>
    /// Event argument for showing a panel
    /// </summary>
    public class ShowPanelArgs : global::interfaces.ParamEventArgs
    {
        private string _panelId;
        private ApplicationPanel _panel;

        public string PanelId
        {
            get
            {
                return _panelId;
            }
        }

        public ApplicationPanel Panel
        {
            get
            {
                return _panel;
            }
            set
            {
                _panel = value;
            }
        }

        /// <summary>
        /// The cast selects the EventHandler base overload, passing no handler.
        /// </summary>
        public ShowPanelArgs(string panelId)
            : base((EventHandler)null)
        {
            _panelId = panelId;
        }
    }
}
