/// <summary>
/// Poolable event with an integer id and an optional payload; recycle puts it back to id -1 and
/// null data for reuse.
/// </summary>
public class BaseEvent:FactoryObj
{
    public int EventId {get;set;}
    public object Data { get; set; }

    public BaseEvent(){
        this.EventId = -1;
        this.Data = null;
    }
    
    public BaseEvent(int Id,object data = null)
    {
        this.EventId = Id;
        this.Data = data;
    }

    public void recycle() {
        this.EventId = -1;
        this.Data = null;
    }
}
