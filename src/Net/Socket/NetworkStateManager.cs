/*
 * Tracks a NetworkManager's connection state and turns socket errors into NetworkState values.
 * CheckNetworkState treats every state except DisConnectState as connected.
 */
using System.Net.Sockets;

namespace Net.Socket
{
    public class NetworkStateManager
    {
        private NetworkManager owner;
        private NetworkState previousState;
        private NetworkState currentState;
        
        public NetworkStateManager(NetworkManager networkManager)
        {
            owner = networkManager;
        }
        
        public NetworkState CurrentState
        {
            get { return currentState; }
        }
 
        public bool CheckNetworkState()
        {
            return currentState != NetworkState.DisConnectState;
        }
        
        /// <summary>
        /// Setting the current state again is ignored, except for DisConnectState, which is applied
        /// even when it is already current.
        /// </summary>
        public void DoChangeState(NetworkState state)
        {
            if (currentState == state && currentState != NetworkState.DisConnectState)
                return;
 
            currentState = state;
            previousState = currentState;
        }
        
        /// <summary>
        /// Success leaves the state unchanged. TimedOut maps to CommunicateTimeOut. Disconnecting
        /// and every unlisted error map to DisConnectState. Every error is logged, including
        /// Success.
        /// </summary>
        public void DoChangeState(SocketError error)
        {
            switch (error)
            {
                case SocketError.Success:
                    break;
                case SocketError.Disconnecting:
                    DoChangeState(NetworkState.DisConnectState);
                    break;
                case SocketError.TimedOut:
                    DoChangeState(NetworkState.CommunicateTimeOut);
                    break;
                default:
                    DoChangeState(NetworkState.DisConnectState);
                    break;
            }
            Logger.dbg("<color=blue> Network error = </color>" + error);
        }
    }

}
