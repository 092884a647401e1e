using System;
using System.Drawing;
using System.Windows.Forms;
using guicore.hotkeys;
using utils.resources;

namespace Dialogs
{
    /// <summary>
    /// Choosing a group, a command and its shortcut; a shortcut another command has is taken from it on Assign
    /// </summary>
    internal partial class ShortcutEditorForm
    {
        /// <summary>How many times the warning blinks</summary>
        private const int BlinkCount = 6;
        private int blinks;

        private HotKey SelectedHotKey
        {
            get { return lbValues.SelectedItem as HotKey; }
        }

        private void lViArg_SelectedIndexChanged(object sender, EventArgs e)
        {
            lbValues.Items.Clear();
            HotKey group = lViArg.SelectedItem as HotKey;
            if (group != null)
            {
                foreach (HotKey key in group.Items)
                {
                    lbValues.Items.Add(key);
                }
                if (group.Items.Count == 0 && group.Action != null)
                {
                    // a group without commands is a command itself
                    lbValues.Items.Add(group);
                }
            }
            if (lbValues.Items.Count > 0)
            {
                lbValues.SelectedIndex = 0;
            }
            else
            {
                ShowHotKey(null);
            }
        }

        private void lbValues_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowHotKey(SelectedHotKey);
        }

        private void ShowHotKey(HotKey key)
        {
            bool present = key != null;
            btAdd.Enabled = present;
            btDelete.Enabled = present;
            tbShortcut.Enabled = present;
            tbShortcutKey.Enabled = present;
            currentText = present ? key.Text : "";
            tbText.Text = currentText;
            lDescription.Text = present && !string.IsNullOrEmpty(key.Description) ? key.Description : "";
            currentShortcut = present ? key.Shortcut : Shortcut.None;
            SelectShortcut(currentShortcut);
            tbShortcutKey.Text = HotKeysManager.GetShortcutText(currentShortcut);
            StopWarning();
        }

        private void SelectShortcut(Shortcut shortcut)
        {
            foreach (object item in tbShortcut.Items)
            {
                if (((ShortcutItem)item).KeyCode == shortcut)
                {
                    if (tbShortcut.SelectedItem != item)
                    {
                        tbShortcut.SelectedItem = item;
                    }
                    return;
                }
            }
        }

        private void tbShortcut_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShortcutItem item = tbShortcut.SelectedItem as ShortcutItem;
            if (item == null || item.KeyCode == currentShortcut)
            {
                return;
            }
            currentShortcut = item.KeyCode;
            tbShortcutKey.Text = item.DisplayText;
            CheckConflict();
        }

        private void tbShortcutKey_RedefinedKey(object sender, EventArgs e)
        {
            currentShortcut = tbShortcutKey.LastShortcut;
            SelectShortcut(currentShortcut);
            CheckConflict();
        }

        /// <summary>
        /// The command that has the chosen shortcut already, other than the selected one
        /// </summary>
        private HotKey FindOwner(Shortcut shortcut)
        {
            if (shortcut == Shortcut.None || hotKeyMainNode == null)
            {
                return null;
            }
            HotKey owner = hotKeyMainNode.FindShortcut(shortcut);
            return owner != SelectedHotKey ? owner : null;
        }

        private void CheckConflict()
        {
            HotKey owner = FindOwner(currentShortcut);
            if (owner != null)
            {
                labelShortcutKey.Text = ResourceConverter.GetString("DialogHotKeyEdit.Text.Used") + " " + owner.Text;
                blinks = 0;
                labelShortcutKey.ForeColor = Color.Red;
                timer1.Start();
            }
            else
            {
                StopWarning();
            }
        }

        private void StopWarning()
        {
            timer1.Stop();
            labelShortcutKey.Text = "";
            labelShortcutKey.ForeColor = defaultTextColor;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            blinks++;
            labelShortcutKey.ForeColor = labelShortcutKey.ForeColor == Color.Red ? defaultTextColor : Color.Red;
            if (blinks >= BlinkCount)
            {
                timer1.Stop();
                labelShortcutKey.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Gives the chosen shortcut to the selected command (taking it from the command that had it)
        /// </summary>
        private void btAdd_Click(object sender, EventArgs e)
        {
            HotKey key = SelectedHotKey;
            if (key == null)
            {
                return;
            }
            HotKey owner = FindOwner(currentShortcut);
            if (owner != null)
            {
                owner.Shortcut = Shortcut.None;
            }
            key.Shortcut = currentShortcut;
            ShowHotKey(key);
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            HotKey key = SelectedHotKey;
            if (key == null)
            {
                return;
            }
            key.Shortcut = Shortcut.None;
            ShowHotKey(key);
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
