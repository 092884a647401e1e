/*
 * Base panel and settings panel for a plug-in. PanelBase keeps the owning plug-in and finds the
 * main window lazily from it the first time NetTrader is read. PanelSettings fills a lookup table
 * at construction: keys are string-table texts and connection-state values, and values are the
 * results of converter-wrapped calls. The table is filled once and is not changed afterwards in
 * this code.
 */
using System.Collections.Generic;
using core.data;
using App.Forms;
using Containers;

namespace App.Actions
{
	internal partial class PanelBase
	{
		/// <summary>
		/// Cached main window; stays null until NetTrader is first read with a non-null owner.
		/// </summary>
		private Configuration.MainForm mainForm;
		private PluginBase owner;

		protected Configuration.MainForm NetTrader
		{
			get
			{
				// Resolves only once: after a non-null form is stored, later reads return the
				// cached value. With a null owner the getter returns null every time.
				if (this.mainForm == null && this.owner != null)
				{
					// the main window is the workspace the plug-in was started with
					this.mainForm = (this.owner.WorkSpace as Configuration.MainForm) ?? Configuration.MainForm.Instance;
				}
				return this.mainForm;
			}
		}

		protected PluginBase Owner
		{
			get
			{
				return this.owner;
			}
		}

		/// <summary>
		/// The owner may be null; NetTrader then never resolves a main form.
		/// </summary>
		internal PanelBase(PluginBase owner)
		{
			this.owner = owner;
		}
	}

	internal partial class PanelSettings : PanelBase
	{
		private object minValue;
		private object defaultValue;
		/// <summary>
		/// The upper bound starts at int.MaxValue (boxed), while the other bounds and the selected
		/// value start as null.
		/// </summary>
		private object maxValue = int.MaxValue;
		/// <summary>
		/// Maps each key to the object built for it below.
		/// </summary>
		private Dictionary<string, object> converters;
		private object selectedValue;

		internal PanelSettings(PluginBase owner) : base(owner)
		{

			// Only the first entry uses Add, which throws on a duplicate key; the dictionary is
			// empty at that point. Every later line uses the indexer, which replaces any earlier
			// value, so when a key appears more than once the last assignment is the one kept.
			converters = new Dictionary<string, object>();
			converters.Add(StringTable.LoadText076(), Containers.fw.fx.cka(ConverterRegistry.IconConverterInstance));
			converters[StringTable.LoadText338()] = ContainerGroup.cm.bcz(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.LoadText340()] = ContainerGroup.cj.bcq(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.LoadText336()] = ContainerGroup.ck.bct(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.LoadText336()] = ContainerGroup.ck.bct(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.LoadText341()] = ContainerGroup.cg.bch(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.LoadText342()] = ContainerGroup.ch.bck(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.LoadText337()] = ContainerGroup.cn.bdc(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.LoadText337()] = ContainerGroup.cl.bcw(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.LoadText339()] = ContainerGroup.co.bdf(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.LoadText343()] = ContainerGroup.ci.bcn(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.LoadText327()] = ContainerGroup.cr.bdo(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.LoadText329()] = ContainerGroup.cp.bdi(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.LoadText328()] = ContainerGroup.cq.bdl(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.LoadText325()] = ContainerGroup.cs.bdr(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.LoadText320()] = ContainerGroup.cu.bdx(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.LoadText321()] = ContainerGroup.cv.bea(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.LoadText326()] = ContainerGroup.cx.beg(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.LoadText077()] = ContainerGroup.da.bep(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.LoadText079()] = ContainerGroup.cz.bem(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.LoadText078()] = ContainerGroup.cy.bej(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.DecodeText13686Len36()] = ContainerGroup.EmbeddedImages.bfk(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.DecodeText13686Len36()] = ContainerGroup.dg.bfh(ConverterRegistry.ImageConverterInstance);
			converters[StringTable.LoadText147()] = ContainerGroup.Container2.bfn(ConverterRegistry.ImageConverterInstance);

			// Connection-state values act as string keys next to the string-table texts. Many of
			// the following keys share the same fw.gb.ckm result.
			converters[core.connection.CONNECTED_STATE.CONNECTED] = Containers.fw.fz.ckg(ConverterRegistry.IconBitmapConverter);
			converters[core.connection.CONNECTED_STATE.CONNECTING] = Containers.fw.ga.ckj(ConverterRegistry.IconBitmapConverter);
			converters[core.connection.CONNECTED_STATE.DISCONNECTED] = Containers.fw.gb.ckm(ConverterRegistry.IconBitmapConverter);
			converters[StringTable.DecodeText28900Len38()] = Containers.fw.gb.ckm(ConverterRegistry.IconBitmapConverter);
			converters[StringTable.DecodeText23882Len38()] = Containers.fw.gb.ckm(ConverterRegistry.IconBitmapConverter);
			converters[StringTable.DecodeText23384Len52()] = Containers.fw.gb.ckm(ConverterRegistry.IconBitmapConverter);
			converters[core.connection.CONNECTED_STATE.CONNECTION_LOST] = Containers.fw.gb.ckm(ConverterRegistry.IconBitmapConverter);
			converters[StringTable.DecodeText22230Len46()] = Containers.fw.gb.ckm(ConverterRegistry.IconBitmapConverter);
			converters[StringTable.DecodeText21500Len42()] = Containers.fw.gb.ckm(ConverterRegistry.IconBitmapConverter);
			converters[StringTable.DecodeText20932Len46()] = Containers.fw.gb.ckm(ConverterRegistry.IconBitmapConverter);
			converters[StringTable.DecodeText20076Len40()] = Containers.fw.gb.ckm(ConverterRegistry.IconBitmapConverter);
			// The last five keys each get a different fw group result, unlike the shared fw.gb.ckm
			// entries above them.
			converters[StringTable.DecodeText19430Len34()] = Containers.fw.gc.ckp(ConverterRegistry.IconBitmapConverter);
			converters[StringTable.DecodeText19036Len46()] = Containers.fw.gd.cks(ConverterRegistry.IconBitmapConverter);
			converters[StringTable.DecodeText18392Len40()] = Containers.fw.ge.ckv(ConverterRegistry.IconBitmapConverter);
			converters[StringTable.DecodeText18074Len38()] = Containers.fw.gg.clb(ConverterRegistry.IconBitmapConverter);
			converters[StringTable.DecodeText17536Len38()] = Containers.fw.gf.cky(ConverterRegistry.IconBitmapConverter);
		}
	}
}
