/*
 * Handles how a zombie is killed or moved by trigger contacts, blade smashes, frost and airborne
 * shots. Each route checks HP and state, switches the zombie's action through m_ActionZombie,
 * works out a kill score, and informs the score, reward, effect, sound and formation managers.
 * Outside defence mode, the kill score is the type's m_KillScore times the stage percent plus the
 * loop percent, divided by 100. In defence mode it is m_KillScore times the defence percent.
 * m_CurrentHP, m_ShadowBladeSmashed and m_SkyComboCount carry state between calls: HP at or below
 * zero blocks later smashes, the flag limits shadow-blade damage to one hit, and the counter caps
 * sky combos at three.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class Zombie : Character
{
	/// <summary>
	/// Unity trigger callback. A player contact only pushes the zombie while it is idle, away or
	/// escaping; in any other action the contact does nothing.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player_Collider"))
		{
			if (m_ActionZombie.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_Idle || m_ActionZombie.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_Away || m_ActionZombie.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_Escape)
			{
				ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_Pushed);
			}
		}
		else if (other.CompareTag("Berserker_Collider"))
		{
			// A berserker contact kills without checking HP: effect, score, KilledByPlayer, then
			// the DieCombo action.
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Berserker_DieZombie, base.transform, true);
			base.transform.LookAt(Vector3.back);
			// Example: m_KillScore 100, ZombieScorePercent 120, loop percent 30 gives 100 * 150 *
			// 0.01 = 150.
			int killScore = (int)(GetZombieType().m_KillScore * ((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum).ZombieScorePercent + (float)ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieScorePercent()) * 0.01f));
			if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
			{
				// In defence mode the percent is used without the 0.01 factor, so a value of 2
				// doubles m_KillScore.
				killScore = (int)((float)GetZombieType().m_KillScore * (float)ObjectManagerScript.StageManagerScript_Defence.GetLevelInfoValue().ZombieScorePercent);
			}
			ObjectManagerScript.ScoreManagerScript.Kill((int)GetZombieKind(), killScore);
			KilledByPlayer(false, false);
			ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_DieCombo);
		}
		else if (other.CompareTag("SmashedZombie"))
		{
			// A zombie already at zero HP ignores further smashed-zombie contacts.
			if (m_CurrentHP <= 0f)
			{
				return;
			}
			// Smash type 0 never affects bosses through this route.
			if (ObjectManagerScript.PlayerScript.m_LastSmashType == 0 && m_IsBossZombie)
			{
				return;
			}
			// Smash type 1 deals one hit per zombie, taken from m_Final_HP: 25% for a boss, 50%
			// for the three ranged kinds, all of it otherwise. Example: a boss at 400 of 400 drops
			// to 300, shows its bar and returns alive. Later type-1 contacts return at once
			// because the flag is set.
			if (ObjectManagerScript.PlayerScript.m_LastSmashType == 1)
			{
				if (!m_ShadowBladeSmashed)
				{
					m_ShadowBladeSmashed = true;
					float damage = 0f;
					if (m_IsBossZombie)
					{
						damage = m_Final_HP * 0.25f;
					}
					else if (m_Kind == Zombie.EZombieKind.eZombieKind_DoctorShooter || m_Kind == Zombie.EZombieKind.eZombieKind_Gargoyle || m_Kind == Zombie.EZombieKind.eZombieKind_Shooter)
					{
						damage = m_Final_HP * 0.5f;
					}
					else
					{
						damage = m_Final_HP;
					}
					m_CurrentHP -= damage;
					if (m_CurrentHP <= 0f)
					{
						m_CurrentHP = 0f;
					}
					ShowHPBar(false);
					if (m_CurrentHP > 0f)
					{
						return;
					}
				}
				else
				{
					return;
				}
			}
			// From here the zombie is treated as alive at 1 HP, so the kill branch below runs
			// unless the berserker stage or smash type 2 returns first. Those exits leave HP at 1.
			m_CurrentHP = 1f;
			if (ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager)
			{
				return;
			}
			if (ObjectManagerScript.PlayerScript.m_LastSmashType == 2)
			{
				return;
			}
			if (m_CurrentHP > 0f)
			{
				ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.HitBySmashedZombie, base.transform, true);
				m_CurrentHP = 0f;
				m_SkyComboCount = 0;
				// Stopping a coroutine by its string name only affects a coroutine that was
				// started with that name.
				StopCoroutine("CheckDrop2");
				ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_SkyComboDie);
				if (m_Shadow)
				{
					m_Shadow.SetActive(false);
				}
				int smashKillScore = (int)(GetZombieType().m_KillScore * ((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum).ZombieScorePercent + (float)ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieScorePercent()) * 0.01f));
				if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
				{
					smashKillScore = (int)((float)GetZombieType().m_KillScore * (float)ObjectManagerScript.StageManagerScript_Defence.GetLevelInfoValue().ZombieScorePercent);
				}
				ObjectManagerScript.ScoreManagerScript.Kill((int)GetZombieKind(), smashKillScore);
				ObjectManagerScript.InGameRewardScript.ItemDrop(base.gameObject);
				// The zombie is removed from both attack formations so neither keeps a dead
				// member.
				if (m_MAttackFomation != null)
				{
					m_MAttackFomation.RemoveZombie(this);
				}
				if (m_RAttackFomation != null)
				{
					m_RAttackFomation.RemoveZombie(this);
				}
				ZombieKill(false);
				// Integer Random.Range excludes its maximum, so this yields 0 or 1 and picks one
				// of two death sounds.
				int soundIndex = UnityEngine.Random.Range(0, 2);
				if (soundIndex != 0)
				{
					if (soundIndex == 1)
					{
						ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_diehead_02);
					}
				}
				else
				{
					ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_diehead_01);
				}
			}
		}
	}

	/// <summary>
	/// Forwards obstacle avoidance to the action component; nothing happens when it is absent.
	/// </summary>
	public void Avoid(GameObject obj)
	{
		if (m_ActionZombie != null)
		{
			m_ActionZombie.DoObstacleAvoid(obj);
		}
	}

	/// <summary>
	/// Only the animation index is forwarded; the layer is dropped.
	/// </summary>
	public override void AnimEnd(int Layer, int AnimIndex)
	{
		if (m_ActionZombie != null)
		{
			m_ActionZombie.OnAnimEnd(AnimIndex);
		}
	}

	public void SetTypeString(string TypeString)
	{
		m_TypeString = TypeString;
	}

	public string GetTypeString()
	{
		return m_TypeString;
	}

	public void SetTypeIndex(int TypeIndex)
	{
		m_TypeIndex = TypeIndex;
	}

	public int GetTypeIndex()
	{
		return m_TypeIndex;
	}

	/// <summary>
	/// Falls back to Stand when no action component exists, so callers always get a value.
	/// </summary>
	public ActionZombie.EZombieActionType GetActionZombieType()
	{
		if (m_ActionZombie != null)
		{
			return m_ActionZombie.GetActionZombieType();
		}
		return ActionZombie.EZombieActionType.eActionType_Zombie_Stand;
	}

	/// <summary>
	/// Force is passed through to the action component unchanged.
	/// </summary>
	public void ChangeAction(ActionZombie.EZombieActionType Action, bool Force)
	{
		if (m_ActionZombie != null)
		{
			m_ActionZombie.ChangeAction(Action, Force);
		}
	}

	/// <summary>
	/// Same as the two-argument overload with Force false.
	/// </summary>
	public void ChangeAction(ActionZombie.EZombieActionType Action)
	{
		if (m_ActionZombie != null)
		{
			m_ActionZombie.ChangeAction(Action, false);
		}
	}

	/// <summary>
	/// Ends the frost state and re-enables the legacy Animation component, then kills the zombie
	/// with HeadDie. ZombieKill runs before HP is zeroed.
	/// </summary>
	public void FrostAttack()
	{
		m_IsFrostState = false;
		base.animation.enabled = true;
		ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_HeadDie);
		ZombieKill(false);
		m_CurrentHP = 0f;
		int killScore = (int)(GetZombieType().m_KillScore * ((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum).ZombieScorePercent + (float)ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieScorePercent()) * 0.01f));
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			killScore = (int)((float)GetZombieType().m_KillScore * (float)ObjectManagerScript.StageManagerScript_Defence.GetLevelInfoValue().ZombieScorePercent);
		}
		ObjectManagerScript.ScoreManagerScript.Kill((int)GetZombieKind(), killScore);
		if (m_Shadow)
		{
			m_Shadow.SetActive(false);
		}
		ObjectManagerScript.InGameRewardScript.ItemDrop(base.gameObject);
		if (m_MAttackFomation != null)
		{
			m_MAttackFomation.RemoveZombie(this);
		}
		if (m_RAttackFomation != null)
		{
			m_RAttackFomation.RemoveZombie(this);
		}
		m_ActionZombie.Hit(Zombie.EHitType.eHitType_Body);
		PlaySound("hitted");
		if (m_TargetSurvivorObj != null)
		{
			// The targeted survivor object carries a Zombie component, and this zombie is removed
			// from its list of attackers.
			m_TargetSurvivorObj.GetComponent<Zombie>().RemoveAttackZombie(base.gameObject);
		}
	}

	/// <summary>
	/// Ignored when the zombie is farther from the player than the item manager's smash distance,
	/// or already at zero HP.
	/// </summary>
	public void BladeCut(float Damage, Vector3 ColliderPos)
	{
		if (ObjectManagerScript.ItemManagerScript.GetSmashDistance() < (base.transform.position - ObjectManagerScript.PlayerScript.GetPosition()).magnitude)
		{
			return;
		}
		if (m_CurrentHP <= 0f)
		{
			return;
		}
		if (ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager)
		{
			// On the berserker stage, either HeadDie or SmashDie is chosen at random with no HP
			// check.
			int actionIndex = UnityEngine.Random.Range(0, 2);
			if (actionIndex != 0)
			{
				if (actionIndex == 1)
				{
					ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_HeadDie);
				}
			}
			else
			{
				ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_SmashDie);
			}
		}
		else
		{
			// The first shadow-blade hit shows its effect. A boss loses 25% of m_Final_HP and
			// returns if it survives, while a non-boss falls straight through to the kill. Any
			// later type-1 hit on the same zombie returns.
			if (ObjectManagerScript.PlayerScript.m_LastSmashType == 1)
			{
				if (!m_ShadowBladeSmashed)
				{
					m_ShadowBladeSmashed = true;
					ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.ShadowBladeSmashedZombie, base.transform.position);
					if (m_IsBossZombie)
					{
						float damage = m_Final_HP * 0.25f;
						m_CurrentHP -= damage;
						if (m_CurrentHP <= 0f)
						{
							m_CurrentHP = 0f;
						}
						ShowHPBar(false);
						if (m_CurrentHP > 0f)
						{
							return;
						}
					}
				}
				else
				{
					return;
				}
				m_CurrentHP = 1f;
			}
			ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_SmashDie);
		}
		// Only smash type 0 plays one of the two random death sounds here.
		if (ObjectManagerScript.PlayerScript.m_LastSmashType == 0)
		{
			int soundIndex = UnityEngine.Random.Range(0, 2);
			if (soundIndex != 0)
			{
				if (soundIndex == 1)
				{
					ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_diehead_02);
				}
			}
			else
			{
				ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_hit_diehead_01);
			}
		}
		ZombieKill(false);
		m_CurrentHP = 0f;
		int killScore = (int)(GetZombieType().m_KillScore * ((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum).ZombieScorePercent + (float)ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieScorePercent()) * 0.01f));
		if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
		{
			killScore = (int)((float)GetZombieType().m_KillScore * (float)ObjectManagerScript.StageManagerScript_Defence.GetLevelInfoValue().ZombieScorePercent);
		}
		ObjectManagerScript.ScoreManagerScript.Kill((int)GetZombieKind(), killScore);
		// On the berserker stage the kill score also feeds the player's accumulated combo count.
		if (ObjectManagerScript.StageManagerScript.m_IsBerserkerStageManager)
		{
			ObjectManagerScript.PlayerScript.AddAcculatedComboCount(killScore);
		}
		if (m_Shadow)
		{
			m_Shadow.SetActive(false);
		}
		ObjectManagerScript.InGameRewardScript.ItemDrop(base.gameObject);
		if (m_MAttackFomation != null)
		{
			m_MAttackFomation.RemoveZombie(this);
		}
		if (m_RAttackFomation != null)
		{
			m_RAttackFomation.RemoveZombie(this);
		}
		m_ActionZombie.Hit(Zombie.EHitType.eHitType_Body);
		PlaySound("hitted");
		// Started by name, so it can be stopped by that string.
		StartCoroutine("SmashedZombieEffect");
		if (m_TargetSurvivorObj != null)
		{
			m_TargetSurvivorObj.GetComponent<Zombie>().RemoveAttackZombie(base.gameObject);
		}
	}

	/// <summary>
	/// Waits 0.2 seconds and then plays the smash effect on m_Bip01.
	/// </summary>
	private IEnumerator SmashedZombieEffect()
	{
		yield return new WaitForSeconds(0.2f);
		ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Smashed_Zombie, m_Bip01.transform, true);
		yield break;
	}

	/// <summary>
	/// Registers one airborne hit. The hit is ignored when m_Bip01 is at or below height 0.2. It is
	/// also ignored when the player is not jumping and there is no sky-combo arrow, unless the
	/// zombie is one of the three ranged kinds.
	/// </summary>
	public void PlaySkyCombo(Zombie.HitInfo info, bool IsContinueBomb = false)
	{
		if (m_Bip01.transform.position.y <= 0.2f)
		{
			return;
		}
		if (!ObjectManagerScript.PlayerScript.IsJumpState() && m_SkyComboArrow == null && m_Kind != Zombie.EZombieKind.eZombieKind_Gargoyle && m_Kind != Zombie.EZombieKind.eZombieKind_Shooter && m_Kind != Zombie.EZombieKind.eZombieKind_DoctorShooter)
		{
			return;
		}
		// While already in DieCombo, hits in the first 0.2 of animation time and repeat hits from
		// the same positive SlugIndex are dropped. IsContinueBomb skips both checks.
		if (m_ActionZombie.GetActionZombieType() == ActionZombie.EZombieActionType.eActionType_Zombie_DieCombo && !IsContinueBomb)
		{
			float currentAnimTime = GetCurrentAnimTime();
			if (currentAnimTime >= 0f && currentAnimTime < 0.2f)
			{
				return;
			}
			if (info.SlugIndex > 0 && info.SlugIndex == m_CurrentSlugIndex)
			{
				return;
			}
		}
		// At most three sky-combo hits count per zombie; the counter is reset on a smashed-zombie
		// kill.
		if (m_SkyComboCount >= 3)
		{
			return;
		}
		m_SkyComboCount++;
		// No energy item drops in infinity or defence mode. PVP drops item 2012 with a speed
		// bonus, and other modes drop item 2011 with an HP bonus.
		if (DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_INFINITY)
		{
			GameObject dropItem = null;
			if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
			{
				dropItem = ObjectManagerScript.GetItemObject(2012, false, true, true);
			}
			else if (DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE)
			{
				dropItem = ObjectManagerScript.GetItemObject(2011, false, true, true);
			}
			if (dropItem)
			{
				if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
				{
					float race_BonusKillEnergy = GetZombieType().m_Race_BonusKillEnergy;
					dropItem.GetComponent<Item_IncreaseSpeed>().SetIncreaseSpeed(race_BonusKillEnergy, GetZombieType().m_SpiritType);
				}
				else if (DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE)
				{
					float bonusKillEnergy = GetZombieType().m_BonusKillEnergy;
					// Example: m_BonusKillEnergy 10 with ZombieKillEnergyPercent 50 gives 5.
					bonusKillEnergy *= ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(ObjectManagerScript.StageManagerScript_Normal.GetCurrentCreateLevelIndex()).ZombieKillEnergyPercent * 0.01f;
					dropItem.GetComponent<Item_IncreaseHP>().SetIncreaseHP(bonusKillEnergy, GetZombieType().m_SpiritType, false);
					dropItem.GetComponent<DropItem>().SetGettingSpeed(1f);
					dropItem.transform.position = m_Bip01.transform.position;
					Vector3 position = dropItem.transform.position;
					dropItem.transform.position = position;
				}
			}
		}
		// Saved so that a later hit from the same slug can be recognised and dropped above.
		m_CurrentSlugIndex = info.SlugIndex;
		MoveToBip01Position();
		StopCoroutine("CheckDrop2");
		ChangeAction(ActionZombie.EZombieActionType.eActionType_Zombie_DieCombo, true);
		int killScore = (int)(GetZombieType().m_KillScore * ((ObjectManagerScript.StageManagerScript_Normal.GetLevelInfoValue(m_StageLevelNum).ZombieScorePercent + (float)ObjectManagerScript.StageManagerScript_Normal.GetLoopZombieScorePercent()) * 0.01f));
		// While an accumulated combo is playing, the kill score goes to that combo and the
		// jump-combo quests. Otherwise a scaled sky-combo score is shown and added.
		if (ObjectManagerScript.PlayerScript.m_AccumulatedComboPlaying)
		{
			ObjectManagerScript.PlayerScript.AddAcculatedComboCount(killScore);
			ObjectManagerScript.ScoreManagerScript.AddInGameQuestData(ScoreManager.EInGameQuest.JUMP_COMBO, 1);
			DataManager.Instance().m_MyQuestList.UpdateQuestNewEventRecord(MyQuestList.EventType.EJumpCombo, 1);
		}
		else
		{
			float msShotBonus = GameObject.Find("_GD_ConfigManager").GetComponent<ConfigScore>().m_MsShotBonus;
			// Example: killScore 7 with m_MsShotBonus 1.5 gives 10.5, which rounds away from zero
			// to 11.
			int comboScore = (int)Math.Round((double)(killScore * msShotBonus), 0, MidpointRounding.AwayFromZero);
			bool isMonster = false;
			if (m_Kind == Zombie.EZombieKind.eZombieKind_Gargoyle || m_Kind == Zombie.EZombieKind.eZombieKind_Shooter || m_Kind == Zombie.EZombieKind.eZombieKind_DoctorShooter)
			{
				isMonster = true;
			}
			Transform comboPosition;
			// The combo popup is placed at the hit collider when there is one, else at the zombie
			// itself.
			if (info.hitCollier != null)
			{
				comboPosition = info.hitCollier.transform;
			}
			else
			{
				comboPosition = base.transform;
			}
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetDieCombo(true, comboPosition, comboScore, isMonster);
			ObjectManagerScript.ScoreManagerScript.Add_SkyComboScore(comboScore);
		}
		// With the power-up active only the power-shot effect plays. Otherwise the first blood
		// effect plays once until m_HitBloodEffectEnable is set again, followed by flicker and the
		// second blood effect.
		if (ObjectManagerScript.PlayerScript.GetIsPowerUpRatio_Item())
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Hitted_PowerShot, info.HitPoint);
		}
		else
		{
			if (m_HitBloodEffectEnable)
			{
				ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Zombie_Hit_Blood, info.HitPoint);
				m_HitBloodEffectEnable = false;
			}
			if (base.gameObject.GetComponent<CP_BRARIVEL_FlickerTexture>())
			{
				base.gameObject.GetComponent<CP_BRARIVEL_FlickerTexture>().StartFlicker_Hit();
			}
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.Zombie_Hit_Blood2, info.HitPoint);
		}
		// The third hit finishes the combo: it removes the arrow, plays animation 34 and hands the
		// body to physics.
		if (m_SkyComboCount >= 3)
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.AirShotFinish, info.HitPoint);
			DestroySkyComboArrow();
			PlayAnimation(34, WrapMode.Once);
			// Example: speed 20 and smash power 1.5 give 30. A zombie at x <= 0 gets (-30, 0, 30)
			// and others get (30, 0, 30).
			int smashForce = (int)((float)ObjectManagerScript.PlayerScript.GetSpeed() * ObjectManagerScript.ItemManagerScript.GetSmashPower());
			base.rigidbody.isKinematic = false;
			m_LastSkyCombo = true;
			m_LastSkyComboElapsedTime = 0f;
			Vector3 force;
			if (base.transform.position.x <= 0f)
			{
				force = (Vector3.left + Vector3.forward) * smashForce;
			}
			else
			{
				force = (Vector3.right + Vector3.forward) * smashForce;
			}
			Vector3 randomOffset;
			// With force 30 the spread is 9, and integer Random.Range adds an x offset from -9 to
			// 8.
			int spread = (int)(smashForce * 0.3f);
			randomOffset.x = UnityEngine.Random.Range(-spread, spread);
			randomOffset.y = 0f;
			randomOffset.z = 0f;
			force += randomOffset;
			// Acceleration mode ignores the rigidbody's mass, so every zombie type is thrown the
			// same way.
			base.rigidbody.AddForce(force, ForceMode.Acceleration);
		}
		else
		{
			ObjectManagerScript.EffectManagerScript.StartEffect(EffectManager2.eEffectType.AirShot, m_Bip01.transform, true);
		}
	}
}
