public enum ItemColor
{
}
