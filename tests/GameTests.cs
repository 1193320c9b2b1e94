using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
	static float WorldTurn => Obj("pCylinder1").transform.rotation.eulerAngles.y;

	[Fact]
	public void TapToPlayStartsTheWorldTurning()
	{
		Scenes.Load(1);
		Do("wait 2");
		Assert.Equal(0, WorldTurn, 3);
		Do("click GameController tapToPlayFun", "wait 2");
		Assert.Equal(3, WorldTurn, 2);
	}
}
