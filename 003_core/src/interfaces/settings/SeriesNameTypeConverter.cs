/*
 * Converts a SeriesObject property to and from the name of its selected series, for editing
 * through a type descriptor such as a property grid. getSeries reads the property's current
 * SeriesObject from the edited instance by reflection. ConvertFrom changes that object's series
 * index to match a typed name, and ConvertTo reads back the name at the current index.
 * GetStandardValues builds the drop-down list of choices, one clone per named series.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Collections.Generic;
using System.Reflection;
using App.Settings;

namespace interfaces.settings {
    public class SeriesNameTypeConverter : TypeConverter {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            if ( sourceType == typeof( string ) ) {
                return true;
            }
            return base.CanConvertFrom( context, sourceType );
        }

        public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value ) {
            if ( value is string ) {
                string str = ( string ) value;
                SeriesObject so = this.getSeries( context );
                // The null checks sit in the loop condition, so a missing object or provider skips
                // the search. The loop does not break, so with duplicate names the last match
                // wins: names "A","B","A" and input "A" give index 2. When nothing matches, the
                // index stays as it was.
                for ( int i=0; so != null && so.DataProvider != null && i < so.DataProvider.SeriesCount; i++ ) {
                    if ( so.DataProvider.GetSeriesName( i ) == str ) {
                        so.setSeriesIndex( i );
                    }
                }
                // Returns the same instance it changed, or null when there is no context.
                return so;
            }
            return base.ConvertFrom( context, culture, value );
        }

        public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType ) {
            if ( destinationType == typeof( string ) ) {
                return true;
            }
            return base.CanConvertTo( context, destinationType );
        }

        public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType ) {
            if ( destinationType == typeof( string ) ) {
                SeriesObject obj = ( SeriesObject ) value;
                // A missing object or provider shows a fixed string from StringTable instead of a
                // series name.
                if ( obj == null || obj.DataProvider == null ) {
                    return StringTable.DecodeString117();
                }
                return obj.DataProvider.GetSeriesName( obj.getSeriesIndex() );
            }
            return base.ConvertTo( context, culture, value, destinationType );
        }

        /// <summary>
        /// Returning true limits input to the listed standard values.
        /// </summary>
        public override bool GetStandardValuesExclusive( ITypeDescriptorContext context ) {
            return true;
        }

        public override bool GetStandardValuesSupported( ITypeDescriptorContext context ) {
            return true;
        }



        /// <summary>
        /// Reads the property named by the descriptor from context.Instance through InvokeMember.
        /// </summary>
        private SeriesObject getSeries( ITypeDescriptorContext context ) {
            if ( context != null ) {
                Object obj = context.Instance;
                string memberName = context.PropertyDescriptor.Name;
                Type objType = obj.GetType();
                SeriesObject so = ( ( SeriesObject ) objType.InvokeMember( memberName, BindingFlags.GetProperty, null, obj, null ) );
                return so;
            }
            return null;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context ) {
            if ( context != null ) {
                SeriesObject so = this.getSeries( context );

                List<SeriesObject> series = new List<SeriesObject>();

                if ( so.DataProvider != null ) {
                    int n = so.DataProvider.SeriesCount;
                    for ( int i=0; i < n; i++ ) {
                        // Each choice is a clone, so building the list never changes the index of
                        // the live object.
                        SeriesObject soCloned = (SeriesObject) so.Clone();
                        // Series with an empty name are skipped, so the list can hold fewer than
                        // SeriesCount entries.
                        if ( soCloned.DataProvider.GetSeriesName( i ) != "" ) {
                            soCloned.setSeriesIndex( i );
                            series.Add( soCloned );
                        }
                    }
                }
                return new TypeConverter.StandardValuesCollection( series );
            }
            return base.GetStandardValues( context );
        }
    }
}
