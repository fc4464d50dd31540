/// <summary>
/// A task tracking contract: InitTask and UpdateTask take an id, progress, total and flag, while
/// RemoveTask takes only the id.
/// </summary>
public interface ITask
{
    void InitTask(int id, int progress, int allPro, bool rec);
    void UpdateTask(int id, int progress, int allPro, bool rec);
    void RemoveTask(int id);
}
