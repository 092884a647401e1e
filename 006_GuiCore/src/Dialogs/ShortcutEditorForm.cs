/*
 * Builds a dialog for assigning shortcuts to the child items of a hot key node. The constructor
 * fills a combo box with every Shortcut enum value, labelled by HotKeysManager.GetShortcutText,
 * and lists the node's Items. It selects the first item when there is one, wires the selection and
 * key-capture handlers, and then localizes the captions. A nested text box subclass intercepts
 * keystrokes in ProcessCmdKey, keeps the accepted combination as a Shortcut, shows its text and
 * raises KeyCaptured. Localize reads each caption from a resource key and passes the locale on to
 * the hot key node.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using guicore.controls;
using guicore.controls.element;
using guicore.hotkeys;
using controls.element;
using utils.resources;
using interfaces;
namespace Dialogs
{
    internal partial class ShortcutEditorForm : StyledForm, ILocalizable
    {
        private Label label1;
        private Label label2;
        private MyButton btOk;
        private TextBox tbText;
        private Label label3;
        private Label labelShortcutKey;
        private Label lDescription;
        private ShortcutTextBox tbShortcutKey;
        private MyButton btDelete;
        private ListBox lbValues;
        private ComboBox tbShortcut;
        private System.Windows.Forms.Timer timer1;
        private MyButton btAdd;
        private Label labelParameters;
        private ListBox lViArg;
        private IContainer components;
        /// <summary>
        /// Must not be null in the constructor, because its Items are enumerated there; Localize
        /// checks it for null.
        /// </summary>
        private HotKey hotKeyMainNode;
        private Shortcut currentShortcut;
        private string currentText = "";
        private Color defaultTextColor = SystemColors.ControlText;
        private string language = string.Empty;

        public ShortcutEditorForm(HotKey hotKeyMainNode,string locale)
        {
            this.hotKeyMainNode = hotKeyMainNode;
            // Must run before the handlers are attached, because the controls are created inside
            // it.
            InitializeComponent();
            this.lbValues.SelectedIndexChanged +=new EventHandler(lbValues_SelectedIndexChanged);

            tbShortcut.Items.Clear();
            Shortcut[] shortcuts=(Shortcut[])Enum.GetValues(typeof(Shortcut));
            foreach (Shortcut key in shortcuts)
            {
                // Wraps each value so the combo box shows the text through ToString while KeyCode
                // keeps the enum value.
                ShortcutItem item=new ShortcutItem(key,HotKeysManager.GetShortcutText(key));
                tbShortcut.Items.Add(item);
            }
            tbShortcut.SelectedIndexChanged+=new EventHandler(tbShortcut_SelectedIndexChanged);

           this.labelShortcutKey.Text="";

            lViArg.Items.Clear();
            foreach(HotKey arg in hotKeyMainNode.Items)
            {
                lViArg.Items.Add(arg);
            }
             // The guard matters because setting SelectedIndex to 0 on an empty ListBox throws
             // ArgumentOutOfRangeException.
             if  ( lViArg.Items.Count > 0) lViArg.SelectedIndex=0;
             this.tbShortcutKey.KeyCaptured+=new EventHandler(tbShortcutKey_RedefinedKey);
            Localize(locale);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed (e);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region ILocalizable Members

        public void Localize(string locale)
        {
            language=locale;
            this.Text=ResourceConverter.GetString("DialogHotKeyEdit.Text");
            this.btAdd.Text=ResourceConverter.GetString("DialogHotKeyEdit.Text.Add");
            this.btDelete.Text=ResourceConverter.GetString("DialogHotKeyEdit.Text.Delete");
            this.btOk.Text=ResourceConverter.GetString("DialogHotKeyEdit.Text.Ok");
            this.labelParameters.Text=ResourceConverter.GetString("DialogHotKeyEdit.Text.Parameters");
            this.label1.Text=ResourceConverter.GetString("DialogHotKeyEdit.Text.Shortcut");
            this.label2.Text=ResourceConverter.GetString("DialogHotKeyEdit.Text.Text");
            this.label3.Text=ResourceConverter.GetString("DialogHotKeyEdit.Text.Value");
            this.lDescription.Text=ResourceConverter.GetString("DialogHotKeyEdit.Text.Description");
            if (hotKeyMainNode!=null) hotKeyMainNode.Localize(locale);
        }

        #endregion

        private class ShortcutItem
        {
            public Shortcut KeyCode;
            public string DisplayText;
            public ShortcutItem(Shortcut shortcut,string text)
			{
				KeyCode=shortcut;
                DisplayText=text;
            }
            public override string ToString()
            {
                return DisplayText;
            }
        }

        private class ShortcutTextBox : TextBox
        {
            public Shortcut LastShortcut;
            /// <summary>
            /// Is a public delegate field rather than an event, and the dialog subscribes to it
            /// with +=.
            /// </summary>
            public EventHandler KeyCaptured;

            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                // Any Shift, Control or Alt flag in Keys lies far above 255, so only bare keys
                // take the check below.
                int keydata=Convert.ToInt32(keyData);

                if (keydata<255)
                {
                    // A bare key is swallowed unless its code is 112 to 123, 45 or 46; for example
                    // 65 returns here, while 112 passes because it is neither at most 111 nor at
                    // least 124.
                    if ((keydata<=111 || keydata>=124) && keydata!=45 && keydata!=46) return true;
                }

                // The raw number, including any modifier bits, is cast straight to Shortcut.
                LastShortcut=(Shortcut)keydata;
                Text=HotKeysManager.GetShortcutText(LastShortcut) ;
                if (KeyCaptured!=null) KeyCaptured(this,new EventArgs());
                // Every path returns true, so the box never receives ordinary typed characters.
                return true;
            }
        }
    }
}
