/*
 * Orders accounts and tests a value's text against a string under a CompareRules code.
 */
using System;
using core.data;
using guicore.controls.element;
using interfaces;

namespace guicore.dataview
{
//-------------------------------------------------------------------------------
  /// <summary>
  /// Сравнение двух счетов по условиям 
  /// </summary>
  public class AccountComparer: BaseComparer
  {
    ///<summary>Сравнение двух переменных</summary>
    public override int Compare(object x, object y)
    {
      // Any non-null argument that is not an Account makes these casts throw.
      Account X = (Account) x;
      Account Y = (Account) y;
      // Casting to object forces a plain reference null test, bypassing any == defined on Account.
      if ((object)X != null && (object)Y != null)
      {
        return X.CompareTo(Y);
      }
      else if ((object)X == null && (object)Y == null)
      {
        return 0;
      }
      else if ((object)X == null)
      {
        // Null sorts before any account.
        return -1;
      }
      else
      {
        return 1;
      }
    }

    public override bool Compare(object value, string strValue, int compareRule)
    {
      string value2 = value == null ? null : value.ToString();
      if (compareRule == CompareRules.EQUAL)
      {
        return value2 == strValue;
      }
      else if (compareRule == CompareRules.MORE)
      {
        // string.Compare uses culture-aware text order, not numeric order, so "10" sorts before
        // "9"; null sorts before any string.
        return string.Compare(value2, strValue) > 0;
      }
      else if (compareRule == CompareRules.LESS)
      {
        return string.Compare(value2, strValue) < 0;
      }
      else if (compareRule == CompareRules.NOTEQUAL)
      {
        return value2 != strValue;
      }
      else if (compareRule == CompareRules.MORE_EQUAL)
      {
        return string.Compare(value2, strValue) >= 0;
      }
      else if (compareRule == CompareRules.LESS_EQUAL)
      {
        return string.Compare(value2, strValue) <= 0;
      }
      else if (compareRule == CompareRules.PRESENT)
      {
        return (value2 != null && strValue != null && value2.IndexOf(strValue) != -1);
      }
      else if (compareRule == CompareRules.NOTPRESENT)
      {
        // False when either side is null, so this is not the exact negation of PRESENT.
        return (value2 != null && strValue != null && value2.IndexOf(strValue) == -1);
      }
      // An unknown rule code never matches.
      return false;
    }
  }
}
