namespace Data
{
    /// <summary>
    /// Event ids for the friend cells, the same numbers FriendService dispatches.
    /// </summary>
    public class EventType
    {
        // Same id as the request list's refresh, so the list redraws without the removed request.
        public const int UI_REMOVE_FRIEND_REQ_CELL = 101053;
        public const int UI_SET_SENDGOLD_BUTTON_STATE = 101054;
        public const int UI_SET_GET_FREE_FRINEDINVITE_BUTTON_STATE = 101056;
    }
}
