/// <summary>
/// A callback that takes a single object argument and returns nothing.
/// </summary>
public delegate void ObjectDelegate(object obj);
