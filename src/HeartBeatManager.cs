/*
 * Runs a ping loop. Init subscribes resPing to LoginService's pingMs and sends the first ping.
 * Each reply schedules the next ping 5 seconds later and dispatches event 101077 with the reply
 * value. endGamePing stops the loop.
 */
using Net.Socket;

public class HeartBeatManager : SingletonTemplate<HeartBeatManager>
{
    private long heartId = 0;

	public HeartBeatManager()
	{	
    }
    public void Init()
    {
		SingletonTemplate<LoginService>.Singleton.pingMs.addListener (resPing);
		ReqGamePing ();
	}
    private void resPing(int t)
    {
		heartId = CoroutineManager.Singleton.delayedCall (5f, ReqGamePing);

		SingletonTemplate<GED>.Singleton.ED.dispatchEvent (101077, t);
    }

	public void ReqGamePing()
    {

		SingletonTemplate<LoginService>.Singleton.reqGameDelayPing();
	}

    public void endGamePing()
    {
		CoroutineManager.Singleton.stopCoroutine (heartId);
        SingletonTemplate<LoginService>.Singleton.pingMs.removeListener(resPing);
    }
    
}
