/*
 * Builds sorted catalogs of alerts and indicators by asking ResourceConverter.DoAction first for
 * available object names, then for each object's description. Alerts come back as a flat list
 * ordered by SortId. Indicators come back as a Hashtable tree whose nested tables follow each
 * description's group path, and whose empty-string key holds that level's names.
 * SortAvailableItems must run after the tree is filled, because it turns each level's SortableName
 * list into a sorted list of plain strings.
 */
using System;
using utils.resources;
using App.Settings;
using core.interfaces;
using System.Collections;
using System.Collections.Generic;
using core.utils;

namespace core
{
   public partial class MultiDataCache
   {
      #region info handling
      /// <summary>
      /// Gets the known alerts.
      /// </summary>
      /// <returns></returns>
      public List<string> GetKnownAlerts()
      {
         List<string> ret = new List<string>();
         GetAvailableObjectArgs args = new GetAvailableObjectArgs();
         // DoAction fills args.ObjectList; when it stays empty the method returns an empty list.
         ResourceConverter.DoAction(this, StringTable.DecodeString115(), args);
         if (args.ObjectList.Count > 0)
         {
            List<SortableName> objList = new List<SortableName>();
            foreach (string name in args.ObjectList)
            {
               GetObjectDescriptionArgs objDescArgs = new GetObjectDescriptionArgs(name);
               ResourceConverter.DoAction(this, StringTable.DecodeString116(), objDescArgs);
               objList.Add(new SortableName(name, objDescArgs.SortId));
            }
            // List.Sort is not stable, so alerts with equal SortId may come out in any order.
            objList.Sort();
            foreach (SortableName ai in objList)
            {
               ret.Add(ai.Name);
            }
         }
         return ret;
      }

      /// <summary>
      /// Gets the known indicators.
      /// </summary>
      /// <returns></returns>
      public Hashtable GetKnownIndicators()
      {
         Hashtable ret = new Hashtable();
         // The empty-string key holds the names at this level; RemoveEmptyEntries below keeps a
         // group segment from ever colliding with it.
         ret.Add("", new List<SortableName>());

         GetAvailableObjectArgs args = new GetAvailableObjectArgs();
         ResourceConverter.DoAction(this, StringTable.DecodeString113(), args);
         if (args.ObjectList.Count > 0)
         {
            string[] separator = new string[] { StringTable.DecodeString114() };
            foreach (string name in args.ObjectList)
            {
               GetObjectDescriptionArgs objDescArgs = new GetObjectDescriptionArgs(name);
               ResourceConverter.DoAction(this, StringTable.DecodeString112(), objDescArgs);
               string group = objDescArgs.Group;
               // Example: a group made of A, the separator, then B splits into A and B, and the
               // name ends up in ret[A][B][""]; a group with no segments leaves the name at the
               // root.
               string[] tmpGroup = group.Split(separator, System.StringSplitOptions.RemoveEmptyEntries);
               Hashtable currentHash = ret;
               for (int i = 0; i < tmpGroup.Length; i++)
               {
                  string str = tmpGroup[i];
                  if (!currentHash.ContainsKey(str))
                  {
                     Hashtable tmpHash = new Hashtable();
                     tmpHash.Add("", new List<SortableName>());
                     currentHash.Add(str, tmpHash);
                  }
                  // Descend one level, so the next segment is looked up inside the table just
                  // found or created.
                  currentHash = (Hashtable)currentHash[str];
               }
               ((List<SortableName>)currentHash[""]).Add(new SortableName(name, objDescArgs.SortId));
            }
         }
         SortAvailableItems(ret);
         return ret;
      }

      private void SortAvailableItems(Hashtable hash)
      {
         List<string> sortedString = new List<string>();
         List<SortableName> objectList;
         foreach (object obj in hash.Values)
         {
            if (obj is Hashtable)
            {
               // Child tables are sorted first; each child's own "" entry is replaced during its
               // own call.
               SortAvailableItems((Hashtable)obj);
            }
            else if (obj is List<SortableName>)
            {
               objectList = (List<SortableName>)obj;
               objectList.Sort();
               foreach (SortableName ai in objectList)
                  sortedString.Add(ai.Name);
            }
         }
         // Assigned after the loop because changing the table while enumerating its Values would
         // throw. The entry now holds List of string, not List of SortableName.
         hash[""] = sortedString;
      }

      /// <summary>
      /// Gets the indicator description.
      /// </summary>
      /// <param name="name">The name.</param>
      /// <returns></returns>
      public string GetIndicatorDescription(string name)
      {
         GetObjectDescriptionArgs objDescArgs = new GetObjectDescriptionArgs(name);
         ResourceConverter.DoAction(this, StringTable.DecodeString112(), objDescArgs);
         return objDescArgs.Description;
      }
      #endregion

      /// <summary>
      /// A name ordered by its sort order.
      /// </summary>
      private class SortableName : IComparable<SortableName>
      {
         internal string Name;
         internal int SortOrder;

         internal SortableName(string name, int sortOrder)
         {
            Name = name;
            SortOrder = sortOrder;
         }

         public int CompareTo(SortableName other)
         {
            // Ascending by SortOrder: with 3 and 7 the result is -1, so 3 sorts first; equal
            // values give 0.
            if (SortOrder > other.SortOrder)
               return 1;
            if (SortOrder < other.SortOrder)
               return -1;
            return 0;
         }
      }
   }
}
