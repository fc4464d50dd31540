/// <summary>
/// A binder contract: bind takes a callOnFirst flag, and unbind takes no arguments.
/// </summary>
public interface IPropertybinder
{
    void bind(bool callOnFirst);
    void unbind();
}
