/// <summary>
/// Receives the messages of what it observes.
/// </summary>
public interface IObserver
{
    void UpdateObserver(string message);
}
