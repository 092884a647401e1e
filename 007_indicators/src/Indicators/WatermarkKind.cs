/*
 * Lists watermark kinds with fixed integer values from zero to two.
 */
namespace Indicators {
    internal enum WatermarkKind {
        /// <summary>
        /// Being zero, this is the default value of any WatermarkKind field that has not been
        /// assigned.
        /// </summary>
        Hidden = 0,
        Visible = 1,
        bCloseLine = 2,
    }
}
