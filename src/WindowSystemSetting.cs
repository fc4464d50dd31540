/*
 * Settings window with sound and music volume sliders, a push toggle, a fixed-joystick toggle and
 * a quit button. onShow reads the SystemSetWindow mode from the window parameter. The mode decides
 * the controls: MainScene shows the push and joystick toggles, Robot shows the quit button.
 * Sliders change AudioManager immediately, the joystick toggle writes PlayerPrefs, and the push
 * toggle calls the SDK. Closing stores the volumes and push flag through PlayerLocalSetting.
 * Quitting sends reqQuitFight, and the bound quitFight reply, not the button, loads the PVE
 * window.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using Message;
using EventType = Data.EventType;

public class WindowSystemSetting : BaseUIWindow
{
	private Button mBtnClose;
	private Slider mCom_SoundSlider;
	private Slider mCom_BGMSlider;
	private Toggle mBoxCom_Tog;
	private Toggle mTouch_Tog;
	/// <summary>
	/// Changes only through the push toggle's listener, so it stays false unless the toggle changed
	/// while this window existed.
	/// </summary>
	private bool isPush = false;
    private SystemSetWindow type;
    Button btnQuitGame;

    protected override void cacheComponents()
	{
		base.cacheComponents();
		mBtnClose = getComponent<Button>(0);
		mCom_SoundSlider = getComponent<Slider>(1);
		mCom_BGMSlider = getComponent<Slider>(2);
		mBoxCom_Tog = getComponent<Toggle>(3);
        mTouch_Tog = getComponent<Toggle>(4);
        btnQuitGame = getComponent<Button>(5);
	}

	protected override void clearComponents()
	{
		base.clearComponents();
		mBtnClose = null;
		mCom_SoundSlider = null;
		mCom_BGMSlider = null;
		mBoxCom_Tog = null;
		mTouch_Tog = null;
        btnQuitGame = null;
	}

	protected override void addListeners()
	{
		base.addListeners();
		// The toggle is set from the SDK before its listener is attached, so this initial
		// assignment does not call StopPush or ResumePush.
		mBoxCom_Tog.isOn = !SDKFactory.Get.IsPushStopped();
		addButtonListener(mBtnClose, saveDataToLocal);
		addToggleListener(mBoxCom_Tog, onChooseBoxIsPushService);
		addToggleListener (mTouch_Tog, onChooseTouchIsFix);
		addSliderListener(mCom_BGMSlider, setBgmVoice);
		addSliderListener(mCom_SoundSlider, setSoundVoice);
        addButtonListener(btnQuitGame, onBtnQuitGame);
    }

	protected override void onShow()
	{
        base.onShow();
        // Without a window parameter, type keeps its previous value, which is the enum's default
        // before any show.
        if (mWinParam != null)
        {
            type =(SystemSetWindow)mWinParam;
        }
        
        mCom_SoundSlider.value = AudioManager.Singleton.otherAudioVolume;
		mCom_BGMSlider.value = AudioManager.Singleton.bgmAudio.volume;

		restoreTogIsOn(); 
        setWindowState();
        // The quit-match reply arrives asynchronously; the scene change happens in quitRobotGame,
        // not in the button handler. Bound without the call on bind, so only a new reply runs it.
        bindProperty<ResQuitFightRes>(FightService.Singleton.quitFight, quitRobotGame, false);

        // This runs after restoreTogIsOn, so the PlayerPrefs key decides the joystick toggle's
        // final state. It defaults to on when the key is absent.
        if (!PlayerPrefs.HasKey("fixedJoystick")) {
            mTouch_Tog.isOn = true;
        } else {
            mTouch_Tog.isOn = PlayerPrefs.GetInt("fixedJoystick") == 1;
        }


    }

    void setWindowState()
    {
        mBoxCom_Tog.gameObject.SetActive(type == SystemSetWindow.MainScene);
        btnQuitGame.gameObject.SetActive(type == SystemSetWindow.Robot);
        mTouch_Tog.gameObject.SetActive(type == SystemSetWindow.MainScene);
    }

    void onBtnQuitGame()
    {
        // Only Robot mode sends the quit request, matching setWindowState, which shows this button
        // only in that mode.
        if (type == SystemSetWindow.Robot)
        {
            FightService.Singleton.reqQuitFight();
        }
        
    }

    void quitRobotGame(ResQuitFightRes res)
    {
        // A failed reply leaves the player in the current scene; only success loads the UI scene
        // with the PVE window.
        if (res.suc)
        {
            Hashtable hashtable = new Hashtable();
            hashtable.Add(WindowBase.UINAME, WinNames.WindowPVE);
            
            GameManager.Singleton.loadSceneWithLoadingParam(Data.Scenes.UISCENE, GameManager.GameState.UIScene, hashtable);
        }
       
    }

    void setBgmVoice(float value)
	{
		AudioManager.Singleton.bgmAudio.volume = value;
	}

	void setSoundVoice(float value)
	{
		AudioManager.Singleton.otherAudioVolume = value;
	}

	void restoreTogIsOn()
	{
		// An empty stored value means on. "0" means off, and any other integer means on. A value
		// that is not an integer makes int.Parse throw.
		string str = PlayerLocalSetting.Singleton.getData("fixedJoystick");
		if(str.isNullOrEmpty())
		{
			mTouch_Tog.isOn = true;
			return;
		}
		if(int.Parse(str) == 0)
		{
           
            mTouch_Tog.isOn = false;
		}
		else
		{
           
            mTouch_Tog.isOn = true;
		}
	}
	
	/// <summary>
	/// Bound to the close button, so closing this way is what stores the settings; the window
	/// closes after the values are stored.
	/// </summary>
	void saveDataToLocal()
	{
		PlayerLocalSetting.Singleton.setDataToHash("BGMVolume", AudioManager.Singleton.bgmAudio.volume.ToString());
		PlayerLocalSetting.Singleton.setDataToHash("SoundVolume", AudioManager.Singleton.otherAudioVolume.ToString());
		PlayerLocalSetting.Singleton.setDataToHash("isPush", isPush.ToString());
		onClose();
	}

	void onChooseBoxIsPushService(bool isOn)
	{
		isPush = isOn;
		if(isOn)
		{
            SDKFactory.Get.ResumePush ();
		}
		else
		{
            SDKFactory.Get.StopPush();
		}
	}

	void onChooseTouchIsFix(bool isOn)
	{
        // Saved at once, so the next onShow reads the new value back from PlayerPrefs.
        PlayerPrefs.SetInt("fixedJoystick", isOn ? 1 : 0);
        PlayerPrefs.Save();
	}
}
