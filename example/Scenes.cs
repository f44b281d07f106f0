// Plays the part of the game's scene files, which are not written: each scene's objects are
// built from the game's own scripts, with the names, tags and Inspector values that the scripts
// look up. Textures, sound clips and GUI styles are blank, named placeholders.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each builder places root objects with Engine.Place, and Awake waits until the whole scene is
/// placed. Objects made here but never placed, such as bullets, blocks, items, enemies and the
/// boss, stay out of Engine.world. Find and the tag searches therefore skip them, and they serve
/// only as the originals that Instantiate copies.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The position in this array is the zero-based number given to Stage, so Stage1 builds stage 0
	/// and Stage10 builds stage 9.
	/// </summary>
	public static readonly string[] stageNames = Enumerable.Range(1, 10).Select(n => "Stage" + n).ToArray();

	/// <summary>
	/// Engine.Load takes the level number it passes to OnLevelWasLoaded from the name's position
	/// among the registered keys, so the order of these assignments sets that number.
	/// </summary>
	public static void Register() {
		Engine.scenes["Title"] = Title;
		Engine.scenes["SceneSelect"] = SceneSelect;
		for (int i = 0; i < stageNames.Length; i++) {
			// Each lambda needs its own copy, because all of them would otherwise share i and,
			// once the loop ends, every stage scene would build Stage(10).
			int stage = i;
			Engine.scenes[stageNames[i]] = () => Stage(stage);
		}
		Engine.scenes["GameClearScene"] = GameClearScene;
	}

	static void Title() {
		// Engine.Load keeps only objects whose root was marked kept, so anything that must outlive
		// Title has to hang from a root marked that way. StageCleared gets ten flags, one per
		// entry of stageNames.
		Engine.Place(Make("GameMaster", "GameMaster", 0, 0, 0, new ScoreTotal(), new StageCleared { stageClear = new bool[10] }, new DontDestroy()));
		Engine.Place(Make("TitleScene", "Untagged", 0, 0, 0, new TitleScene { titlePosX = 560, titlePosY = 200, titleBPosX = 800, titleBPosY = 400, sizeTitle = 1 }));
		Engine.Place(Make("StartButton", "Untagged", 0, 0, 0, new StartButton { textPosX = 760, textBPosX = 400, textBPosY = 100, seTime = 1, upDownSpeed = 3 }, new AudioSource()));
		// Camera.main returns the first live object that is tagged MainCamera and has a Camera, so
		// this object needs both the tag and the component.
		Engine.Place(Make("Main Camera", "MainCamera", 0, 5, -20, new Camera(), new CameraWork_Title()));
	}

	static void SceneSelect() {
		// Child returns the parent, so particle is SelectParticle with SelectParticle1 under it.
		// It is not placed, only handed to StageSelect.
		var particle = Child(Make("SelectParticle", "Untagged", 0, 0, 0, new SelectParticle()), Make("SelectParticle1", "Untagged", 0, 0, 0, new SelectParticle1()));
		Engine.Place(Make("Main Camera", "MainCamera", 0, 10, -12, new Camera(), new CameraSample { startPos = new Vector3(0, 10, -12), startAngleX = 40, selectCameraPosY = 3, selectCameraPosZ = 4, smoothLag = 0.3f, smoothLagOut = 0.3f }));
		Engine.Place(Make("SelectData", "Untagged", 0, 0, 0, new ClearFlag()));
		// The ten icons, StageIcon1 to StageIcon10, get stageID 0 to 9, the same zero-based
		// numbering that Stage uses.
		for (int i = 0; i < 10; i++) Engine.Place(Make("StageIcon" + (i + 1), "Stage", 0, 0, 0, new StageID { stageID = i }));
		// totalStage matches the ten icons, and stageNameStr is the very array that Register used,
		// so every name it holds has a scene.
		Engine.Place(Make("StageSelecter", "Untagged", 0, 0, 0, new StageSelect { totalStage = 10, stageNameStr = stageNames, selectParticle = particle, continueBtnTm = 0.4f, seTime = 0.5f }, new AudioSource()));
	}

	/// <summary>Stages 1, 4 and 7 are grids, 2, 5 and 8 listed blocks with items, 3, 6 and 9 grids with enemies, 10 the boss.</summary>
	static void Stage(int stage) {
		Engine.Place(Make("GameController", "GameController", 0, 0, 0, new GameController { stageNumber = stage }, new PointCalc(), new AudioSource()));
		// Step checks a pair only when one side has a Rigidbody or is a CharacterController.
		// Gravity is off, so the ball moves only by its velocity, and its trigger box turns
		// contacts into OnTriggerEnter.
		Engine.Place(Make("Ball", "Ball", 0, 1, -14.7f, new Ball { life = 3, items = new int[16], itemType = new int[16] }, new Rigidbody { useGravity = false }, Box(1, 1, 1, true), new AudioSource()));
		Engine.Place(Make("BoundBoard", "Player", 0, 1, -16, new BoundBoard { moveSpeed = 20, initY = 1 }, new Rigidbody { useGravity = false }, new CharacterController { size = new Vector3(7, 1, 1) }, new AudioSource()));
		Engine.Place(Make("Wall", "Untagged", 0, 1, 21, new Wall(), Box(40, 2, 1, true)));
		Engine.Place(Make("Wall_L", "Untagged", -16, 1, 2, new Wall_LR(), Box(1, 2, 44, true)));
		Engine.Place(Make("Wall_R", "Untagged", 16, 1, 2, new Wall_LR(), Box(1, 2, 44, true)));
		// Wall_B's body never moves, yet it makes Step test Wall_B against every box, the side
		// walls included. The other walls and the floor have no body, so pairs among them are
		// never tested.
		Engine.Place(Make("Wall_B", "Wall_B", 0, 1, -18.5f, new Wall_B(), new Rigidbody { useGravity = false }, Box(40, 2, 1, true)));
		// The floor spans y -1 to 0. A box of height 1 at y 1 does not reach it, because |1 -
		// (-0.5)| * 2 = 3 is not less than 1 + 1 = 2.
		Engine.Place(Make("Floor", "Untagged", 0, -0.5f, 2, Box(40, 1, 44, true)));

		var barrier = Make("Barrier", "Barrier", 0, 0, 0, new Barrier(), Box(6, 1, 1, true), new AudioSource());
		// GunNum matches the three gun prefabs. Each gun's bullet generator holds its own bullet
		// prefab, and the barrier bullet also holds the barrier prefab.
		Engine.Place(Make("Gun Generator", "Untagged", 0, 1, -17.5f, new GunGenerator { GunNum = 3, gunPrefab = new[] {
			Gun("Gun_Normal", new BulletGenerator_Normal { bulletPrefab = Bullet("bullet_Normal", new Bullet_Normal { initialVelocity = 0.5f }) }),
			Gun("Gun_Barrier", new BulletGenerator_Barrier { bulletPrefab = Bullet("bullet_Barrier", new Bullet_Barrier { initialVelocity = 0.2f, barrierPrefab = barrier }) }),
			Gun("Gun_Invisible", new BulletGenerator_Invisible { bulletPrefab = Bullet("bullet_Invisible", new Bullet_Invisible { initialVelocity = 0.5f }) }) } }, new BulletObserver()));

		var fall = Make("Block_fall", "Block_fall", 0, 0, 0, new BlockFall { damage = 2 }, Box(3, 1, 1, true));
		// Each block gets a factory rather than one side, so each of its two sides receives a
		// fresh component. AddComponent sets the owner, so one shared instance would end up owned
		// by the second side alone.
		var blocks = new[] { Block("Block_1", new Block_1(), () => new Side()), Block("Block_2", new Block_2 { fallblock = fall }, () => new Side_ver2()), Block("Block_3", new Block_3(), () => new Side_ver3()) };
		var enemBullet = Make("EnemBullet", "EnemBullet", 0, 0, 0, new EnemBullet { velocity = new Vector3(0, 0, -8), destructTime = 5 }, new Rigidbody { useGravity = false }, Box(0.5f, 1, 0.5f, true));
		// The enemy's box is solid, so a contact between it and another solid box sends
		// OnCollisionEnter. A contact between it and a trigger box, such as the ball or a bullet,
		// sends OnTriggerEnter instead.
		var enemy = Make("Enemy", "Enemy", 0, 0, 0, new EnemyBehavior { startVelocity = 3, shootInterval = 3, changeVectInterval = 4, enemBullet = enemBullet, bulletOffset = 1.5f, notCollisionTime = 0.5f, enemySpin = new Vector3(0, 2, 0), damage = 2 },
			new EnemyStatus { enemyHP = 3, scorePoint = 500 }, new EnemyEndDestroy(), new Rigidbody { useGravity = false }, Box(2, 1, 2, false), new AudioSource());

		// Stage numbers count from 0, so 9 is Stage10. Otherwise, stage % 3 == 1 (Stage2, 5 and 8)
		// gives listed blocks with items. The rest take the grid, with enemies added when stage %
		// 3 == 2 (Stage3, 6 and 9).
		if (stage == 9) {
			var boss = Make("Boss", "Enemy", 0, 0, 0, new BossSpin { stopLocationZ = 12, transformSpeed = 4, bossTexture = Make("BossTexture", "Untagged", 0, 0, 0, new Tallano()) },
				new BossShootMode { interval = 3, damage = 1 }, new EnemyStatus { enemyHP = 20, scorePoint = 3000 }, new EnemyEndDestroy(), Box(4, 1, 4, false), new AudioSource());
			// Child keeps each fannel's local position, so the four end up 3 to the right, left,
			// front and back of the boss. Instantiate copies them along with the boss.
			foreach (var at in new[] { new Vector3(3, 0, 0), new Vector3(-3, 0, 0), new Vector3(0, 0, 3), new Vector3(0, 0, -3) })
				Child(boss, Make("Fannel", "Untagged", at.x, at.y, at.z, new BossFannel { enemBullet = enemBullet, bulletOffset = 1 }));
			// enemyNum equals the length of each parallel array, so the single entry brings the
			// boss in at (0, 1, 20).
			Engine.Place(Make("EnemyGenerator", "Untagged", 0, 0, 0, new EnemyGenerator { enemyNum = 1, generateTime = new[] { 1f }, generatePrefab = new[] { boss }, generatePositionX = new[] { 0f }, generatePositionY = new[] { 1f }, generatePositionZ = new[] { 20f } }));
			// Line(0) sets only entry 5 of the fifteen. The column pattern 0,1,0,1,0 is the
			// reverse of the grid stages' 1,0,1,0,1.
			Engine.Place(Make("BlockGenerator", "Untagged", 0, 0, 0, new BlockGenerator { blockPrefab = blocks, lineNum = Line(0), columnNum = new[] { 0, 1, 0, 1, 0 } }));
		} else if (stage % 3 == 1) {
			var items = new[] { Item("Item_Default", new Item_Default()), Item("Item_Barrier", new Item_Barrier { supplyBar = 3 }), Item("Item_Invisible", new Item_Invisible { supplyInv = 10 }) };
			// blockNum matches the three positions: (4, 1, -8), (-4, 1, 2) and (8, 1, 10).
			Engine.Place(Make("BlockGenerator2", "Untagged", 0, 0, 0, new BlockGenerator2 { blockNum = 3, blockPrefab = blocks, itemPrefab = items,
				generatePositionX = new[] { 4f, -4f, 8f }, generatePositionY = new[] { 1f, 1f, 1f }, generatePositionZ = new[] { -8f, 2f, 10f } }));
		} else {
			// Line(0, 4) sets entries 5 and 9, the lines for j = 0 and j = 4.
			Engine.Place(Make("BlockGenerator", "Untagged", 0, 0, 0, new BlockGenerator { blockPrefab = blocks, lineNum = Line(0, 4), columnNum = new[] { 1, 0, 1, 0, 1 } }));
			if (stage % 3 == 2) {
				// The capsule's Rigidbody keeps the default useGravity of true, so Step makes it
				// fall from its spawn height. It is the only body in this file that falls.
				var capsule = Make("Capsule", "Untagged", 0, 0, 0, new Capsule { Enemy = enemy }, new Spin { spin = new Vector3(0, 3, 0) }, new Rigidbody(), Box(1, 1, 1, false), new AudioSource());
				// The two parallel entries spawn the enemy at (-6, 1, 14) at time 1 and the
				// capsule at (6, 6, 16) at time 3.
				Engine.Place(Make("EnemyGenerator", "Untagged", 0, 0, 0, new EnemyGenerator { enemyNum = 2, generateTime = new[] { 1f, 3f }, generatePrefab = new[] { enemy, capsule },
					generatePositionX = new[] { -6f, 6f }, generatePositionY = new[] { 1f, 6f }, generatePositionZ = new[] { 14f, 16f } }));
			}
		}
	}

	static void GameClearScene() {
		Engine.Place(Make("GameClear", "Untagged", 0, 0, 0, new GameClear { textSpeed = 400, upDownSpeed = 2, decidePosX = 760, decidePosY = 1000, decideBPosX = 400, decideBPosY = 100 }));
		Engine.Place(Make("Score", "Untagged", 0, 0, 0, new Score()));
	}

	/// <summary>BlockGenerator's 15 lines, z from -10 to 18 in steps of 2; the given line numbers hold blocks.</summary>
	static int[] Line(params int[] lines) {
		// Range(-5, 15) yields j from -5 to 9, and entry j + 5 is 1 when j is listed. For example,
		// Line(0, 4) sets entries 5 and 9, and Line() gives all zeros.
		return Enumerable.Range(-5, 15).Select(j => lines.Contains(j) ? 1 : 0).ToArray();
	}

	static GameObject Gun(string name, Component bulletGenerator) {
		// Every gun is tagged Player like BoundBoard and shares its moveSpeed and initY. initZ
		// equals the Gun Generator's z of -17.5.
		return Make(name, "Player", 0, 0, 0, bulletGenerator, new GunController { moveSpeed = 20, initY = 1, initZ = -17.5f },
			new Rigidbody { useGravity = false }, new CharacterController { size = new Vector3(2, 1, 1) }, new AudioSource());
	}

	static GameObject Bullet(string name, Component bullet) {
		return Make(name, "Bullet", 0, 0, 0, bullet, new Rigidbody { useGravity = false }, Box(0.4f, 1, 0.4f, true));
	}

	/// <summary>A block with a side on its left and right; the sides are shallower than the block.</summary>
	static GameObject Block(string name, Component block, Func<Component> side) {
		var made = Make(name, "Block", 0, 0, 0, block, Box(3, 1, 1, true));
		// A side's box begins exactly where the block's ends, since 1.75 - 0.25 = 1.5. Overlaps
		// needs a strict less-than (3.5 < 3.5 is false), so a block and its own side never count
		// as touching.
		foreach (var x in new[] { -1.75f, 1.75f }) Child(made, Make("Side", "Side", x, 0, 0, side(), Box(0.5f, 1, 0.5f, true)));
		return made;
	}

	/// <summary>Items stand 5 above their block, so their box reaches down to the ball's plane.</summary>
	static GameObject Item(string name, Component item) {
		return Make(name, "Untagged", 0, 0, 0, item, Box(1, 12, 1, true));
	}

	static Collider Box(float x, float y, float z, bool trigger) {
		return new Collider { size = new Vector3(x, y, z), isTrigger = trigger };
	}

	static GameObject Child(GameObject parent, GameObject child) {
		// The stub's parent setter keeps localPosition, so the coordinates the child was made with
		// become its offset from the parent.
		child.transform.parent = parent.transform;
		return parent;
	}

	/// <summary>An object with its components; empty clip, texture and style fields get blank placeholders named after the script and field.</summary>
	static GameObject Make(string name, string tag, float x, float y, float z, params Component[] components) {
		var made = new GameObject(name) { tag = tag };
		made.transform.position = new Vector3(x, y, z);
		// Components are added in argument order after the Transform from the constructor, and
		// GetComponent returns the first match, so that order decides which instance a lookup by
		// type finds.
		foreach (var component in components) {
			made.AddComponent(component);
			// GetFields() sees only public fields, so private fields stay null. Only null fields
			// of the three types below are filled, so values set in the builders stay. A null
			// AudioClip field f on StartButton becomes a clip named StartButton.f, and that name
			// is what PlayOneShot adds to Engine.sounds.
			foreach (var field in component.GetType().GetFields()) if (field.GetValue(component) == null) {
				var placeholder = component.GetType().Name + "." + field.Name;
				if (field.FieldType == typeof(AudioClip)) field.SetValue(component, new AudioClip(placeholder));
				else if (field.FieldType == typeof(Texture)) field.SetValue(component, new Texture(placeholder));
				else if (field.FieldType == typeof(GUIStyle)) field.SetValue(component, new GUIStyle());
			}
		}
		return made;
	}
}
