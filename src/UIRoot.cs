/// <summary>
/// Generic interface for a type that takes an element of type T through SetElement.
/// </summary>
public interface UIRoot<T>
{
    void SetElement(T elem);
}
