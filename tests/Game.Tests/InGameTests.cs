// In-game play: a gun in the player's hands fires, reloads and is switched out; a gun kills a
// walker, with or without a drop; a revival the server refuses.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class InGameTests : TestScene
{
	Player m_Player;
	UIEventHandlerInGame m_InGame;
	Gun[] m_Guns = new Gun[2];
	GameObject m_Asleep;

	[Fact]
	public void Gun_FiresReloadsAndIsSwitchedOut()
	{
		StartPlay();
		Assert.Same(m_Guns[0].gameObject, m_Player.GetCurrentGun());
		int magazine = m_Guns[0].GetCurrentMagazineSize();
		// A gun in hand counts its rounds: the magazine size shows, the unlimited-ammo sign does not.
		Assert.True(m_InGame.UI_Reload_Bullet_Count_Max.activeSelf);
		Assert.False(m_InGame.UI_Reload_Unlimited_Ammo.activeSelf);

		// A shot takes a round from the magazine; the reload button starts a reload.
		m_Player.Fire();
		Assert.Equal(magazine - 1, m_Guns[0].GetCurrentMagazineSize());
		Assert.Equal(ActionPlayer.EPlayerAction.eAction_FIRE, m_Player.GetActionPlayer().m_CurrentPlayerAction);
		m_InGame.OnReload();
		Assert.Equal(ActionPlayer.EPlayerAction.eAction_RELOAD, m_Player.GetActionPlayer().m_CurrentPlayerAction);

		// The weapon-change button: once the change clip has played, slot 1's gun is in hand.
		PlayerClips();
		m_InGame.OnWeaponChange();
		Assert.Equal(ActionPlayer.EPlayerAction.eAction_WEAPON_CHANGE, m_Player.GetActionPlayer().m_CurrentPlayerAction);
		Assert.True(RunUntil(() => m_Player.GetCurrentGun() == m_Guns[1].gameObject));
		Assert.Equal(1, m_Player.GetCurrentRunningGunIndex());
	}

	[Fact]
	public void GunKill_DrawingNothingOrABottle_FinishesTheKillPath()
	{
		StartPlay();
		ObjectManager objects = Game.GetObjectManager();
		StartKills();

		// The player's drop table draws nothing: the walker dies and leaves its formation.
		m_Player.ItemDropRatioTable = DropTable(100f, 0f);
		ZombieWalker walker = SpawnWalker();
		ZombieFomation formation = walker.GetMAttackFomation1();
		Shoot(walker);
		Assert.True(RunUntil(() => objects.ZombieFomationPool.Contains(formation)));
		Assert.Equal(ActionZombie.EZombieActionType.eActionType_Zombie_Die, walker.GetActionZombieType());
		Assert.Empty(objects.InGamePoolObjectList);

		// It draws a water bottle: the bottle lies where the walker died, and the kill goes on.
		m_Player.ItemDropRatioTable = DropTable(0f, 100f);
		walker = SpawnWalker();
		formation = walker.GetMAttackFomation1();
		Shoot(walker);
		Assert.True(RunUntil(() => objects.ZombieFomationPool.Contains(formation)));
		GameObject drop = Assert.Single(objects.InGamePoolObjectList);
		Assert.Equal((int)DropItemScript.DropItemType.eDropItem_WaterBottle_12, drop.GetComponent<DropItem>().m_ObjectID);
		Assert.Equal(walker.transform.position.z, drop.transform.position.z);
	}

	[Fact]
	public void RefusedRevival_LeavesThePlayerDeadAndTheCashAsItWas()
	{
		// The parts the revival popup touches: sound, the price and product tables (no price rows),
		// the wait popup, the dead player (asleep) and the current character with its
		// table row.
		StartLobby();
		GuestLogin();
		ObjectManager objects = Game.GetObjectManager();
		WaitPopup();
		objects.SoundManagerScript = new GameObject("SoundManager").AddComponent<SoundManager>();
		GameObject tables = GameObject.Find("BRARIVELDataTable");
		objects.MissionTableScript = tables.AddComponent<MissionTable>();
		objects.MissionTableScript.m_RevivalInfoList = new MissionTable.RevivalInfo[0];
		objects.ProductTableScript = tables.AddComponent<ProductTable>();
		GameObject dead = new GameObject("Player");
		dead.SetActive(false);
		Player player = objects.PlayerScript = dead.AddComponent<Player>();
		CharacterTable.CharacterInfo row = new CharacterTable.CharacterInfo();
		row.CharaterSN = 2;
		row.HP2 = new int[CommonDefine.MAX_CHARACTER_Lv];
		objects.CharacterTableScript.m_CharacterInfoList = new CharacterTable.CharacterInfo[] { row };
		MyCharacterList.CharacterInfo hunter = new MyCharacterList.CharacterInfo();
		hunter.CharacterType = 2;
		DataManager.Instance().m_MyCharacterList.AddCharacterInfo(2, 7, 0, 0, hunter, 5, 0, 0, 0, 0, 0, 0);
		DataManager.Instance().m_MyCharacterList.SetCurrentCharacterType(2);
		DataManager.Instance().m_MyUserInfo.SetGameCash(30);

		// The revival popup is up over the dead player; its continue button asks the server, which
		// refuses (unpaid): the error shows, and no revival is made or counted.
		GameObject error = MessagePopup();
		GameObject revival = Popup<UIEHPopupContinuePlay>("Pop_InGameRevival");
		((UIEventHandler)revival.GetComponent<UIEHPopupContinuePlay>()).Initialize();
		objects.UIManagerScript.UIPopupManagerScript.Pop_ContinuePlay = revival;
		revival.SetActive(true);
		revival.SendMessage("On_Continue");
		Assert.True(RunUntil(() => error.activeSelf));
		Assert.False(player.GetIsContinuePlay());
		Assert.False(player.GetAlreayCheckContinuePlay());
		Assert.Equal(1, player.GetRevivalCount());
		Assert.Equal(30, DataManager.Instance().m_MyUserInfo.GetGameCash());
		Assert.True(revival.activeSelf);
	}

	// "Game" and the parts of the missing prefabs that a gun in the player's hands touches: the
	// in-game UI's ammo, weapon, reload and rage displays, the stage manager and main camera
	// (asleep), the sound manager, the cross-hair on the 2D effect layer, the player's clips, and a
	// player (its Awake stops at the missing account table) whom the weapon manager hands two guns
	// on start.
	void StartPlay()
	{
		StartGame();
		ObjectManager objects = Game.GetObjectManager();
		m_Asleep = new GameObject("Managers");
		m_Asleep.SetActive(false);
		objects.UIManagerScript = Asleep<UIManager>();
		m_InGame = objects.UIManagerScript.EventHandlerInGameScript = Asleep<UIEventHandlerInGame>();
		m_InGame.UI_Reload_Bullet_Count = Widget("Bullet_Count", typeof(UILabel), typeof(TweenScale));
		m_InGame.UI_Reload_Bullet_Count_Max = Widget("Bullet_Count_Max", typeof(UILabel));
		m_InGame.UI_Reload_Bullet_ProcessBar = Widget("Bullet_ProcessBar", typeof(UISprite));
		m_InGame.UI_Reload_Unlimited_Magazine = Widget("Unlimited_Magazine");
		m_InGame.UI_Reload_Unlimited_Ammo = Widget("Unlimited_Ammo");
		m_InGame.UI_Reload_ReloadLabel = Widget("ReloadLabel", typeof(UILabel));
		m_InGame.UI_Reload_RotateImage = Widget("RotateImage", typeof(Animation));
		m_InGame.UI_Reload_RotateImage.animation.AddClip(Clip("UI_WeaponChange"), "UI_WeaponChange");
		m_InGame.UI_ReloadAlarm = Widget("ReloadAlarm", typeof(CP_VisibleFlicker));
		m_InGame.WeaponNumber = Widget("WeaponNumber", typeof(UILabel));
		m_InGame.WeaponName = Widget("WeaponName", typeof(UILabel));
		m_InGame.WeaponDisplay_GunAbility = Widget("GunAbility", typeof(UISprite));
		m_InGame.WeaponDisplay_CurrentGun = Widget("CurrentGun", typeof(UISprite));
		m_InGame.WeaponDisplay_HandGun = Widget("HandGun", typeof(UISprite));
		m_InGame.WeaponDisplay_GunName = Widget("GunName", typeof(UILabel));
		m_InGame.UI_BerserkerGage = Widget("BerserkerGage", typeof(BerserkerGageUI));
		m_InGame.UI_CrossHair_Reload = Widget("CrossHair_Reload", typeof(CrossHairReload));
		m_InGame.UI_CrossHair_Reload.GetComponent<CrossHairReload>().m_RotateObject = Widget("Rotate");
		m_InGame.UI_CrossHair_WeaponChange = Widget("CrossHair_WeaponChange", typeof(CrossHairWeaponChange));
		m_InGame.UI_CrossHair_WeaponChange.GetComponent<CrossHairWeaponChange>().m_Red = Widget("Red");
		m_InGame.UI_CrossHair_WeaponChange.GetComponent<CrossHairWeaponChange>().m_White = Widget("White", typeof(UIFilledSprite));
		objects.StageManagerScript = Asleep<StageManager>();
		objects.CameraMain = m_Asleep.AddComponent<Camera>();
		Asleep<MainCamera>();
		objects.SoundManagerScript = new GameObject("SoundManager").AddComponent<SoundManager>();
		objects._2DEffect = new GameObject("2DEffect");
		Child(objects._2DEffect, "UI_CrossHair");
		Child(objects._2DEffect, "UI_CrossHair_Real");
		objects.CameraEffect = objects._2DEffect.AddComponent<Camera>();
		objects.ConfigCrossHairScript = objects._2DEffect.AddComponent<ConfigCrossHair>();
		objects.CrossHairManagerScript = objects._2DEffect.AddComponent<CrossHairManager>();

		objects.PCAnimManager = PlayerClips();
		objects.PCAnimManagerScirpt = objects.PCAnimManager.GetComponent<PCAnimManager>();
		// The player's body, model (the gun goes to its right hand) and fire light; what Awake would
		// have set after it stopped is set here.
		GameObject body = new GameObject("Player");
		body.AddComponent<CP_AnimationPlayer>().m_AnimMixing = body;
		body.AddComponent<Rigidbody>();
		body.AddComponent<Animation>();
		Child(body, "Point light").AddComponent<Animation>();
		m_Player = objects.PlayerScript = body.AddComponent<Player>();
		objects.Player = body;
		m_Player.m_CharacterModelTransform = Child(body, "Model").transform;
		Child(body, "Model/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Dummy001");
		m_Player.m_PlayerLookAtCrossHair = body.AddComponent<PlayerLookAtCrossHair>();
		m_Player.m_Enable = true;
		typeof(Character).GetField("m_Animator", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(m_Player, body.transform);
		typeof(Player).GetField("m_UnbeatableList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(m_Player, new bool[10]);
		typeof(Player).GetField("m_MainCamera", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(m_Player, objects.CameraMain);

		// The weapon manager with the smash weapons and two guns as their prefabs hold them: no
		// abilities, their effects and cross-hair.
		ManagerWeapon weapons = objects.WeaponManagerScript = new GameObject("ManagerWeapon").AddComponent<ManagerWeapon>();
		weapons.m_SmashWeapon = new GameObject("Smash");
		weapons.m_SmashWeapon.AddComponent<Weapon>();
		weapons.m_BerserkerSmashWeapon = new GameObject("BerserkerSmash");
		weapons.m_BerserkerSmashWeapon.AddComponent<Weapon>().m_WeaponType = EWeaponType.BAT;
		for (int i = 0; i < 2; i++)
		{
			weapons.m_GunList[i] = new ManagerWeapon.GunSet();
			weapons.m_GunList[i].m_MainGun = new GameObject("Gun" + i);
			m_Guns[i] = weapons.m_GunList[i].m_MainGun.AddComponent<Gun>();
			m_Guns[i].m_GunAbilityList = new GunAbility[0];
			// The ammo that the gun's prefab holds (m_DebugAmmo, read in Awake).
			typeof(Gun).GetField("m_MaxAmmo", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(m_Guns[i], 60);
			GunEffect effect = weapons.m_GunList[i].m_MainGun.AddComponent<GunEffect>();
			effect.m_MuzzleFlash = effect.m_BulletTrace = effect.m_BulletTrace_PowerShot = effect.m_BulletShell = Widget("Effect");
			effect.m_CrossHair = Widget("CrossHair" + i);
			Child(effect.m_CrossHair, "Normal");
			Child(effect.m_CrossHair, "Reload");
			effect.m_CrossHair.AddComponent<CP_UI_Alpha>();
		}
		FrameLoop.RunFrame();
	}

	// On top of play, the parts of the missing prefabs that a kill touches: the HP-bar pool, damage
	// labels and score label of the in-game UI, the stage's level values, the score, effect, tutorial,
	// map-time, reward, enemy and item managers, the walkers' clips and the item pool with the
	// water bottle's prefab (its drop clip on "Obj").
	void StartKills()
	{
		ObjectManager objects = Game.GetObjectManager();
		typeof(UIManager).GetField("ObjectHPBarPool", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(objects.UIManagerScript, new ObjectPool());
		m_InGame.UI_DamageLabelSet = Widget("DamageLabelSet");
		m_InGame.UI_Game_Score = Widget("Score", typeof(UILabel));
		LevelInfo.LevelValue level = new LevelInfo.LevelValue();
		level.ZombieHPPercent = 100f;
		((Dictionary<int, LevelInfo.LevelValue>)typeof(StageManager).GetField("m_LevelInfoValueList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objects.StageManagerScript))[0] = level;
		objects.StageManagerScript_Normal = objects.StageManagerScript;
		objects.ScoreManagerScript = Asleep<ScoreManager>();
		objects.ScoreManagerScript.ResetScore();
		objects.EffectManagerScript = Asleep<EffectManager2>();
		objects.EffectManagerScript.TotalEffectList = new EffectManager2.EffectInfo[0];
		objects.TutorialManagerScript = Asleep<TutorialManager>();
		objects.MapTimeConfigScript = Asleep<MapTimeConfig>();
		objects.InGameRewardScript = Asleep<InGameReward>();
		objects.ConfigGameScript = m_Asleep.AddComponent<ConfigGame>();
		objects.ZombieFomationPool = new List<ZombieFomation>();
		objects.ManagerEnemyScript = new GameObject("ManagerEnemy").AddComponent<ManagerEnemyNew>();
		objects.ItemManagerScript = new GameObject("ItemManager").AddComponent<ItemManager>();
		objects.ItemManagerScript.m_ItemTableObj = new GameObject("ItemTable");
		objects.ItemManagerScript.m_ItemTableObj.AddComponent<ItemTable>();
		objects.ItemManagerScript.m_TotalItemList = objects.ItemManagerScript.m_DisplayItemList = new GameObject[0];

		objects.ZombieAnimManagerScirpt = Asleep<ZombieAnimManager>();
		List<ZombieAnimManager.AnimationClipInfo> clips = new List<ZombieAnimManager.AnimationClipInfo>();
		foreach (AnimName.EZombieAniName name in new AnimName.EZombieAniName[] { AnimName.EZombieAniName.Stand, AnimName.EZombieAniName.Move, AnimName.EZombieAniName.Die })
		{
			ZombieAnimManager.AnimationClipInfo info = new ZombieAnimManager.AnimationClipInfo();
			info.name = name;
			info.animation = new AnimationClip[] { Clip(name.ToString()) };
			clips.Add(info);
		}
		objects.ZombieAnimManagerScirpt.ZombieCommonAnimation = clips.ToArray();
		objects.ZombieAnimManagerScirpt.New_ZombieWalkerAnimation = new ZombieAnimManager.AnimationMainClipInfo[0];

		GameObject bottle = Widget("WaterBottle");
		Child(bottle, "Obj").AddComponent<Animation>().AddClip(Clip("Item_Drop"), "Item_Drop");
		Child(bottle, "Obj/Item").AddComponent<Animation>();
		bottle.AddComponent<WaterBottle>().m_ObjectID = (int)DropItemScript.DropItemType.eDropItem_WaterBottle_12;
		ObjectPool pool = new ObjectPool();
		pool.Create(bottle, 5, (int)DropItemScript.DropItemType.eDropItem_WaterBottle_12);
		objects.ItemObjectList = new List<ObjectPool> { pool };
		FrameLoop.RunFrame();
	}

	// A walker spawned as the stage spawns one, in a formation, 60 m ahead with its enter zone at
	// 40 m; its Awake stops at the missing shadow prefab, so the two lists it would have made after
	// it are made here. It starts once the stage time reaches its spawn time (0).
	ZombieWalker SpawnWalker()
	{
		GameObject body = new GameObject("Walker");
		body.SetActive(false);
		body.transform.position = new Vector3(0f, 0f, 60f);
		ZombieType type = body.AddComponent<ZombieType>();
		type.m_HP = 100f;
		type.m_Hit_body = 1f;
		body.AddComponent<Animation>();
		ZombieWalker walker = body.AddComponent<ZombieWalker>();
		body.SetActive(true);
		typeof(Zombie).GetField("m_weaponList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(walker, new List<GameObject>());
		typeof(Zombie).GetField("m_RenList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(walker, new Renderer[0]);
		walker.LoadAdvancedAnim();
		walker.Initialize();
		Zone zone = new Zone();
		zone.SetPosition(new Vector3(0f, 0f, 40f));
		walker.m_enterZoneList.Add(zone);
		ZombieFomation formation = new ZombieFomation();
		formation.AddZombie(walker);
		walker.SetMAttackFomation1(formation);
		walker.SpawnWait(0, 0f, 0f);
		FrameLoop.RunFrame();
		return walker;
	}

	// A bullet of the gun in hand through the walker's body, as the gun hands it on.
	static void Shoot(Zombie Target)
	{
		Zombie.HitInfo hit = new Zombie.HitInfo();
		hit.hitType = Zombie.EHitType.eHitType_Body;
		hit.damage = 1000f;
		hit.HitPoint = Target.transform.position;
		Target.Hit(hit);
	}

	// A drop table with the given weights for nothing and the 1-2 water bottle, none for the rest.
	static ItemManager.ItemDropRatioInfo DropTable(float Nothing, float Bottle)
	{
		ItemManager.ItemDropRatioInfo table = new ItemManager.ItemDropRatioInfo();
		table.m_ItemDropRatio_Nothing = Nothing;
		table.m_ItemDropRatio_Gold1 = Bottle;
		table.m_ItemDropRatio_Gold2 = table.m_ItemDropRatio_Gold3 = table.m_ItemDropRatio_Gold4 = table.m_ItemDropRatio_Box = 0f;
		return table;
	}

	// T on the sleeping managers' object, with what BaseBehaviour.Awake would have found.
	T Asleep<T>() where T : BaseBehaviour
	{
		T component = m_Asleep.AddComponent<T>();
		typeof(BaseBehaviour).GetField("GameScript", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(component, Game);
		typeof(BaseBehaviour).GetField("ObjectManagerScript", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(component, Game.GetObjectManager());
		return component;
	}

	// The player's clips as their prefab holds them, for the character (weapon change) and for
	// its guns (fire, reload); the game loads it again for each gun change.
	static GameObject PlayerClips()
	{
		PCAnimManager clips = new GameObject("PCAnimManager").AddComponent<PCAnimManager>();
		PCAnimManager.Evletra_AnimationClipInfo character = new PCAnimManager.Evletra_AnimationClipInfo();
		character.CharacterType = AnimName.EPCCharacterType.Raymond;
		character.ActionTypeInfo = new PCAnimManager.Evletra_AnimationClipInfo_ActionType[] { new PCAnimManager.Evletra_AnimationClipInfo_ActionType() };
		character.ActionTypeInfo[0].ActionType = AnimName.EPCActionType.WEAPON_CHANGE;
		character.ActionTypeInfo[0].animation = Clip("Weapon_Change");
		clips.TotalAnimation = new PCAnimManager.Evletra_AnimationClipInfo[] { character };
		PCAnimManager.Evletra_GunAnimationClipInfo gun = new PCAnimManager.Evletra_GunAnimationClipInfo();
		gun.CharacterTypeInfo = new PCAnimManager.Evletra_GunAnimationClipInfo_CharacterType[] { new PCAnimManager.Evletra_GunAnimationClipInfo_CharacterType() };
		gun.CharacterTypeInfo[0].CharacterType = AnimName.EPCCharacterType.Raymond;
		gun.CharacterTypeInfo[0].ActionTypeInfo = new PCAnimManager.Evletra_GunAnimationClipInfo_ActionType[2];
		for (int i = 0; i < 2; i++)
		{
			gun.CharacterTypeInfo[0].ActionTypeInfo[i] = new PCAnimManager.Evletra_GunAnimationClipInfo_ActionType();
			gun.CharacterTypeInfo[0].ActionTypeInfo[i].GunActionType = i == 0 ? AnimName.EPCGunActionType.Fire : AnimName.EPCGunActionType.Reload;
			gun.CharacterTypeInfo[0].ActionTypeInfo[i].animation = Clip(gun.CharacterTypeInfo[0].ActionTypeInfo[i].GunActionType.ToString());
		}
		clips.TotalGunAnimation = new PCAnimManager.Evletra_GunAnimationClipInfo[] { gun };
		return clips.gameObject;
	}

	static AnimationClip Clip(string Name)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = Name;
		clip.length = 0.5f;
		return clip;
	}

	// A widget of the in-game UI with its components.
	GameObject Widget(string Name, params System.Type[] Components)
	{
		GameObject widget = Child(m_Asleep, Name);
		foreach (System.Type component in Components)
		{
			widget.AddComponent(component);
		}
		return widget;
	}
}
