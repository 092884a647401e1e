using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Text;
using System.Globalization;
using controls.settings;
using utils.settings;
using utils.resources;
using core.data;
using core;
using interfaces.settings;
using interfaces;
namespace App.Converters
{
	[ClassConverter( "aaplo", typeof(CacheSettings) )]
	[Settings( "aaplo", typeof(CacheSettings) )]
	internal class CacheSettings : SettingsBase
	{
		private int	precision			= 10000;
		private string label;
		private double minimumValue			= 0;
		private double maximumValue		= 0;
		private string displayFormat;
		private bool isEnabled		= false;
		private int timeout		= 10008;
		private double scale		= 0;

		private double stepSize		= 0;

		private int retryLimit		= 10030;
		private string unit;

		public CacheSettings() : base(null){
		}
		public override object Clone()
		{
			CacheSettings copy					= new CacheSettings();
			copy.ActionOwner		= ActionOwner;
			copy.displayFormat		= displayFormat;
			copy.maximumValue		= maximumValue;
			copy.unit		= unit;
			copy.label		= label;
			copy.precision	= precision;
			copy.retryLimit		= retryLimit;
			copy.minimumValue		= minimumValue;
			copy.stepSize	= stepSize;
			copy.scale			= scale;
			copy.timeout		= timeout;
			copy.isEnabled		= isEnabled;
			return copy;
		}
		public override string ToString(){
			return ResourceConverter.GetString(@"Operation of alerts system", new object[0]);
		}
	}

	internal partial class SettingsTypeConverter : System.ComponentModel.TypeConverter
	{
		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
		{
			if(sourceType == typeof(System.ICloneable[]))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}
		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type destinationType)
		{
			if(destinationType == typeof(System.ICloneable[]))		{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}
		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			return FormatArray(value as System.ICloneable[]);
		}
		public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			return FormatArray(value as System.ICloneable[]);
		}
	}

	[Settings( "al001", typeof(SeriesSettings2) )]
	[TabPage( "lta001", "lta001" )]
	[ClassConverter( "al001", typeof(SeriesSettings2) )]
	class SeriesSettings2 : SingleSerieSettings, IBaseDataCacheSource
	{
		private double level		= 0;
		private double width		= 0;
		private int depth		= 0;
		private int count		= 0;
		private System.ICloneable[] children;
		public SeriesSettings2()
		{
		}
	
		public override object Clone()
		{
			SeriesSettings2 copy	= new SeriesSettings2();
			copy.DataProvider = DataProvider!=null?(SeriesObject)((SeriesObject)DataProvider).Clone():null;
			copy.level     = level;
			copy.depth       = depth;
			copy.count       = count;
			copy.width     = width;
			if(children!=null){
				System.ICloneable[]  clonedChildren = new System.ICloneable[children.Length];
				for(int index=0; index<clonedChildren.Length; index++){
					clonedChildren[index]= children[index]!=null?(System.ICloneable)children[index].Clone():null;
				}
				copy.children = clonedChildren;
			}
			return copy;
		}
	}
	internal class VariantKeyConverter : controls.settings.VariantTypeConverter
	{
		public override string[] Keys
		{
			get
			{
				return new string[]{ @"Απμ.", @"Συμ." };
			}
		}
		public override object[] Values
		{
			get
			{
				return new object[]{ 10000, 10001 };
			}
		}
	}

	class ObjectNameHelper
	{
	}

	class DataCacheController
	{
		private static interfaces.IWorkSpace workSpace;
		private static SessionSettings sessionSettings;
		private static interfaces.IDataCacheAccessControl dataCacheAccess = null;

		private Type[] providerTypes;
		private object providerValue;
		private Dictionary<string,string> descriptions   = new Dictionary<string,string>();
		private Dictionary<string,int> sortIds   = new Dictionary<string,int>();
		private Dictionary<string,string> groups   = new Dictionary<string,string>();

		internal DataCacheController()
		{
			descriptions[@"Ιδσον"]			= @"Ηρλρτσςμς θεμς";
			descriptions[@"Ξαι δεζτεο σιψξαλ"]	= @"Ντεψριμεμτ ζεπφξιςιφσ";

			groups[@"Ιδσον"]		= @"δεφξακτο";
			groups[@"Ξαι δεζτεο σιψξαλ"]		= @"δεφξακτο";

			sortIds[@"Ιδσον"]			=  40;
			sortIds[@"Ξαι δεζτεο σιψξαλ"]	=  50;
		}
	}

	[ClassConverter( "aase", typeof(ModuleSettings) )]
	[Settings( "aase", typeof(ModuleSettings) )]
	internal class ModuleSettings : SettingsBase
	{
		private string title				= "";
		private string summary				= "";
		private string category				= "";

		public ModuleSettings(IBaseDataCacheSource actionOwner) : base(actionOwner){
		}
		public ModuleSettings() : base(null){
		}
		public override object Clone()
		{
			ModuleSettings copy					= new ModuleSettings();
			copy.ActionOwner		= ActionOwner;
			copy.title		= title;
			copy.summary		= summary;
			copy.category		= category;
			return copy;
		}
		public override string ToString(){
			return ResourceConverter.GetString(@"Structure of a using system", new object[0]);
		}
	}
}
