extern alias indicators;
extern alias protraderplugins;
using System;
using System.Collections.Generic;
using System.IO;
using core.components;
using core.interfaces;
using interfaces;
using utils.settings;
using Xunit;
using IndicatorsPlugin = indicators::plugin.Plugin;
using PluginsPlugin = protraderplugins::plugin.Plugin;

namespace ProTrader.Tests.Indicators
{
	/// <summary>
	/// The indicator plug-ins (007, 013): an indicator made by name from the plug-in computes on a bar series.
	/// </summary>
	public class IndicatorsTests
	{
		/// <summary>Bars as a data provider: series 0 open, 1 close, 2 high, 3 low.</summary>
		private class Bars : AbstractIndicator
		{
			internal Bars(int count) : base(4, null) { Load(count); }
			public override string Name { get { return "bars"; } }
			public override string Description { get { return "bars"; } }
			public override bool CheckSettings(ICloneable settings) { return false; }
			public override ICloneable Settings { get { return null; } set { } }
			public override DataType DataType { get { return DataType.OHLC; } }

			internal static double Close(int i) { return 100 + 10 * Math.Sin(i / 5.0) + 0.1 * i; }
			internal static double Open(int i) { return i == 0 ? 99.5 : Close(i - 1); }
			internal static double High(int i) { return Math.Max(Open(i), Close(i)) + 0.7 + 0.1 * (i % 3); }
			internal static double Low(int i) { return Math.Min(Open(i), Close(i)) - 0.6 - 0.1 * (i % 2); }

			internal void Load(int count)
			{
				List<List<double>> series = new List<List<double>>();
				for (int s = 0; s < 4; s++)
					series.Add(new List<double>());
				List<long> open = new List<long>(), close = new List<long>();
				for (int i = 0; i < count; i++)
				{
					series[0].Add(Open(i));
					series[1].Add(Close(i));
					series[2].Add(High(i));
					series[3].Add(Low(i));
					open.Add(new DateTime(2024, 1, 1).AddHours(i).Ticks);
					close.Add(new DateTime(2024, 1, 1).AddHours(i + 1).Ticks);
				}
				SetSeries(series, open, close);
			}
		}

		private const int N = 60;

		private static IDataCacheAccessProvider Create(core.interfaces.IPlugin plugin, string name, Bars bars)
		{
			GetObjectArgs args = new GetObjectArgs(name);
			Assert.True(plugin.DoAction(null, "get_object", args).Processed);
			IDataCacheAccessProvider indicator = (IDataCacheAccessProvider)args.Object;
			for (int i = 0; i < indicator.SourceSeries.Length; i++)
				indicator.SetDataProvider(i, new SeriesObject(bars, 1, null, null));
			indicator.OnLoadingStart(bars);
			indicator.OnLoadingAccomplished(bars);
			return indicator;
		}

		private static IDataCacheAccessProvider Compute(string name)
		{
			IndicatorsPlugin plugin = new IndicatorsPlugin();
			plugin.Init(null, null);
			return Create(plugin, name, new Bars(N));
		}

		private static double Mean(Func<int, double> f, int from, int to)
		{
			double sum = 0;
			for (int i = from; i <= to; i++)
				sum += f(i);
			return sum / (to - from + 1);
		}

		private static double Max(Func<int, double> f, int from, int to)
		{
			double max = double.MinValue;
			for (int i = from; i <= to; i++)
				max = Math.Max(max, f(i));
			return max;
		}

		private static double Min(Func<int, double> f, int from, int to)
		{
			return -Max(i => -f(i), from, to);
		}

		[Fact]
		public void SimpleMovingAverageIsTheMeanOfTheLastFiftyCloses()
		{
			IDataCacheAccessProvider sma = Compute("Simple Moving Average");
			Assert.True(double.IsNaN(sma.GetSeriesValue(48, 0)));
			Assert.Equal(Mean(Bars.Close, 0, 49), sma.GetSeriesValue(49, 0), 9);
			Assert.Equal(Mean(Bars.Close, 10, 59), sma.GetSeriesValue(59, 0), 9);
		}

		[Fact]
		public void RsiSmoothsGainsAndLossesTheWilderWay()
		{
			double gain = 0, loss = 0;
			for (int i = 1; i <= 14; i++)
			{
				double change = Bars.Close(i) - Bars.Close(i - 1);
				gain += Math.Max(change, 0) / 14;
				loss += Math.Max(-change, 0) / 14;
			}
			double first = 100 - 100 / (1 + gain / loss);
			for (int i = 15; i < N; i++)
			{
				double change = Bars.Close(i) - Bars.Close(i - 1);
				gain = (gain * 13 + Math.Max(change, 0)) / 14;
				loss = (loss * 13 + Math.Max(-change, 0)) / 14;
			}
			IDataCacheAccessProvider rsi = Compute("Relative Strength Index");
			Assert.Equal(first, rsi.GetSeriesValue(14, 0), 9);
			Assert.Equal(100 - 100 / (1 + gain / loss), rsi.GetSeriesValue(N - 1, 0), 9);
		}

