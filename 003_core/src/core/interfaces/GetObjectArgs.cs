/*
 * Carries an object identifier, fixed at construction, together with an Object slot that starts
 * out null and can be set afterwards through its public setter.
 */
using System;

namespace core.interfaces
{
    public class GetObjectArgs : global::interfaces.ParamEventArgs
    {
        #region Fields
        private string objectId;

        private object objectValue;
        #endregion

        #region Properties

        public string ObjectId
        {
            get
            {
                return this.objectId;
            }
        }

        public object Object
        {
            get { return objectValue; }
            set { objectValue = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Passes null to the base constructor, so only the identifier is stored here.
        /// </summary>
        public GetObjectArgs(string objectId) : 
            base(null)
        {
            this.objectId = objectId;
        }

        #endregion
    }
}
