/// <summary>
/// Time box events (the TimeBoxData.TimeBoxEventId values TimeBoxData dispatches) and the
/// analytics event TalkingDataMrg listens on.
/// </summary>
public enum e_DataEvent
{
    BI = (int)EventId.TalkingDataEvent,
    Client_boxOpengAskBox = (int)TimeBoxData.TimeBoxEventId.ClickBox,
    Client_boxRemove = (int)TimeBoxData.TimeBoxEventId.RemoveBox,
    Client_boxAdd = (int)TimeBoxData.TimeBoxEventId.AddBox,
    Client_boxUpdate = (int)TimeBoxData.TimeBoxEventId.UpdateBox,
    Client_boxOpenLeftTimeUpdate = (int)TimeBoxData.TimeBoxEventId.UpdateTimeBox,
}
