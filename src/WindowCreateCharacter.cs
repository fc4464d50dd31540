/*
 * Character creation window. It fills the name field with a random name and, on confirm, sends
 * LoginService.reqCreate with the player's userId, then waits on LoginService observables. A
 * ResPlayerInfo reply initialises PlayerInfo and loads the main scene; a ResCreateFail reply is
 * only logged.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;

/*
 * dec;创建角色窗口
 * */
public class WindowCreateCharacter : BaseUIWindow
{
    Button mBtn_sure;
    InputField mInput_name;
    public WindowCreateCharacter()
    {
       
    }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mBtn_sure = getComponent<Button>(0);
        mInput_name = getComponent<InputField>(1);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtn_sure = null;
        mInput_name = null;
    }

    protected override void onShow()
    {
        base.onShow();
        // Each show replaces the field with a new random name.
        mInput_name.text = SingletonTemplate<RandName>.Singleton.GetRandomName();
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(mBtn_sure, onBtn_sureClick);
        SingletonTemplate<LoginService>.Singleton.obs_resPlayerInfo.addListener(resPlayerInfo);
        SingletonTemplate<LoginService>.Singleton.obs_resCreateFail.addListener(resCreateFail);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<LoginService>.Singleton.obs_resPlayerInfo.removeListener(resPlayerInfo);
        SingletonTemplate<LoginService>.Singleton.obs_resCreateFail.removeListener(resCreateFail);
    }

    /*
     * @dec     玩家信息返回进入游戏主界面
     * @param   Message.ResPlayerInfo
    */
    void resPlayerInfo(ResPlayerInfo res)
    {
        //赋值
        SingletonTemplate<PlayerInfo>.Singleton.Init(res);
        // Init runs before loadScene, so PlayerInfo already holds the reply when the Main scene
        // starts.
        SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Main);
    }

    void resCreateFail(ResCreateFail res)
    {
        Logger.err("角色创建失败!");
    }

    public override void onUpdate(float deltaTime)
    {
        base.onUpdate(deltaTime);
    }
    /*
     * @dec; 点击确认发送创建角色请求
    */
    void onBtn_sureClick()
	{
        string name = mInput_name.text;
        // An empty name is only logged: no tip is shown and no request is sent. A name made of
        // spaces passes this check.
        if (string.IsNullOrEmpty(name))
        {
            Logger.err("玩家名字不能为空!");
            return;
        }
        SingletonTemplate<LoginService>.Singleton.reqCreate(name, SingletonTemplate<PlayerInfo>.Singleton.userId);
    }
}
