/// <summary>
/// An enum declared without members, so it has no named values.
/// </summary>
public enum ApplyingPrefabTypes
{
}
