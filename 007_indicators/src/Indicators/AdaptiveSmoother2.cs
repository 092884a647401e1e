using core.components;
using interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Indicators
{
	using utils = core.utils;

	internal partial class AdaptiveSmoother2 : AbstractIndicator
	{
		utils.IDoubleArray AhiRawValues;
		utils.IDoubleArray PlusDmRaw;
		utils.IDoubleArray MinusDmRaw;
		utils.IDoubleArray TrueRangeRaw;
		utils.IDoubleArray TrueRange;
		utils.IDoubleArray MinusDm;
		utils.IDoubleArray PlusDm;
		utils.IDoubleArray AmaZero;
		utils.IDoubleArray Amazing2;
		utils.IDoubleArray Amazing;
		utils.IDoubleArray MstValues;
		utils.IDoubleArray SchValues;
		utils.IDoubleArray StValues;

		public override string ToString()
		{
			return (TextStore.ReadTextPrefix() + AmaAuAkey + TextStore.ReadText4448x2() + AmaAkey + GetSignature());
		}

		/// <summary>
		///	Description of the indicator
		//  <para>Get: getting the description</para>
		/// </summary>
		public override string Description
		{
			get { return TextStore.є(); }
		}

		/// <summary>
		///	Name of the indicator
		//  <para>Get: getting the name</para>
		/// </summary>
		public override string Name
		{
			get { return TextStore.ѓ(); }
		}

		///<summary>
		///Get description of series (in case series has been calculated based on another series)
		///</summary>
		/// <param name="indexSeries">
		/// Index of a series
		/// </param>
		public override string GetSeriesDescr(int indexSeries)
		{
			switch (indexSeries)
			{
				case 0: return TextStore.ReadText2702x8(); break;
				case 1: return TextStore.ReadText2592x12(); break;
			};
			return ("");
		}

		///<summary>
		///Get name of series (in case series has been calculated based on another series)
		///</summary>
		/// <param name="indexSeries">
		/// Index of a series
		/// </param>
		public override string GetSeriesName(int indexSeries)
		{
			switch (indexSeries)
			{
				case 0: return TextStore.ReadText2702x8(); break;
				case 1: return TextStore.ReadText2592x12(); break;
			};
			return ("");
		}

		///<summary>
		///Get short name of series (in case series has been calculated based on another series)
		///</summary>
		/// <param name="indexSeries">
		/// Index of a series
		/// </param>
		public override string GetSeriesShortName(int indexSeries)
		{
			switch (indexSeries)
			{
				case 0: return TextStore.ReadSeriesShortName0(); break;
				case 1: return TextStore.ReadSeriesShortName1(); break;
			};
			return ("");
		}

		///<summary>
		///Get series color
		///<para>Returns calculated series Color</para>
		///</summary>
		/// <param name="indexSeries">
		/// Index of series
		/// <para>Series index value to define series which color is requested</para>
		/// </param>
		public override Color GetSeriesColor(int indexSeries)
		{
			if (indexSeries == 0)
				return Color.Red;
			else
			if (indexSeries == 1)
				return Color.Green;
			return base.GetSeriesColor(indexSeries);
		}

		/// <summary>
		/// Get the type that determines series drawing style
		/// </summary>
		/// <param name="indexSeries">
		/// Index od the series
		/// </param>	
		public override int GetSeriesStyle(int indexSeries)
		{
			if (indexSeries == 0)
				return (6);
			else
				return (0);
		}

		/// <summary>
		/// Checks settings for being compatible with a indicator
		/// </summary>
		public override bool CheckSettings(ICloneable settings)
		{
			return ((settings is ThresholdSettings2) ? true : false);
		}

		/// <summary>
		/// Returns or stores indicator settings 
		/// </summary>
		public override ICloneable Settings
		{
			get
			{
				ThresholdSettings2 indSet = new ThresholdSettings2();
				indSet.setDataProviderName((SeriesObject)SourceSeries[0].Clone());
				indSet.setSignature(Signature);
				indSet.AmaAuKey(AmaAuAkey);
				indSet.AmaKey(AmaAkey);
				return indSet;
			}
			set
			{
				ThresholdSettings2 indSet;
				if ((indSet = value as ThresholdSettings2) == null)
					return;
				lock (this)
				{
					SetDataProvider(0, indSet.getDataProviderName());
					Signature = indSet.getSignature();
					AmaAuAkey = indSet.AmaAuKey();
					AmaAkey = indSet.AmaKey();
				}
				base.Recalculate();
			}
		}

		double AmaAuAkey = 0.5;
		double AmaAkey = 0.05;
		internal AdaptiveSmoother2(IDataCacheAccessControl owner)
			: base(2, owner)
		{
			base.SourceSeries[0].setSeriesIndex(4);
			AhiRawValues = CreateDoubleArray(7);
			PlusDmRaw = CreateDoubleArray(7);
			MinusDmRaw = CreateDoubleArray(7);
			TrueRangeRaw = CreateDoubleArray(7);
			TrueRange = CreateDoubleArray(2);
			MinusDm = CreateDoubleArray(2);
			PlusDm = CreateDoubleArray(2);
			AmaZero = CreateDoubleArray(2);
			Amazing2 = CreateDoubleArray(2);
			Amazing = CreateDoubleArray(2);
			MstValues = CreateDoubleArray(2);
			SchValues = CreateDoubleArray(2);
			StValues = CreateDoubleArray(2);
		}

		///<summary>
		/// Performs actions required on accepting the next bar
		/// <para>Call this method when the next bar is accepted</para>
		///</summary>
		/// <param name="sender">
		/// Data Provider which initiated those actions
		/// <para>Instance of interfaces.IDataCacheAccessProvider</para>
		/// </param>
		public override void OnNextBar(IDataCacheAccessProvider sender)
		{
			AhiRawValues.Add(double.NaN);
			PlusDmRaw.Add(double.NaN);
			MinusDmRaw.Add(double.NaN);
			TrueRangeRaw.Add(double.NaN);
			TrueRange.Add(double.NaN);
			MinusDm.Add(double.NaN);
			PlusDm.Add(double.NaN);
			AmaZero.Add(double.NaN);
			Amazing2.Add(double.NaN);
			Amazing.Add(double.NaN);
			MstValues.Add(double.NaN);
			SchValues.Add(double.NaN);
			StValues.Add(double.NaN);
			base.OnNextBar(sender);
		}

		/* #################################################################################################
		 * Event handler method for requesting new series calculations (as a result of incomming data update)
		 * /param name="sender"> Data Provider which initiated those actions
		 * /param name="timePoint"> index of the series item of interest
		 * #################################################################################################
		 */
		public override void OnNewSeriesData(IDataCacheAccessProvider sender, long timePoint)
		{
			lock (this)
			{
				IDataCacheAccessProvider inData = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2814x30());
				int len = sender.SeriesLength - 1;
				int index = SourceSeries[0].getSeriesIndex();
				if (len > 5)
				{
					double StPrevValue2 = MstValues[0];
					AhiRawValues.LastValue = ReadSourceValue(inData, index, len);
					PlusDmRaw.LastValue = getDataArray(AhiRawValues, StPrevValue2);
					TrueRangeRaw.LastValue = getDataArray(PlusDmRaw, StPrevValue2);
					MinusDmRaw.LastValue = PlusDmRaw[3];

					PlusDm.LastValue = getDataArray(MinusDmRaw, StPrevValue2);
					AmaZero.LastValue = getDataArray(TrueRangeRaw, StPrevValue2);
					TrueRange.LastValue = 0.2 * (MinusDmRaw.LastValue - AmaZero.LastValue) + 0.8 * TrueRange[0];
					MinusDm.LastValue = 0.2 * (TrueRangeRaw.LastValue - PlusDm.LastValue) + 0.8 * MinusDm[0];
					Amazing2.LastValue = 0.2 * (TrueRange[0] * TrueRange[1] + MinusDm[0] * MinusDm[1]) + 0.8 * Amazing2[0];
					Amazing.LastValue = 0.2 * (TrueRange[1] * MinusDm[0] - MinusDm[1] * TrueRange[0]) + 0.8 * Amazing[0];
					MstValues.LastValue = getDataArray(Amazing.LastValue, Amazing2.LastValue, MstValues[0]);
					SchValues.LastValue = 0.33 * MstValues.LastValue + 0.67 * SchValues[0];
					if (Math.Abs(MinusDmRaw.LastValue) > 0.0)
						StValues.LastValue = Math.Atan(TrueRangeRaw.LastValue / MinusDmRaw.LastValue);
					else
						StValues.LastValue = StValues[0];
					double i = StValues[0] - StValues[1];
					if (i < 1.0)
						i = 1.0;

					double k = AmaAuAkey / i;
					if (k < AmaAkey)
						k = AmaAkey;

					double AindValue = inData.GetSeriesValue(len, index);
					double PrevSmaindValue = SeriesMath.ValueAt(this, 0, len - 1);
					double amaValue;
					if (double.IsNaN(PrevSmaindValue))
						amaValue = SeriesMath.MovingAverage(inData, index, len, 5);
					else
						amaValue = (k * AindValue + (1.0 - k) * PrevSmaindValue);

					SetData(len, 0, amaValue);
					PrevSmaindValue = SeriesMath.ValueAt(this, 1, len - 1);
					double amaAuVal;
					if (double.IsNaN(PrevSmaindValue))
						amaAuVal = SeriesMath.MovingAverage(this, 0, len, 5);
					else
						amaAuVal = (0.5 * k * amaValue + (1.0 - 0.5 * k) * PrevSmaindValue);

					SetData(len, 1, amaAuVal);
				}
				else
				{
					SetData(len, 0, double.NaN);
					SetData(len, 1, double.NaN);
				}
			}
			base.OnNewSeriesData(sender, timePoint);
		}

		///<summary>
		/// Performs calculating value of the series while loading data
		///<para>Call this method if you want to calculate the value of a series</para>
		///</summary>
		/// <param name="sender">
		/// The instance of interfaces.IDataCacheAccessProvider
		/// <para>Data Provider which initiated those actions</para>
		/// </param>
		public override void OnLoadingAccomplished(IDataCacheAccessProvider sender)
		{
			lock (this)
			{
				IDataCacheAccessProvider inData = (IDataCacheAccessProvider)CheckDataProvider(sender, TextStore.ReadText2542x42());
				int len = sender.SeriesLength;
				int index = SourceSeries[0].getSeriesIndex();

				List<long> openTimeArray = new List<long>(len);
				List<long> closeTimeArray = new List<long>(len);
				List<double> valuesArray = new List<double>(len);
				List<double> signalValuesArray = new List<double>(len);

				utils.IDoubleArray AhiRawValues = CreateDoubleArray(7);
				utils.IDoubleArray PlusDmRaw = CreateDoubleArray(7);
				utils.IDoubleArray MinusDmRaw = CreateDoubleArray(7);
				utils.IDoubleArray TrueRangeRaw = CreateDoubleArray(7);
				utils.IDoubleArray TrueRange = CreateDoubleArray(2);
				utils.IDoubleArray MinusDm = CreateDoubleArray(2);
				utils.IDoubleArray PlusDm = CreateDoubleArray(2);
				utils.IDoubleArray AmaZero = CreateDoubleArray(2);
				utils.IDoubleArray Amazing2 = CreateDoubleArray(2);
				utils.IDoubleArray Amazing = CreateDoubleArray(2);
				utils.IDoubleArray MstValues = CreateDoubleArray(2);
				utils.IDoubleArray SchValues = CreateDoubleArray(2);
				utils.IDoubleArray StValues = CreateDoubleArray(2);

				for (int i = 0; i < len; i++)
				{
					openTimeArray.Add(inData.GetBarOpenTime(i));
					closeTimeArray.Add(inData.GetBarCloseTime(i));

					if (i > 5)
					{
						double prevDeNmrVal = MstValues[1];

						AhiRawValues.Add(ReadSourceValue(inData, index, i));
						PlusDmRaw.Add(getDataArray(AhiRawValues, prevDeNmrVal));
						TrueRangeRaw.Add(getDataArray(PlusDmRaw, prevDeNmrVal));
						MinusDmRaw.Add(PlusDmRaw[3]);

						PlusDm.Add(getDataArray(MinusDmRaw, prevDeNmrVal));
						AmaZero.Add(getDataArray(TrueRangeRaw, prevDeNmrVal));

						TrueRange.Add(0.2 * (MinusDmRaw[6] - AmaZero[1]) + 0.8 * TrueRange[1]);
						MinusDm.Add(0.2 * (TrueRangeRaw[6] - PlusDm[1]) + 0.8 * MinusDm[1]);
						Amazing2.Add(0.2 * (TrueRange[0] * TrueRange[1] + MinusDm[0] * MinusDm[1]) + 0.8 * Amazing2[1]);
						Amazing.Add(0.2 * (TrueRange[1] * MinusDm[0] - MinusDm[1] * TrueRange[0]) + 0.8 * Amazing[1]);

						MstValues.Add(getDataArray(Amazing[1], Amazing2[1], MstValues[1]));
					
						SchValues.Add(0.33 * MstValues[1] + 0.67 * SchValues[1]);

						if (Math.Abs(MinusDmRaw[6]) > 0.0)
							StValues.Add(Math.Atan(TrueRangeRaw[6] / MinusDmRaw[6]));
						else
							StValues.Add(StValues[1]);

						double i2 = StValues[0] - StValues[1];
						if (i2 < 1.0)
							i2 = 1.0;

						double k = AmaAuAkey / i2;
						if (k < AmaAkey)
							k = AmaAkey;

						double AindValue = inData.GetSeriesValue(i, index);
					
						double PrevSmaindValue = SeriesMath.ValueAt(valuesArray, valuesArray.Count - 1);
						double amaValue;
						if (double.IsNaN(PrevSmaindValue))
							amaValue = SeriesMath.MovingAverage(inData, index, i, 5);
						else
							amaValue = k * AindValue + (1.0 - k) * PrevSmaindValue;

						valuesArray.Add(amaValue);

						PrevSmaindValue = SeriesMath.ValueAt(signalValuesArray, signalValuesArray.Count - 1);
						if (double.IsNaN(PrevSmaindValue))
							signalValuesArray.Add(SeriesMath.MovingAverage(valuesArray, valuesArray.Count - 1, 5));
						else
							signalValuesArray.Add((0.5 * k * amaValue) + (1.0 - 0.5 * k) * PrevSmaindValue);
					}
					else
					{
						valuesArray.Add(double.NaN);
						signalValuesArray.Add(double.NaN);
					}
				}

				List<List<double>> returnValue = new List<List<double>>();
				returnValue.Add(valuesArray);
				returnValue.Add(signalValuesArray);

				SetSeries(returnValue, openTimeArray, closeTimeArray);

				this.AhiRawValues = AhiRawValues;
				this.PlusDmRaw = PlusDmRaw;
				this.MinusDmRaw = MinusDmRaw;
				this.TrueRangeRaw = TrueRangeRaw;
				this.TrueRange = TrueRange;
				this.MinusDm = MinusDm;
				this.PlusDm = PlusDm;
				this.AmaZero = AmaZero;
				this.Amazing2 = Amazing2;
				this.Amazing = Amazing;
				this.MstValues = MstValues;
				this.SchValues = SchValues;
				this.StValues = StValues;
			}

			base.OnLoadingAccomplished(sender);
		}
	}
}
