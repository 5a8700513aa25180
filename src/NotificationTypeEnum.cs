namespace QuavaVan
{
    /// <summary>The notification types that NotificationItemV2 tells apart.</summary>
    public static class NotificationTypeEnum
    {
        public const byte FRIEND_REQUEST = 1;
        public const byte SERVER_MSG_RESULT = 3;
        public const byte FRIEND_RESULT = 2;
        public const byte COMMUNITY_REACT = 4;
    }
}
