// The zombie job: a walker set up as the stage spawns one (Initialize, then the spawn's
// ActionStart) and run by frames, its ActionZombie choosing each action; and a wave's enemy taken
// from the pool of the variant drawn for it.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ZombieTests : TestScene
{
	ZombieWalker m_Walker;
	Player m_Player;
	Vector3 m_RouteTarget;

	[Fact]
	public void Walker_WalksInThreatensWithinReachAndItsBlowLandsOnThePlayer()
	{
		// Route: one enter zone on the player's lane, 40 m ahead of a player standing at z 0.
		SpawnWalker(new Vector3(0f, 0f, 60f), new Vector3(0f, 0f, 40f));
		Assert.Equal(ActionZombie.EZombieActionType.eActionType_Zombie_MoveTarget, m_Walker.GetActionZombieType());
		FrameLoop.RunFrames(30);
		Assert.InRange(m_Walker.GetPosition().z, 59.4f, 59.6f);	// half a second at 1 m/s

		// Threat reach is threat speed x enter time = 4 x 2 = 8 m ahead of the player; the zombie
		// turns on the player and closes in at threat speed.
		// (the target of its route is noted on the way, to be taken up again after the attack)
		Assert.True(RunUntil(() =>
		{
			if (m_Walker.GetActionZombieType() != ActionZombie.EZombieActionType.eActionType_Zombie_MoveTarget)
			{
				return true;
			}
			m_RouteTarget = m_Walker.GetActionZombie().GetMoveTarget().GetPosition();
			return false;
		}));
		Assert.Equal(ActionZombie.EZombieActionType.eActionType_Zombie_Threat, m_Walker.GetActionZombieType());
		Assert.InRange(m_Walker.GetPosition().z, 7.9f, 8f);
		Assert.Equal(4f, m_Walker.GetSpeed());

		// Within the 1.5 m attack range it strikes; the blow lands when the attack clip ends
		// (it breaks the player's shield) and the zombie goes on along its route, past the player.
		Assert.True(RunUntil(() => m_Walker.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_AttackMelee));
		Assert.InRange(m_Walker.GetPosition().z, 1.4f, 1.5f);
		Assert.True(m_Player.GetShield());
		Assert.True(RunUntil(() => m_Walker.GetActionZombieType() != ActionZombie.EZombieActionType.eActionType_Zombie_AttackMelee));
		Assert.False(m_Player.GetShield());
		Assert.Equal(ActionZombie.EZombieActionType.eActionType_Zombie_MoveTarget, m_Walker.GetActionZombieType());
		Assert.Equal(1f, m_Walker.GetSpeed());
		Assert.Equal(m_RouteTarget, m_Walker.GetActionZombie().GetMoveTarget().GetPosition());
	}

	[Fact]
	public void KilledWalker_IgnoresEveryOtherActionAndDiesWhenItsClipEnds()
	{
		SpawnWalker(new Vector3(0f, 0f, 60f), new Vector3(0f, 0f, 40f));
		FrameLoop.RunFrames(5);
		m_Walker.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_Die);
		float z = m_Walker.GetPosition().z;

		m_Walker.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_MoveTarget, true);
		m_Walker.ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_Threat);
		FrameLoop.RunFrames(30);
		Assert.Equal(ActionZombie.EZombieActionType.eActionType_Zombie_Die, m_Walker.GetActionZombieType());
		Assert.Equal(z, m_Walker.GetPosition().z);
		Assert.False(m_Walker.GetZomibeIsDie());

		// The one-second death clip ends: Zombie.Die counts the kill and removes the zombie.
		Assert.True(RunUntil(() => m_Walker.GetZomibeIsDie()));
		Assert.Equal(1, Game.GetObjectManager().StageManagerScript.m_ZombieKillingCount);
		Assert.False(m_Walker.gameObject.activeSelf);
	}

	[Fact]
	public void Spawn_AWaveEnemyComesFromThePoolOfItsDrawnVariant()
	{
		StartGame();
		ManagerEnemyNew enemies = Game.GetObjectManager().ManagerEnemyScript = new GameObject("ManagerEnemy").AddComponent<ManagerEnemyNew>();
		// Enemy type 5 has two variants, of which only the second can be drawn; no pool is made yet.
		ManagerEnemyNew.ZombieObjectData2 entry = new ManagerEnemyNew.ZombieObjectData2();
		entry.ZombieObjectList = new ManagerEnemyNew.ZombieObjectData3[] { Variant("Crawler", 0f), Variant("Runner", 100f) };
		enemies.ZombieObjectDataList = new ManagerEnemyNew.ZombieObjectData[6];
		enemies.ZombieObjectDataList[5] = new ManagerEnemyNew.ZombieObjectData();
		enemies.ZombieObjectDataList[5].ZombieData = new ManagerEnemyNew.ZombieObjectData2[] { entry };
		ManagerEnemyNew.ZombieSpawnInfo info = new ManagerEnemyNew.ZombieSpawnInfo();
		info.zombieType1 = 5;
		info.zombieType2 = info.zombieType3 = info.MAttackProperty1 = info.MAttackProperty2 = info.RAttackProperty = info.WayPointProperty = -1;

		GameObject spawned = enemies.SpawnZombie2(info);
		Assert.Equal("Runner(Clone)", spawned.name);
		Assert.Equal("5_1", spawned.GetComponent<Zombie>().GetTypeString());
	}

	// An enemy prefab, asleep, as a pool copies it.
	static ManagerEnemyNew.ZombieObjectData3 Variant(string Name, float Percent)
	{
		ManagerEnemyNew.ZombieObjectData3 variant = new ManagerEnemyNew.ZombieObjectData3();
		variant.ZombieObject = Inactive(Name);
		variant.ZombieObject.AddComponent<ZombieWalker>();
		variant.CreatePercent = Percent;
		return variant;
	}

	// "Game" with the parts of the missing prefabs that a spawned walker touches: the in-game UI's
	// damage labels, the stage, weapon, tutorial and map-time managers (asleep), the enemy manager,
	// the common zombie clips, and a player (its model's flicker) at z 0 with a shield. The walker's
	// own prefab is a ZombieType and an Animation; its Awake stops at the missing shadow prefab, so
	// the two lists it would have made after it are made here.
	void SpawnWalker(Vector3 At, Vector3 EnterZone)
	{
		StartGame();
		ObjectManager objects = Game.GetObjectManager();
		GameObject asleep = new GameObject("Managers");
		asleep.SetActive(false);
		objects.UIManagerScript = asleep.AddComponent<UIManager>();
		objects.UIManagerScript.EventHandlerInGameScript = asleep.AddComponent<UIEventHandlerInGame>();
		objects.UIManagerScript.EventHandlerInGameScript.UI_DamageLabelSet = Child(asleep, "DamageLabelSet");
		objects.StageManagerScript = asleep.AddComponent<StageManager>();
		objects.WeaponManagerScript = asleep.AddComponent<ManagerWeapon>();
		objects.TutorialManagerScript = asleep.AddComponent<TutorialManager>();
		objects.MapTimeConfigScript = asleep.AddComponent<MapTimeConfig>();
		objects.ManagerEnemyScript = new GameObject("ManagerEnemy").AddComponent<ManagerEnemyNew>();

		// One 1 s clip per action the walker plays: stand, move, close in, attack (played at double
		// speed), die.
		objects.ZombieAnimManagerScirpt = asleep.AddComponent<ZombieAnimManager>();
		List<ZombieAnimManager.AnimationClipInfo> clips = new List<ZombieAnimManager.AnimationClipInfo>();
		foreach (AnimName.EZombieAniName name in new AnimName.EZombieAniName[] { AnimName.EZombieAniName.Stand, AnimName.EZombieAniName.Move, AnimName.EZombieAniName.MoveClose, AnimName.EZombieAniName.MAttack, AnimName.EZombieAniName.Die })
		{
			ZombieAnimManager.AnimationClipInfo info = new ZombieAnimManager.AnimationClipInfo();
			info.name = name;
			info.animation = new AnimationClip[] { new AnimationClip() };
			info.animation[0].name = name.ToString();
			info.animation[0].length = 1f;
			clips.Add(info);
		}
		objects.ZombieAnimManagerScirpt.ZombieCommonAnimation = clips.ToArray();
		objects.ZombieAnimManagerScirpt.New_ZombieWalkerAnimation = new ZombieAnimManager.AnimationMainClipInfo[0];

		objects.Player = Child(asleep, "Player");
		m_Player = objects.PlayerScript = objects.Player.AddComponent<Player>();
		m_Player._Transform = objects.Player.transform;
		m_Player.m_CharacterModelTransform = Child(objects.Player, "Model").transform;
		Child(objects.Player, "Model/PC01").AddComponent<CP_ColorFlickerShaderTexture>();
		m_Player.SetPosition(Vector3.zero);
		typeof(Player).GetField("m_HasShield", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(m_Player, true);
		typeof(Player).GetField("m_UnbeatableList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(m_Player, new bool[10]);

		GameObject body = new GameObject("Walker");
		body.SetActive(false);
		body.transform.position = At;
		ZombieType type = body.AddComponent<ZombieType>();
		type.m_Speed_MAttack = 1f;
		type.m_SpeedThreat = 4f;
		type.m_MAttack_Enter_Threat_Time = 2f;
		type.m_MAttack_Range = 1.5f;
		type.m_MAttack_Ani_Speed = 2f;
		body.AddComponent<Animation>();
		m_Walker = body.AddComponent<ZombieWalker>();
		body.SetActive(true);
		typeof(Zombie).GetField("m_weaponList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(m_Walker, new List<GameObject>());
		typeof(Zombie).GetField("m_RenList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(m_Walker, new Renderer[0]);
		m_Walker.LoadAdvancedAnim();

		// As the stage spawns it: set up, given its zones, then started once its spawn time comes.
		m_Walker.Initialize();
		Zone zone = new Zone();
		zone.SetPosition(EnterZone);
		m_Walker.m_enterZoneList.Add(zone);
		m_Walker.Enable = true;
		m_Walker.InitProperty();
		m_Walker.ActionStart();
	}
}
