/*
 * Runs an optional callback with its stored argument after a delay in seconds, then destroys the
 * whole GameObject unless isDestroy is false. Both Init overloads end in the same timed call.
 */
using UnityEngine;

public class AutoDestroyGameObject : MonoBehaviour
{
    private object param;
    private System.Action<object> callback;
    private bool isDestroy = true;
    public void Init(float timer, System.Action<object> callback,object param,bool isDestroy=true)
    {
        this.callback = callback;
        this.param = param;
        Init(timer,isDestroy);
    }

    public void Init(float timer,bool isDestroy=true)
    {
        this.isDestroy = isDestroy;
        // Invoke finds the method by its string name, so DestroyObject must keep that exact name.
        Invoke("DestroyObject", timer);
    }

    private void DestroyObject()
    {
        if (callback != null)
        {
            callback(param);
        }
        if (isDestroy)
        {
            Destroy(gameObject);
        }
    }
}
