/*
 * Tutorial overlay that steps through the guide rows from t_guideContainer, with curGuideIndex as
 * the position. Each step borrows a scene object found by name, moving it from its parent into
 * obj_uiLayer, shows an optional dialogue bubble and arrow, sets the masks, and by t_type adds map
 * ring markers, a path arrow or a forced downward joystick move. A step ends on event 80001, its
 * timer, a permitted click, or onUpdate seeing the player reach the map targets; FinishedStep then
 * advances and Guide lays out the next row. Past the last row the borrowed object goes back and
 * the window closes.
 */
using UnityEngine.UI;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;


public class WindowGuide : BaseUIWindow
{
    //数据bean
    private t_guideBean curBean;
    //list
    private List<t_guideBean> listBean;
    //当前引导索引
    private int curGuideIndex;
    //UI目标存放层
    private Transform obj_uiLayer;
    //UI目标
    private GameObject obj_ui;
    //UI原目标层级
    private GameObject obj_uiOldParent;
    //对话
    private GameObject obj_dialogue;
    //箭头
    private GameObject obj_arrow;
    //该条引导计时值
    private long timerId;

    //角色
    private ActorPlayer mActor;
    //地图目标点
    private MapPoint targetMapPoint;
    //地图目标点动画指示点
    GameObject obj_point;
    //引导箭头
    GameObject arrawEffect;
    //地图多点引导数据
    private Dictionary<MapPoint, GameObject> mapPoints;
    //临时删除数据
    private List<MapPoint> tempDestroyPoints;

