/*
 * Lays out a group of zombies so that, when they move or shoot, each one gets its own X target
 * instead of crowding one spot. AddZombie registers zombies. Each melee or ranged setup sorts the
 * active zombies into left and right bands (a center band is handled the same way whenever its
 * list holds zombies) by where the band's range starts relative to the ZombieMoveLeft offset, and
 * orders each band by X. Each band's range is then split into equal slots, which are handed out by
 * the first zombie's cross mode. Melee targets are rolled at once through SetFomation, while
 * ranged slots are stored as min/max bounds and rolled later, per zombie, by
 * GetRAttackRangeTarget. RAttackReady and RAttackEnd count zombies through a ranged round, and the
 * formation releases itself to ObjectManagerScript once its last zombie is removed.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZombieFomation : BaseObject
{

	/// <summary>
	/// Every zombie registered through AddZombie, whatever its state; it empties only through
	/// RemoveZombie or Init.
	/// </summary>
	private List<Zombie> m_TotalZombieList = new List<Zombie>();
	/// <summary>
	/// Active subset used for layout: it starts equal to the total list, and ChangeMAttackFomation
	/// replaces it with the zombies ready to switch attack.
	/// </summary>
	private List<Zombie> m_ZombieList = new List<Zombie>();
	/// <summary>
	/// Band lists are rebuilt by each Init...Fomation call and sorted by X, so cross modes 1 and 2
	/// deal slots in screen order.
	/// </summary>
	private List<Zombie> m_ZombieListLeft = new List<Zombie>();
	private List<Zombie> m_ZombieListCenter = new List<Zombie>();
	private List<Zombie> m_ZombieListRight = new List<Zombie>();
	/// <summary>
	/// Scratch list of rolled X values; SelectMoveRangeTarget clears it before filling each band.
	/// </summary>
	private List<float> XPosition = new List<float>();
	private List<float> XPosition2 = new List<float>();
	/// <summary>
	/// Ranged slot bounds per band: entry i spans [Left + Term*i, Left + Term*(i+1)] and is read
	/// back through a zombie's m_RAttackRangeIndex.
	/// </summary>
	private List<float> RAttackMinXPositionLeft = new List<float>();
	private List<float> RAttackMaxXPositionLeft = new List<float>();
	private List<float> RAttackMinXPositionCenter = new List<float>();
	private List<float> RAttackMaxXPositionCenter = new List<float>();
	private List<float> RAttackMinXPositionRight = new List<float>();
	private List<float> RAttackMaxXPositionRight = new List<float>();
	/// <summary>
	/// Last rolled ranged X per slot, seeded with each slot's left edge; it is shared by all bands,
	/// so it only describes the band processed last.
	/// </summary>
	private List<float> RAttackPrevXPosition = new List<float>();
	/// <summary>
	/// Pool of slot indexes not yet dealt, drained as zombies receive m_RAttackRangeIndex.
	/// </summary>
	private List<int> RAttackIndexPosition = new List<int>();
	private List<Zombie> TempZombieList = new List<Zombie>();
	/// <summary>
	/// Minimum X gap kept between neighbouring targets; the constructor overwrites this default
	/// from the game config.
	/// </summary>
	private float m_MinTerm = 0.9f;
	/// <summary>
	/// Index into the enemy manager's melee and ranged property lists; every use first checks that
	/// it is in range.
	/// </summary>
	private int m_zombieProperty = 0;
	private int m_SpawnZoneDir = 0;
	/// <summary>
	/// True once the melee bands are built, so later InitMAttackFomation calls only re-roll
	/// targets; clearing it forces a new split.
	/// </summary>
	private bool m_ZombieSort = false;
	/// <summary>
	/// Lets ResetMAttackFomation take effect once per Init.
	/// </summary>
	private bool m_ResetMAttack = false;
	/// <summary>
	/// RAttackReady calls since the last completed round; zero means the next ready rebuilds the
	/// ranged layout.
	/// </summary>
	private int m_RattackCount = 0;
	private int m_RattackEndCount = 0;
	private int m_RAttackNum = 0;

	/// <summary>
	/// Index pool for drawing shooters without repeats; entries are removed as they are drawn.
	/// </summary>
	private List<int> TempList = new List<int>();
	private List<Zombie> m_RAttackWaitList = new List<Zombie>();

	/// <summary>
	/// Awake runs first, then the config spacing replaces the 0.9 default.
	/// </summary>
	public ZombieFomation()
	{
		Awake();

		m_MinTerm = ObjectManagerScript.ConfigGameScript.m_ZombieFomationTerm;
	}

	/// <summary>
	/// Readies the formation for a new group: it clears the zombie, band and slot lists and resets
	/// the sort, reset and ranged-round state. Dir is passed to SetFomation as its zone argument.
	/// </summary>
	public void Init (int zombieProperty, int Dir)
	{
		m_SpawnZoneDir = Dir;
		m_zombieProperty = zombieProperty;

		m_TotalZombieList.Clear ();
		m_ZombieList.Clear ();
		m_ZombieListLeft.Clear ();
		m_ZombieListCenter.Clear ();
		m_ZombieListRight.Clear ();

		XPosition.Clear ();
		XPosition2.Clear ();
		RAttackMinXPositionLeft.Clear ();
		RAttackMaxXPositionLeft.Clear ();
		RAttackMinXPositionCenter.Clear ();
		RAttackMaxXPositionCenter.Clear ();
		RAttackMinXPositionRight.Clear ();
		RAttackMaxXPositionRight.Clear ();
		RAttackPrevXPosition.Clear ();
		RAttackIndexPosition.Clear ();

		m_ZombieSort = false;
		m_ResetMAttack = false;
		m_RattackCount = 0;
		m_RattackEndCount = 0;

	}


	/// <summary>
	/// The zombie joins the total and active lists only; bands pick it up at the next
	/// Init...Fomation call.
	/// </summary>
	public void AddZombie (Zombie zombie)
	{
		m_TotalZombieList.Add (zombie);
		m_ZombieList.Add (zombie);
	}

	/// <summary>
	/// Removes the zombie from every list it may be in, and releases the formation when none
	/// remain.
	/// </summary>
	public void RemoveZombie (Zombie zombie)
	{
		m_TotalZombieList.Remove (zombie);
		m_ZombieList.Remove (zombie);
		m_ZombieListLeft.Remove (zombie);
		m_ZombieListCenter.Remove (zombie);
		m_ZombieListRight.Remove (zombie);

		if (m_TotalZombieList.Count == 0) {
			ObjectManagerScript.ReleaseZombieFomation (this);
		}
	}

	/// <summary>
	/// Chooses which zombies shoot, staggers their wait times, sorts the shooters into bands and
	/// builds each band's slots. If the property index is out of range, the bands stay empty and
	/// the slot step returns early.
	/// </summary>
	public void InitRAttackFomation ()
	{
		m_ZombieListLeft.Clear ();
		m_ZombieListCenter.Clear ();
		m_ZombieListRight.Clear ();

		if (m_zombieProperty >= 0 && m_zombieProperty < ObjectManagerScript.ManagerEnemyScript.m_RAttackProperyList.Count) {
			float Trigger = -1f;
			float Wait_Time_Min = 0f;
			float Wait_Time_term = 0f;
			float Shot_Term = 0f;
			float Shot_Min = 0f;
			// The first zombie's trigger and its type's wait and moving-shot ranges stand for the
			// whole group.
			if (m_ZombieList.Count > 0) {
				Trigger = m_ZombieList [0].m_RAttack_Trigger;
				Wait_Time_term = m_ZombieList [0].GetZombieType ().m_RAttack_Wait_Time_Max - m_ZombieList [0].GetZombieType ().m_RAttack_Wait_Time_Min;
				Wait_Time_Min = m_ZombieList [0].GetZombieType ().m_RAttack_Wait_Time_Min;
				Shot_Term = m_ZombieList [0].GetZombieType ().m_Movingshot_Time_Max - m_ZombieList [0].GetZombieType ().m_Movingshot_Time_Min;
				Shot_Min = m_ZombieList [0].GetZombieType ().m_Movingshot_Time_Min;
			}

			// A trigger of -1, including the empty-list case, means 100 percent. Any other
			// negative value skips the draw and leaves earlier m_RAttackRun flags and term widths
			// as they were.
			if (Trigger == -1f) {
				Trigger = 100f;
			}

			if (Trigger >= 0f) {
				// Shooter count is a rounded share of the group, so 6 zombies with a trigger of 50
				// give 3. The clamp caps triggers above 100 at the group size.
				int num = (int)Mathf.Round (m_ZombieList.Count * (Trigger / 100f));
				if (num > m_ZombieList.Count) {
					num = m_ZombieList.Count;
				}

				TempList.Clear ();
				for (int i = 0; i < m_ZombieList.Count; i++) {
					TempList.Add (i);
					m_ZombieList [i].m_RAttackRun = false;
				}
				m_RAttackWaitList.Clear ();
				// Draws num distinct zombies; each drawn index leaves TempList, so no zombie is
				// picked twice.
				for (int i = 0; i < num; i++) {
					int index = Random.Range (0, TempList.Count);
					m_ZombieList [TempList [index]].m_RAttackRun = true;
					m_RAttackWaitList.Add (m_ZombieList [TempList [index]]);
					TempList.Remove (TempList [index]);
				}

				m_RAttackNum = num;
				if (num != 0) {
					// Splits the wait range into num steps; for example, a range of 1 to 3 with 4
					// shooters gives a step of 0.5.
					Wait_Time_term = Wait_Time_term / num;
					Shot_Term = Shot_Term / num;
				} else {
					Wait_Time_term = 0f;
					Shot_Term = 0f;
				}

			}

			// Every active zombie, shooter or not, gets a wait offset by its list position: with
			// the step above, the zombies get 1, 1.5, 2, 2.5 and so on.
			for (int i = 0; i < m_ZombieList.Count; i++) {
				m_ZombieList [i].m_RAttack_Wait_Time = Wait_Time_Min + Wait_Time_term * i;
				m_ZombieList [i].m_Movingshot_Wait_Time = Shot_Min + Shot_Term * i;

				if (m_ZombieList [i].m_RAttackRun == false) {
					continue;
				}

				ZombiePropertyRAttack property = m_ZombieList [i].GetRAttackProperty ();
				// X-range shooters go to the right band when their range starts at or right of X 0
				// once the move offset is added, and to the left band otherwise.
				if (property.m_RAttackType == ZombiePropertyRAttack.E_RangeAttackType.eRangeAttack_X_Range) {
					float Min = property.m_RAttackRangeMin;
					float Max = property.m_RAttackRangeMax;
					float xMinTarget = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft () + Min;
					float xMaxTarget = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft () + Max;
					if (xMinTarget >= 0f) {
						m_ZombieListRight.Add (m_ZombieList [i]);
					} else {
						m_ZombieListLeft.Add (m_ZombieList [i]);

					}
				} else if (property.m_RAttackType == ZombiePropertyRAttack.E_RangeAttackType.eRangeAttack_PC) {
					// Player-targeted shooters all go to the left band, which is the only band
					// SelectRAttackRangeTarget fills for this type.
					m_ZombieListLeft.Add (m_ZombieList [i]);
				}
			}
		}


		// Orders each band by its ranged compare X, so cross mode 1 gives the leftmost shooter
		// slot 0.
		m_ZombieListLeft.Sort (CompareRAttackTargetPosition);
		m_ZombieListCenter.Sort (CompareRAttackTargetPosition);
		m_ZombieListRight.Sort (CompareRAttackTargetPosition);

		SelectRAttackRangeTarget ();
	}

	public void ResetRAttackFomation ()
	{
		// Rebuilds the ranged layout from scratch, so shooters and slots are drawn again.
		InitRAttackFomation ();
	}

	/// <summary>
	/// Builds the melee bands only when m_ZombieSort is false, then always re-rolls every band's
	/// move targets.
	/// </summary>
	public void InitMAttackFomation (bool IsMattack1 = true)
	{
		if (m_ZombieSort == false) {
			m_ZombieListLeft.Clear ();
			m_ZombieListCenter.Clear ();
			m_ZombieListRight.Clear ();

			bool CheckMattack2 = false;
			if (m_zombieProperty >= 0 && m_zombieProperty < ObjectManagerScript.ManagerEnemyScript.m_MAttackProperyList.Count) {
				// In the second melee phase with a non-negative trigger distance, only zombies
				// flagged m_MAttack2Change are banded.
				if (IsMattack1 == false) {
					float trigger = 0f;
					if (m_ZombieList.Count > 0) {
						trigger = m_ZombieList [0].m_Trigger_Dist;
					}
					if (trigger >= 0f) {
						CheckMattack2 = true;
					}
				}

				for (int i = 0; i < m_ZombieList.Count; i++) {
					if (CheckMattack2 && m_ZombieList [i].m_MAttack2Change == false) {
						continue;
					}
					ZombiePropertyMAttack property = m_ZombieList [i].GetMAttackProperty ();
					// Free-fall movers are banded by the start of their move range plus the move
					// offset; every other move type goes to the left band.
					if (property.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_FreeFall) {
						float Min = property.m_MoveRangeMin;
						float Max = property.m_MoveRangeMax;
						float xMinTarget = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft () + Min;
						float xMaxTarget = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft () + Max;
						if (xMinTarget >= 0f) {
							m_ZombieListRight.Add (m_ZombieList [i]);
						} else {
							m_ZombieListLeft.Add (m_ZombieList [i]);

						}
					} else {
						m_ZombieListLeft.Add (m_ZombieList [i]);
					}


				}
			}

			// Sorted by current X, ascending.
			m_ZombieListLeft.Sort (ComparePosition);
			m_ZombieListCenter.Sort (ComparePosition);
			m_ZombieListRight.Sort (ComparePosition);

			m_ZombieSort = true;
		}

		SelectMoveRangeTarget ();
	}

	public void ResetMAttackFomation ()
	{
		// Only the first call after Init rebuilds; later calls do nothing until Init runs again.
		if (m_ResetMAttack == false) {
			m_ResetMAttack = true;
			m_ZombieSort = false;
			InitMAttackFomation ();
		}

	}

	/// <summary>
	/// Ascending X order; ties return 1 instead of 0, so equal positions keep no fixed order.
	/// </summary>
	public static int ComparePosition (Zombie a, Zombie b)
	{
		if (a.transform.position.x >= b.transform.position.x) {
			return 1;
		} else {
			return -1;
		}
	}

	/// <summary>
	/// Same ordering as ComparePosition, using each zombie's ranged compare position.
	/// </summary>
	public static int CompareRAttackTargetPosition (Zombie a, Zombie b)
	{
		if (a.GetComponent<Zombie> ().GetRAttackComparePosition ().x >= b.GetComponent<Zombie> ().GetRAttackComparePosition ().x) {
			return 1;
		} else {
			return -1;
		}
	}

	/// <summary>
	/// The group property picks the move type. For free fall, each band's range comes from its
	/// first zombie's property plus the move offset, and each later band starts at least m_MinTerm
	/// past the last X rolled for the band before it. For homing, targets are stored relative to
	/// the player.
	/// </summary>
	private void SelectMoveRangeTarget ()
	{
		Vector3 PlayerPosition = ObjectManagerScript.PlayerScript.GetPosition ();
		if (m_zombieProperty < 0 || m_zombieProperty >= ObjectManagerScript.ManagerEnemyScript.m_MAttackProperyList.Count) {
			return;
		}

		ZombiePropertyMAttack property = ObjectManagerScript.ManagerEnemyScript.m_MAttackProperyList [m_zombieProperty];
		if (property.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_FreeFall) {
			float MinDist = 0f;
			float MaxDist = 0f;

			// Sentinel far to the left, so a band with no populated band before it is not pushed.
			float LastX = -100f;

			XPosition.Clear ();

			int num = m_ZombieListLeft.Count;
			if (num > 0) {
				// Cross mode of the first zombie in the band: 0 deals rolled positions at random,
				// 1 from the left end and 2 from the right end.
				int corss = m_ZombieListLeft [0].m_MAttackFomationCross;
				property = m_ZombieListLeft [0].GetMAttackProperty ();
				float EndMin = property.m_MoveRangeMin;
				float EndMax = property.m_MoveRangeMax;
				MinDist = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft () + EndMin;
				MaxDist = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft () + EndMax;
				XPosition.Clear ();
				SetFomation (MinDist, MaxDist, m_SpawnZoneDir, num, XPosition);

				// SetFomation produces non-decreasing values when max is not below min, so the
				// last entry is the band's rightmost target.
				LastX = XPosition [XPosition.Count - 1];
				for (int i = 0; i < m_ZombieListLeft.Count; i++) {
					if (corss == 0) {
						int index = Random.Range (0, XPosition.Count);

						m_ZombieListLeft [i].LastMoveTargetX = XPosition [index];
						XPosition.RemoveAt (index);

					} else if (corss == 1) {

						m_ZombieListLeft [i].LastMoveTargetX = XPosition [0];
						XPosition.RemoveAt (0);

					} else if (corss == 2) {
						m_ZombieListLeft [i].LastMoveTargetX = XPosition [XPosition.Count - 1];
						XPosition.RemoveAt (XPosition.Count - 1);

					}
				}
			}
			num = m_ZombieListCenter.Count;
			if (num > 0) {
				int corss = m_ZombieListCenter [0].m_MAttackFomationCross;
				property = m_ZombieListCenter [0].GetMAttackProperty ();
				float EndMin = property.m_MoveRangeMin;
				float EndMax = property.m_MoveRangeMax;
				// Center bounds come from the property only when the first center zombie's zone is
				// 0, which centres the range on EndMax/2: 0..4 becomes -2..2. Otherwise the
				// previous band's bounds carry over.
				if (m_ZombieListCenter [0].m_CreateZoneDir == 0) {
					MinDist = EndMin - (EndMax * 0.5f);
					MaxDist = EndMax - (EndMax * 0.5f);
				}
				// Pushes the band's start so its first target stays m_MinTerm right of the
				// previous band's last one.
				if (LastX + m_MinTerm > MinDist) {
					MinDist = LastX + m_MinTerm;
				}
				XPosition.Clear ();
				SetFomation (MinDist, MaxDist, m_SpawnZoneDir, num, XPosition);

				LastX = XPosition [XPosition.Count - 1];
				for (int i = 0; i < m_ZombieListCenter.Count; i++) {
					if (corss == 0) {
						int index = Random.Range (0, XPosition.Count);

						m_ZombieListCenter [i].LastMoveTargetX = XPosition [index];
						XPosition.RemoveAt (index);

					} else if (corss == 1) {

						m_ZombieListCenter [i].LastMoveTargetX = XPosition [0];
						XPosition.RemoveAt (0);

					} else if (corss == 2) {
						m_ZombieListCenter [i].LastMoveTargetX = XPosition [XPosition.Count - 1];
						XPosition.RemoveAt (XPosition.Count - 1);

					}
				}

			}

			num = m_ZombieListRight.Count;
			if (num > 0) {
				int corss = m_ZombieListRight [0].m_MAttackFomationCross;
				property = m_ZombieListRight [0].GetMAttackProperty ();
				float EndMin = property.m_MoveRangeMin;
				float EndMax = property.m_MoveRangeMax;
				// Right band uses its own range offset by ZombieMoveLeft, pushed past LastX as for
				// the center.
				MinDist = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft () + EndMin;
				MaxDist = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft () + EndMax;
				if (LastX + m_MinTerm > MinDist) {
					MinDist = LastX + m_MinTerm;
				}
				XPosition.Clear ();
				SetFomation (MinDist, MaxDist, m_SpawnZoneDir, num, XPosition);

				for (int i = 0; i < m_ZombieListRight.Count; i++) {
					if (corss == 0) {
						int index = Random.Range (0, XPosition.Count);
						m_ZombieListRight [i].LastMoveTargetX = XPosition [index];
						XPosition.RemoveAt (index);

					} else if (corss == 1) {

						m_ZombieListRight [i].LastMoveTargetX = XPosition [0];

						XPosition.RemoveAt (0);


					} else if (corss == 2) {
						m_ZombieListRight [i].LastMoveTargetX = XPosition [XPosition.Count - 1];
						XPosition.RemoveAt (XPosition.Count - 1);

					}
				}
			}
		} else if (property.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Homing_PC) {
			float EndMin = property.m_MoveRangeMin;
			float EndMax = property.m_MoveRangeMax;
			// The homing range is set in world X around the player, and only the left band is
			// used.
			float MinDist = PlayerPosition.x + EndMin;
			float MaxDist = PlayerPosition.x + EndMax;

			float LastX = -100f;

			int num = m_ZombieListLeft.Count;
			if (num > 0) {
				int corss = m_ZombieListLeft [0].m_MAttackFomationCross;
				XPosition.Clear ();
				SetFomation (MinDist, MaxDist, m_SpawnZoneDir, num, XPosition);

				LastX = XPosition [XPosition.Count - 1];
				for (int i = 0; i < m_ZombieListLeft.Count; i++) {
					if (corss == 0) {
						int index = Random.Range (0, XPosition.Count);
						// Stored as an offset from the player: a player at X 3 and a rolled X of 5
						// give 2.
						float Dist = XPosition [index] - PlayerPosition.x;
						m_ZombieListLeft [i].LastMoveTargetX = Dist;

						XPosition.RemoveAt (index);
					} else if (corss == 1) {
						float Dist = XPosition [0] - PlayerPosition.x;
						m_ZombieListLeft [i].LastMoveTargetX = Dist;

						XPosition.RemoveAt (0);

					} else if (corss == 2) {
						float Dist = XPosition [XPosition.Count - 1] - PlayerPosition.x;
						m_ZombieListLeft [i].LastMoveTargetX = Dist;
						XPosition.RemoveAt (XPosition.Count - 1);

					}

				}
			}
		} else if (property.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Escape) {

		}
	}


	/// <summary>
	/// Sets ranged slot ranges per band. Left and right bands use their first zombie's range plus
	/// the move offset. The center band gets a range of the same width centred on 0, taken from the
	/// last Min/Max read: 2..6 becomes -2..2. The player type uses the player's X.
	/// </summary>
	private void SelectRAttackRangeTarget ()
	{
		Vector3 PlayerPosition = ObjectManagerScript.PlayerScript.GetPosition ();
		if (m_zombieProperty < 0 || m_zombieProperty >= ObjectManagerScript.ManagerEnemyScript.m_RAttackProperyList.Count) {
			return;
		}
		ZombiePropertyRAttack property = ObjectManagerScript.ManagerEnemyScript.m_RAttackProperyList [m_zombieProperty];
		if (property.m_RAttackType == ZombiePropertyRAttack.E_RangeAttackType.eRangeAttack_X_Range) {
			float Min = property.m_RAttackRangeMin;
			float Max = property.m_RAttackRangeMax;

			float xMinTarget = 0f;
			float xMaxTarget = 0f;

			if (m_ZombieListLeft.Count > 0) {
				property = m_ZombieListLeft [0].GetRAttackProperty ();
				Min = property.m_RAttackRangeMin;
				Max = property.m_RAttackRangeMax;

				xMinTarget = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft () + Min;
				xMaxTarget = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft () + Max;

				ProcessRAttackRange (-1, xMinTarget, xMaxTarget);
			}
			if (m_ZombieListCenter.Count > 0) {
				xMinTarget = -(Max - Min) * 0.5f;
				xMaxTarget = (Max - Min) * 0.5f;

				ProcessRAttackRange (0, xMinTarget, xMaxTarget);
			}

			if (m_ZombieListRight.Count > 0) {
				property = m_ZombieListRight [0].GetRAttackProperty ();
				Min = property.m_RAttackRangeMin;
				Max = property.m_RAttackRangeMax;

				xMinTarget = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft () + Min;
				xMaxTarget = ObjectManagerScript.ConfigInputScript.GetZombieMoveLeft () + Max;


				ProcessRAttackRange (1, xMinTarget, xMaxTarget);
			}
		} else if (property.m_RAttackType == ZombiePropertyRAttack.E_RangeAttackType.eRangeAttack_PC) {
			float Min = property.m_RAttackRangeMin;
			float Max = property.m_RAttackRangeMax;
			float xMinTarget = PlayerPosition.x + Min;
			float xMaxTarget = PlayerPosition.x + Max;

			ProcessRAttackRange (-1, xMinTarget, xMaxTarget);
		}


	}

	/// <summary>
	/// Dir picks the band: -1 left, 0 center, anything else right. The method splits [Left, Right]
	/// into one equal slot per zombie, then deals slot indexes by cross mode; Left 0, Right 6 and 3
	/// zombies give [0,2], [2,4], [4,6].
	/// </summary>
	private void ProcessRAttackRange (int Dir, float Left, float Right)
	{
		List<Zombie> ZombieList;
		List<float> MinTarget;
		List<float> MaxTarget;

		if (Dir == -1) {
			ZombieList = m_ZombieListLeft;
			MinTarget = RAttackMinXPositionLeft;
			MaxTarget = RAttackMaxXPositionLeft;
		} else if (Dir == 0) {
			ZombieList = m_ZombieListCenter;
			MinTarget = RAttackMinXPositionCenter;
			MaxTarget = RAttackMaxXPositionCenter;
		} else {
			ZombieList = m_ZombieListRight;
			MinTarget = RAttackMinXPositionRight;
			MaxTarget = RAttackMaxXPositionRight;
		}

		// Shared pool and previous-X lists are reset per band, so only the last processed band's
		// values remain.
		RAttackIndexPosition.Clear ();
		MinTarget.Clear ();
		MaxTarget.Clear ();
		RAttackPrevXPosition.Clear ();
		int num = ZombieList.Count;
		if (num > 0) {
			int cross = ZombieList [0].m_RAttackFomationCross;


			float Term = (Right - Left) / num;
			for (int i = 0; i < num; i++) {
				XPosition.Add (Left + Term * i);
				MinTarget.Add (Left + Term * i);

				XPosition2.Add (Left + Term * (i + 1));
				MaxTarget.Add (Left + Term * (i + 1));
				RAttackPrevXPosition.Add (Left + Term * (i));
				RAttackIndexPosition.Add (i);
			}

			for (int i = 0; i < ZombieList.Count; i++) {
				if (cross == 0) {
					int index = Random.Range (0, RAttackIndexPosition.Count);
					ZombieList [i].m_RAttackRangeIndex = RAttackIndexPosition [index];

					RAttackIndexPosition.RemoveAt (index);

				} else if (cross == 1) {
					ZombieList [i].m_RAttackRangeIndex = RAttackIndexPosition [0];

					RAttackIndexPosition.RemoveAt (0);

				} else if (cross == 2) {
					ZombieList [i].m_RAttackRangeIndex = RAttackIndexPosition [RAttackIndexPosition.Count - 1];

					RAttackIndexPosition.RemoveAt (RAttackIndexPosition.Count - 1);

				}

				// Stored so the zombie can later call GetRAttackRangeTarget with its own band.
				ZombieList [i].m_RAttackRangeDir = Dir;
			}
		}

	}

	/// <summary>
	/// Splits [Min, Max] into ZombieNum equal slices and appends one random X per slice. Each roll
	/// starts at least m_MinTerm above the previous one, but never past its slice's top. Callers
	/// pass a ZombieNum above 0. Example: 0..3, 3 zombies, a term of 0.9, first roll 0.8; slice 1
	/// becomes [1.7,2], and a roll of 1.9 makes slice 2 [2.8,3].
	/// </summary>
	public void SetFomation (float Min, float Max, int CreataZone, int ZombieNum, List<float> ResultList)
	{
		float Term = (Max - Min) / ZombieNum;
		float xMinTarget = 0f;
		// Starts one term below Min, so the first slice is not constrained.
		float LastPosition = Min - m_MinTerm;
		for (int i = 0; i < ZombieNum; i++) {
			xMinTarget = Min + (Term * i);
			float tempmin = LastPosition + m_MinTerm;
			if (tempmin > xMinTarget) {
				xMinTarget = tempmin;
			}
			float xMaxTarget = Min + (Term * (i + 1));
			// Keeps min at or below max for Random.Range; when a slice is too narrow, the gap
			// drops below m_MinTerm.
			if (xMinTarget > xMaxTarget) {
				xMinTarget = xMaxTarget;
			}

			float result = Random.Range (xMinTarget, xMaxTarget);
			LastPosition = result;
			ResultList.Add (result);

		}
	}




	public void RAttackReady (Zombie zombie)
	{
		// The first ready call of a round rebuilds the layout and restarts the end count.
		if (m_RattackCount == 0) {
			InitRAttackFomation ();
			m_RattackEndCount = 0;
		}
		m_RattackCount++;
	}

	public void RAttackEnd (Zombie zombie)
	{
		m_RattackEndCount++;
		// Once as many ends as active zombies are counted, new shooters are drawn by the same rule
		// as InitRAttackFomation, keeping the current slots and wait times.
		if (m_RattackEndCount >= m_ZombieList.Count) {
			if (m_zombieProperty >= 0 && m_zombieProperty < ObjectManagerScript.ManagerEnemyScript.m_RAttackProperyList.Count) {
				ZombiePropertyRAttack property = ObjectManagerScript.ManagerEnemyScript.m_RAttackProperyList [m_zombieProperty];

				float Trigger = -1f;
				if (m_ZombieList.Count > 0) {
					Trigger = m_ZombieList [0].m_RAttack_Trigger;
				}

				if (Trigger == -1f) {
					Trigger = 100f;
				}

				if (Trigger >= 0f) {
					int num = (int)Mathf.Round (m_ZombieList.Count * (Trigger / 100f));
					if (num > m_ZombieList.Count) {
						num = m_ZombieList.Count;
					}

					TempList.Clear ();
					for (int i = 0; i < m_ZombieList.Count; i++) {
						TempList.Add (i);
						m_ZombieList [i].m_RAttackRun = false;
					}
					m_RAttackWaitList.Clear ();
					for (int i = 0; i < num; i++) {
						int index = Random.Range (0, TempList.Count);
						m_ZombieList [TempList [index]].m_RAttackRun = true;
						m_RAttackWaitList.Add (m_ZombieList [TempList [index]]);
						TempList.Remove (TempList [index]);
					}
				}
				// Clearing the ready count lets the next RAttackReady rebuild the layout; this
				// happens only when the property index is valid.
				m_RattackCount = 0;
			}
		}
	}

	/// <summary>
	/// Rolls a ranged X inside a slot of band Dir, at least m_MinTerm right of the last roll stored
	/// for the slot before it, and records the roll. Example: slots [0,2] and [2,4], slot 0 last
	/// rolled 1.5, term 0.9: slot 1 rolls in [2.4,4].
	/// </summary>
	public float GetRAttackRangeTarget (int Index, int Dir)
	{
		List<float> MinTarget;
		List<float> MaxTarget;

		if (Dir == -1) {
			MinTarget = RAttackMinXPositionLeft;
			MaxTarget = RAttackMaxXPositionLeft;
		} else if (Dir == 0) {
			MinTarget = RAttackMinXPositionCenter;
			MaxTarget = RAttackMaxXPositionCenter;
		} else {
			MinTarget = RAttackMinXPositionRight;
			MaxTarget = RAttackMaxXPositionRight;
		}


		float result = 0f;
		// Indexes above 0 assume the slot lists were built for this band.
		if (Index > 0) {
			float xMinTarget = MinTarget [Index];

			if (Index - 1 < RAttackPrevXPosition.Count) {
				float left = RAttackPrevXPosition [Index - 1] + m_MinTerm;
				if (left > xMinTarget) {
					xMinTarget = left;
				}
			}

			if (xMinTarget > MaxTarget [Index]) {
				xMinTarget = MaxTarget [Index];
			}


			result = Random.Range (xMinTarget, MaxTarget [Index]);

		} else {
			// An index of 0 with an empty band, or a negative index, yields 0.
			if (Index >= MinTarget.Count || Index < 0) {
				return 0f;
			}

			float xMinTarget = MinTarget [Index];


			// Slot 0 is pushed only for Dir 1, against the final entry of RAttackPrevXPosition.
			if (Dir == 1) {
				float left = RAttackPrevXPosition [RAttackPrevXPosition.Count - 1] + m_MinTerm;
				if (left > xMinTarget) {
					xMinTarget = left;
				}

				if (xMinTarget > MaxTarget [Index]) {
					xMinTarget = MaxTarget [Index];
				}
			}
			result = Random.Range (xMinTarget, MaxTarget [Index]);
		}

		// The stored roll becomes the left limit the next slot's call pushes against.
		if (Index < RAttackPrevXPosition.Count) {
			RAttackPrevXPosition [Index] = result;
		}

		return result;
	}


	/// <summary>
	/// Narrows the active list to zombies whose ReadyChangeMAttack accepts Trigger_Dist. If any
	/// qualify, the method re-splits the bands in second-phase mode and calls ResetMAttack on the
	/// active and banded zombies. If none qualify, the active list stays empty.
	/// </summary>
	public void ChangeMAttackFomation (float Trigger_Dist)
	{
		m_ZombieList.Clear ();
		for (int i = 0; i < m_TotalZombieList.Count; i++) {
			if (m_TotalZombieList [i].ReadyChangeMAttack (Trigger_Dist)) {
				m_ZombieList.Add (m_TotalZombieList [i]);
			}
		}

		if (m_ZombieList.Count > 0) {
			m_ZombieSort = false;
			InitMAttackFomation (false);

			for (int i = 0; i < m_ZombieList.Count; i++) {
				m_ZombieList [i].ResetMAttack (Trigger_Dist);
			}

			for (int i = 0; i < m_ZombieListLeft.Count; i++) {
				m_ZombieListLeft [i].ResetMAttack (Trigger_Dist);
			}
			for (int i = 0; i < m_ZombieListCenter.Count; i++) {
				m_ZombieListCenter [i].ResetMAttack (Trigger_Dist);
			}
			for (int i = 0; i < m_ZombieListRight.Count; i++) {
				m_ZombieListRight [i].ResetMAttack (Trigger_Dist);
			}
		}
	}

	/// <summary>
	/// True when every zombie reports the same arrive index, and also for an empty or one-zombie
	/// group.
	/// </summary>
	public bool CheckFomationAllArrive ()
	{
		int index = 0;
		for (int i = 0; i < m_TotalZombieList.Count; i++) {
			if (i == 0) {
				index = m_TotalZombieList [i].GetCurrentArriveIndex ();
			} else {
				if (index != m_TotalZombieList [i].GetCurrentArriveIndex ()) {
					return false;
				}
			}
		}
		return true;
	}
}
