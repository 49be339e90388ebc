using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The start as the player runs it: the boot object of scene "Main", frames, the user's taps, and
/// the server stand-ins on loopback (GameSession), up to the game server's login and the city.
/// </summary>
[Collection("game")]
public class StartTests
{
	readonly GameSession game;

	public StartTests(GameSession game)
	{
		this.game = game;
	}

	[Fact]
	public void BootReachesTheGameServerLoginAndKeepsThePlayerItSent()
	{
		Assert.Equal("Tess", DataManager.Instance.data_player.name);
		Assert.Equal(game.player.id, DataManager.Instance.data_player.id);
		Assert.Equal(1, DataManager.Instance.data_player.level);
	}
}
