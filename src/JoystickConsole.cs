/*
 * Turns touches on a four-arrow pad into one of five directions and sends each change to
 * DirJoysticManager as a unit vector on the X/Z plane. Start finds the child rects and sprites,
 * then measures the pad's radii in screen pixels. Pointer down picks the arrow under the touch and
 * slides the pad toward it, drag sorts the touch by angle, and pointer up recentres the pad.
 * tempDir holds the last reported direction, so most handlers report only on a change, and
 * Stop/Resume gate drag input.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class JoystickConsole : EventTrigger
{
    Camera mCamera;
    RectTransform joystick;
    RectTransform thumb;
    RectTransform maskPoint;

    RectTransform left;
    RectTransform right;
    RectTransform up;
    RectTransform down;

    Image img_left;
    Image img_right;
    Image img_up;
    Image img_down;
    Image curActiveImage;

    
    
    Vector2 joystickPos;
    /// <summary>
    /// Outer radius in screen pixels, set by SetRadius; presses farther than this from the centre
    /// are ignored.
    /// </summary>
    int joystickRadius = 200;
    /// <summary>
    /// Outer radius in the pad's own UI units: half its width minus 10.
    /// </summary>
    int rawJoystickRadius = 200;
    /// <summary>
    /// Dead-zone radius: it starts as 55 UI units and SetRadius overwrites it with the screen-pixel
    /// equivalent, so a second SetRadius call would convert the converted value again.
    /// </summary>
    int ignoreRadiuse = 55;
    /// <summary>
    /// UI units per screen pixel; TweenerJoystick uses it to turn a touch offset into
    /// anchored-position units.
    /// </summary>
    float screenUIScale = 0f;
    /// <summary>
    /// Largest vertical drift from the rest position at which an Up press still slides the pad.
    /// </summary>
    float offectMaxDis = 40;

    public enum Direction
    {
        Center = 0,
        Left = 1,
        Right = 2,
        Up = 3,
        Down = 4
    }

    /// <summary>
    /// Direction currently held; Update forwards frame updates only while this isn't Center.
    /// </summary>
    Direction curDir = Direction.Center;

    Sprite dis;
    Sprite active;
    public static JoystickConsole instance;
    void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        UIInterface uiIns = this.GetComponent<UIInterface>();
        thumb = uiIns.getComponent<RectTransform>("obj_thumb");

        maskPoint = uiIns.getComponent<RectTransform>("obj_maskPoint");
        
        left = uiIns.getComponent<RectTransform>("obj_leftArraw");
        right = uiIns.getComponent<RectTransform>("obj_rightArraw");
        up = uiIns.getComponent<RectTransform>("obj_upArraw");
        down = uiIns.getComponent<RectTransform>("obj_downArraw");

        img_left = left.GetComponent<Image>();
        img_right = right.GetComponent<Image>();
        img_up = up.GetComponent<Image>();
        img_down = down.GetComponent<Image>();

        // The left arrow's starting sprite is used as the inactive look and the right arrow's as
        // the active look, so the right arrow is reset to inactive below.
        dis = img_left.sprite;
        active = img_right.sprite;
        

        img_right.sprite = dis;

        joystick = this.GetComponent<RectTransform>();
        // Rest position the pad tweens back to on pointer up.
        joystickPos = joystick.anchoredPosition;

        mCamera = SingletonTemplate<WindowManager>.Singleton.UICamera;

        // Needs mCamera and the rects above, so it runs last.
        SetRadius();
    }
    /// <summary>
    /// Converts UI radii to screen pixels by placing maskPoint a known UI distance left of the
    /// centre and measuring its screen offset. Example: a 420-wide pad gives rawJoystickRadius 200;
    /// if that spot lands 100 px from the centre, joystickRadius is 100 and screenUIScale is 2.
    /// </summary>
    void SetRadius()
    {
        Vector3 rootPos = GetCenterPoint();
        rawJoystickRadius = (int)joystick.sizeDelta.x/2 - 10;
        Vector2 temp;
        maskPoint.anchoredPosition = new Vector2(-rawJoystickRadius, 0);
        temp = mCamera.WorldToScreenPoint(maskPoint.position);
        // Only the x distance is taken, because maskPoint is offset purely along x.
        joystickRadius = Mathf.Abs((int)(rootPos.x - temp.x));

        maskPoint.anchoredPosition = new Vector2(-ignoreRadiuse, 0);
        temp = mCamera.WorldToScreenPoint(maskPoint.position);
        ignoreRadiuse = Mathf.Abs((int)(rootPos.x - temp.x));
        screenUIScale = (float)rawJoystickRadius / joystickRadius;
    }

    private Vector2 GetCenterPoint()
    {
        return WorldToPoint(thumb.position);
    }

    private Vector2 WorldToPoint(Vector3 position)
    {
        return mCamera.WorldToScreenPoint(position);
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        // The name of the object hit by the raycast decides which arrow was pressed.
        string name = eventData.pointerCurrentRaycast.gameObject.name;
        Vector2 centerPoint = GetCenterPoint();
        float curClickpointsX = Vector2.Distance(eventData.pressPosition, centerPoint);
        // A press inside the dead zone reports Center only if a different direction was reported
        // last.
        if (curClickpointsX < ignoreRadiuse)
        {
            curDir = Direction.Center;
            if (tempDir != curDir)
            {
                OnClickCenter();
            }
            tempDir = curDir;
            return;
        }else if (curClickpointsX > joystickRadius)
        {
            return;
        }else
        {
            // Names other than the four arrows leave curDir as it was. Unlike drag, the matching
            // handler runs on every press, even a repeat of the same direction.
            switch (name)
            {
                case "obj_leftArraw":
                    OnClickLeft();
                    curDir = Direction.Left;
                    break;
                case "obj_rightArraw":
                    OnClickRight();
                    curDir = Direction.Right;
                    break;
                case "obj_upArraw":
                    OnClickUp();
                    curDir = Direction.Up;
                    break;
                case "obj_downArraw":
                    OnClickDown();
                    curDir = Direction.Down;
                    break;
            }
        }
        
        TweenerJoystick(eventData.pressPosition);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        curDir = Direction.Center;
        tempDir = curDir;
        // Slides the pad back to rest over 0.2 s; Center is reported even if it was already the
        // last direction.
        joystick.DOAnchorPos(joystickPos, 0.2f);
        OnClickCenter();
    }

    /// <summary>
    /// Last direction reported to DirJoysticManager; compared with curDir so a held direction isn't
    /// re-sent.
    /// </summary>
    Direction tempDir;
    /// <summary>
    /// Set by Stop and cleared by Resume; only drag input checks it.
    /// </summary>
    bool isStop;
    public override void OnDrag(PointerEventData eventData)
    {
        if (isStop)
        {
            curDir = Direction.Center;
            if (tempDir != curDir)
            {
                OnClickCenter();
            }
            tempDir = curDir;
            return;
        }

        Vector2 centerPoint = GetCenterPoint();
        Vector2 touch = eventData.position;
        // Drag uses the current touch position, while pointer down uses the press position.
        float curClickpointsX = Vector2.Distance(touch, centerPoint);
        if (curClickpointsX < ignoreRadiuse)
        {
            curDir = Direction.Center;
            if (tempDir != curDir)
            {
                OnClickCenter();
            }
            tempDir = curDir;
            return;
        }
        Vector2 dir = touch - centerPoint;
        // Shifting the unit vector by (-0.7,-0.7) lets sign tests sort it into four sectors.
        // Straight right gives (0.3,-0.7) → Right; straight up (-0.7,0.3) → Up; straight left
        // (-1.7,-0.7), below -1.4 → Left; straight down (-0.7,-1.7) falls through → Down.
        dir = dir.normalized + new Vector2(-0.7f, -0.7f);

        Vector2 result = Vector2.zero;
        if (dir.x > 0 && dir.y < 0)
        {
            curDir = Direction.Right;
            if (tempDir != curDir)
            {
                OnClickRight();
            }
        }else if (dir.x < 0 && dir.y > 0)
        {
            curDir = Direction.Up;
            if (tempDir != curDir)
            {
                OnClickUp();
            }
        }else if (dir.x < -1.4f && dir.y < 0)
        {
            curDir = Direction.Left;
            if (tempDir != curDir)
            {
                OnClickLeft();
            }
        }
        else
        {
            curDir = Direction.Down;
            if (tempDir != curDir)
            {
                OnClickDown();
            }
        }
        tempDir = curDir;
    }

    /// <summary>
    /// Slides the whole pad so the pressed arrow sits under the touch: the touch offset from the
    /// centre, scaled into UI units, is added to the pad position and the arrow's own offset is
    /// subtracted. Example: a touch 30 px right with scale 2 gives 60; with the right arrow at
    /// (120,0) and the pad at (0,0), the target is (-60,0). It returns early when the direction is
    /// unchanged.
    /// </summary>
    private void TweenerJoystick(Vector2 clickPoint)
    {
        if (tempDir == curDir)
        {
            return;
        }
        // Updated before the Up check below, so a blocked Up still counts as reported.
        tempDir = curDir;

        Vector2 joyStickPos = GetCenterPoint();

        Vector2 joyStickAnchorPos = Vector3.zero;
        Vector2 temp = clickPoint - joyStickPos;
        temp *= screenUIScale;

        switch (curDir)
        {
            case Direction.Center:
                joyStickAnchorPos = thumb.anchoredPosition;
                break;
            case Direction.Left:
                joyStickAnchorPos = left.anchoredPosition;
                break;
            case Direction.Right:
                joyStickAnchorPos = right.anchoredPosition;
                break;
            case Direction.Up:
                joyStickAnchorPos = up.anchoredPosition;
                // Skips the slide once the pad's vertical drift exceeds offectMaxDis, e.g. 41
                // units against the default 40.
                if (Mathf.Abs(joystick.anchoredPosition.y - joystickPos.y) > offectMaxDis)
                {
                    return;
                }
                break;
            case Direction.Down:
                joyStickAnchorPos = down.anchoredPosition;
                break;
        }

        temp = joystick.anchoredPosition + temp - joyStickAnchorPos;
        joystick.DOAnchorPos(temp, 0.1f);
    }
    void OnClickCenter()
    {
        // Center only restores the inactive sprite and keeps curActiveImage, then sends a zero
        // vector.
        if (curActiveImage != null)
        {
            curActiveImage.sprite = dis;
        }
        Vector3 output = Vector3.zero;
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(output);
        
    }
    /// <summary>
    /// Each arrow handler dims the previously highlighted arrow, highlights its own and sends a
    /// unit vector: left/right on X.
    /// </summary>
    void OnClickLeft()
    {
        if (curActiveImage != null)
        {
            curActiveImage.sprite = dis;
        }
        curActiveImage = img_left;
        curActiveImage.sprite = active;
        Vector3 output = new Vector3(-1, 0, 0);
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(output);
    }
    void OnClickRight()
    {
        if (curActiveImage != null)
        {
            curActiveImage.sprite = dis;
        }
        curActiveImage = img_right;
        curActiveImage.sprite = active;
        Vector3 output = new Vector3(1, 0, 0);
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(output);
    }
    void OnClickUp()
    {
        if (curActiveImage != null)
        {
            curActiveImage.sprite = dis;
        }
        curActiveImage = img_up;
        curActiveImage.sprite = active;
        // Up and down map to ±Z, the ground-plane forward axis, not Y.
        Vector3 output = new Vector3(0, 0, 1);
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(output);
    }
    void OnClickDown()
    {
        if (curActiveImage != null)
        {
            curActiveImage.sprite = dis;
        }
        curActiveImage = img_down;
        curActiveImage.sprite = active;
        Vector3 output = new Vector3(0, 0, -1);
        SingletonTemplate<DirJoysticManager>.Singleton.SetDirection(output);
    }
    /// <summary>
    /// Drives DirJoysticManager.Update each frame only while a direction is held.
    /// </summary>
    void Update()
    {
        if (curDir != Direction.Center)
        {
            SingletonTemplate<DirJoysticManager>.Singleton.Update();
        }
    }

    /// <summary>
    /// Reports Center if needed and blocks drag input until Resume; pointer down and up still act
    /// while stopped.
    /// </summary>
    public void Stop()
    {
        curDir = Direction.Center;
        if (tempDir != curDir)
        {
            OnClickCenter();
        }
        tempDir = curDir;
        isStop = true;
    }

    public void Resume()
    {
        isStop = false;
    }

    public bool IsStop()
    {
        return isStop;
    }
}
