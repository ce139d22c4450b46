/// <summary>
/// Receives notice that the item stored under the given index changed.
/// </summary>
public interface IChanged
{
    void Changed(object index);
}
