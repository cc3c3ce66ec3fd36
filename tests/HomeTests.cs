using UnityEngine;
using Xunit;

public class HomeTests
{
	[Fact]
	public void newGameFadesIntoTheFirstMap()
	{
		Play.start();
		Play.run("press HomeCommon.onBtn1", "wait 1");
		Assert.Equal(new[] { "GameScene", "Map1Scene" }, Engine.scenes);
		Assert.True(Play.find("event 1").GetComponent<BoxCollider2D>().enabled);
	}
}
