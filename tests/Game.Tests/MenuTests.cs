using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void NewGameLoadsTheLevelSelect()
	{
		Do("click 195 340");
		Assert.Equal("LevelMenu", Scene);
		NoException();
	}
}