		[Fact]
		public void MacdIsFastMinusSlowAverageWithSignalAndHistogram()
		{
			Func<int, double> macd = i => Mean(Bars.Close, i - 11, i) - Mean(Bars.Close, i - 25, i);
			IDataCacheAccessProvider indicator = Compute("MACD");
			Assert.Equal(macd(N - 1), indicator.GetSeriesValue(N - 1, 0), 9);
			Assert.Equal(Mean(macd, N - 9, N - 1), indicator.GetSeriesValue(N - 1, 1), 9);
			Assert.Equal(macd(N - 1) - Mean(macd, N - 9, N - 1), indicator.GetSeriesValue(N - 1, 2), 9);
		}

		[Fact]
		public void StochasticAveragesCloseToLowAgainstRange()
		{
			Func<int, double> low = i => Min(Bars.Close, i - 13, i);
			Func<int, double> high = i => Max(Bars.Close, i - 13, i);
			Func<int, double> k = i => 100 * Mean(j => Bars.Close(j) - low(j), i - 2, i) / Mean(j => high(j) - low(j), i - 2, i);
			IDataCacheAccessProvider stochastic = Compute("Stochastic Oscillator");
			Assert.Equal(k(N - 1), stochastic.GetSeriesValue(N - 1, 0), 9);
			Assert.Equal(Mean(k, N - 3, N - 1), stochastic.GetSeriesValue(N - 1, 1), 9);
		}

		[Fact]
		public void BandsLieTwoMeanDeviationsAroundTheAverage()
		{
			double middle = Mean(Bars.Close, N - 20, N - 1);
			double deviation = Mean(i => Math.Abs(Bars.Close(i) - middle), N - 20, N - 1);
			IDataCacheAccessProvider bands = Compute("bandooder_от mad");
			Assert.Equal(middle + 2 * deviation, bands.GetSeriesValue(N - 1, 0), 9);
			Assert.Equal(middle - 2 * deviation, bands.GetSeriesValue(N - 1, 1), 9);
			Assert.Equal(middle, bands.GetSeriesValue(N - 1, 2), 9);
		}

		[Fact]
		public void IchimokuLinesAreMidpointsAndTheCloudLeads()
		{
			Func<int, int, double> mid = (i, period) => (Max(Bars.High, i - period + 1, i) + Min(Bars.Low, i - period + 1, i)) / 2;
			IDataCacheAccessProvider ichimoku = Compute("Ichimoku Kinko Hyo");
			Assert.Equal(mid(N - 1, 9), ichimoku.GetSeriesValue(N - 1, 0), 9);
			Assert.Equal(mid(N - 1, 26), ichimoku.GetSeriesValue(N - 1, 1), 9);
			Assert.Equal((mid(N - 1, 9) + mid(N - 1, 26)) / 2, ichimoku.GetSeriesValue(N - 1 + 26, 2), 9);
			Assert.Equal(mid(N - 1, 52), ichimoku.GetSeriesValue(N - 1 + 26, 3), 9);
		}

		[Fact]
		public void CciDividesTheDistanceFromTheAverageByTheMeanDeviation()
		{
			double average = Mean(Bars.Close, N - 13, N - 1);
			double deviation = Mean(i => Math.Abs(average - Bars.Close(i)), N - 13, N - 1);
			IDataCacheAccessProvider cci = Compute("Commodity Channel Index");
			Assert.Equal((Bars.Close(N - 1) - average) / (0.015 * deviation), cci.GetSeriesValue(N - 1, 0), 9);
		}

		[Fact]
		public void WilliamsRIsTheCloseBelowTheHighestInPercentOfTheRange()
		{
			double high = Max(Bars.Close, N - 14, N - 1);
			double low = Min(Bars.Close, N - 14, N - 1);
			IDataCacheAccessProvider williams = Compute("Williams' Percent Range");
			Assert.Equal(100 * (Bars.Close(N - 1) - high) / (high - low), williams.GetSeriesValue(N - 1, 0), 9);
		}

		[Theory]
		[InlineData("Aroon Oscillator")]
		[InlineData("Typical Price Average")]
		[InlineData("Volume Pressure")]
		[InlineData("Pivot Points")]
		public void AShortHistoryLoadsAndTakesANewBar(string name)
		{
			IndicatorsPlugin plugin = new IndicatorsPlugin();
			plugin.Init(null, null);
			Bars bars = new Bars(3);
			IDataCacheAccessProvider indicator = Create(plugin, name, bars);
			bars.Load(4);
			indicator.OnNextBar(bars);
			indicator.OnNewSeriesData(bars, bars.GetBarOpenTime(3));
			Assert.Equal(4, indicator.SeriesLength);
		}

