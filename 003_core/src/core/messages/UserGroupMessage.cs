/*
 * Message with code 41 that carries a user group: its super-group id, group id and name, all
 * readable, writable and overridable.
 */
using core;
using core.data;
using core.connection;
using core.messages;
using core.interfaces;
using interfaces;

namespace core.messages
{
    public class UserGroupMessage : Message
    {
        private int _superGroupId;
        private int _groupId;
        private string _groupName;

        public virtual int SuperGroupId
        {
            get { return _superGroupId; }
            set { _superGroupId = value; }
        }

        public virtual int GroupId
        {
            get { return _groupId; }
            set { _groupId = value; }
        }

        public virtual string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }

        public override int Code
        {
            get { return 41; }
        }

        /// <summary>
        /// Leaves the ids at 0 and the name null until the setters are used.
        /// </summary>
        public UserGroupMessage()
        {
        }

        /// <summary>
        /// Fills all three values at once, in the order super-group id, group id, name.
        /// </summary>
        public UserGroupMessage(int superGroupId, int groupId, string groupName)
        {
            _superGroupId = superGroupId;
            _groupId = groupId;
            _groupName = groupName;
        }
    }
}
