/*
 * Event arguments that carry a chat vendor string and the user, with null passed as the base
 * parameter.
 */
using core.data;
using core.interfaces;
using interfaces;
using utils.settings;
using App.Forms;

namespace guicore.interfaces
{
    public class CreateChatArgs : ParamEventArgs
    {
        User user;
        public User User
        {
            get { return user; }
            set { user = value; }
        }

        /// <summary>
        /// The constructor body runs after this initializer, so its vendor argument always replaces
        /// this default.
        /// </summary>
        string vendor = StringTable.LoadText264();

        public string Vendor
        {
            get { return vendor; }
            set { vendor = value; }
        }
        public CreateChatArgs(string vendor, User sender)
            : base(null)
        {
            this.vendor = vendor;
            user = sender;
        }
    }
}
