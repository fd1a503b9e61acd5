using UnityEngine;
using Xunit;

public class RangeTests {

	[Fact]
	public void CameraFlyPassesItsFirstPointAndTurnsBackToItAfterTheLast () {
		Play.Scene(2, 1);
		Transform camera = GameObject.Find("FlyCamera").transform;
		Vector3 first = camera.GetComponent<CameraFly>().flypoints[0].transform.position;
		Host.Frames(160);
		Assert.True(camera.position.x > 0);
		Host.Frames(440);
		Assert.True(Vector3.Distance(camera.forward, (first - camera.position).normalized) < 0.001f);
	}
}
