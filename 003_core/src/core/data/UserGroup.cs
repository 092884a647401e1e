/*
 * Represents a user group linked to its parent by SuperGroupId, built either from a
 * UserGroupMessage or from plain values. ToString puts one tab before the name for each ancestor
 * that is not a root, found by walking parent ids through the data cache. It then appends the
 * result of GetVendorName.
 */
using core.messages;

namespace core.data
{
		public class UserGroup : DataCacheBusinessObject
		{
				public UserGroup(BaseDataCache dataCache, UserGroupMessage userGroupMsg) : base(dataCache)
				{
						superGroupId = userGroupMsg.SuperGroupId;
						groupId = userGroupMsg.GroupId;
						groupName = userGroupMsg.GroupName;
				}

				public UserGroup(int superGroupId, int groupId, string groupName, BaseDataCache dataCache) : base(dataCache)
				{
						this.superGroupId = superGroupId;
						this.groupId = groupId;
						this.groupName = groupName;
				}

				public int SuperGroupId {
						get { return superGroupId; }
						set { superGroupId = value; }
				}

				public int GroupId {
						get { return groupId; }
						set { groupId = value; }
				}

				public string GroupName {
						get { return groupName; }
						set { groupName = value; }
				}

				public override string ToString()
				{
						return this.Prefix + groupName + GetVendorName();
				}

				private string Prefix {
						get {
								string prefix = "";
								// With no cache, parents cannot be looked up, so the name is shown
								// without indent.
								if (DataCache == null)
										return prefix;

								UserGroup userGroup = DataCache.GetUserGroupById(superGroupId);
								// A root is a group whose SuperGroupId equals its own GroupId.
								// Example: A under B under root R: B adds a tab and R ends the
								// loop, so A gets one tab and B none. The loop also stops at an id
								// the cache returns null for.
								while (userGroup != null && userGroup.SuperGroupId != userGroup.groupId) {
										prefix += "	";
										userGroup = DataCache.GetUserGroupById(userGroup.superGroupId);
								}

								return prefix;
						}
				}

				#region Private members
				private int superGroupId;
				private int groupId;
				private string groupName;
				#endregion

		}
}
