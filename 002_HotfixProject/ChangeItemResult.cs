/// <summary>
/// 更换装备时选择
/// </summary>
public enum ChangeItemResult{
	Default=-1,
	True,
	False,
	Cancel
}
