/*
 * Checks the range scene, index 2: a flying camera, a target shot with R, a mover going back and
 * forth and an animated model. It also checks the waypoint gizmos drawn in scene 1.
 */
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

	[Fact]
	public void HoldingRShootsTheRangeTargetWhichChangesColourAndExplodes () {
		Play.Scene(2, 1);
		GameObject target = GameObject.Find("Target");
		Enemy enemy = target.GetComponent<Enemy>();
		Host.Hold(KeyCode.R);
		Host.Frame();
		Assert.Equal(50, enemy.life);
		// The beam ends at a fixed point, read from the second position of the shooter's line
		// renderer.
		Assert.True(GameObject.Find("Shooter").GetComponent<LineRenderer>().positions[1] == new Vector3(500, 5, 38));
		Assert.Contains("O", Host.shown);
		Host.Frames(24);
		// Counting the first frame, the colour is yellow after 25 frames of fire and red after 49,
		// and the target is gone after 61.
		Assert.Equal(new Color(1, 1, 0, 1), target.renderer.material.color);
		Host.Frames(24);
		Assert.Equal(Color.red, target.renderer.material.color);
		Host.Frames(12);
		Assert.True(target == null);
	}

	[Fact]
	public void MoveGoesOutFillUnitsAndBackOverAndOver () {
		Play.Scene(2, 1);
		Transform mover = GameObject.Find("Mover").transform;
		// Each leg of the trip takes about 121 frames: out to z near 40, back near 0, then out
		// again.
		Host.Frames(121);
		Assert.InRange(mover.position.z, 39.5f, 41);
		Host.Frames(121);
		Assert.InRange(mover.position.z, -1, 0.5f);
		Host.Frames(121);
		Assert.InRange(mover.position.z, 39.5f, 41);
	}

	[Fact]
	public void YPlaysTheDefaultClipAndTRunsForward () {
		Play.Scene(2, 1);
		Animation animation = GameObject.Find("Animated").GetComponent<Animation>();
		Host.Hold(KeyCode.Y);
		Host.Frame();
		Assert.True(animation.IsPlaying(animation.clip));
		Host.Release(KeyCode.Y);
		Host.Hold(KeyCode.T);
		Host.Frames(60);
		Assert.True(animation.IsPlaying("Run"));
		Assert.InRange(animation.transform.position.z, 9.9f, 10.1f);
	}

	[Fact]
	public void TheGizmosDrawEveryLinkBlueAndTheSelectedWaypointsWhite () {
		Play.Scene(1, 1);
		Host.DrawGizmos(GameObject.Find("Waypoint"));
		// Selecting one waypoint adds two white lines to the eight blue ones.
		Assert.Equal(8, Gizmos.lines.FindAll(l => l.Key == Color.blue).Count);
		Assert.Equal(2, Gizmos.lines.FindAll(l => l.Key == Color.white).Count);
	}
}
