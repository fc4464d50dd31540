/*
 * Drives the main camera for a battle. init parks it high above the map's top centre and disables
 * this component. The enter-battle event then tweens the camera to a fixed offset behind the
 * followed transform and re-enables the component on arrival. After that, LateUpdate pins the
 * camera to that offset every frame. SetGray and ResetGray switch a BattleCameraEffect on the
 * camera.
 */
using UnityEngine;
using DG.Tweening;


/// <summary>
/// 对场景摄像机的操控
/// </summary>
public class CameraManager : SingletonBehaviourTemp<CameraManager> {

    private ActorPlayer actor;
    private Transform transForm;
    private Camera mCamera;
    const int roaValue = 65;
    const int fixedAngle = 55;
    const int cameraEnterBattleStateEvent = 101080;
    private Material grayMat;
    bool setGray = false;

    BattleCameraEffect cameraEffect;

    public void Awake() {
        mCamera = Camera.main;
        GED.Singleton.ED.addListener(cameraEnterBattleStateEvent, EnterBattleState);
    }

    public void init(Transform tran) {
        // Disabled so that LateUpdate does not snap the camera to the target before the entry
        // tween runs.
        enabled = false;
        transForm = tran;
        Vector3 v3 = MapManager.Singleton.PointToPosition(MapManager.Singleton.mapWidth / 2, MapManager.Singleton.mapHeight - 1);
        mCamera.transform.position = new Vector3(v3.x, 1000, v3.z);
        mCamera.transform.rotation = Quaternion.Euler(70, 0, 0);
        mCamera.farClipPlane = 3000;
    }

    private void EnterBattleState(BaseEvent e) {
        Vector3 endPosition = new Vector3(transForm.position.x, transForm.position.y + 300, transForm.position.z - 150);
        // The duration scales with distance at 900 units per second; for example, 1800 units away
        // gives a 2-second move.
        float time = Vector3.Distance(endPosition, mCamera.transform.position) / 900f;
        Tweener t1 = mCamera.transform.DOMove(endPosition, time);
        Tweener t2 = mCamera.transform.DORotate(new Vector3(55, 0, 0), time);
        t1.Play();
        t2.Play();
        t1.OnComplete(() => {
            enabled= true;
        });
    }

    public void LateUpdate() {
        // Losing the target stops the following until the component is enabled again.
        if(transForm == null) {
            enabled = false;
            return;
        }
        mCamera.transform.position = new Vector3(transForm.position.x, transForm.position.y + 300, transForm.position.z - 150);
        mCamera.transform.rotation = Quaternion.Euler(55, 0, 0);
    }

    public void SetGray(GameObject ignore) {
        if (cameraEffect == null) {
            // The effect component is fetched or added lazily on first use.
            cameraEffect = mCamera.gameObject.getOrAddComponent<BattleCameraEffect>();
        }
        cameraEffect.enabled = true;
        cameraEffect.SetGray();
    }

    public void ResetGray() {
        if (cameraEffect == null) {
            cameraEffect = mCamera.gameObject.getOrAddComponent<BattleCameraEffect>();
        }
        cameraEffect.enabled = false;
        cameraEffect.ResetGray();
    }

    private void OnDestroy() {
        GED.Singleton.ED.removeListener(cameraEnterBattleStateEvent, EnterBattleState);

    }
}
