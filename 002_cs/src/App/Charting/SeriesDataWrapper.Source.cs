using System;

using interfaces;

namespace App.Charting
{
	/// <summary>
	/// The view of a SeriesDataWrapper: the last seriesLength bars of its source (all of them for int.MaxValue).
	/// When the source gets data the view is out of step until SynchronizeSource moves it to the source's end.
	/// </summary>
	partial class SeriesDataWrapper
	{
		/// <summary>Bars in view.</summary>
		public int SeriesLength
		{
			get
			{
				int length = dataProvider.SeriesLength - indexStartingFrom;
				if (length < 0)
					return 0;
				return length < seriesLength ? length : seriesLength;
			}
		}

		public bool DataReady
		{
			get { return IsDataReady; }
		}

		/// <summary>Number of bars to show (int.MaxValue: all the source has).</summary>
		internal void SetSeriesLength(int viewSeriesLength)
		{
			seriesLength = viewSeriesLength > 0 ? viewSeriesLength : int.MaxValue;
			synchro = false;
		}

		/// <summary>Index in the source of the first bar in view.</summary>
		internal int StartIndex
		{
			get { return indexStartingFrom; }
		}

		/// <summary>The source of the data.</summary>
		internal IDataCacheAccessProvider Source
		{
			get { return dataProvider; }
		}

		/// <summary>The view moved away from the source's end since the last SynchronizeSource.</summary>
		internal bool Synchronized
		{
			get { return synchro; }
		}

		/// <summary>The chart series that draws this data.</summary>
		internal IWidget Widget
		{
			get { return widget; }
			set { widget = value; }
		}

		private void AttachSource()
		{
			sourceHandler = new EventHandler(OnSourceChanged);
			dataProvider.NewSeriesData += sourceHandler;
			dataProvider.NextBar += sourceHandler;
		}

		/// <summary>Stops following the source.</summary>
		internal void DetachSource()
		{
			if (sourceHandler != null)
			{
				dataProvider.NewSeriesData -= sourceHandler;
				dataProvider.NextBar -= sourceHandler;
				sourceHandler = null;
			}
		}

		private void OnSourceChanged(object sender, EventArgs e)
		{
			synchro = false;
		}
	}
}
