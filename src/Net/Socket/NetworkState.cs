/*
 * Socket states: a run from 0 to 4, then codes from 10101 upward, plus one code at 10060.
 */
namespace Net.Socket
{
    public enum NetworkState
    {
        NormalState,
        SendState,
        SendDataFail,
        ReceiveDataFail,
        ReceivedState,
        /// <summary>
        /// The members after this one count on from here, so ConnectingState is 10102 and
        /// ReconnectFail is 10106.
        /// </summary>
        DisConnectState = 10101,
        ConnectingState,
        NetworkDataError,
        ReconnectState,
        ReconnectSuccess,
        ReconnectFail,
        CommunicateTimeOut = 10060
    }
}
