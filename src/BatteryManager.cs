/// <summary>
/// The device's battery charge in percent. Without a battery reading on this platform the charge
/// shows as full.
/// </summary>
public class BatteryManager
{
    private static BatteryManager mInstance;

    public static BatteryManager Get
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new BatteryManager();
            }
            return mInstance;
        }
    }

    public int GetBattery()
    {
        return 100;
    }
}
