using UnityEngine;
using Xunit;

public class ViewTests : TestBase
{
	[Fact]
	public void ModeRotateTurnsAboutY()
	{
		var spin = Make<modeRotateCS>();
		spin.TurnSpeed = 1;
		Engine.Step(0.19f);
		Assert.InRange(spin.transform.eulerAngles.y, 9f, 11f);
	}
}
