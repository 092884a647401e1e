/*
 * Holds shared constants and helpers. ChartStyle maps integer chart-style codes to display names
 * and back: its static constructor fills the forward table from the application string table once,
 * then builds the reverse table from it. PTLBorders holds numeric limits. TypeParser compares
 * boxed values according to a PTLDataTypes tag and turns names into PTL enum values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace interfaces{
    //******************************************************
    //* Description: implements graph setting parameters 
    //******************************************************
    public class ChartStyle 
    {
        /// <summary>
        /// Equals the count of the style codes 0 to 7 below, but the constructor gives it no name,
        /// so ToString(csDefened) throws.
        /// </summary>
        public const int csDefened=8;
        public const int csSimpleChart=0;
        public const int csDotChart=1;
        public const int csDotLineChart=2;
        public const int csIsoDotChart = 3;
        public const int csShapedChart = 4;
        public const int csShapedDotChart = 5;
        public const int csShapedDoubleDotChart = 6;
        public const int csHistogrammChart = 7;

        /// <summary>
        /// Both tables are filled only in the static constructor, before any member of ChartStyle
        /// is first used, and are only read afterwards.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, string> coded;
        private static System.Collections.Generic.Dictionary<string, int> decoded;

        static ChartStyle()
        {
             decoded = new System.Collections.Generic.Dictionary<string, int>();
    	     coded = new System.Collections.Generic.Dictionary<int, string>();			
			 coded[csSimpleChart] = App.Settings.StringTable.DecodeString341();
      		 coded[csDotChart] = App.Settings.StringTable.DecodeString342();
      		 coded[csDotLineChart] = App.Settings.StringTable.DecodeString343();
      		 coded[csIsoDotChart] = App.Settings.StringTable.DecodeString344();
      		 coded[csShapedChart] = App.Settings.StringTable.DecodeString345();
            coded[csShapedDotChart] = App.Settings.StringTable.DecodeString346();
            coded[csShapedDoubleDotChart] = App.Settings.StringTable.DecodeString347();
            coded[csHistogrammChart] = App.Settings.StringTable.DecodeString348();      		

			// The reverse table is built from the forward one so the two stay in step. If two
			// styles share a name, decoded keeps a single code for it.
			foreach(int key in coded.Keys)
            {
                decoded[coded[key]] = key; 
            }
        }
        
        public static string ToString(int value)
        {
			// An unknown code throws KeyNotFoundException instead of returning null.
			return coded[value]; 
        }

        public static int ToInt(string value)
        {
			// The lookup uses the default case-sensitive string comparer and throws
			// KeyNotFoundException for a name not in the table.
			return decoded[value];
        }
    }

    public class PTLBorders
    {
        public const int MAX_ARRAY_SIZE = 100000000;
        public const int MAX_ARRAY_DIM = 4;
        public const int MAX_FORMAL_PARAM_COUNT = 20;  
    }

    public class TypeParser
    {
        public static bool CompareValues(object value1, object value2, PTLDataTypes dataType)
        {
            // Each branch casts both arguments to the tagged type, so a boxed value of another
            // type throws InvalidCastException. For example, a boxed long under Integer fails. A
            // dataType with no branch returns false.
            if (dataType == PTLDataTypes.Integer)						// Integer
                return (int)value1 == (int)value2;
            else if (dataType == PTLDataTypes.Double)					// Double
                return Math.Abs((double)value1 - (double)value2) < double.Epsilon;
            else if (dataType == PTLDataTypes.String)					// String
                return (string)value1 == (string)value2;
            else if (dataType == PTLDataTypes.Boolean)					// Boolean
                return (bool)value1 == (bool)value2;
            else if (dataType == PTLDataTypes.Char)						// Char
                return (char)value1 == (char)value2;
            else if (dataType == PTLDataTypes.Color)					// Color
            {
                Color c1 = (Color)value1;
                Color c2 = (Color)value2;
                // Only the packed ARGB values are compared, so a named color and an unnamed color
                // with the same components are equal.
                return c1.ToArgb() == c2.ToArgb();
            }
            else if (dataType == PTLDataTypes.DateTime)					// DateTime													
            {
                DateTime d1 = (DateTime)value1;
                DateTime d2 = (DateTime)value2;
                // Comparing Ticks ignores DateTimeKind. A Utc and a Local value with the same
                // ticks count as equal.
                return d1.Ticks == d2.Ticks;
            }

            //no operation
            return false;
        }

        /// <summary>
        /// Hide default ctor
        /// </summary>
        private TypeParser()
        {
        }

        /// <summary>
        /// Enum.Parse ignores case, throws ArgumentException for an unknown name, and also accepts
        /// a numeric string such as "3" even when no member has that value. The other parsers below
        /// behave the same way.
        /// </summary>
        public static PTLDataTypes ParsePTLDataType(string value)
        {			
            return (PTLDataTypes)Enum.Parse(typeof(PTLDataTypes), value, true);
        }       
 
        public static PTLVarTypes ParsePTLVarTypes(string value)
        {
            return (PTLVarTypes)Enum.Parse(typeof(PTLVarTypes), value, true);
        }       
   
        public static PTLVarStruct ParsePTLVarStruct(string value)
        {
            return (PTLVarStruct)Enum.Parse(typeof(PTLVarStruct), value, true);
        }       

        public static PTLIdCallType ParsePTLIdCallType(string value)
        {
            return (PTLIdCallType)Enum.Parse(typeof(PTLIdCallType), value, true);
        }     
  
        public static PTLSysObjType ParsePTLSysObjType(string value)
        {
            return (PTLSysObjType)Enum.Parse(typeof(PTLSysObjType), value, true);
        }     
 
        public static PTLFuncType ParsePTLFuncType(string value)
        {
            return (PTLFuncType)Enum.Parse(typeof(PTLFuncType), value, true);
        }
       
    }
}
