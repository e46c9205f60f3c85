// Does the engine's part on the console: lays out what the game's scene holds, runs frames on the keys
// typed on standard input, one line "FRAMES [Up|Down|Left|Right|Space]...", and prints the scene as text.
using System;
using System.Linq;
using UnityEngine;

// Each GameObject constructed here adds itself to Engine.objects, so the layout is just a run of
// constructor calls. Engine.Prefab takes an object back out, which keeps it out of the frames and
// the printout; it is then reached only through the field it is given to. The loop sets the held
// keys from each line, steps 0.02-second frames and prints the scene, and it ends early after the
// line in which a script called Application.Quit.
var yAlongZ = Quaternion.Euler(90, 0, 0);
GameObject Marker(string name, float x, float z) => new(name) { transform = { position = new Vector3(x, 0, z) } };

// yAlongZ turns local Y onto world Z, so this camera, 50 above the plane, looks down -Y, and
// orthographicSize 60 fits z from -60 to 60 on screen.
new GameObject("Main Camera", new Camera { orthographicSize = 60 }) { tag = "MainCamera", transform = { position = new Vector3(0, 50, 0), rotation = yAlongZ } };
// On the stub's 800 by 600 screen that is 5 pixels a unit, which puts these markers at screen
// (200, 450) and (600, 150).
new GameObject("UI Camera", new Camera(), new UIViewport { topLeft = Marker("TopLeft", -40, 30).transform, bottomRight = Marker("BottomRight", 40, -30).transform });

// Rocks' colliders span the play area's width, so that shots and hits come whatever x a rock falls at.
var flash = Engine.Prefab(new GameObject("Flash"));
GameObject Rock(string name) {
	var rock = Engine.Prefab(new GameObject(name, new DestorByAerolite { Flash = flash, Speed = 0.5f }, new Collider { size = new Vector3(120, 2, 4) }) { tag = "Aerolite" });
	// Explosionp1 is the rock itself, set after construction because the initializer can't name
	// the object being built; Instantiate remaps this self-reference to each clone.
	rock.GetComponent<DestorByAerolite>().Explosionp1 = rock;
	return rock;
}
GameObject Missile(string name, MonoBehaviour rang, MonoBehaviour move, float x) =>
	new(name, rang, move, new Rigidbody(), new Collider { size = new Vector3(10, 2, 10) }) { tag = "ICBMRang", transform = { position = new Vector3(x, 0, -30) } };

var bullet = Engine.Prefab(new GameObject("Bullet", new BulletMove { BulletSpeed = 40 }, new Collider()) { tag = "Bullet" });
var missile = Engine.Prefab(Missile("Missile", new ICBMRang { target = Marker("MissileTarget", 0, 0) }, new ICBMMove { Speed = 20 }, 0));
new GameObject("SpawnAerolite", new SpawnAerolite { aerolite = new[] { Rock("Rock1"), Rock("Rock2") } });
new GameObject("Boundary", new DestroyByBoundary(), new Collider { size = new Vector3(70, 10, 110) }) { tag = "Boundary" };

var bulletP = new GameObject("BulletP", new Listener()) { transform = { rotation = yAlongZ } };
var missileP = new GameObject("MissileP", new Listener());
new GameObject("Player", new Collider { size = new Vector3(3, 2, 3) }, new Rigidbody(), new PlayerMove { MoveSpeed = 20 },
	new Shoot { Bullet = bullet, BulletP = bulletP, MissilePrefab = missile, MissileSpawnPoint = missileP, SwanpShootTime = 2 },
	new DestorByPlane { Exp_Wave_05 = Engine.Prefab(new GameObject("Explosion")) }) { tag = "Player", transform = { position = new Vector3(0, 0, -40), rotation = yAlongZ } };

new GameObject("Missiles", new Destor {
	RightTarget = Missile("ICBMself", new ICBMRang { target = Marker("RightTarget", 0, 0) }, new ICBMMove { Speed = 20 }, 10),
	LeftTarget = Missile("ICBMselfLeft", new ICBMRangLeft { target = Marker("LeftTarget", 0, 0) }, new ICBMMoveLeft { Speed = 20 }, -10) });
new GameObject("Background", new BackGroundMove { FollowTarget = Marker("FollowTarget", 0, 60), rate = 2, Speed = 5 }) { transform = { position = new Vector3(0, 0, 60) } };
new GameObject("BackgroundSpawner", new BackgroundSpawner { BackGound = Engine.Prefab(new GameObject("Tile")), BackGoundP = Marker("TileP", 0, 120), rate = 1 });
new GameObject("Scroller", new Scroller { WarpTarget = Marker("WarpTarget", 0, 60), rate = 1, Speed = 5 }) { transform = { position = new Vector3(0, 0, 60) } };
var textures = new[] { new Texture("Dragon1"), new Texture("Dragon2"), new Texture("Dragon3") };
new GameObject("Dragon", new Renderer(), new DragonAnimation { frames = textures, frame = 0.5f }) { transform = { position = new Vector3(20, 0, 20) } };

for (string line; (line = Console.ReadLine()) != null;) {
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	// Up, Down, Left and Right get Arrow added to match the KeyCode names, and Space stays as it
	// is; any other word, "up" included, gives null and rejects the line, while "10 Up Space"
	// holds UpArrow and Space for 10 frames.
	var keys = words.Skip(1).Select(w => Enum.TryParse(w == "Space" ? w : w + "Arrow", out KeyCode key) ? key : (KeyCode?)null).ToList();
	if (words.Length == 0 || !int.TryParse(words[0], out int frames) || keys.Contains(null)) {
		Console.WriteLine($"can't read \"{line}\": skipped");
		continue;
	}
	// Keys are replaced, not added to, so any key missing from a line is released.
	Input.held.Clear();
	Input.held.UnionWith(keys.Select(k => k.Value));
	// A count of zero or less steps nothing but still prints.
	for (int i = 0; i < frames && !Application.quitCalled; i++) Engine.Step(0.02f);
	Print();
	if (Application.quitCalled) {
		Console.WriteLine("Application.Quit was called: stopped");
		return;
	}
}
Console.WriteLine("end of input: stopped");

void Print() {
	Console.WriteLine($"time {Time.time:0.00}");
	foreach (var o in Engine.objects) {
		var renderer = o.GetComponent<Renderer>();
		var camera = o.GetComponent<Camera>();
		Console.WriteLine($"  {o.name} [{o.tag}] {o.transform.position}" + (renderer != null ? $" texture {renderer.material.mainTexture?.name}" : "")
			+ (camera != null ? $" rect {camera.rect} orthographicSize {camera.orthographicSize}" : ""));
	}
}
