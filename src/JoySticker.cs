/*
 * Drives an on-screen thumbstick: update takes a touch in the same local space as the Finger knob,
 * places the knob, and turns its offset from the stick centre into a ground-plane direction
 * relative to the main camera. Inside the ring radius the force follows the chosen curve; outside
 * it the force is 1 and, unless locked, the whole base follows the finger. reset restores the
 * positions captured in Start.
 */
using UnityEngine;
using System;
using System.Linq;


public class JoySticker : SingletonBehaviour<JoySticker> {

  public GameObject Area;
  public GameObject Finger;

  public enum OutputForceType { Linear, Cubic, Exponential };
  public OutputForceType ForceOutputType;

  /// <summary>
  /// Ring radius in the same local units as the touch position; force reaches 1 at this distance.
  /// </summary>
  float mAreaRadius = 70;

  Vector2 mFingerOriginPos;
  Vector2 mAreaOriginPos;

  Transform mMainCamera;
  Vector3 mDirection;
  float mOutputAngleRad;
  float mOutputForce;
  bool mPositionLocked = false;

  Rect mValidArea { get; set; }

  public override void Start()
  {
		mFingerOriginPos = Finger.transform.localPosition;
		mAreaOriginPos = Area.transform.localPosition;
	  if(Camera.main != null)
      mMainCamera = Camera.main.transform;
  }

  public bool isHitMe(Vector2 touchPos)
  {
    return mValidArea.Contains(touchPos);
  }

  public void reset()
  {
    mOutputForce = 0;
    mOutputAngleRad = 0;
    Finger.transform.localPosition = mFingerOriginPos;
    Area.transform.localPosition = mAreaOriginPos;
  }

  public void setValidArea(Rect rect)
  {
    mValidArea = rect;
  }

  void showThumbFinger(Vector2 pos)
  {
    float distance = Vector2.Distance(pos, mAreaOriginPos);
    // Atan2(x, y) measures the angle from the +y axis, so Sin gives the x part and Cos the y part;
    // a touch straight right of centre gives π/2.
    mOutputAngleRad = Mathf.Atan2(pos.x - mAreaOriginPos.x, pos.y - mAreaOriginPos.y);

    if (distance <= mAreaRadius)
    {
      switch (ForceOutputType)
      {
        case OutputForceType.Linear:
          mOutputForce = distance / mAreaRadius;
          break;
        case OutputForceType.Cubic:
          mOutputForce = Mathf.Pow(distance / mAreaRadius, 2);
          break;
        case OutputForceType.Exponential:
          // Maps distance 0 to 0 and the full radius to 1; at half the radius the force is (e^0.5
          // − 1)/(e − 1), about 0.38.
          mOutputForce = (Mathf.Exp(distance / mAreaRadius) - 1) / (Mathf.Exp(1) - 1);
          break;
        default:
          Logger.err("Error - Unknown output force Type "+ForceOutputType);
          break;
      }

      Finger.transform.localPosition = pos;
    }
    else //更改摇杆位置
    {
      // When unlocked the stick base is dragged along, so its ring edge follows a finger that
      // leaves the ring.
      if (!mPositionLocked)
      {
        // Example: centre (0,0), touch (100,0), angle π/2, so the base moves to (30,0) and the
        // knob lands on the ring at (100,0).
        mAreaOriginPos = pos - mAreaRadius * new Vector2(Mathf.Sin(mOutputAngleRad), Mathf.Cos(mOutputAngleRad));
        mFingerOriginPos = mAreaOriginPos;
        Area.transform.localPosition = mAreaOriginPos;
      }
      mOutputForce = 1.0f;


      Finger.transform.localPosition = new Vector2(mFingerOriginPos.x + mAreaRadius * Mathf.Sin(mOutputAngleRad), mFingerOriginPos.y + mAreaRadius * Mathf.Cos(mOutputAngleRad));
    }
  }

  public Vector3 update(Vector3 touchPos)
  {
    showThumbFinger(touchPos);

    // Force is 0 only when the touch sits exactly on the centre, which then returns Vector3.zero.
    if(mOutputForce > 0)
    {
	  mDirection = mMainCamera.TransformDirection(new Vector3(Mathf.Sin(mOutputAngleRad), 0, Mathf.Cos(mOutputAngleRad)));
      // Dropping y and normalizing yields a unit ground direction; the force value does not scale
      // the returned vector.
      mDirection.y = 0;
	  return mDirection.normalized;
	}

    return Vector3.zero;
  }

  public void setActive(bool p)
  {
    Area.SetActive(p);
    Finger.SetActive(p);
  }

  public void setLockPosition(bool p)
  {
    mPositionLocked = p;
  }

  /// <summary>
  /// While locked, only the knob snaps back to the existing centre; the base stays put.
  /// </summary>
  public void setPosition(Vector2 vector2)
  {
    if (!mPositionLocked)
    {
      mAreaOriginPos = vector2;
      mFingerOriginPos = vector2;
      Area.transform.localPosition = mAreaOriginPos;
    }
    Finger.transform.localPosition = mFingerOriginPos;
  }

}
