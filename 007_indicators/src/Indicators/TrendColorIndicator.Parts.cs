using interfaces;
using System.Drawing;

namespace Indicators {
    internal partial class TrendColorIndicator {
        /// <summary>
        /// Market facilitation index of the bar: its range per unit of volume (times the scale);
        /// <c>volume</c> gets the volume. NaN for a bar without volume.
        /// </summary>
        private double GetAvVolume(IDataCacheAccessProvider provider, int index, out double volume) {
            volume = SeriesMath.Volume(provider, index);
            if (!(volume > 0))
                return double.NaN;
            SeriesMath.LowHigh(provider, index, out var low, out var high);
            return (high - low) * maxValue / volume;
        }

        /// <summary>
        /// Colour of the bar from the changes of the index and of the volume: both up, both down,
        /// index up with volume down, index down with volume up.
        /// </summary>
        private Color GetColoredNodeColor(double indexChange, double volumeChange) {
            if (indexChange >= 0 && volumeChange >= 0)
                return firstColor;
            if (indexChange < 0 && volumeChange < 0)
                return secondColor;
            if (indexChange >= 0)
                return thirdColor;
            return fourthColor;
        }
    }
}
