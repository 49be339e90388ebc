/// <summary>
/// One mission and its progress.
/// </summary>
public class SData_MissionPojo
{
    public int Id;
    public int Type;
    public int HasDoneValue;
    public int AllNeedValue;
    public bool IsComplete = false;

    /// <summary>
    /// Stores the five values as given; IsComplete is taken from the caller, not worked out from
    /// HasDoneValue and AllNeedValue.
    /// </summary>
    public SData_MissionPojo(int id, int type, int hasDoneValue, int allNeedValue, bool isComplete)
    {
        Id = id;
        Type = type;
        HasDoneValue = hasDoneValue;
        AllNeedValue = allNeedValue;
        IsComplete = isComplete;
    }
}
