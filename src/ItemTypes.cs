public enum ItemTypes
{
}
