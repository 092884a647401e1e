/*
 * Two delegate signatures: one returns a group string, the other receives an object array and a
 * string array.
 */
namespace guicore.dataview
{
	public delegate string GetGroupDelegate();

	public delegate void GetValueDelegate(object[] values, string[] formValues);
}
