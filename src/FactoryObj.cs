/// <summary>
/// A contract with one recycle method that takes no arguments and returns nothing.
/// </summary>
public interface FactoryObj
{
    void recycle();
}
