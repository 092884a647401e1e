/*
 * Shows, in a status panel, the current UTC clock next to the server time of the default data
 * cache, refreshed each time Tick is called.
 */
namespace App.Layout
{
    using App.Forms;
    using core;
    using Crownwood.DotNetMagic.Controls;
    using guicore.controls.element;
    using interfaces;
    using System;

    internal class ServerTimeStatusPanel : StatusPanel, ITickable, ILocalizable
    {
        private MultiDataCache controlPoint;

        public void Tick()
        {
            // With no control point or no default cache, the text is left as it was.
            core.data.BaseDataCache defaultCache = (this.controlPoint != null) ? this.controlPoint.DCache : null;
            if (defaultCache != null)
            {
                DateTime serverTime = this.controlPoint.GetServerTime(defaultCache.VendorName);
                // DateTime.MinValue means no server time is known, and that blanks the panel. Both
                // times use the current culture's long time format.
                if (serverTime != DateTime.MinValue)
                {
                    this.Text = DateTime.UtcNow.ToLongTimeString() + StringTable.LoadText090() + serverTime.ToLongTimeString();
                }
                else
                {
                    this.Text = "";
                }
            }
        }

        public ServerTimeStatusPanel(MultiDataCache controlPoint)
        {
            this.controlPoint = controlPoint;
        }

        public void Localize(string locale)
        {
        }
    }
}
