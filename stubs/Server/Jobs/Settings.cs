// Stand-in for the game server's tutorial state: the guide's end is kept, and later log-ins report guideOver.
using Message;

namespace ServerStandIn
{
    public partial class GameServer
    {
        void RegisterSettings()
        {
            On<ReqQuitGuide>((s, r) => s.Role.GuideOver = true);
        }
    }
}
