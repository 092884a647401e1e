using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using core;
using guicore;
using guicore.controls.panels;
using guicore.controls.element;
using guicore.hotkeys;
using interfaces;
using guicore.interfaces;
using utils;
using utils.resources;

namespace App.Forms
{
  partial class AboutDialog : Form
  {
    /// <summary>
    /// Session settings of the running application, or null when there are none; in that case the
    /// language button stays hidden.
    /// </summary>
    private SessionSettings settings = null;
    private IContainer components = null;
    private GroupBox gbLocale;
    private Button btOk;
    private RichTextBox rtbCopyright;
    private Button btLocale;
    private Button btCancel;
    private Label label1;

    internal AboutDialog ()
    {
      // Must run first, because every control used below is created here.
      InitializeComponent ();
      settings = BaseApplication.App.Settings;
      // Hiding the button without settings keeps btLocale_Click and localeItem_Click, which both
      // read settings, from being reached.
      if (settings != null)
        btLocale.Visible = true;
      else
        btLocale.Visible = false;
      string locale = settings != null ? settings.Locale : null;
      if (string.IsNullOrEmpty (locale))
        locale = StringTable.LoadText297 ();
      string annTitle = ResourceConverter.GetString (StringTable.LoadText314());
      // The heading label shows only when the resource gives a non-empty text, so a missing
      // resource leaves no blank heading.
      if (!string.IsNullOrEmpty (annTitle)) 
      {
        label1.Text = annTitle;
        label1.Visible = true;
      }else
        label1.Visible = false;
      Text = ResourceConverter.GetString (StringTable.LoadText315());
      Icon = (Icon)ResourceConverter.GetResource (StringTable.LoadText316());
      btLocale.Text = ResourceConverter.GetString ("AboutDialog.Language");
      btOk.Text = ResourceConverter.GetString (StringTable.LoadText317());
      btCancel.Text = ResourceConverter.GetString (StringTable.LoadText318());
      string str_0 = ResourceConverter.GetString (StringTable.LoadText319());
      if (string.IsNullOrEmpty (str_0)) 
         str_0 = "";

      // Three lines are built the same way: a resource text plus one string-table separator, then
      // a second resource text plus another. The optional text from above goes last.
      string str = ResourceConverter.GetString (StringTable.LoadText134 ()) + StringTable.LoadText110 ();
      str += ResourceConverter.GetString (StringTable.LoadText140 ()) + StringTable.LoadText224 ();
      str += ResourceConverter.GetString (StringTable.LoadText135 ()) + StringTable.LoadText110 ();
      str += ResourceConverter.GetString (StringTable.LoadText141 ()) + StringTable.LoadText224 ();
      str += ResourceConverter.GetString (StringTable.LoadText136 ()) + StringTable.LoadText110 ();
      str += ResourceConverter.GetString (StringTable.LoadText142 ()) + StringTable.LoadText224 ();
      
      rtbCopyright.Text = str + str_0;
    }
    
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Offers the languages of the plug-ins and keeps the chosen one in the session settings
    /// </summary>
    private void btLocale_Click(object sender, EventArgs e)
    {
      // A new menu is built on every click, so the check mark always matches the locale stored at
      // that moment. If no locales come back, the menu opens empty.
      ContextMenuStrip localeMenu = new ContextMenuStrip();
      string[] locales = ResourceConverter.GetLocales();
      if (locales != null)
      {
        foreach (string locale in locales)
        {
          ToolStripMenuItem item = new ToolStripMenuItem(locale);
          item.Checked = locale == settings.Locale;
          item.Click += new EventHandler(localeItem_Click);
          localeMenu.Items.Add(item);
        }
      }
      // Opens just below the button's lower-left corner.
      localeMenu.Show(btLocale, new Point(0, btLocale.Height));
    }

    private void localeItem_Click(object sender, EventArgs e)
    {
      // The item's text is the locale name itself, so it is stored unchanged.
      settings.Locale = ((ToolStripItem)sender).Text;
    }
  }
}
