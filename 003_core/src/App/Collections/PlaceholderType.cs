using System;

namespace App.Collections {
    //***************************************************************
    //* Description: 	Min and max of series values; NaN stands for "no value"
    //*                 and is skipped: if one side is NaN the other is returned
    //***************************************************************
    partial class PlaceholderType
    {
        internal static double GetMin(double a, double b)
        {
            if (Double.IsNaN(a)) return b;
            if (Double.IsNaN(b)) return a;
            return a < b ? a : b;
        }

        internal static double GetMax(double a, double b)
        {
            if (Double.IsNaN(a)) return b;
            if (Double.IsNaN(b)) return a;
            return a > b ? a : b;
        }

        internal static double Minn(double a, double b)
        {
            return GetMin(a, b);
        }

        internal static double Maxn(double a, double b)
        {
            return GetMax(a, b);
        }
    }
}
