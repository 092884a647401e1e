/*
 * Lets a property grid edit a SeriesObject as text chosen from a closed list. GetStandardValues
 * reads the property's current value, rebuilds _SeriesStandardValues from it and its available
 * data providers, and returns that list. ConvertFrom then maps a chosen string back by looking it
 * up in that same list, so it depends on GetStandardValues having run first. ConvertTo writes
 * values through ToString.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using utils.settings;
using App.Settings;

namespace interfaces.settings
{
    public class SeriesTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if( sourceType == typeof(string) )
                return true;
            return base.CanConvertFrom(context, sourceType);
        }
        /// <summary>
        /// Returns null when no entry in the last built list has the same ToString text.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                return GetSeriesObject( (string)value);
            }
            // non-string values and others just use the base convertor
            return base.ConvertFrom(context, culture, value);
        }
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if( destinationType == typeof(string) )
                return true;
            return base.CanConvertTo(context, destinationType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if( destinationType == typeof(string) )
            {
                // A null value is shown as the DecodeString117 text.
                if (value == null) return StringTable.DecodeString117();
                return value.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Only the first match is returned, so entries with equal text resolve to the earliest
        /// one.
        /// </summary>
        private SeriesObject GetSeriesObject( string value )
        {
            SeriesObject result = null;
            foreach (SeriesObject item in _SeriesStandardValues)
            {
                if (item.ToString() == value)
                {
                    result = item;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Compares data providers with ==, not the SeriesObject itself, to avoid a second entry
        /// for a provider already listed.
        /// </summary>
        private bool FindSeriesObject(SeriesObject value)
        {
            bool result = false;
            foreach (SeriesObject item in _SeriesStandardValues)
            {
                if (item.DataProvider == value.DataProvider)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// True means the editor offers only the listed values and no free text.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;  // GetStandardValues returns all possible values
        }
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;  // support list of property values
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (context != null)
            {
                object o = context.Instance;
                string name = context.PropertyDescriptor.Name;
                // Reads the edited property by name through reflection on the instance, so the
                // property must return a SeriesObject.
                SeriesObject sv =  (SeriesObject)o.GetType().InvokeMember(name, BindingFlags.GetProperty, null, o, null); 
                // The shared list is cleared on every call, which drops entries from any earlier
                // context.
                _SeriesStandardValues.Clear();
                if (sv != null)
                {
                    _SeriesStandardValues.Add(sv);
                    SeriesObject[] AvailableDataProviders = null;
                    if (sv.AvailableDataProviders != null)
                    {
                        List<IDataCacheAccessProvider> DataProviders = sv.AvailableDataProviders;
                        // The array has one slot per provider; slots for Actor providers stay null
                        // and are skipped below.
                        AvailableDataProviders = new SeriesObject[sv.AvailableDataProviders.Count];
                        for (int i = 0; i < DataProviders.Count; i++)
                        {
                            if (DataProviders[i].DataType != DataType.Actor)
                            {
                                // Each candidate starts at 0 with the current value's control and
                                // parent providers, and gets its own copy of the full provider
                                // list.
                                AvailableDataProviders[i] = new SeriesObject(DataProviders[i], 0, sv.ControlProvider, sv.ParentProvider);
                                AvailableDataProviders[i].AvailableDataProviders = new List<IDataCacheAccessProvider>();
                                AvailableDataProviders[i].AvailableDataProviders.AddRange(DataProviders);
                            }
                        }
                    }
                    // Example: current value on provider A with providers [A, B, C], where C is an
                    // Actor, gives the list [current A, new B]; the new A is skipped as a
                    // duplicate and C was never created.
                    if (AvailableDataProviders != null)
                    {
                        foreach (SeriesObject item in AvailableDataProviders)
                        {
                            if (item != null && !FindSeriesObject(item))
                            {
                                _SeriesStandardValues.Add(item);
                            }
                        }
                    }
                }
                return new TypeConverter.StandardValuesCollection(_SeriesStandardValues);
            }
            else
                return base.GetStandardValues(context);

        }
        private List<SeriesObject> _SeriesStandardValues = new List<SeriesObject>();
    }
}
