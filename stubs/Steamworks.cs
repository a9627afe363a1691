// Stand-in for the Steam client (Steamworks): a running client with the English language.
namespace Steamworks
{
    public static class SteamAPI
    {
        public static bool Init() { return true; }
    }

    public static class SteamApps
    {
        public static string GetCurrentGameLanguage() { return "english"; }
    }
}
