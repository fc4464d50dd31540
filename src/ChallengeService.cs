/*
 * Keeps PVEChallengeData in step with the server. The login reply passes the full list of cleared
 * stage ids, and each later reply passes one newly cleared id. Starting a stage sends only its id.
 */
using Message;
using UnityEngine;

/// <summary>
/// Single-player challenge stages: the cleared list at login, each newly cleared stage, and the
/// start request.
/// </summary>
public class ChallengeService : BaseService<ChallengeService>
{
    public override void initService()
    {
        base.initService();
        // Removing before adding keeps a second initService from registering the same handler
        // twice.
        this.removeMsgReceiver<ResChallengedList>(resChallengedList);
        this.addMsgReceiver<ResChallengedList>(resChallengedList);
        this.removeMsgReceiver<ResAddChallenge>(resAddChallenge);
        this.addMsgReceiver<ResAddChallenge>(resAddChallenge);
    }

    public void reqStartChallenge(int id)
    {
        ReqStartChallenge req = new ReqStartChallenge();
        req.id = id;
        this.sendMessage(req);
    }

    private void resChallengedList(RMessage msg)
    {
        ResChallengedList res = msg.deserialize<ResChallengedList>();
        PVEChallengeData.Get.SetInfo(res.ids);
    }

    private void resAddChallenge(RMessage msg)
    {
        ResAddChallenge res = msg.deserialize<ResAddChallenge>();
        PVEChallengeData.Get.UpdateLevelData(res.id);
    }
}
