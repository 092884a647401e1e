/*
 * Carries a panel id and a created-flag in; the Panel and InitFlags properties are settable so a
 * handler can return the panel and its init flags to the caller.
 */
using System;

using guicore.controls.panels;

namespace guicore.interfaces
{
    /// <summary>
    /// Event argument for getting a panel
    /// </summary>
    public class GetPanelArgs : global::interfaces.ParamEventArgs
    {
        private string _panelId;
        private bool _newPanelCreated;
        private ApplicationPanel _panel;
        private global::interfaces.ApplicationPanelInitFlags _initFlags;

        public string PanelId
        {
            get
            {
                return _panelId;
            }
        }

        public bool NewPanelCreated
        {
            get
            {
                return _newPanelCreated;
            }
        }

        /// <summary>
        /// Left null until a handler assigns the panel.
        /// </summary>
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

        public global::interfaces.ApplicationPanelInitFlags InitFlags
        {
            get
            {
                return _initFlags;
            }
            set
            {
                _initFlags = value;
            }
        }

        /// <summary>
        /// The cast selects the base constructor overload that takes an EventHandler, and null
        /// passes no handler.
        /// </summary>
        public GetPanelArgs(string panelId, bool newPanelCreate)
            : base((EventHandler)null)
        {
            _panelId = panelId;
            _newPanelCreated = newPanelCreate;
        }
    }
}
