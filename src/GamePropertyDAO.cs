/// <summary>
/// Storage of game properties; GamePropertyServiceImpl works through it.
/// </summary>
public interface GamePropertyDAO
{
    bool Add(GameProperty gameProperty);

    GameProperty Get<T>(int id, params object[] args);

    bool Update(GameProperty gameProperty);
}
