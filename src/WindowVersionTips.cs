using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Connects the btn_goto click to OnClickGoto when Start runs.
/// </summary>
public class WindowVersionTips : MonoBehaviour
{
    public Button btn_goto;

    // Use this for initialization
    private void Start()
    {
        btn_goto.onClick.AddListener(OnClickGoto);
    }

    void OnClickGoto()
    {
    }
}
