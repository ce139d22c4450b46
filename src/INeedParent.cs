/// <summary>
/// Implemented by items that must learn their owner and their key.
/// </summary>
public interface INeedParent
{
    void SetParent(IChanged parent, object index);
}
