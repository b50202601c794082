/// <summary>
/// Storage of scores; ScoreServiceImpl works through it.
/// </summary>
public interface ScoreDAO
{
    bool Add(Score score);

    Score Get<T>(int id, params object[] args);

    bool Update(Score score);

    bool Delete(int id);
}
