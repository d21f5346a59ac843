// Rules the jobs rest on: the request queue, the game clock kept to the server's time, object
// pools, and the weapon-select page's sort orders.
using System;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// Three tests drive the scene frame by frame through the shared TestScene helpers. The first
/// checks that queued requests leave only on frame updates, and that one failing against an
/// unreachable host does not hold up the next. The second seeds the game clock from the server's
/// common-info reply and checks that it advances with frames until a VIP boost's end time passes.
/// The third checks the weapon list's three sort orders against index strings.
/// </summary>
public class RuleTests : TestScene
{
	[Fact]
	public void Requests_LeaveOnlyFromUpdateAndAFailedOneMakesWayForTheNext()
	{
		StartLobby();
		// The service check goes to this address, so it fails and the log names its path.
		string deadHost = FreeLocalUrl();
		CSComsConfig.m_ServiceCheckHostAddress = deadHost;

		CSDataProcessor.Instance().RequestInitGameServiceCheck("1.0.7");
		// Queued behind the failing check; its reply can only set m_UserSNCheck if that failure
		// lets the queue go on.
		CSDataProcessor.Instance().RequestGetUserSN(0, 1, 0);
		// Nothing goes out, and no reply is handled, inside a Request call.
		Thread.Sleep(200);
		Assert.False(GameManagerState<bool>("m_UserSNCheck"));

		// RunUntil runs frames, so both requests go out now; the user SN reply is handled even
		// though the check before it failed and left its status false.
		Assert.True(RunUntil(() => GameManagerState<bool>("m_UserSNCheck")));
		Assert.False(GameManagerState<bool>("m_CheckGameServiceStatus"));
		Assert.Contains(deadHost + "/RequestInitGameServiceCheck failed", Log.ToString());
	}

	[Fact]
	public void ServerTime_RunsOnFromTheServersClockAndEndsTheVIPBoost()
	{
		StartLobby();
		GameTimeManager clock = Game.GetGameTimeManager();
		CSDataProcessor.Instance().RequestServiceCommonInfo();
		// The clock counts seconds since 2000-01-01 UTC, as the next lines compare, so a value
		// this large shows the server's time has been taken.
		Assert.True(RunUntil(() => clock.GetTime(GameTimeManager.TimeType.eTime_Game) > 1e8));

		double serverNow = (DateTime.UtcNow - new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
		double time = clock.GetTime(GameTimeManager.TimeType.eTime_Game);
		Assert.InRange(time, serverNow - 5, serverNow + 5);

		GameServiceInfo.ProductVIPMonthInfo vip = new GameServiceInfo.ProductVIPMonthInfo();
		// The boost ends one game-second from now.
		vip.EndTime = time + 1.0;
		DataManager.Instance().m_ServiceInfo.SetVIPBoostInfo(vip);
		Assert.True(DataManager.Instance().m_ServiceInfo.IsApplyVIPBoost());
		// Thirty frames move the clock 0.5 s, about 1/60 s a frame; 30 + 40 frames is about 1.17
		// s, past the end time.
		FrameLoop.RunFrames(30);
		Assert.InRange(clock.GetTime(GameTimeManager.TimeType.eTime_Game) - time, 0.49, 0.51);
		Assert.True(DataManager.Instance().m_ServiceInfo.IsApplyVIPBoost());
		FrameLoop.RunFrames(40);
		Assert.False(DataManager.Instance().m_ServiceInfo.IsApplyVIPBoost());
	}

	[Fact]
	public void WeaponSelectSort_ByDateQualityAndLevel()
	{
		StartGame();
		MyWeaponList weapons = DataManager.Instance().m_MyWeaponList;
		// index, date, level, grade, ability
		AddWeapon(weapons, 1, 1, 5, 1, 0);
		AddWeapon(weapons, 2, 2, 3, 3, 0);
		AddWeapon(weapons, 3, 3, 5, 2, 0);
		AddWeapon(weapons, 4, 4, 5, 2, 0);
		AddWeapon(weapons, 5, 0, 5, 2, EWeaponAbility.E_HeadShot);

		// The page's sort button cycles through these three, each highest first.
		weapons.SortByDate(true);
		Assert.Equal("43215", Order(weapons));
		weapons.SortByQuality(true);
		// Weapon 2 (grade 3) comes first, then the grade-2 weapons 5, 4, 3, then 1 (grade 1).
		Assert.Equal("25431", Order(weapons));
		weapons.SortByLevel(true);
		// Weapon 2, at level 3, goes last; the four level-5 weapons keep the order the quality
		// sort left.
		Assert.Equal("54312", Order(weapons));
	}

	static void AddWeapon(MyWeaponList Weapons, int Index, int Date, int Level, int Grade, EWeaponAbility Ability)
	{
		MyWeaponList.MYWeaponInfo info = new MyWeaponList.MYWeaponInfo();
		info.WeaponIndex = Index;
		info.GetDate = Date;
		// The level is stored offset by the info's WeaponLvCheckSum, so Level is added to it.
		info.WeaponLv2 = Level + info.WeaponLvCheckSum;
		info.Grade = Grade;
		info.Ability[1] = Ability;
		Weapons.m_WeaponList.Add(info);
	}

	/// <summary>
	/// Joins the indexes in list order; every index is one digit, so each character is one weapon.
	/// </summary>
	static string Order(MyWeaponList Weapons)
	{
		StringBuilder order = new StringBuilder();
		foreach (MyWeaponList.MYWeaponInfo info in Weapons.m_WeaponList)
		{
			order.Append(info.WeaponIndex);
		}
		return order.ToString();
	}
}
