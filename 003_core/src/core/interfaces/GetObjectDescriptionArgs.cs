/*
 * Event arguments that take an object id in and carry a description, sort id and group back as
 * settable properties; no callback is passed to the base, sortId starts at 0 and the strings start
 * null.
 */
using interfaces;

namespace core.interfaces
{

    public class GetObjectDescriptionArgs : ParamEventArgs
    {
        private string objectId;
        private string description;
        private int sortId;
        private string group;

        public GetObjectDescriptionArgs(string objectId)
            : base(null)
        {
            this.objectId = objectId;
        }

        public string ObjectId => objectId;

        public string Description
        {
            get => description;
            set => description = value;
        }

        public int SortId
        {
            get => sortId;
            set => sortId = value;
        }

        public string Group
        {
            get => group;
            set => group = value;
        }
    }
}
