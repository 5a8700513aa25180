// Stand-in for the Facebook SDK's FBSettings: the app id, empty since no app is registered.
namespace Facebook
{
    public static class FBSettings
    {
        public static string AppId { get { return string.Empty; } }
    }
}
