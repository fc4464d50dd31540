using UnityEngine;

/// <summary>
/// Shows the UIDebug lines while open.
/// </summary>
public class WindowDebug : BaseUIWindow
{
    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_close", onClose);
        addButtonListener("btn_clear", UIDebug.Clear);
    }

    public override void onUpdate(float deltaTime)
    {
        base.onUpdate(deltaTime);
        if (IsOpen && mInterface != null)
        {
            setText("txt_log", UIDebug.GetText());
        }
    }
}
