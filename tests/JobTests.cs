/*
 * The constructor wipes the engine's static scene, keys, time and quit flag, and parallel runs are
 * off for the whole assembly because every test shares those statics. Run turns seconds into whole
 * 0.02-second frames, so each expected value is a speed or interval times a frame count. Make tags
 * each object with its name, and since Instantiate copies the tag, Count and
 * FindGameObjectsWithTag also find the clones.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test lays out a few objects with the scripts of src/ on them and steps the stand-in's frames.
public class JobTests {
	static readonly Quaternion YAlongZ = Quaternion.Euler(90, 0, 0);

	/// <summary>
	/// xUnit makes a new instance for each test, so this reset runs before every one.
	/// </summary>
	public JobTests() => Engine.Reset();

	static void Run(float seconds) {
		// Rounding keeps float division from losing a frame: Run(1.1f) is 55 steps, and Run(0.02f)
		// is exactly one.
		for (int i = 0; i < System.Math.Round(seconds / 0.02f); i++) Engine.Step(0.02f);
	}

	static void Near(Vector3 expected, Vector3 actual) =>
		Assert.True(System.Numerics.Vector3.Distance(expected, actual) < 0.01f, $"expected {expected}, got {actual}");

	// An object named and tagged alike, at z on the world's Z axis.
	static GameObject Make(string name, float z, params Component[] components) =>
		new(name, components) { tag = name, transform = { position = new Vector3(0, 0, z) } };

	static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

	[Fact]
	public void ShipMovesOnArrowsAlongItsOwnAxesAndStopsAtTheClamp() {
		var ship = new GameObject("Player", new PlayerMove()) { transform = { position = new Vector3(0, 5, 0), rotation = YAlongZ } };
		Input.held.UnionWith(new[] { KeyCode.RightArrow, KeyCode.UpArrow });
		Run(1);
		// After 50 frames, (10, 0, 10) is 10 units a second on each axis, with Up carried onto
		// world Z and y pulled from 5 to 0. Unclamped, 5 more seconds would reach (60, 0, 60), so
		// (31.4, 47.9) is where the clamp is expected to hold the ship.
		Near(new Vector3(10, 0, 10), ship.transform.position);
		Run(5);
		Near(new Vector3(31.4f, 0, 47.9f), ship.transform.position);
	}

	[Fact]
	public void ShootFiresABulletAndAMissileEachAfterItsInterval() {
		new GameObject("Ship", new Shoot { Bullet = Engine.Prefab(Make("Bullet", 0)), BulletP = Make("BulletP", 5),
			MissilePrefab = Engine.Prefab(Make("ICBM", 0)), MissileSpawnPoint = Make("MissileP", 7), icbmSwanpShootTime = 2 });
		// The checks bracket the first shots: no bullet at 0.9 s, one at 1.1 s, and a second
		// bullet and the first missile by 2.1 s.
		Run(0.9f);
		Assert.Equal(0, Count("Bullet"));
		Run(0.2f);
		Assert.Equal(5, GameObject.Find("Bullet(Clone)").transform.position.z);
		Assert.Equal(0, Count("ICBM"));
		Run(1);
		Assert.Equal(7, GameObject.Find("ICBM(Clone)").transform.position.z);
		Assert.Equal(2, Count("Bullet"));
	}

	[Fact]
	public void ShootWithNoMissileSpawnPointSwallowsTheErrorAndFiresBullets() {
		var errors = new System.IO.StringWriter();
		var stderr = System.Console.Error;
		// Engine.Call writes a script's exception to Console.Error, so the captured text stays
		// empty only if Shoot copes with the missing spawn point itself.
		System.Console.SetError(errors);
		new GameObject("Ship", new Shoot { Bullet = Engine.Prefab(Make("Bullet", 0)), BulletP = Make("BulletP", 0), MissilePrefab = Make("ICBM", 0) });
		Run(2.1f);
		System.Console.SetError(stderr);
		Assert.Equal(2, Count("Bullet"));
		Assert.Equal("", errors.ToString());
	}

	[Fact]
	public void BulletFliesAlongItsOwnY() {
		var bullet = new GameObject("Bullet", new BulletMove()) { transform = { rotation = YAlongZ } };
		Run(1);
		// YAlongZ makes the bullet's local Y into world Z, so this expects 2 units a second at the
		// default BulletSpeed.
		Near(new Vector3(0, 0, 2), bullet.transform.position);
	}

	[Fact]
	public void SpawnAeroliteDropsARockOnTheSpawnLineAndNoneOnceDisabled() {
		var spawner = new SpawnAerolite { aerolite = new[] { Engine.Prefab(Make("Aerolite", 0)) } };
		new GameObject("SpawnAerolite", spawner);
		Run(1.1f);
		var rock = GameObject.Find("Aerolite(Clone)").transform.position;
		Assert.InRange(rock.x, -26.5f, 28);
		Assert.Equal((0, 52.5f), (rock.y, rock.z));
		// The prefab has no scripts, so its clone stays where it spawned; once the spawner is
		// disabled, Send skips it and the count stays at 1.
		spawner.enabled = false;
		Run(3);
		Assert.Equal(1, Count("Aerolite"));
	}

	[Fact]
	public void RockFallsSpeedEachFrameAndSpinsAboutItsOwnZ() {
		var rock = new GameObject("Rock", new DestorByAerolite { MinRotate = 90, MaxRotate = 90 }) { transform = { rotation = YAlongZ } };
		Run(1);
		// -500 after 50 frames is 10 units a frame. Translating along local X then moves the rock
		// +1 in world Z, which shows a quarter turn about the rock's own Z: that turn carries X
		// onto Y, and YAlongZ carries Y onto Z.
		Near(new Vector3(0, 0, -500), rock.transform.position);
		rock.transform.Translate(1, 0, 0);
		Near(new Vector3(0, 0, -499), rock.transform.position);
	}

	static GameObject Rock(float z) =>
		Make("Aerolite", z, new DestorByAerolite { Flash = Engine.Prefab(Make("Flash", 0)), Explosionp1 = Make("Explosionp1", z), Speed = 0 }, new Collider());

	[Fact]
	public void RockHitDestroysBothOrOnlyTheRockWhenItIsThePlayer() {
		var rock = Rock(10);
		var bullet = Make("Bullet", 10, new Collider());
		var playersRock = Rock(20);
		var player = Make("Player", 20, new Collider());
		// The two groups are 10 apart with unit colliders, so only the rock-bullet and rock-player
		// pairs touch; Triggers meets the pair at z 10 first, so its flash is expected first.
		Run(0.02f);
		Assert.True(rock == null && bullet == null && playersRock == null && player != null);
		Assert.Equal(new float[] { 10, 20 }, GameObject.FindGameObjectsWithTag("Flash").Select(f => f.transform.position.z));
	}

	[Fact]
	public void RockIgnoresBoundaryMissileRangeAndRocks() {
		Rock(0);
		foreach (var tag in new[] { "Boundary", "ICBMRang", "Aerolite" }) Make(tag, 0, new Collider());
		Run(0.02f);
		// The five are the rock, its Explosionp1 marker and the three others, so nothing is
		// expected to be destroyed or spawned.
		Assert.Equal(5, Engine.objects.Count);
	}

	static GameObject Ship() {
		new GameObject("SpawnAerolite", new SpawnAerolite());
		return Make("Player", 5, new Collider(), new DestorByPlane { Exp_Wave_05 = Engine.Prefab(Make("Explosion", 0)) });
	}

	[Fact]
	public void ShipHitExplodesAndStopsTheRocks() {
		var ship = Ship();
		Make("Aerolite", 5, new Collider());
		Run(0.02f);
		Assert.True(ship == null);
		Assert.False(GameObject.Find("SpawnAerolite").GetComponent<SpawnAerolite>().enabled);
		Assert.Equal(5, GameObject.Find("Explosion(Clone)").transform.position.z);
	}

	[Fact]
	public void ShipIgnoresBoundaryBulletsAndMissiles() {
		Ship();
		foreach (var tag in new[] { "Boundary", "Bullet", "ICBM", "ICBMRang" }) Make(tag, 5, new Collider());
		Run(0.02f);
		Assert.Equal(6, Engine.objects.Count);
		Assert.True(GameObject.Find("SpawnAerolite").GetComponent<SpawnAerolite>().enabled);
	}

	[Fact]
	public void WhatLeavesTheBoundaryIsDestroyed() {
		Make("Boundary", 0, new DestroyByBoundary(), new Collider { size = new Vector3(10, 10, 10) });
		var staying = Make("Inside", 0, new Collider());
		var leaving = Make("Bullet", 0, new Collider(), new BulletMove { BulletSpeed = 50 });
		// With no rotation the bullet climbs world Y. The pair stops touching once y passes 5.5,
		// which is half of 10 plus 1, and OnTriggerExit then goes to the boundary too.
		Run(0.2f);
		Assert.True(leaving == null && staying != null);
	}

	[Theory, InlineData(false, 2), InlineData(true, 0)]
	public void MissileFliesStraightTurnsTowardItsTargetEntryAndGoesStraightOnceItIsGone(bool left, int entry) {
		var target = Make("Target", 0);
		var range = new Collider { size = new Vector3(20, 2, 20) };
		var missile = left ? Make("ICBMRang", 0, new ICBMRangLeft { target = target }, new ICBMMoveLeft(), new Rigidbody(), range)
			: Make("ICBMRang", 0, new ICBMRang { target = target }, new ICBMMove(), new Rigidbody(), range);
		Run(1);
		Near(new Vector3(0, 0, 1), missile.transform.position);
		var xs = new[] { -5f, 0, 5 };
		var rocks = xs.Select(x => new GameObject("Rock", new Collider()) { tag = "Aerolite", transform = { position = new Vector3(x, 0, 5) } }).ToArray();
		// From z about 1, the 20-wide range reaches all three rocks in one frame, and they are
		// told in the order x -5, 0, 5. ICBMRang is expected to settle on x 5 and ICBMRangLeft on
		// x -5.
		Run(0.1f);
		Near(rocks[entry].transform.position, target.transform.position);
		Object.Destroy(rocks[entry]);
		Run(0.02f);
		// The destroyed rock is moved far off, so a missile still steering by it would bend. Equal
		// steps over two 0.2-second spans mean a straight path, and the sign check means the
		// missile had turned toward the rock's side.
		rocks[entry].transform.position = new Vector3(0, 0, -50);
		var start = missile.transform.position;
		Run(0.2f);
		var step = missile.transform.position - start;
		Run(0.2f);
		Near(start + step * 2, missile.transform.position);
		Assert.True(missile.transform.position.x * xs[entry] > 0.1f);
	}

	[Fact]
	public void MissilePairHolderGoesOnceBothMissilesAreGone() {
		var left = Make("Left", 0);
		var right = Make("Right", 0);
		var holders = new[] { new Destor { LeftTarget = left, RightTarget = right }, new Destor { LeftTarget = right, RightTarget = left } };
		foreach (var holder in holders) new GameObject("Holder", holder);
		Object.Destroy(left);
		Run(0.04f);
		// holder == null turns true once the holder's GameObject is destroyed, because the step
		// marks all of that object's components gone.
		Assert.True(holders.All(holder => holder != null));
		Object.Destroy(right);
		Run(0.04f);
		Assert.True(holders.All(holder => holder == null));
	}

	// Scrolls -Z at 0.1 per second from z 0, snaps or warps to z 50 at first, then every 2 seconds.
	static void SnapsAt(GameObject background, float first) {
		background.transform.rotation = YAlongZ;
		Run(first - 0.1f);
		Near(new Vector3(0, 0, -0.1f * (first - 0.1f)), background.transform.position);
		Run(0.2f);
		// At 0.002 units a frame, 49.99 is five frames of scrolling after the snap to 50, and
		// 49.81 is 95 frames; Near's slack covers float drift in which frame crosses the snap
		// time.
		Near(new Vector3(0, 0, 49.99f), background.transform.position);
		Run(1.8f);
		Near(new Vector3(0, 0, 49.81f), background.transform.position);
		Run(0.2f);
		Near(new Vector3(0, 0, 49.99f), background.transform.position);
	}

	[Fact]
	public void BackgroundScrollsAndSnapsToItsTargetAtRateThenEveryTwoRates() =>
		SnapsAt(new GameObject("Background", new BackGroundMove { FollowTarget = Make("Follow", 50), rate = 1, Speed = 0.1f }), 1);

	[Fact]
	public void HoldingSpaceQuits() {
		new GameObject("Background", new BackGroundMove { FollowTarget = Make("Follow", 0) });
		Run(0.1f);
		Assert.False(Application.quitCalled);
		Input.held.Add(KeyCode.Space);
		Run(0.02f);
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void BackgroundSpawnerPlacesATileAtTwoRatesThenEveryTwoRates() {
		new GameObject("Spawner", new BackgroundSpawner { BackGound = Engine.Prefab(Make("Tile", 0)), BackGoundP = Make("TileP", 30), rate = 1 });
		Run(1.9f);
		Assert.Equal(0, Count("Tile"));
		Run(0.2f);
		Assert.Equal(30, GameObject.Find("Tile(Clone)").transform.position.z);
		Run(1.8f);
		Assert.Equal(1, Count("Tile"));
		Run(0.2f);
		Assert.Equal(2, Count("Tile"));
	}

	[Fact]
	public void ScrollerWarpsToItsTargetAtTwoRatesThenEveryTwoRates() =>
		SnapsAt(new GameObject("Scroller", new Scroller { WarpTarget = Make("Warp", 50), rate = 1, Speed = 0.1f }), 2);

	[Fact]
	public void DragonShowsItsFramesInTurnOnItsOwnMaterial() {
		var renderer = new Renderer();
		new GameObject("Dragon", renderer, new DragonAnimation { frames = new[] { new Texture("A"), new Texture("B"), new Texture("C") }, frame = 0.5f });
		// Select is lazy, and ToArray runs it in order, reading at 0.02, 0.62 and 1.12 seconds;
		// with 0.5-second frames these are expected to show B, C and A.
		var shown = new[] { 0.02f, 0.6f, 0.5f }.Select(seconds => { Run(seconds); return renderer.material.mainTexture.name; });
		Assert.Equal(new[] { "B", "C", "A" }, shown.ToArray());
		Assert.True(renderer.sharedMaterial.mainTexture == null);
	}

	[Fact]
	public void ListenerFollowsThePlayerAndStaysOnceItIsGone() {
		var player = Make("Player", 5);
		var listener = new GameObject("BulletP", new Listener());
		Run(0.02f);
		Near(new Vector3(0, 0, 5), listener.transform.position);
		Object.Destroy(player);
		Run(0.02f);
		player.transform.position = new Vector3(0, 0, 9);
		Run(0.02f);
		Near(new Vector3(0, 0, 5), listener.transform.position);
	}

	[Fact]
	public void ViewportSpansTheScreenAreaBetweenItsMarkers() {
		new GameObject("Main Camera", new Camera { orthographicSize = 60 }) { tag = "MainCamera", transform = { position = new Vector3(0, 50, 0), rotation = YAlongZ } };
		var camera = new Camera();
		new GameObject("UI Camera", camera, new UIViewport {
			topLeft = new GameObject("TopLeft") { transform = { position = new Vector3(-40, 0, 30) } }.transform,
			bottomRight = new GameObject("BottomRight") { transform = { position = new Vector3(40, 0, -30) } }.transform });
		Run(0.02f);
		// Seen from the main camera, the markers span screen x 200 to 600 and y 150 to 450. So
		// 200/800 and 150/600 give 0.25, and the 400 by 300 pixel span gives half of each side.
		Assert.Equal(new Rect(0.25f, 0.25f, 0.5f, 0.5f), camera.rect);
		Assert.Equal(0.5f, camera.orthographicSize);
	}
}
