/*
 * A class with no state and only an empty constructor.
 */
using UnityEngine;

public class IconSetting
{

    public IconSetting()
    {
    }
}
