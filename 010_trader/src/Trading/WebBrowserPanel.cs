using System;
using System.Windows.Forms;

namespace Trading
{
    #region Web browser panel
    internal partial class WebBrowserPanel
    {
        /// <summary>
        /// Shows a page
        /// </summary>
        internal void Navigate(string url)
        {
            _webBrowser.Navigate(url);
        }

        private void MenuItemBrowser_Click(object sender, EventArgs e)
        {
            _webBrowser.GoHome();
        }
    }
    #endregion
}
