using UnityEngine;
using Xunit;

public class SmokeTests : World {
	[Fact]
	public void Starts() {
		StandIn.Step();
		Assert.Equal(1, GameDataCloud.getInstance().getLevel());
	}
}