		/// <summary>A new bar gets the value that the full calculation gives it when the chart is opened again.</summary>
		[Fact]
		public void ANewBarOfTheDirectionalIndexGetsTheValueAReloadGives()
		{
			IndicatorsPlugin plugin = new IndicatorsPlugin();
			plugin.Init(null, null);
			Bars bars = new Bars(N);
			IDataCacheAccessProvider live = Create(plugin, "Average Directional Index", bars);
			bars.Load(N + 1);
			live.OnNextBar(bars);
			live.OnNewSeriesData(bars, bars.GetBarOpenTime(N));
			IDataCacheAccessProvider loaded = Create(plugin, "Average Directional Index", new Bars(N + 1));
			Assert.False(double.IsNaN(loaded.GetSeriesValue(N, 2)));
			Assert.Equal(loaded.GetSeriesValue(N, 2), live.GetSeriesValue(N, 2), 6);
		}

		[Fact]
		public void GatorColoursANewBarAsAReloadDoes()
		{
			IndicatorsPlugin plugin = new IndicatorsPlugin();
			plugin.Init(null, null);
			for (int n = 20; n < N; n++)
			{
				Bars bars = new Bars(n);
				IDataCacheAccessProvider live = Create(plugin, "Gator Oscillator", bars);
				bars.Load(n + 1);
				live.OnNextBar(bars);
				live.OnNewSeriesData(bars, bars.GetBarOpenTime(n));
				IDataCacheAccessProvider loaded = Create(plugin, "Gator Oscillator", new Bars(n + 1));
				Assert.Equal(loaded.GetSeriesNodeColor(n + 5, 0), live.GetSeriesNodeColor(n + 5, 0));
				Assert.Equal(loaded.GetSeriesNodeColor(n + 3, 1), live.GetSeriesNodeColor(n + 3, 1));
			}
		}

		[Fact]
		public void FractalsMarkTheHighOfAnUpperAndTheLowOfALowerFractal()
		{
			IDataCacheAccessProvider fractals = Compute("Fractals");
			int upper = 0, lower = 0;
			for (int i = 0; i < N; i++)
			{
				if (!double.IsNaN(fractals.GetSeriesValue(i, 1)))
				{
					Assert.Equal(Bars.High(i), fractals.GetSeriesValue(i, 1), 9);
					upper++;
				}
				if (!double.IsNaN(fractals.GetSeriesValue(i, 0)))
				{
					Assert.Equal(Bars.Low(i), fractals.GetSeriesValue(i, 0), 9);
					lower++;
				}
			}
			Assert.True(upper > 0 && lower > 0);
		}

		[Fact]
		public void DiffRestoredFromItsSavedSettingsKeepsItsSecondSeries()
		{
			PluginsPlugin plugin = new PluginsPlugin();
			plugin.Init(null, null);
			Bars bars = new Bars(N);
			IDataCacheAccessProvider diff = Create(plugin, " Diff", bars);
			diff.SetDataProvider(0, new SeriesObject(bars, 2, null, null));
			diff.SetDataProvider(1, new SeriesObject(bars, 3, null, null));
			MemoryStream saved = new MemoryStream();
			Assert.True(new Serializer().Serialize(saved, diff.Settings, ConfigFormat.Xml));
			saved.Position = 0;
			ICloneable settings = (ICloneable)new Serializer().Deserialize(saved, diff.Settings.GetType());

			// as MultiDataCache.GetDataIndicator restores a chart's indicator: its settings, then the chart's bars at the series they name
			GetObjectArgs args = new GetObjectArgs(" Diff");
			plugin.DoAction(null, "get_object", args);
			IDataCacheAccessProvider restored = (IDataCacheAccessProvider)args.Object;
			restored.Settings = settings;
			for (int i = 0; i < restored.SourceSeries.Length; i++)
				restored.SetDataProvider(i, new SeriesObject(bars, restored.SourceSeries[i].getSeriesIndex(), null, null));
			restored.OnLoadingStart(bars);
			restored.OnLoadingAccomplished(bars);
			Assert.Equal(Math.Round(Bars.High(N - 1) - Bars.Low(N - 1)), restored.GetSeriesValue(N - 1, 0), 9);
		}

		[Fact]
		public void EveryListedIndicatorOfBothPluginsFillsItsSeries()
		{
			List<core.interfaces.IPlugin> plugins = new List<core.interfaces.IPlugin> { new IndicatorsPlugin(), new PluginsPlugin() };
			GetAvailableObjectArgs list = new GetAvailableObjectArgs();
			foreach (core.interfaces.IPlugin plugin in plugins)
			{
				plugin.Init(null, null);
				plugin.DoAction(null, "get_available_objects", list);
			}
			Assert.True(list.ObjectList.Count > 60);
			foreach (string name in list.ObjectList)
			{
				core.interfaces.IPlugin owner = plugins.Find(p => p.DoAction(null, "get_object_description", new GetObjectDescriptionArgs(name)).Processed);
				Assert.NotNull(owner);
				Bars bars = new Bars(N);
				IDataCacheAccessProvider indicator = Create(owner, name, bars);
				Assert.Equal(N, indicator.SeriesLength);
				bars.Load(N + 1);
				indicator.OnNextBar(bars);
				indicator.OnNewSeriesData(bars, bars.GetBarOpenTime(N));
				Assert.Equal(N + 1, indicator.SeriesLength);
				Assert.Equal(name, indicator.Name);
			}
		}
	}
}
