/// <summary>
/// Per-frame updates driven by MainMonobehaviour instead of the engine. No part of the client
/// registers such a component, so a frame has nothing to run here.
/// </summary>
public class UpdateComponentManager
{
	private static UpdateComponentManager instance;

	public static UpdateComponentManager Instance {
		get {
			if (instance == null) {
				instance = new UpdateComponentManager ();
			}
			return instance;
		}
	}

	public void update (float deltaTime, float fixedDeltaTime, float realDeltaTime)
	{
	}
}
