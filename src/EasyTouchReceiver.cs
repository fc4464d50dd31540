/*
 * Forwards virtual-joystick drag vectors to InputManager and sends a zero vector when the drag
 * ends; move start does nothing.
 */
using UnityEngine;

public class EasyTouchReceiver : MonoBehaviour {
  public void onMoveStart()
  {
  }

  public void onMove(Vector2 vec2)
  {
    SingletonTemplate<InputManager>.Singleton.setVirtualJoyStickerInput(vec2);
  }

  public void onMoveEnd()
  {
    SingletonTemplate<InputManager>.Singleton.setVirtualJoyStickerInput(new Vector2(0, 0));
  }
}
