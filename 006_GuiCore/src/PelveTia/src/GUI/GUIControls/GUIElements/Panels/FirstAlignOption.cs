namespace guicore.controls.panels
{
	public enum FirstAlignOption
	{
		ByDefault = 0,
		ByContent = 1
	}
}
