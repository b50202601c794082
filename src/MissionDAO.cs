/// <summary>
/// Storage of missions; MissionServiceImpl works through it.
/// </summary>
public interface MissionDAO
{
    bool Add(Mission mission);

    Mission Get<T>(int id, params object[] args);

    bool Update(Mission mission);
}
