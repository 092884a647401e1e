/*
 * Defines an abstract generic list base. Its two ProcessRange overloads walk an array or a List<T>
 * from index 0 upward and pass each element to the abstract ProcessItem. Paging state sits in two
 * plain int fields, and storage, fetching, flushing and indexing are left to subclasses.
 */
using System.Collections.Generic;


namespace App.Collections {
    //***************************************************************
    //* Description: 	Common class for runtime list of any type
    //***************************************************************   
    internal abstract class ListBase<T>  
    {
        internal virtual void ProcessRange(T[] arr)
        {
            // Elements are handed over in ascending index order. An empty array makes no calls,
            // and a null array throws NullReferenceException at arr.Length.
            for (int i = 0; i < arr.Length; i++)
            {
                ProcessItem(arr[i]);
            }
        }

        internal virtual void ProcessRange(List<T> arr)
        {
            for (int i = 0; i < arr.Count; i++)
            {
                ProcessItem(arr[i]);
            }
        }
        /// <summary>
        /// Both fields start at 0, and the setters store any int, including negative ones, without
        /// checking.
        /// </summary>
        int pageIndex = 0;
        int pageSize = 0;
        internal int PageIndex
        {
            get
            {
                return pageIndex;
            }
            set
            {
                pageIndex = value;
            }
        }
        internal int PageSize
        {
            get
            {
                return pageSize;
            }
            set
            {
                pageSize = value;
            }
        }

        internal abstract T FetchItem(out int eid);
        internal abstract void Flush();
   		/// <summary>
   		/// IndexerName exposes this indexer to reflection and other .NET languages as
   		/// RunTimeTable_Value instead of the default Item.
   		/// </summary>
   		[System.Runtime.CompilerServices.IndexerName("RunTimeTable_Value")]
        internal abstract T this[int index] { get; set; }
		internal abstract int ItemCount { get; set; }	
		internal abstract T CurrentItem { get; set; }	
		internal abstract void ProcessItem(T e);
		internal abstract void ProcessRange(int index, T e);
    }

	partial class PlaceholderType{}
}
