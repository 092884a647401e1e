namespace Indicators
{
	/// <summary>
	/// Text of the indicators: names, descriptions, series names, registry groups.
	/// The original string table is lost; these are the texts in plain English.
	/// </summary>
	internal static class TextStore
	{
		internal static string CorrelationDescription() { return Є(); }
		internal static string CorrelationName() { return Ѓ(); }
		internal static string CorrelationTitle() { return "Correlation "; }
		internal static string EnvelopeBaseName() { return "Keltner "; }
		internal static string EnvelopeCenterName() { return "Middle line"; }
		internal static string EnvelopeCenterShortName() { return "Mid"; }
		internal static string EnvelopeDescription() { return Ї(); }
		internal static string EnvelopeLowerName() { return "Lower band"; }
		internal static string EnvelopeLowerShortName() { return "Low"; }
		internal static string EnvelopeShortName() { return І(); }
		internal static string EnvelopeUpperName() { return "Upper band"; }
		internal static string EnvelopeUpperShortName() { return "Up"; }
		internal static string ReadCaptionText() { return "MACD "; }
		internal static string ReadChikouName() { return "Chikou Span"; }
		internal static string ReadChikouShortName() { return "Chikou"; }
		internal static string ReadDelayedDescription() { return ю(); }
		internal static string ReadDelayedName() { return ь(); }
		internal static string ReadDescription() { return σ(); }
		internal static string ReadFirstOptionText() { return "Points"; }
		internal static string ReadHistogramName() { return "Histogram"; }
		internal static string ReadHistogramText() { return "Histogram"; }
		internal static string ReadIndicatorName() { return ς(); }
		internal static string ReadKijunName() { return "Kijun-sen"; }
		internal static string ReadKijunShortName() { return "Kijun"; }
		internal static string ReadLabel() { return "ATR "; }
		internal static string ReadMacdName() { return Ҹ(); }
		internal static string ReadName() { return ә(); }
		internal static string ReadNameText() { return Ұ(); }
		internal static string ReadNameText2() { return Ң(); }
		internal static string ReadNextBarKey() { return "OnNextBar"; }
		internal static string ReadNextBarProviderText() { return "OnNextBar"; }
		internal static string ReadPriceRatioName() { return Ә(); }
		internal static string ReadSenderText() { return "OnNextBar"; }
		internal static string ReadSenkouAName() { return "Senkou Span A"; }
		internal static string ReadSenkouAShortName() { return "Span A"; }
		internal static string ReadSenkouBName() { return "Senkou Span B"; }
		internal static string ReadSenkouBShortName() { return "Span B"; }
		internal static string ReadSeriesShortName0() { return "MAMA"; }
		internal static string ReadSeriesShortName1() { return "FAMA"; }
		internal static string ReadTenkanName() { return "Tenkan-sen"; }
		internal static string ReadTenkanShortName() { return "Tenkan"; }
		internal static string ReadText0x48() { return "Standard deviation of the values of the last N bars."; }
		internal static string ReadText1042x48() { return "Moving average of the typical price (high + low + close) / 3."; }
		internal static string ReadText1090x22() { return "Bears Power"; }
		internal static string ReadText1208x6() { return "Accelerator Oscillator"; }
		internal static string ReadText1274x16() { return "Bulls "; }
		internal static string ReadText130x52() { return "Bollinger bands: a moving average with bands at a number of standard deviations."; }
		internal static string ReadText1314x8() { return "WWMA "; }
		internal static string ReadText1346x12() { return "VIDYA"; }
		internal static string ReadText1348x10() { return "VIDYA "; }
		internal static string ReadText1474x34() { return "Custom Indicators"; }
		internal static string ReadText1510x6() { return "EMV"; }
		internal static string ReadText1518x6() { return "DIX "; }
		internal static string ReadText1524x16() { return "Bears "; }
		internal static string ReadText1540x52() { return "Moving average whose speed follows the fractal dimension of the prices."; }
		internal static string ReadText1558x10() { return "FRAMA "; }
		internal static string ReadText1660x10() { return "TRIX"; }
		internal static string ReadText1662x8() { return "TRIX "; }
		internal static string ReadText1670x50() { return "Pivot points of the last N bars: pivot, supports and resistances."; }
		internal static string ReadText18x6() { return "StdDev "; }
		internal static string ReadText2036x52() { return "Variable index dynamic average: an EMA whose speed follows the CMO."; }
		internal static string ReadText2206x50() { return "TRIX: the rate of change of a triple smoothed average, with a signal line."; }
		internal static string ReadText2258x6() { return "VMA "; }
		internal static string ReadText2264x14() { return "Volumes"; }
		internal static string ReadText2266x6() { return "Volumes"; }
		internal static string ReadText2340x6() { return "Sig"; }
		internal static string ReadText2346x40() { return "Bill Williams"; }
		internal static string ReadText2386x48() { return "Parabolic stop and reverse: a trailing stop that speeds up with the trend."; }
		internal static string ReadText2404x6() { return "SAR"; }
		internal static string ReadText2434x48() { return "Detrended price oscillator: the price minus a simple average shifted back N/2+1 bars."; }
		internal static string ReadText244x62() { return "Bulls power: the high of the bar minus an exponential moving average."; }
		internal static string ReadText2482x50() { return "Moving average convergence/divergence with its signal line and histogram."; }
		internal static string ReadText2540x4() { return "AO "; }
		internal static string ReadText2542x42() { return "OnLoadingAccomplished"; }
		internal static string ReadText2584x8() { return "Chande Momentum Oscillator"; }
		internal static string ReadText2586x6() { return "CMO "; }
		internal static string ReadText2592x12() { return "Signal"; }
		internal static string ReadText2604x8() { return "DPO "; }
		internal static string ReadText2612x42() { return "OnLoadingAccomplished"; }
		internal static string ReadText2702x8() { return "Main"; }
		internal static string ReadText2784x30() { return "Trend"; }
		internal static string ReadText2814x30() { return "OnNewSeriesData"; }
		internal static string ReadText2892x42() { return "Oscillators"; }
		internal static string ReadText2934x54() { return "The volume of each bar and its moving average."; }
		internal static string ReadText306x8() { return "VHF "; }
		internal static string ReadText3140x10() { return "Line 3"; }
		internal static string ReadText3162x8() { return "TPA "; }
		internal static string ReadText316x8() { return "Pivot "; }
		internal static string ReadText3180x34() { return "Volumes"; }
		internal static string ReadText3214x46() { return "Awesome oscillator: a 5-bar minus a 34-bar simple average."; }
		internal static string ReadText3260x48() { return "Disparity index: the distance of the price from its moving average, relative to it."; }
		internal static string ReadText3504x18() { return "Fractals"; }
		internal static string ReadText3654x12() { return "Line 2"; }
		internal static string ReadText3772x48() { return "Accumulation/distribution: the running sum of the volume weighted by the close location."; }
		internal static string ReadText3830x10() { return "Line 1"; }
		internal static string ReadText3840x56() { return "Slow stochastic oscillator with %K and %D lines."; }
		internal static string ReadText3856x16() { return "Stochastic Oscillator"; }
		internal static string ReadText3930x48() { return "Moving Averages"; }
		internal static string ReadText3978x52() { return "Gator oscillator: the distances between the Alligator lines."; }
		internal static string ReadText4042x12() { return "Gator "; }
		internal static string ReadText4054x48() { return "Moving average whose speed follows the Vertical Horizontal Filter."; }
		internal static string ReadText4112x16() { return "Stoch "; }
		internal static string ReadText4242x8() { return "Average Directional Index"; }
		internal static string ReadText4244x6() { return "ADX "; }
		internal static string ReadText4270x6() { return "-DI"; }
		internal static string ReadText4276x58() { return "Fractals: bars whose low or high is the extreme of the bars around them."; }
		internal static string ReadText4334x6() { return "+DI"; }
		internal static string ReadText4448x2() { return ","; }
		internal static string ReadText4504x8() { return "Hull Moving Average"; }
		internal static string ReadText4506x6() { return "HMA "; }
		internal static string ReadText4544x48() { return "Chande's momentum oscillator: the sum of rises minus the sum of falls against their total."; }
		internal static string ReadText4640x48() { return "Average directional movement index with the +DI and -DI lines."; }
		internal static string ReadText4804x48() { return "Hull moving average: a weighted average of 2 WMA(N/2) - WMA(N)."; }
		internal static string ReadText488x6() { return "DeM "; }
		internal static string ReadText48x8() { return "Relative Vigor Index"; }
		internal static string ReadText4962x22() { return "Bulls Power"; }
		internal static string ReadText4984x58() { return "DeMarker: the share of the rises of the highs in all the moves of highs and lows."; }
		internal static string ReadText5078x48() { return "Ultimate oscillator: buying pressure over three periods."; }
		internal static string ReadText50x6() { return "RVI "; }
		internal static string ReadText514x8() { return "MACD "; }
		internal static string ReadText5190x12() { return "Percent"; }
		internal static string ReadText5418x46() { return "Accelerator oscillator: the Awesome oscillator minus its 5-bar average."; }
		internal static string ReadText5464x48() { return "Average true range: the moving average of the true range of the bars."; }
		internal static string ReadText636x6() { return "L3"; }
		internal static string ReadText642x48() { return "Relative vigor index: the close-open move against the bar range, and its signal line."; }
		internal static string ReadText64x10() { return "Fractals "; }
		internal static string ReadText68x4() { return "AC "; }
		internal static string ReadText746x10() { return "Line 5"; }
		internal static string ReadText746x6() { return "L5"; }
		internal static string ReadText82x48() { return "Vertical horizontal filter: the range of the period against the sum of the bar-to-bar moves."; }
		internal static string ReadText846x12() { return "Line 4"; }
		internal static string ReadText846x6() { return "L4"; }
		internal static string ReadText980x62() { return "Bears power: the low of the bar minus an exponential moving average."; }
		internal static string ReadTextPrefix() { return "MAMA "; }
		internal static string ReadTitlePrefix() { return "Ichimoku "; }
		internal static string ReadTitleText() { return "VolPressure "; }
		internal static string ReadWeightedAverageName() { return ҝ(); }
		internal static string ScaledPairDescription() { return β(); }
		internal static string ScaledPairFirstSeriesName() { return "Upper band"; }
		internal static string ScaledPairFirstShortName() { return "Up"; }
		internal static string ScaledPairName() { return Ϋ(); }
		internal static string ScaledPairSecondSeriesName() { return "Lower band"; }
		internal static string ScaledPairSecondShortName() { return "Low"; }
		internal static string ScaledPairTitle() { return "VolBands "; }
		internal static string getName() { return ө(); }
		internal static string getShortName() { return "L2"; }
		internal static string message_desk_13() { return Ш(); }
		internal static string message_desk_14() { return "MA Channel "; }
		internal static string message_desk_15() { return г(); }
		internal static string message_desk_16() { return "High average"; }
		internal static string message_desk_17() { return "Low average"; }
		internal static string message_desk_18() { return "Stop level"; }
		internal static string message_desk_19() { return "High"; }
		internal static string message_desk_20() { return "Low"; }
		internal static string message_desk_21() { return "Stop"; }
		internal static string Μ() { return "OnNextBar"; }
		internal static string Ξ() { return "Momentum"; }
		internal static string Ο() { return "Momentum: the value minus the value N bars ago."; }
		internal static string Ρ() { return "Rate of Change"; }
		internal static string Σ() { return "Rate of change: the change from N bars ago in percent."; }
		internal static string Τ() { return "ROC "; }
		internal static string Υ() { return "Mass Index"; }
		internal static string Φ() { return "Mass index: the sum of the ratios of a single and a double smoothed high-low range."; }
		internal static string Χ() { return "MI "; }
		internal static string Ψ() { return "Standard Error"; }
		internal static string Ω() { return "Standard error of the linear regression of the last N values."; }
		internal static string Ϋ() { return "Volatility Bands"; }
		internal static string ά() { return "Up"; }
		internal static string έ() { return "Low"; }
		internal static string ί() { return "Upper band"; }
		internal static string ΰ() { return "Lower band"; }
		internal static string β() { return "Bands around the highs and lows widened by the relative range of the bar."; }
		internal static string δ() { return "Volume Pressure"; }
		internal static string ε() { return "Average of the volume times the fall of the bar (open minus close)."; }
		internal static string η() { return "Welles Wilder's relative strength index."; }
		internal static string θ() { return "Relative Strength Index"; }
		internal static string ι() { return "RSI "; }
		internal static string κ() { return "Simple"; }
		internal static string λ() { return "Exponential"; }
		internal static string μ() { return "Double Exponential Moving Average"; }
		internal static string ν() { return "Double exponential moving average: 2 EMA - EMA(EMA)."; }
		internal static string ξ() { return "DEMA "; }
		internal static string ο() { return "Chaikin Volatility"; }
		internal static string π() { return "Chaikin's volatility: the rate of change of the average high-low range."; }
		internal static string ρ() { return "CHV "; }
		internal static string ς() { return "Ichimoku Kinko Hyo"; }
		internal static string σ() { return "Ichimoku: conversion and base lines, the cloud of the two leading spans and the lagging span."; }
		internal static string υ() { return "Williams' Percent Range"; }
		internal static string φ() { return "Williams' %R: where the close stands below the highest high of the last N bars."; }
		internal static string χ() { return "%R "; }
		internal static string ψ() { return "Commodity Channel Index"; }
		internal static string ω() { return "Commodity channel index: distance of the price from its average in mean deviations."; }
		internal static string ϊ() { return "CCI "; }
		internal static string ϋ() { return "Force Index"; }
		internal static string ό() { return "Elder's force index: the price change times the volume, smoothed."; }
		internal static string ώ() { return "True Strength Index"; }
		internal static string Ё() { return "True strength index: the doubly smoothed change against the doubly smoothed absolute change."; }
		internal static string Ђ() { return "TSI "; }
		internal static string Ѓ() { return "Correlation"; }
		internal static string Є() { return "Correlation coefficient of two series over the last N bars."; }
		internal static string І() { return "Keltner Channel"; }
		internal static string Ї() { return "Moving average with bands at a percentage of the average bar range."; }
		internal static string Љ() { return "Thirds"; }
		internal static string Њ() { return "Pivots"; }
		internal static string Ћ() { return "Alligator"; }
		internal static string Ќ() { return "Series index "; }
		internal static string Ў() { return " is out of range"; }
		internal static string Џ() { return "Jaw"; }
		internal static string А() { return "Lips"; }
		internal static string Б() { return "Teeth"; }
		internal static string В() { return "Jaw"; }
		internal static string Г() { return "Alligator: jaw, teeth and lips, three shifted moving averages."; }
		internal static string Д() { return "Alligator "; }
		internal static string Е() { return "Market Facilitation Index"; }
		internal static string Ж() { return "Market facilitation index: the bar range per volume, coloured by its change and the volume change."; }
		internal static string З() { return "BW MFI"; }
		internal static string И() { return "Envelopes"; }
		internal static string Й() { return "Moving average with bands at a fixed percentage above and below."; }
		internal static string М() { return "Aroon Oscillator"; }
		internal static string Н() { return "Aroon oscillator: Aroon up minus Aroon down."; }
		internal static string О() { return "AroonOsc "; }
		internal static string Р() { return "On Balance Volume"; }
		internal static string С() { return "On balance volume: the running sum of the volume signed by the price change."; }
		internal static string У() { return "MACD (EMA)"; }
		internal static string Ф() { return "MACD of exponential averages with its signal line and histogram."; }
		internal static string Ш() { return "Moving Average Channel"; }
		internal static string г() { return "Averages of the highs and of the lows with a stop level between them."; }
		internal static string е() { return "Simple Moving Average"; }
		internal static string ж() { return "Exponential Moving Average"; }
		internal static string з() { return "Smoothed Moving Average"; }
		internal static string и() { return "Linear Weighted Moving Average"; }
		internal static string й() { return "Triangular Moving Average"; }
		internal static string к() { return "Wilder's Moving Average"; }
		internal static string л() { return "Unknown moving average method: {0}"; }
		internal static string м() { return "Simple moving average: the mean of the last N values."; }
		internal static string н() { return "Exponential moving average: recent values weigh more, factor 2/(N+1)."; }
		internal static string о() { return "Smoothed moving average: each value adds 1/N of its distance to the average."; }
		internal static string п() { return "Linear weighted moving average: weights N, N-1, ... 1 from the newest value."; }
		internal static string р() { return "Triangular moving average: the average of two simple averages of N and N+1 values."; }
		internal static string с() { return "Wilder's moving average: Welles Wilder's smoothing with factor 1/N."; }
		internal static string т() { return "SMA "; }
		internal static string у() { return "EMA "; }
		internal static string ф() { return "SMMA "; }
		internal static string ц() { return "TMA "; }
		internal static string ч() { return "LWMA "; }
		internal static string ш() { return "Aroon"; }
		internal static string щ() { return "L2"; }
		internal static string ъ() { return "Aroon up and down: how recent the highest and the lowest value of the period are."; }
		internal static string ы() { return "Aroon "; }
		internal static string ь() { return "Ease of Movement"; }
		internal static string ю() { return "Ease of movement: the move of the mid price against the volume per unit of range."; }
		internal static string ѓ() { return "MESA Adaptive Moving Average"; }
		internal static string є() { return "Ehlers' MESA adaptive moving average (MAMA) and its following average (FAMA)."; }
		internal static string і() { return "Balance of Power"; }
		internal static string ї() { return "Balance of power: (close - open) / (high - low), smoothed, with a signal line."; }
		internal static string ј() { return "BOP "; }
		internal static string љ() { return "Triple Exponential Moving Average"; }
		internal static string њ() { return "Triple exponential moving average: 3 EMA - 3 EMA(EMA) + EMA(EMA(EMA))."; }
		internal static string ќ() { return "Fast stochastic: where the close stands in the range of the last N bars, and its average."; }
		internal static string ў() { return "Fast Stochastic"; }
		internal static string џ() { return "FStoch "; }
		internal static string Ґ() { return "Kaufman Adaptive Moving Average"; }
		internal static string ґ() { return "Kaufman's adaptive moving average: its speed follows the efficiency ratio of the prices."; }
		internal static string Ғ() { return "KAMA "; }
		internal static string ғ() { return "Money Flow Index"; }
		internal static string Җ() { return "Money flow index: the share of the money flow on rising typical prices, in percent."; }
		internal static string җ() { return "MFI "; }
		internal static string ҝ() { return "Variable Moving Average"; }
		internal static string Ң() { return "Fractal Adaptive Moving Average"; }
		internal static string ң() { return "Accumulation/Distribution"; }
		internal static string Ү() { return "Bollinger Bands"; }
		internal static string ү() { return "Parabolic SAR"; }
		internal static string Ұ() { return "Standard Deviation"; }
		internal static string ұ() { return "Pivot Points"; }
		internal static string Ҳ() { return "Typical Price Average"; }
		internal static string ҳ() { return "DeMarker"; }
		internal static string Ҹ() { return "MACD"; }
		internal static string ҹ() { return "Detrended Price Oscillator"; }
		internal static string Һ() { return "Vertical Horizontal Filter"; }
		internal static string һ() { return "Ultimate Oscillator"; }
		internal static string Ә() { return "Disparity Index"; }
		internal static string ә() { return "Average True Range"; }
		internal static string Ө() { return "Awesome Oscillator"; }
		internal static string ө() { return "Gator Oscillator"; }
	}
}
