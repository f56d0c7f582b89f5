/// <summary>
/// Tracks which menu is open; tests set it before pressing Home.
/// </summary>
public class MenuManager
{
    public enum MenuState { NONE, MAIN_MENU, PLAYER_POSTCUSTOM_MENU }

    public static MenuState state;
}
