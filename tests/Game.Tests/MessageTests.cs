/*
 * Sends a ReqCreate with only userId set as message 100202, then checks that the copy read back
 * has an empty name and the same userId.
 */
using Message;
using Xunit;

public class MessageTests
{
    [Fact]
    public void RequiredStringLeftOutIsSentEmptyAndReadBack()
    {
        var req = new ReqCreate { userId = "u1" };
        var sent = new SMessage((int)ReqCreate.MsgID.eMsgID, req);
        var back = new RMessage(sent.MsgId, sent.Content).deserialize<ReqCreate>();
        Assert.Equal(100202, sent.MsgId);
        Assert.Equal("", back.name);
        Assert.Equal("u1", back.userId);
    }
}
