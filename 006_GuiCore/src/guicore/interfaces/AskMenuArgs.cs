/*
 * Event arguments that carry a requested menu group and collect the commands that handlers supply
 * for it. The group is fixed at construction, while Items is a mutable list that starts empty, so
 * handlers can append UICommandBase entries to the same list the sender holds.
 */
namespace guicore.interfaces
{
    using System.Collections.Generic;
    
    using global::interfaces;
    
    public class AskMenuArgs : ParamEventArgs
    {
        #region Fields

        private MenuGroup menuGroup = MenuGroup.NotSet;
        
        private List<UICommandBase> items = new List<UICommandBase>();

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Passes null as the base parameter; the menu group is the only input.
        /// </summary>
        public AskMenuArgs(MenuGroup menuGroup)
            : base(null)
        {
            this.menuGroup = menuGroup;
        }

        #endregion

        #region Public Properties

        public MenuGroup MenuGroup
        {
            get
            {
                return menuGroup;
            }
        }

        public List<UICommandBase> Items
        {
            get
            {
                return items;
            }
        }

        #endregion
    }
}
