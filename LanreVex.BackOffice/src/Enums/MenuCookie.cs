/*
 * Name of the cookie that holds the menu's state.
 */
namespace LanreVex.BackOffice.Enums
{
    public static class MenuCookie
    {
        public const string MenuState = "menuState";
    }
}
