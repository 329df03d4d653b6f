using UnityEngine;
using Xunit;

public class JobTests
{
	[Fact]
	public void LevelIsBuiltWithOneBlockPerOpaqueTexel()
	{
		Play.Level(1);

		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(8 * 8, Play.Blocks);
		Assert.Equal(8 * 8, Play.Game.pixelsLeft);
	}
}
