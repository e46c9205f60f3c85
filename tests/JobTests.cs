using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test lays out a few objects with the scripts of src/ on them and steps the stand-in's frames.
public class JobTests {
	static readonly Quaternion YAlongZ = Quaternion.Euler(90, 0, 0);

	public JobTests() => Engine.Reset();

	static void Run(float seconds) {
		for (int i = 0; i < System.Math.Round(seconds / 0.02f); i++) Engine.Step(0.02f);
	}

	static void Near(Vector3 expected, Vector3 actual) =>
		Assert.True(System.Numerics.Vector3.Distance(expected, actual) < 0.01f, $"expected {expected}, got {actual}");

	[Fact]
	public void ShipMovesOnArrowsAlongItsOwnAxesAndStopsAtTheClamp() {
		var ship = new GameObject("Player", new PlayerMove()) { transform = { position = new Vector3(0, 5, 0), rotation = YAlongZ } };
		Input.held.UnionWith(new[] { KeyCode.RightArrow, KeyCode.UpArrow });
		Run(1);
		Near(new Vector3(10, 0, 10), ship.transform.position);
		Run(5);
		Near(new Vector3(31.4f, 0, 47.9f), ship.transform.position);
	}
}
