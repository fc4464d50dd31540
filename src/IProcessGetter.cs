/// <summary>
/// An internal contract where Initialize returns a bool, while Require and Dispose return nothing.
/// </summary>
internal interface IProcessGetter
{
    bool Initialize();
    void Require();
    void Dispose();
}
