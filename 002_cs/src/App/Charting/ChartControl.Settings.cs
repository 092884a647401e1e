namespace App.Charting
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// The chart's saved state (SeriesOptions): period, bars, chart type, options, colours, and its panes with
	/// their indicators and drawings. The chart window keeps it in its workspace.
	/// </summary>
	internal partial class ChartControl
	{
		internal int RefreshInterval
		{
			get { return refreshDelay; }
		}

		/// <summary>The message the panes show while they have no data.</summary>
		internal void SetStatus(string text)
		{
			if (statusText != text)
			{
				statusText = text;
				foreach (ChartHost host in hosts)
					host.Surface.Invalidate();
			}
		}

		/// <summary>The chart's state to save.</summary>
		internal SeriesOptions GetSettings()
		{
			SeriesOptions options = new SeriesOptions();
			options.Period = chartPeriod;
			options.BarCount = barCount;
			options.Template = -1;
			for (int i = 0; i < StyleRegistry.Styles.Count; i++)
			{
				ChartTextSettings style = StyleRegistry.Styles[i].TextSettings;
				if (style.BackgroundColor == textSettings.BackgroundColor && style.FontColor == textSettings.FontColor && style.GridLinesColor == textSettings.GridLinesColor)
					options.Template = i;
			}
			options.AutoScroll = innerPanel.AutoScroll;
			options.ShowVolume = showVolume;
			options.ShowInfoBox = secondaryPanel.Enabled;
			options.ShowCrosshair = showCrosshair;
			options.ShowGrid = showGrid;
			options.ShowLastPrice = pricePainter != null ? pricePainter.ShowLabels : showLastPrice;
			options.ScaleLeft = scaleOnLeft;
			options.BarDistance = innerPanel.BarDistance;
			options.Font = textSettings.Font;
			options.ForeColor = textSettings.FontColor;
			options.BackColor = textSettings.BackgroundColor;
			options.GridColor = textSettings.GridLinesColor;
			options.GridWidth = textSettings.GridLineWidth;
			options.MainSeries = (ICloneable)visualSettings.Clone();
			List<ChartItemSettings> indicators = SaveIndicators();
			ICloneable[] panes = new ICloneable[hosts.Count];
			for (int i = 0; i < hosts.Count; i++)
			{
				ChartHost host = hosts[i];
				ChartLayerSettings pane = new ChartLayerSettings();
				pane.Height = host.Height;
				pane.ChartType = chartType;
				pane.AutoScale = host.Model.Scale.AutoScale;
				pane.Inverted = host.Model.Scale.Inverted;
				pane.ScaleMin = host.Model.Scale.MinValue;
				pane.ScaleMax = host.Model.Scale.MaxValue;
				List<ICloneable> items = new List<ICloneable>();
				foreach (ChartItemSettings item in indicators)
				{
					if (item.PanelIndex == i)
						items.Add(item);
				}
				foreach (IInteractiveWidget widget in host.Model.InteractiveWidgets)
				{
					if (widget.IsCreating || !(widget.Settings is SettingsBase))
						continue;
					items.Add(SaveDrawing(ChartDrawState.GetToolId(widget), (ICloneable)widget.Settings.Clone(), i));
				}
				foreach (IWidget widget in host.Model.Widgets)
				{
					ChartItemCollection channel = widget as ChartItemCollection;
					if (channel != null)
						items.Add(SaveDrawing(ChartDrawState.RegressionTool, (ICloneable)channel.Settings.Clone(), i));
				}
				pane.Items = items.ToArray();
				panes[i] = pane;
			}
			options.Panes = panes;
			return options;
		}

		private static ChartItemSettings SaveDrawing(string tool, ICloneable settings, int pane)
		{
			ChartItemSettings item = new ChartItemSettings();
			item.Name = tool;
			item.Type = ChartItemSettings.DrawingType;
			item.Settings = settings;
			item.VisualSettings = settings;
			item.PanelIndex = pane;
			return item;
		}

		/// <summary>Colour, width and style of each line of an indicator.</summary>
		private ChartItemSettings[] SaveIndicatorLines(ChartPainter painter)
		{
			List<ChartItemSettings> lines = new List<ChartItemSettings>();
			foreach (IInteractiveWidget widget in painter.DataModel.InteractiveWidgets)
			{
				ChartIndicatorView view = widget as ChartIndicatorView;
				if (view == null || view.Painter != painter)
					continue;
				ChartItemSettings line = new ChartItemSettings();
				line.Name = view.Caption;
				line.Type = ChartItemSettings.IndicatorType;
				SeriesStyleSettings style = view.StyleSettings;
				line.Settings = style;
				line.VisualSettings = style;
				line.PanelIndex = view.SeriesIndex;
				lines.Add(line);
			}
			return lines.ToArray();
		}

		/// <summary>Takes a saved state: options and colours at once; period, indicators and drawings when the data comes.</summary>
		internal void ApplySettings(SeriesOptions options)
		{
			if (options == null)
				return;
			showVolume = options.ShowVolume;
			showCrosshair = options.ShowCrosshair;
			showGrid = options.ShowGrid;
			showLastPrice = options.ShowLastPrice;
			scaleOnLeft = options.ScaleLeft;
			autoScroll = options.AutoScroll;
			secondaryPanel.Enabled = options.ShowInfoBox;
			innerPanel.AutoScroll = options.AutoScroll;
			if (options.BarDistance > 0)
				innerPanel.BarDistance = options.BarDistance;
			ChartTextSettings text = (ChartTextSettings)textSettings.Clone();
			if (options.Font != null)
				text.Font = options.Font;
			text.FontColor = options.ForeColor;
			text.BackgroundColor = options.BackColor;
			text.GridLinesColor = options.GridColor;
			text.GridLineWidth = Math.Max(1, options.GridWidth);
			text.TimeCursor = options.ShowCrosshair;
			textSettings = text;
			ChartVisualSettings2 visual = options.MainSeries as ChartVisualSettings2;
			if (visual != null)
				visualSettings = visual;
			if (options.BarCount > 0)
				barCount = options.BarCount;
			if (options.Period != 0 || chartPeriod != 0)
			{
				chartPeriod = options.Period;
				chartBasePeriod = TimeUnits.GetBasePeriod(options.Period);
			}
			// panes, indicators and drawings
			List<ChartItemSettings> indicators = new List<ChartItemSettings>();
			ClearIndicators();
			DeleteAllDrawings(null);
			while (hosts.Count > 1)
				RemovePane(hosts[hosts.Count - 1]);
			ICloneable[] panes = options.Panes;
			if (panes != null)
			{
				for (int i = 0; i < panes.Length; i++)
				{
					ChartLayerSettings pane = panes[i] as ChartLayerSettings;
					if (pane == null)
						continue;
					ChartHost host = i < hosts.Count ? hosts[i] : AddPane();
					if (i > 0 && pane.Height > 0)
						host.Height = pane.Height;
					if (i == 0)
						SetSeriesRenderer(pane.ChartType);
					host.Model.Scale.Inverted = pane.Inverted;
					if (!pane.AutoScale && pane.ScaleMax > pane.ScaleMin)
					{
						host.Model.AutoScale = false;
						host.Model.Scale.SetRange(pane.ScaleMin, pane.ScaleMax);
					}
					if (pane.Items == null)
						continue;
					foreach (ICloneable value in pane.Items)
					{
						ChartItemSettings item = value as ChartItemSettings;
						if (item == null)
							continue;
						item.PanelIndex = i;
						if (item.Type == ChartItemSettings.IndicatorType)
							indicators.Add(item);
						else
							RestoreDrawing(host, item);
					}
				}
			}
			foreach (ChartItemSettings item in indicators)
				auxTable[item] = item;
			ApplyTextSettings();
			ArrangePanes();
			if (symbol.Length > 0)
				ConnectProvider();
		}

		/// <summary>A drawing made anew from its saved settings.</summary>
		private void RestoreDrawing(ChartHost host, ChartItemSettings item)
		{
			if (item.Name == ChartDrawState.RegressionTool)
			{
				SeriesSettings settings = item.Settings as SeriesSettings;
				if (settings != null && pricePainter != null)
				{
					ChartItemCollection channel = new ChartItemCollection(pricePainter.SeriesData);
					channel.Settings = settings;
					host.Model.AddWidget(channel);
					widgets.Add(channel);
				}
				return;
			}
			IInteractiveWidget widget = ChartDrawState.CreateWidget(item.Name);
			if (widget != null && item.Settings != null)
			{
				widget.Settings = item.Settings;
				host.Model.AddInteractive(widget);
			}
		}

		/// <summary>The saved colours of the lines of an indicator made anew.</summary>
		private void RestoreIndicatorLines(ChartPainter painter, ChartItemSettings item)
		{
			if (item.Children == null)
				return;
			foreach (IInteractiveWidget widget in painter.DataModel.InteractiveWidgets)
			{
				ChartIndicatorView view = widget as ChartIndicatorView;
				if (view == null || view.Painter != painter)
					continue;
				foreach (ChartItemSettings line in item.Children)
				{
					if (line != null && line.PanelIndex == view.SeriesIndex)
						view.StyleSettings = line.Settings as SeriesStyleSettings;
				}
			}
		}
	}
}
