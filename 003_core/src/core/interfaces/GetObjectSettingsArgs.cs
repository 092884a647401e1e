/*
 * Asks for an object's settings by ObjectId; DefaultSettings starts null for a handler to set, and
 * the base receives a null callback.
 */
using System;
using interfaces;

namespace core.interfaces
{
    public class GetObjectSettingsArgs : ParamEventArgs
    {
        public string ObjectId { get { return objectId; } } string objectId;
        public ICloneable DefaultSettings { get { return defaultSettings; } set { defaultSettings = value; } } ICloneable defaultSettings;
        public GetObjectSettingsArgs(string objectId)
            : base(null)
        {
            this.objectId = objectId;
        }
    }
}
