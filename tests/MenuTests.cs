using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void LoadScreenOpensScene1AfterThreeSecondsOrAtOnceOnATapOfTheLogo()
	{
		Play("Load", "wait 2.9");
		Assert.Equal("Load", Engine.scene);
		Do("wait 0.2");
		Assert.Equal("Scene1", Engine.scene);

		Play("Load");
		var sou = Obj("sou");
		Assert.False(sou.activeSelf);
		Do("tap logo");
		Assert.Equal("Scene1", Engine.scene);
		Assert.True(sou.activeSelf);
	}
}
