// In-game rules and the data the replies fill: the game-info reply's blocks, the round score,
// and the gun's damage over distance.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameRuleTests : TestScene
{
	[Fact]
	public void GameInfoReply_FillsCharactersAndWeaponsAndSkipsUnknownBlocks()
	{
		StartLobby();
		CharacterRows(1, 2);
		AddShopWeapon(EWeaponName.E_Gun_Czech61, 3);
		AddShopWeapon(EWeaponName.E_Gun_MiniPistol, 2);

		List<object> t = new List<object> { 1, 6 };		// result, weapon slot count
		t.AddRange(new object[] { 0, 2, 40 });			// basic: current character 2, inventory 40
		// Characters as Process_CharacterInfo reads them: type, level, HP, exp, ability, ability
		// level, heart count, last heart time, two weapons, three equipment slots; the current one
		// first, so only its weapons may end up in the gun slots.
		t.AddRange(new object[] { 1, 2, 2, 7, 0, 0, 0, 0, 4, 1234.5, 31, 32, 0, 55, 0, 1, 3, 0, 0, 0, 0, 5, 0.0, 11, 12, 0, 0, 0, 0 });
		// Weapons: index, SN, level, exp, three ability detail indexes (-1 locked), date, lock,
		// three transcend and four arcane values. SN 4 is not in the weapon list.
		t.AddRange(new object[] { 2, 3 });
		t.AddRange(new object[] { 501, 1, 5, 0, 3205001, -1, -1, 100, 1, 0, 0, 0, 0, 0, 0, 0 });
		t.AddRange(new object[] { 502, 2, 9, 0, -1, -1, -1, 300, 0, 0, 0, 0, 0, 0, 0, 0 });
		t.AddRange(new object[] { 503, 4, 1, 0, -1, -1, -1, 200, 0, 0, 0, 0, 0, 0, 0, 0 });
		t.Add(0);										// end mark
		t.AddRange(new object[] { 3, 0, 0 });			// items: an empty list
		for (int i = 0; i < 23; i++)
		{
			t.Add(99);									// a block type the game does not know
		}
		t.AddRange(new object[] { 0, 0L, 0L, 0L, 0, 0, 0L, 0L, 0L, 0 });
		Process("S2C_GAME_INFO_RES", t.ToArray());

		// An unknown block reads nothing: the tokens after the 27 blocks are read in place.
		Assert.True(LoadingChecked(GameManagerUI.GameLoadingCheckInfo.eGameInfo));
		Assert.Equal(6, DataManager.Instance().m_ServiceInfo.GetMaxWeaponSlotCount());
		MyWeaponList weapons = DataManager.Instance().m_MyWeaponList;
		Assert.Equal(2, weapons.GetMaxWeaponSlotCount());
		Assert.Equal(40, weapons.GetMaxWeaponInvenCount());

		MyCharacterList characters = DataManager.Instance().m_MyCharacterList;
		Assert.Equal(2, characters.GetCurrentCharacterType());
		Assert.Equal(2, characters.GetCharacterCount());
		MyCharacterList.CharacterInfo hunter = characters.GetCharacterInfoByCharacterType(2);
		Assert.Equal(7, hunter.Lv2.MyVar);
		Assert.Equal(160, hunter.HP2.MyVar);
		Assert.Equal(4, hunter.HeartCount);
		Assert.Equal(1234.5, hunter.LastGetHeartTime);
		Assert.Equal(-1, hunter.EquipIndex1);
		Assert.Equal(55, hunter.EquipIndex2);
		Assert.Equal(31, weapons.GetGunIndex(0));
		Assert.Equal(32, weapons.GetGunIndex(1));

		// A weapon the weapon list does not know is dropped; the rest are sorted newest first.
		Assert.Equal(2, weapons.GetWeaponCount());
		MyWeaponList.MYWeaponInfo newest = weapons.GetMyWeaponInfo(0);
		MyWeaponList.MYWeaponInfo oldest = weapons.GetMyWeaponInfo(1);
		Assert.Equal(502, newest.WeaponIndex);
		Assert.False(newest.IsLock);
		Assert.Equal(501, oldest.WeaponIndex);
		Assert.Equal(5, oldest.GetWeaponLv());
		Assert.Equal(3, oldest.Grade);
		Assert.True(oldest.IsLock);
		Assert.Equal(EWeaponAbility.E_AdvancedFirstBullet, oldest.Ability[0]);
		Assert.Equal(3, oldest.GetAbilityStarCount(0));
		Assert.Equal(1, oldest.GetAbilityLv(0));
		Assert.Equal(EWeaponAbility.E_Lock, oldest.Ability[1]);
		Assert.Equal(0, oldest.GetAbilityLv(1));
		Assert.True(weapons.IsMyHadWeaponList(EWeaponName.E_Gun_MiniPistol));
		Assert.False(weapons.IsMyHadWeaponList((EWeaponName)4));
	}

	[Fact]
	public void RoundScore_IsTheGrowthSinceTheLastSaveWithTimeOnlyInTimedModes()
	{
		StartLobby();
		ScoreManager score = InGameScoreManager(CommonDefine.EGameMode.GAME_MODE_MISSION);

		// Mission: the time score (10 a second) counts in each round's figure, not in the total.
		score.Kill(1, 1000);
		score.SaveRoundScore(30);
		Assert.Equal(1300, score.GetCurrentRoundScore());
		score.Add_HeadShortScore(200);
		score.SaveRoundScore(50);
		Assert.Equal(400, score.GetCurrentRoundScore());
		Assert.Equal(1200, score.GetTotalScore());
		Assert.Equal(new List<int> { 1300, 400 }, RoundScores());

		// Survival: no time score, and the bet carried in is shown but is no round's growth.
		DataManager.Instance().m_MyGameResultManager.Clear();
		DataManager.Instance().m_MyGameInfo.SetStartScore(5000);
		score = InGameScoreManager(CommonDefine.EGameMode.GAME_MODE_SURVIVAL);
		score.Kill(2, 1000);
		score.SaveRoundScore(30);
		score.Add_AvoidScore(500);
		score.SaveRoundScore(60);
		Assert.Equal(new List<int> { 1000, 500 }, RoundScores());
		Assert.Equal("6500", GameObject.Find("InGame/Score").GetComponent<UILabel>().text);
	}

	[Fact]
	public void GunDamage_FallsOffWithDistanceCappedAtFullAndScalesWithThePowerUp()
	{
		StartGame();
		GameObject body = new GameObject("Player");
		body.SetActive(false);
		Player player = body.AddComponent<Player>();
		player.m_EquipmentAbility = body.AddComponent<PlayerEquipmentAbility>();
		Game.GetObjectManager().PlayerScript = player;
		Gun gun = new GameObject("Gun").AddComponent<Gun>();

		// Range 50, attack 100: full damage 1 * 100 + 1 up to 12 m, 0.6 * 50 + 40 = 70 % to 24 m,
		// then 0.8 * 50 + 20 = 60 %.
		gun.SetGunAbility(50, 100, 1, 1, 10, 30, 0);
		Assert.Equal(101f, gun.GetDamage(5), 3);
		Assert.Equal(70.7f, gun.GetDamage(20), 3);
		Assert.Equal(60.6f, gun.GetDamage(30), 3);

		// A long range never gives more than full damage.
		gun.SetGunAbility(150, 100, 1, 1, 10, 30, 0);
		Assert.Equal(101f, gun.GetDamage(20), 3);
		Assert.Equal(101f, gun.GetDamage(30), 3);

		// The jump power-up doubles attack, range and the distance bands alike: range 25 counts
		// as 50, and the bands end at 24 m and 48 m.
		gun.SetGunAbility(25, 100, 1, 1, 10, 30, 0);
		player.SetPowerUpRatio_Jump(2f);
		Assert.Equal(201f, gun.GetDamage(20), 3);
		Assert.Equal(140.7f, gun.GetDamage(30), 3);
		Assert.Equal(120.6f, gun.GetDamage(50), 3);
	}

	static void AddShopWeapon(EWeaponName ID, int Grade)
	{
		WeaponList.WeaponInfo info = new WeaponList.WeaponInfo();
		info.WeaponID = ID;
		info.Grade = Grade;
		DataManager.Instance().m_WeaponList.AddWeaponInfo(info);
	}

	// A fresh score manager as the stage makes it in Mode: the score config (10 a second) and the
	// in-game score label it shows the total on; started by one frame.
	ScoreManager InGameScoreManager(CommonDefine.EGameMode Mode)
	{
		DataManager.Instance().m_MyGameInfo.m_GameMode = Mode;
		if (GameObject.Find("_GD_ConfigManager") == null)
		{
			new GameObject("_GD_ConfigManager").AddComponent<ConfigScore>().m_Time_Score = 10;
			GameObject hud = new GameObject("InGame");
			hud.SetActive(false);
			UIEventHandlerInGame inGame = hud.AddComponent<UIEventHandlerInGame>();
			inGame.UI_Game_Score = Child(hud, "Score");
			inGame.UI_Game_Score.AddComponent<UILabel>();
			hud.SetActive(true);
			Game.GetObjectManager().UIManagerScript.EventHandlerInGameScript = inGame;
		}
		ScoreManager score = new GameObject("ScoreManager").AddComponent<ScoreManager>();
		FrameLoop.RunFrame();
		return score;
	}

	static List<int> RoundScores()
	{
		return (List<int>)typeof(MyGameResult).GetField("m_SurvivalRoundScoreList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(DataManager.Instance().m_MyGameResultManager);
	}
}
