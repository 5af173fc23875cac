/// <summary>
/// Game flow states that BHEventGame.GameStatus stores and broadcasts.
/// </summary>
public enum GameState
{
    Menu,
    PlayMenu,
    PrePlayBanner,
    Playing,
    Pause,
    WaitAfterClose,
    PreFailed,
    OutOfMoves,
    GameOver,
    WinBanner,
    WinMenu
}
