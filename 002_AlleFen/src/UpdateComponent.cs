/// <summary>
/// Contract for objects that are stepped with normal, fixed and real frame time deltas.
/// </summary>
public interface UpdateComponent
{
    void update(float deltaTime, float fixedDeltaTime, float realDeltaTime);
}
