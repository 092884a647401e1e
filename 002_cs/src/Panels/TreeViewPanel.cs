/*
 * A settings panel made of a tree, a description box, a label and an apply button.
 * OnCreateMainControl builds the controls and fills the tree. Localize reloads the panel, button
 * and label texts from resources and then localizes the tree nodes. The Style setter picks a tree
 * style for the chosen visual style and restyles the child controls. Localize and the Style setter
 * both read treeControl and the description controls, so those fields must be set before either
 * one runs.
 */
namespace Panels
{
    using App.Charting;
    using Crownwood.DotNetMagic.Common;
    using Crownwood.DotNetMagic.Controls;
    using interfaces;
    using System.Windows.Forms;
    internal partial class TreeViewPanel : guicore.controls.panels.ApplicationPanel
    {
        private TreeControl treeControl;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.Label descriptionLabel;
        private controls.element.MyButton applyButton;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Panel bottomPanel;
        /// <summary>
        /// The base constructor runs first, so the default size of 358 by 450 set here replaces any
        /// size the base constructor set.
        /// </summary>
        public TreeViewPanel(IDataCacheAccessControl controlPoint, bool newPanelCreated) : base(controlPoint, newPanelCreated)
        {
            this.AutoScroll = true;
            base.Height = 450;
            base.Width = 358;
        }
        protected override void OnCreateMainControl(IDataCacheAccessControl controlPoint)
        {
            // The components are set up before FillTree runs, so the tree is filled only after the
            // panel's controls are initialized.
            InitializeComponent();
            FillTree();
        }
        public override void Localize(string locale)
        {
            base.Localize(locale);
            // The title uses the same key that ToString returns; Text holds the localized string,
            // while ToString gives back the raw key.
            this.Text = utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString063());
            applyButton.Text = utils.resources.ResourceConverter.GetString(StringDecryptor.DecryptString064());
            // The label is relocalized only when its Tag holds a resource key; with a null Tag its
            // current text stays.
            if (descriptionLabel.Tag != null)
            {
                descriptionLabel.Text = utils.resources.ResourceConverter.GetString(descriptionLabel.Tag.ToString());
            }
            LocalizeNodes(treeControl.Nodes, locale);
        }
        public override string ToString()
        {
            return StringDecryptor.DecryptString063();
        }
        public override VisualStyle Style
        {
            get
            {
                return base.Style;
            }
            set
            {
                base.Style = value;
                // Vista and XP both map to the XP tree style, YahooMessenger and Office2007Silver
                // both map to Messenger, and Whidbey maps to Office; any style not listed leaves
                // the tree style unchanged.
                switch (value)
                {
                    case VisualStyle.Vista:
                        treeControl.SetTreeControlStyle(TreeControlStyles.XP);
                        break;
                    case VisualStyle.XP:
                        treeControl.SetTreeControlStyle(TreeControlStyles.XP);
                        break;
                    case VisualStyle.Office2007Grey:
                        treeControl.SetTreeControlStyle(TreeControlStyles.Office2007Grey);
                        break;
                    case VisualStyle.Whidbey:
                        treeControl.SetTreeControlStyle(TreeControlStyles.Office);
                        break;
                    case VisualStyle.YahooMessenger:
                        treeControl.SetTreeControlStyle(TreeControlStyles.Messenger);
                        break;
                    case VisualStyle.Office2007Silver:
                        treeControl.SetTreeControlStyle(TreeControlStyles.Messenger);
                        break;
                    case VisualStyle.IDE2005:
                        treeControl.SetTreeControlStyle(TreeControlStyles.Standard);
                        break;
                }
                // Only the panel's direct child controls are restyled here.
                foreach (Control control in base.Controls)
                {
                    controls.element.StyledForm.ApplyStyleToControl(control, value);
                }
                // The description box is styled again by itself; if it is not a direct child of
                // the panel, this is the call that reaches it.
                controls.element.StyledForm.ApplyStyleToControl(descriptionTextBox, value);
            }
        }
    }
}
