/// <summary>
/// 关联表中的一行：显示名、键、类型名
/// </summary>
public class GLListVO
{
    /// <summary>
    /// Each field starts as an empty string, not null.
    /// </summary>
    public string showName = "";
    public string key = "";
    public string typeName = "";
}
