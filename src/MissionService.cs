/// <summary>
/// Abstract mission store reached through one shared Instance, which is created as a
/// MissionServiceImpl on first access.
/// </summary>
public abstract class MissionService
{
    /// <summary>
    /// Protected so a subclass can set it before first access; Instance then returns that object
    /// instead of creating one.
    /// </summary>
    protected static MissionService instance;

    public static MissionService Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new MissionServiceImpl();
            }
            return instance;
        }
    }

    public abstract Mission GetOrCreate<T>(int id, params object[] args);
    public abstract bool Update(Mission mission);
    public abstract System.Collections.Generic.List<Mission> GetList();
    public abstract System.Collections.Generic.List<Mission> GetList(System.Type type);
    public abstract void ResetAll();
}
