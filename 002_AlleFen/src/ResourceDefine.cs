using AlleFen;

/// <summary>
/// Resource path of each ResourceID: the name of the id, as the prefab under Resources is named.
/// </summary>
public static class ResourceDefine
{
    public static string GetResourceNameByID(ResourceID id)
    {
        return id.ToString();
    }
}