    //玩家需要移动到达某个格子
    private MapPoint playerMoveToTarget;
    //玩家是否为移动状态
    private bool playerMoveTotarget;
    public WindowGuide()
    {
    }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        obj_uiLayer = getComponent<Transform>("obj_uiLayer");
        obj_dialogue = getGameobject("obj_dialogue");
        obj_arrow = getGameobject("obj_arrow");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        obj_uiLayer = null;
        obj_dialogue = null;
        obj_arrow = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        // Both handlers must be removed in removeListeners with the same ids; 80002 hides the
        // window without ending the guide.
        SingletonTemplate<GED>.Singleton.ED.addListener(80001, FinishedStep);
        SingletonTemplate<GED>.Singleton.ED.addListener(80002, Hide);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(80001, FinishedStep);
        SingletonTemplate<GED>.Singleton.ED.removeListener(80002, Hide);
    }
    protected override void onShow()
    {
        base.onShow();
        // An empty table closes the window at once, without the end-of-guide requests that Guide
        // sends.
        listBean = BeanFactory.GetBeanDataManager().t_guideContainer.getList();
        if (listBean.Count == 0)
        {
            onClose();
            return;
        }
        else
        {
            Guide();
        }

    }

    //引导
    private void Guide()
    {
        // Drops the previous step's timer so it cannot fire FinishedStep again after this step has
        // been laid out.
        cancelDelayCall(timerId);
        // Re-shows the window in case Hide or OnDestroyUI deactivated it.
        mInterface.gameObject.SetActive(true);
        // Reached once the index has passed the last row, including when FinishedStep found no row
        // with t_step 1.
        if (listBean.Count <= curGuideIndex)
        {
            if (obj_ui != null)
            {
                obj_arrow.transform.SetParent(mInterface.transform);
                obj_ui.transform.parent = obj_uiOldParent.transform;
            }
			SingletonTemplate<FightService>.Singleton.reqQuitGuide();
            SingletonTemplate<PlayerInfo>.Singleton.SetGuideOver();

            onClose();
            return;
        }

        curBean = listBean[curGuideIndex];

        // UIGuide runs for every type; type 1 adds nothing beyond it, and unlisted types get no
        // map behaviour.
        UIGuide();

        switch (curBean.t_type)
        {
            case 1:
                break;
            case 2:
                MapGuide();
                break;
            case 3:
                MapPointsGuide();
                break;
            case 4:
                MoveToBombAreaOutside();
                break;
        }

        DisableSetting();

        if (curBean.t_time > 0)
        {
            // t_time is in milliseconds: a value of 1500 waits 1.5 seconds before FinishedStep
            // runs.
            float time = curBean.t_time / 1000.0f;
            timerId = delayCall(time, () =>
                {
                    FinishedStep(null);
                });

        }
    }

    /// <summary>
    /// 设置遮罩
    /// </summary>
    private void DisableSetting()
    {
        // Each flag shows its layer only when it equals 1; any other value hides it.
        setGameobjectActive("obj_maskLayer", curBean.t_disableOther == 1);
        setGameobjectActive("obj_mask", curBean.t_showMask == 1);
        setGameobjectActive("obj_uiLayerMask", curBean.t_disableAll == 1);
    }

    private void FinishedStep(BaseEvent e)
    {
        // After the increment, curGuideIndex - 1 is the step that just finished.
        curGuideIndex++;
        if (listBean.Count > curGuideIndex - 1)
        {
            curBean = listBean[curGuideIndex - 1];
            // In battle, finishing a step whose t_step is not 1 jumps back to the first row with
            // t_step 1. Trace: with t_step values 0, 0, 1 the loop counts to 3 and then steps back
            // to 2, the index of that row; with no such row it ends at listBean.Count and Guide
            // ends the guide.
            if (SingletonBehaviour<GameManager>.Singleton.CurrentState == GameManager.GameState.Battle && curBean.t_step != 1)
            {
                curGuideIndex = 0;
                foreach (t_guideBean bean in listBean)
                {
                    curGuideIndex++;
                    if (bean.t_step == 1)
                    {
                        curGuideIndex--;
                        break;
                    }
                }
            }

        }

        Guide();
    }

    void Hide(BaseEvent obj)
    {

        if (obj_ui != null)
        {
            obj_ui.transform.parent = obj_uiOldParent.transform;
        }
        obj_arrow.transform.SetParent(mInterface.transform);
        // Only deactivates; obj_ui is kept, and the next Guide call re-shows the window and sets
        // the object's parent again.
        mInterface.gameObject.SetActive(false);
    }

    /// <summary>
    /// 引导UI
    /// </summary>
    private void UIGuide()
    {
        // Returns the previous step's object and its arrow before a new one is borrowed.
        if (obj_ui != null)
        {
            obj_arrow.transform.SetParent(mInterface.transform);
            obj_ui.transform.parent = obj_uiOldParent.transform;
            obj_uiOldParent.getOrAddComponent<GameObjectDestroyNotify>().AddDestryCallback(null);
        }
        // t_param names the target; when nothing matches, the step has no borrowed object and
        // SetArrowDir hides the arrow.
        obj_ui = GameObject.Find(curBean.t_param);
        if (obj_ui == null)
        {
            obj_ui = null;
        }
        else
        {
            obj_uiOldParent = obj_ui.transform.parent.gameObject;
            // The original parent is remembered so the object can be put back at the next step, in
            // Hide and at the end of the guide.
            obj_ui.transform.SetParent(obj_uiLayer);

            if (obj_uiOldParent != null)
            {
                obj_uiOldParent.getOrAddComponent<GameObjectDestroyNotify>().AddDestryCallback(OnDestroyUI);
            }
        }

        if (string.IsNullOrEmpty(curBean.t_dialoguet))
        {
            obj_dialogue.SetActive(false);
        }
        else
        {
            obj_dialogue.SetActive(true);
            setText("txt_content", curBean.t_dialoguet);
        }
        RectTransform rect = obj_dialogue.GetComponent<RectTransform>();
        RectTransform textRect = getComponent<RectTransform>("txt_content");

        // dialogueDir 0 places the bubble 222 units left of centre; any other value mirrors it
        // about the Y axis, moves it 222 units right and gives the text the same rotation.
        if (curBean.dialogueDir == 0)
        {
            rect.localEulerAngles = Vector3.zero;
            rect.anchoredPosition = new Vector2(-222, 0);
            textRect.localEulerAngles = Vector3.zero;
        }
        else
        {
            rect.localEulerAngles = new Vector3(0, 180, 0);
            rect.anchoredPosition = new Vector2(222, 0);
            textRect.localEulerAngles = new Vector3(0, 180, 0);
        }


        setGameobjectActive("obj_continue", curBean.t_clickSkip == 1);

        SetArrowDir();
    }

    //设置箭头指向
    private void SetArrowDir()
    {
        // The arrow needs a borrowed object to attach to, because its position is given relative
        // to that object.
        if (string.IsNullOrEmpty(curBean.t_arrowPoint) || obj_ui == null)
        {
            obj_arrow.SetActive(false);
            return;
        }



        string pos = curBean.t_arrowPoint;
        int[] posArr = SplitStringToIntArr(pos);
        if (posArr == null)
        {
            return;
        }
        obj_arrow.SetActive(true);
        // Parented to the target, so anchoredPosition from t_arrowPoint is measured in the
        // target's space; this is why every path that returns or destroys obj_ui first moves the
        // arrow back to mInterface.
        obj_arrow.transform.SetParent(obj_ui.transform);
        RectTransform ar = obj_arrow.GetComponent<RectTransform>();
        ar.anchoredPosition = new Vector2(posArr[0], posArr[1]);
        Vector3 localEuler = Vector3.zero;
        // 0 keeps the default rotation, 1 turns it 180 degrees, 2 and 3 turn it 90 degrees each
        // way; other values also keep the default.
        switch (curBean.t_arrowDir)
        {
            case 0:
                localEuler = Vector3.zero;
                break;
            case 1:
                localEuler = new Vector3(0, 0, 180.0f);
                break;
            case 2:
                localEuler = new Vector3(0, 0, -90.0f);
                break;
            case 3:
                localEuler = new Vector3(0, 0, 90.0f);
                break;
        }
        ar.localEulerAngles = localEuler;
    }

    private void OnDestroyUI()
    {
        // Callback registered on the borrowed object's original parent in UIGuide. It drops the
        // step timer, moves the arrow out, destroys the borrowed object and hides the window,
        // leaving curGuideIndex unchanged.
        cancelDelayCall(timerId);
        if (obj_arrow != null)
        {
            obj_arrow.transform.SetParent(mInterface.transform);
        }
        if (obj_ui != null)
        {
            SingletonTemplate<Res>.Singleton.destroy(obj_ui, true);
        }
        if (mInterface != null)
        {
            mInterface.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 地图单点引导
    /// </summary>
    void MapGuide()
    {
        string pos = curBean.t_mapPoint;
        int[] posArr = SplitStringToIntArr(pos);
        if (posArr == null)
        {
            return;
        }

        if (mActor == null)
        {
            mActor = SingletonTemplate<PlayerManager>.Singleton.MainPlayer;
        }

        Vector3 worldPos = SingletonTemplate<MapManager>.Singleton.PointToPosition(posArr[0], posArr[1]);
        obj_point = SingletonTemplate<Res>.Singleton.InstantiateModel("ring_effect");
        obj_point.transform.position = worldPos;

        targetMapPoint = new MapPoint(posArr[0], posArr[1]);
        // Without the main player yet there is no start cell for the arrow; MapGuideUpdate waits
        // for the player.
        if (mActor == null)
        {
            return;
        }

        MapPoint playerMapPoint = SingletonTemplate<MapManager>.Singleton.PositionToPoint(mActor.TransformExt.position);


        arrawEffect = SingletonTemplate<Res>.Singleton.InstantiateModel("guideArrow_effect");
        // The arrow starts at the player's cell and points along the axis with the larger gap.
        // Example: player at (5,3), target at (2,4) gives dx 3 and dy -1, so it turns to -90
        // degrees and Init gets 3. Equal gaps take the y branch.
        int dx = playerMapPoint.x - targetMapPoint.x;
        int dy = playerMapPoint.y - targetMapPoint.y;

        GuideArrowEffect script = arrawEffect.GetComponent<GuideArrowEffect>();

        if (Mathf.Abs(dx) > Mathf.Abs(dy))
        {
            if (dx > 0)
            {
                arrawEffect.transform.localEulerAngles = new Vector3(0, -90, 0);
            }
            else
            {
                arrawEffect.transform.localEulerAngles = new Vector3(0, 90, 0);
            }

            script.Init(Mathf.Abs(dx));
        }
        else
        {
            if (dy > 0)
            {
                arrawEffect.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
            else
            {
                arrawEffect.transform.localEulerAngles = new Vector3(0, 180, 0);

            }

            script.Init(Mathf.Abs(dy));
        }

        script.transform.position = SingletonTemplate<MapManager>.Singleton.PointToPosition(playerMapPoint);

    }

    /// <summary>
    /// 更新地图引导逻辑
    /// </summary>
    void MapGuideUpdate()
    {
        // The player may not exist when the step starts; it is looked up each frame until found,
        // and the arrival check waits for the next frame.
        if (mActor == null)
        {
            mActor = SingletonTemplate<PlayerManager>.Singleton.MainPlayer;
            return;
        }

        if (SingletonTemplate<MapManager>.Singleton.WorldPointEqualsMapPoint(mActor.TransformExt.position, targetMapPoint))
        {
            // This step's markers are cleaned up before the step is advanced, since a type 2 next
            // step puts its own markers in obj_point and arrawEffect.
            if (obj_point != null)
            {
                SingletonTemplate<Res>.Singleton.destroy(obj_point, true);
            }
            if (arrawEffect != null)
            {
                SingletonTemplate<Res>.Singleton.destroy(arrawEffect, true);
            }
            FinishedStep(null);

            // The joystick is stopped on arrival; onUpdate resumes it on the next mouse release.
            if (JoystickConsole.instance != null)
            {
                JoystickConsole.instance.Stop();
            }
        }
    }
    /// <summary>
    /// 字符串转点坐标
    /// </summary>
    /// <returns>The string to int arr.</returns>
    /// <param name="s">S.</param>
    private int[] SplitStringToIntArr(string s)
    {
        // Accepts "(x,y)" or "x,y"; parts after the second are ignored. A part that fails to parse
        // becomes 0, so "(a,7)" gives [0, 7].
        s = s.Replace("(", string.Empty);
        s = s.Replace(")", string.Empty);
        string[] p = s.split(',');

        if (p.Length < 2)
        {
            // Returning null also hides the arrow, even when the caller is a map guide rather than
            // SetArrowDir.
            obj_arrow.SetActive(false);
            return null;
        }
        int x = 0;
        int.TryParse(p[0], out x);
        int y = 0;
        int.TryParse(p[1], out y);

        return new int[] { x, y };
    }

    void MapPointsGuide()
    {
        mapPoints = new Dictionary<MapPoint, GameObject>();
        tempDestroyPoints = new List<MapPoint>();
        // Cells are separated by ';', each in the "(x,y)" form; entries with fewer than two parts
        // are skipped.
        string[] points = curBean.t_mapPoint.split(';');
        foreach (string s in points)
        {
            int[] posArr = SplitStringToIntArr(s);
            if (posArr == null)
            {
                continue;
            }
            Vector3 worldPos = SingletonTemplate<MapManager>.Singleton.PointToPosition(posArr[0], posArr[1]);
            // This local shadows the obj_point field, so these rings are tracked only through
            // mapPoints.
            GameObject obj_point = SingletonTemplate<Res>.Singleton.InstantiateModel("ring_effect");
            obj_point.transform.position = worldPos;
            MapPoint p = new MapPoint(posArr[0], posArr[1]);

            mapPoints.Add(p, obj_point);
        }
    }

    void MapPointsGuideUpdate()
    {
        if (mActor == null)
        {
            mActor = SingletonTemplate<PlayerManager>.Singleton.MainPlayer;
            return;
        }
        bool isDestroy = false;
        // Keys are collected and removed after the loop because a Dictionary cannot be changed
        // while it is being enumerated.
        foreach (KeyValuePair<MapPoint, GameObject> pair in mapPoints)
        {
            if (SingletonTemplate<MapManager>.Singleton.WorldPointEqualsMapPoint(mActor.TransformExt.position, pair.Key) && pair.Value != null)
            {
                SingletonTemplate<Res>.Singleton.destroy(pair.Value, true);
                isDestroy = true;
                tempDestroyPoints.Add(pair.Key);
            }
        }

        if (isDestroy)
        {
            foreach (MapPoint p in tempDestroyPoints)
            {
                mapPoints.Remove(p);
            }
            tempDestroyPoints.Clear();
        }

        // The step ends once every ring is gone; if no entry parsed, this happens on the first
        // frame with a player.
        if (mapPoints.Count == 0)
        {
            FinishedStep(null);
        }
    }

    //向下移动两格离开炸弹区域
    void MoveToBombAreaOutside()
    {
        
        if (mActor == null)
        {
            mActor = SingletonTemplate<PlayerManager>.Singleton.MainPlayer;
        }
        // The target is two rows below the current cell, taken as y + 2, and the joystick is held
        // down until MoveToBombAreaOutsideUpdate releases it.
        MapPoint currentPoint = SingletonTemplate<MapManager>.Singleton.PositionToPoint(mActor.TransformExt.position);
        currentPoint.y += 2;
        playerMoveToTarget = currentPoint;
        playerMoveTotarget = true;
        SingletonTemplate<JoystickManager>.Singleton.OtherConsole(JoystickConsole.Direction.Down, true);
    }

    void MoveToBombAreaOutsideUpdate()
    {
        if (playerMoveToTarget == null)
        {
            return;
        }
        MapPoint p = SingletonTemplate<MapManager>.Singleton.PositionToPoint(mActor.TransformExt.position);
        // The check is strictly greater: starting at y 4 the target is 6 and the joystick is
        // released at y 7. This only stops the movement; the step still needs its timer, a click
        // or event 80001 to finish.
        if (p.y > playerMoveToTarget.y)
        {
            SingletonTemplate<JoystickManager>.Singleton.OtherConsole(JoystickConsole.Direction.Center, false);
            playerMoveTotarget = false;
            return;
        }
    }

    public override void onUpdate(float deltaTime)
    {
        base.onUpdate(deltaTime);
        // Skipping reacts to the press of mouse button 0; its release resumes a joystick that is
        // stopped.
        if (Input.GetMouseButtonDown(0) && curBean.t_clickSkip == 1)
        {
            FinishedStep(null);
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (JoystickConsole.instance != null)
            {
                if (JoystickConsole.instance.IsStop())
                {
                    JoystickConsole.instance.Resume();
                }
            }
        }

        // Types 2 and 3 poll the player's cell every frame; the type 4 move is polled through
        // playerMoveTotarget, which stays set after the step changes until the move ends.
        if (curBean.t_type == 2)
        {
            MapGuideUpdate();
        }
        else if (curBean.t_type == 3)
        {
            MapPointsGuideUpdate();
        }

        if (playerMoveTotarget)
        {
            MoveToBombAreaOutsideUpdate();
        }
    }
}
