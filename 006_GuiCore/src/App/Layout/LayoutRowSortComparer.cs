/*
 * Orders layout rows by an optional group value, then puts selected rows after unselected ones,
 * and otherwise falls back to Utils.CompareObjects; the parts are summed into one int.
 */
using System.Collections;
using System.Collections.Generic;
using utils;
using guicore.controls.element;
using core.data;

namespace App.Layout
{
  /// <summary>
  /// Класс,отвечающий за сортировку
  /// </summary>
  class LayoutRowSortComparer : IComparer<LayoutRow>
  {
    private string FGroupBy;
    internal LayoutRowSortComparer(string groupBy)
    {
      FGroupBy = groupBy;
    }

    #region IComparer<LayoutRow> Members

    public int Compare(LayoutRow rowX, LayoutRow rowY)
    {
      int rez = 0;
      if (FGroupBy != null)
      {
        string X = rowX.GetGroupValue(FGroupBy);
        string Y = rowY.GetGroupValue(FGroupBy);
        int cvalue = string.Compare(X,Y);
        // Scaled by 100 so the ±1 selection step cannot flip a group difference: if string.Compare
        // gives -1 and only X is selected, the result is -100 + 1 = -99.
        rez = cvalue * 100;
      }
      if (rowX.Selected ^ rowY.Selected)
      {
        if (rowX.Selected)
        {
          rez ++;
        }
        else
        {
          rez --;
        }
      }
      else
      {
        rez += Utils.CompareObjects(rowX, rowY);
      }

      return rez;
    }

    #endregion
  }
}
