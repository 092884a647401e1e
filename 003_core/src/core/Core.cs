/*
 * Static entry points that forward initialisation, loading and shutdown to ReservedHelper and hold
 * the control point handed to CompleteInit.
 */
using App.Registry;
using interfaces;
namespace core {
    //Summary description for Core.
    public class Core {
        #region Private implementation variables
        static object currentControlPoint;
        #endregion
        #region Public methods
        public static IDataCacheAccessControl ControlPoint {
            get {
                // Returns null before CompleteInit and after Dispose; the stored object is cast on
                // each read, so it must implement IDataCacheAccessControl.
                return (IDataCacheAccessControl)currentControlPoint;
            }
        }
        public static void Init() {
            ReservedHelper.Initialize();
        }
        public static void LoadCore() {
            ReservedHelper.LoadCore();
        }
        public static void LoadPlugins() {
            ReservedHelper.LoadPlugins();
        }
        public static void CompleteInit(object controlPoint, object workSpace) {
            currentControlPoint = controlPoint;
            ReservedHelper.Initialize(controlPoint, workSpace);
        }
        public static void Dispose() {
            ReservedHelper.Shutdown();
            currentControlPoint = null;
        }
        #endregion
    }
}
