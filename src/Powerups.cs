public enum Powerups
{
    NONE,
    GROW,
    WATER,
    FIRE,
    TRIPLE
}
