/*
 * Builds the spawn and escape zones for one map segment from its child transforms, then uses them
 * to plan when and where each zombie in a wave appears. Awake reads the zones once.
 * SetZombieRespawnInfo then turns a wave description into pending ZombieCreateInfo records and
 * places and configures each zombie object. UpdateMy tracks the player's z position to switch
 * defence mode on and to mark the segment for removal. GetSpeed reports zero while defence mode
 * runs, and the spawn planning reads it, so the map type and speed should be set before a wave is
 * planned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Map : BaseBehaviour
{
	public enum MAPType
	{
		MapType_Run,
		MapType_Defence,
		MapType_Escort,
		/// <summary>
		/// Alias with the same underlying value as MapType_Run, so comparisons against either name
		/// give the same result.
		/// </summary>
		eMAPTYPE_NORMAL = MapType_Run
	}

	public enum ECurveType
	{
		None,
		Default,
		Curve_Left,
		Curve_Right
	}

	public enum ESlopeType
	{
		None,
		Default,
		Slope_Up,
		Slope_Down,
		Charge
	}

	/// <summary>
	/// Pending spawn record for one zombie, filled in the first pass of SetZombieRespawnInfo and
	/// consumed by its second pass and by CheckSpawn.
	/// </summary>
	public class ZombieCreateInfo
	{
		public int IsDrop;

		public int IsStalkerSpawn;

		public float StalkerSpawnDist;

		/// <summary>
		/// Zero means no fixed sub-lane; 1, 2 and 3 place the zombie 0.7 left of, at, or 0.7 right
		/// of the zone centre.
		/// </summary>
		public float TripleDivideSpawnZoneIndex;

		public int MapSetIndex;

		public int WaveNum;

		public int WaveCountIndex;

		public GameObject m_Zombie;

		/// <summary>
		/// Passed to Zombie.SpawnWait; set to 1 only for object-zone spawns that do not drop, and
		/// to 0 otherwise.
		/// </summary>
		public int SpawnType;

		public float SpawnTime;

		/// <summary>
		/// Offset of the wave's spawn window start; it is multiplied by the map speed to give a z
		/// distance in the second pass.
		/// </summary>
		public float RealWaitTime;

		public Zone SpawnZone;

		public Zone EnterZone;

		public Zone JumpZone;

		public Zone EscapeZone;

		public bool m_escapeZoneMove;

		public bool SkyMove;

		/// <summary>
		/// Extra speed added when the walk-in path would otherwise reach the spawn zone late; zero
		/// when no catch-up is needed.
		/// </summary>
		public float ZoneEnterAddSpeed;

		public bool VerticalDrop;

		public void SetZombie(GameObject v)
		{
			m_Zombie = v;
		}
	}

	public int m_MapNum;

	private MAPType m_MapType;

	private int m_CameraType;

	private bool m_Create;

	private int m_zoneRange;

	private int m_ZombieNum;

	/// <summary>
	/// Scroll speed in units per second; GetStageTime divides m_Length by it, and GetSpeed returns
	/// it outside defence mode.
	/// </summary>
	private float m_Speed = 14f;

	/// <summary>
	/// Length of the segment along z; UpdateMy uses half of it to find the front and back edges.
	/// </summary>
	public float m_Length = 50f;

	private bool m_spawnStart;

	/// <summary>
	/// Set once the player crosses the segment's front edge in defence mode; m_DefenceModeStart
	/// follows from it in the same call.
	/// </summary>
	private bool m_EnterPC;

	private bool m_DefenceModeStart;

	private bool m_DefenceModeEnd;

	private float m_PCZ;

	/// <summary>
	/// Read by IsDestroyReserve once the player is 3 units past the back edge; only Reset clears
	/// it.
	/// </summary>
	private bool m_DestroyFlag;

	/// <summary>
	/// Earliest planned spawn time across all waves since the last Reset; -1 marks that none has
	/// been recorded yet.
	/// </summary>
	private float m_MinSpawnTime = -1f;

	/// <summary>
	/// First child renderer tagged BG_Object without a PlaneEffectSetting; ChangeLightMapIndex
	/// writes to it, so it must have been found in Awake.
	/// </summary>
	private MeshRenderer m_MeshRenderer;

	/// <summary>
	/// Lane codes compared with WaveInfo.spawnZoneRange: Left_Out keeps the int default of 0,
	/// Center is 3, Right_Out 6, and the alleys 7 and 8.
	/// </summary>
	private int Center = 3;

	private int Right_Out = 6;

	private int Left_Alley = 7;

	private int Right_Alley = 8;

	/// <summary>
	/// World height from which dropping zombies start; the fall-time formula subtracts the zombie's
	/// own height from it.
	/// </summary>
	private float VerticalDropHeight = 7f;

	private ECurveType m_CurveType = ECurveType.Default;

	private ESlopeType m_SlopeType = ESlopeType.Default;

	private int Left_Out;

	/// <summary>
	/// Three rows of five lanes, indexed row * 5 + lane; a row stays null when its SZone child is
	/// absent.
	/// </summary>
	public Zone[] m_SpawnZoneN = new Zone[15];

	/// <summary>
	/// Side zone arrays hold left zones at even indices and right zones at odd indices, two per
	/// distance row.
	/// </summary>
	public Zone[] m_BottomFarSpawnZoneN = new Zone[6];

	public Zone[] m_TopNearSpawnZoneN = new Zone[6];

	public Zone[] m_TopFarSpawnZoneN = new Zone[6];

	public Zone[] m_AlleySpawnZone = new Zone[6];

	/// <summary>
	/// Slots 0-5 are left/right pairs per row, 6-8 and 9-11 are two further groups of three; a slot
	/// stays null when its child is missing.
	/// </summary>
	public Zone[] m_EscapeZoneN = new Zone[12];

	public GameObject[] m_StreetLightList;

	/// <summary>
	/// Pending spawns waiting for their time in CheckSpawn; it grows with each planned wave until
	/// entries fire or Reset clears it.
	/// </summary>
	private List<ZombieCreateInfo> m_ZombieCreateList = new List<ZombieCreateInfo>();

	/// <summary>
	/// Scratch list for the second pass of SetZombieRespawnInfo, covering only the wave being
	/// planned.
	/// </summary>
	private List<ZombieCreateInfo> m_TempZombieCreateList = new List<ZombieCreateInfo>();

	/// <summary>
	/// Returned by SetZombieRespawnInfo as this same list instance, so a later call clears what an
	/// earlier caller holds.
	/// </summary>
	private List<Zombie> m_ZombieSpawnList = new List<Zombie>();

	private GameObject m_Player;

	private float m_Width = 7f;

	public override void Initialize()
	{
	}

	/// <summary>
	/// Zones must exist before any spawn query, so they are built here rather than on first use;
	/// base.Awake runs first so the base class initialises before the player is cached.
	/// </summary>
	private void Awake()
	{
		base.Awake();
		m_Player = ObjectManagerScript.Player;
		InitSpawnZone();
		MeshRenderer[] componentsInChildren = base.gameObject.GetComponentsInChildren<MeshRenderer>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			// Stops at the first matching renderer, so any later BG_Object renderers are never
			// used for light-map changes.
			if (componentsInChildren[i].gameObject.GetComponent<PlaneEffectSetting>() == null && componentsInChildren[i].gameObject.CompareTag("BG_Object"))
			{
				m_MeshRenderer = componentsInChildren[i];
				break;
			}
		}
	}

	private void Start()
	{
		m_Width = 8f;
	}

	private void Update()
	{
	}

	/// <summary>
	/// Reads each zone from the world position and local scale of a named child: scale x becomes
	/// width and scale z becomes height. A child that is not found leaves its slot null, and
	/// lookups on that slot later return null.
	/// </summary>
	public void InitSpawnZone()
	{
		GameObject zoneObject = (base.transform.Find("SZone/SZone_01") ? base.transform.Find("SZone/SZone_01").gameObject : null);
		if (zoneObject != null)
		{
			// Each row is split into five equal lanes; halfLaneWidth is half of one lane. Example:
			// scale x 10 at x 0 gives half 1, lane centres -4, -2, 0, 2, 4 and width 2.
			float halfLaneWidth = zoneObject.transform.localScale.x / 10f;
			for (int i = 0; i < 5; i++)
			{
				m_SpawnZoneN[i] = new Zone();
				m_SpawnZoneN[i].m_position = zoneObject.transform.position;
				m_SpawnZoneN[i].m_position.x = zoneObject.transform.position.x - zoneObject.transform.localScale.x * 0.5f + halfLaneWidth * (i * 2 + 1);
				m_SpawnZoneN[i].m_width = halfLaneWidth * 2f;
				m_SpawnZoneN[i].m_height = zoneObject.transform.localScale.z;
				m_SpawnZoneN[i].m_Object = base.gameObject;
			}
		}
		zoneObject = (base.transform.Find("SZone/SZone_02") ? base.transform.Find("SZone/SZone_02").gameObject : null);
		if (zoneObject != null)
		{
			float halfLaneWidth = zoneObject.transform.localScale.x / 10f;
			for (int j = 0; j < 5; j++)
			{
				m_SpawnZoneN[j + 5] = new Zone();
				m_SpawnZoneN[j + 5].m_position = zoneObject.transform.position;
				m_SpawnZoneN[j + 5].m_position.x = zoneObject.transform.position.x - zoneObject.transform.localScale.x * 0.5f + halfLaneWidth * (j * 2 + 1);
				m_SpawnZoneN[j + 5].m_width = halfLaneWidth * 2f;
				m_SpawnZoneN[j + 5].m_height = zoneObject.transform.localScale.z;
				m_SpawnZoneN[j + 5].m_Object = base.gameObject;
			}
		}
		zoneObject = (base.transform.Find("SZone/SZone_03") ? base.transform.Find("SZone/SZone_03").gameObject : null);
		if (zoneObject != null)
		{
			float halfLaneWidth = zoneObject.transform.localScale.x / 10f;
			for (int k = 0; k < 5; k++)
			{
				m_SpawnZoneN[k + 10] = new Zone();
				m_SpawnZoneN[k + 10].m_position = zoneObject.transform.position;
				m_SpawnZoneN[k + 10].m_position.x = zoneObject.transform.position.x - zoneObject.transform.localScale.x * 0.5f + halfLaneWidth * (k * 2 + 1);
				m_SpawnZoneN[k + 10].m_width = halfLaneWidth * 2f;
				m_SpawnZoneN[k + 10].m_height = zoneObject.transform.localScale.z;
				m_SpawnZoneN[k + 10].m_Object = base.gameObject;
			}
		}
		// Left children fill even slots (0, 2, 4) and right children fill odd slots (1, 3, 5),
		// matching the index * 2 and index * 2 + 1 reads in the getters.
		zoneObject = (base.transform.Find("SZone/SZone_B_F/SZone_B_F_L_01") ? base.transform.Find("SZone/SZone_B_F/SZone_B_F_L_01").gameObject : null);
		if (zoneObject != null)
		{
			m_BottomFarSpawnZoneN[0] = new Zone();
			m_BottomFarSpawnZoneN[0].m_position = zoneObject.transform.position;
			m_BottomFarSpawnZoneN[0].m_width = zoneObject.transform.localScale.x;
			m_BottomFarSpawnZoneN[0].m_height = zoneObject.transform.localScale.z;
			m_BottomFarSpawnZoneN[0].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/SZone_B_F/SZone_B_F_L_02") ? base.transform.Find("SZone/SZone_B_F/SZone_B_F_L_02").gameObject : null);
		if (zoneObject != null)
		{
			m_BottomFarSpawnZoneN[2] = new Zone();
			m_BottomFarSpawnZoneN[2].m_position = zoneObject.transform.position;
			m_BottomFarSpawnZoneN[2].m_width = zoneObject.transform.localScale.x;
			m_BottomFarSpawnZoneN[2].m_height = zoneObject.transform.localScale.z;
			m_BottomFarSpawnZoneN[2].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/SZone_B_F/SZone_B_F_L_03") ? base.transform.Find("SZone/SZone_B_F/SZone_B_F_L_03").gameObject : null);
		if (zoneObject != null)
		{
			m_BottomFarSpawnZoneN[4] = new Zone();
			m_BottomFarSpawnZoneN[4].m_position = zoneObject.transform.position;
			m_BottomFarSpawnZoneN[4].m_width = zoneObject.transform.localScale.x;
			m_BottomFarSpawnZoneN[4].m_height = zoneObject.transform.localScale.z;
			m_BottomFarSpawnZoneN[4].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/SZone_B_F/SZone_B_F_R_01") ? base.transform.Find("SZone/SZone_B_F/SZone_B_F_R_01").gameObject : null);
		if (zoneObject != null)
		{
			m_BottomFarSpawnZoneN[1] = new Zone();
			m_BottomFarSpawnZoneN[1].m_position = zoneObject.transform.position;
			m_BottomFarSpawnZoneN[1].m_width = zoneObject.transform.localScale.x;
			m_BottomFarSpawnZoneN[1].m_height = zoneObject.transform.localScale.z;
			m_BottomFarSpawnZoneN[1].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/SZone_B_F/SZone_B_F_R_02") ? base.transform.Find("SZone/SZone_B_F/SZone_B_F_R_02").gameObject : null);
		if (zoneObject != null)
		{
			m_BottomFarSpawnZoneN[3] = new Zone();
			m_BottomFarSpawnZoneN[3].m_position = zoneObject.transform.position;
			m_BottomFarSpawnZoneN[3].m_width = zoneObject.transform.localScale.x;
			m_BottomFarSpawnZoneN[3].m_height = zoneObject.transform.localScale.z;
			m_BottomFarSpawnZoneN[3].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/SZone_B_F/SZone_B_F_R_03") ? base.transform.Find("SZone/SZone_B_F/SZone_B_F_R_03").gameObject : null);
		if (zoneObject != null)
		{
			m_BottomFarSpawnZoneN[5] = new Zone();
			m_BottomFarSpawnZoneN[5].m_position = zoneObject.transform.position;
			m_BottomFarSpawnZoneN[5].m_width = zoneObject.transform.localScale.x;
			m_BottomFarSpawnZoneN[5].m_height = zoneObject.transform.localScale.z;
			m_BottomFarSpawnZoneN[5].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/SZone_T_N/SZone_T_N_L_01") ? base.transform.Find("SZone/SZone_T_N/SZone_T_N_L_01").gameObject : null);
		if (zoneObject != null)
		{
			m_TopNearSpawnZoneN[0] = new Zone();
			m_TopNearSpawnZoneN[0].m_position = zoneObject.transform.position;
			m_TopNearSpawnZoneN[0].m_width = zoneObject.transform.localScale.x;
			m_TopNearSpawnZoneN[0].m_height = zoneObject.transform.localScale.z;
			m_TopNearSpawnZoneN[0].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/SZone_T_N/SZone_T_N_L_02") ? base.transform.Find("SZone/SZone_T_N/SZone_T_N_L_02").gameObject : null);
		if (zoneObject != null)
		{
			m_TopNearSpawnZoneN[2] = new Zone();
			m_TopNearSpawnZoneN[2].m_position = zoneObject.transform.position;
			m_TopNearSpawnZoneN[2].m_width = zoneObject.transform.localScale.x;
			m_TopNearSpawnZoneN[2].m_height = zoneObject.transform.localScale.z;
			m_TopNearSpawnZoneN[2].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/SZone_T_N/SZone_T_N_L_03") ? base.transform.Find("SZone/SZone_T_N/SZone_T_N_L_03").gameObject : null);
		if (zoneObject != null)
		{
			m_TopNearSpawnZoneN[4] = new Zone();
			m_TopNearSpawnZoneN[4].m_position = zoneObject.transform.position;
			m_TopNearSpawnZoneN[4].m_width = zoneObject.transform.localScale.x;
			m_TopNearSpawnZoneN[4].m_height = zoneObject.transform.localScale.z;
			m_TopNearSpawnZoneN[4].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/SZone_T_N/SZone_T_N_R_01") ? base.transform.Find("SZone/SZone_T_N/SZone_T_N_R_01").gameObject : null);
		if (zoneObject != null)
		{
			m_TopNearSpawnZoneN[1] = new Zone();
			m_TopNearSpawnZoneN[1].m_position = zoneObject.transform.position;
			m_TopNearSpawnZoneN[1].m_width = zoneObject.transform.localScale.x;
			m_TopNearSpawnZoneN[1].m_height = zoneObject.transform.localScale.z;
			m_TopNearSpawnZoneN[1].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/SZone_T_N/SZone_T_N_R_02") ? base.transform.Find("SZone/SZone_T_N/SZone_T_N_R_02").gameObject : null);
		if (zoneObject != null)
		{
			m_TopNearSpawnZoneN[3] = new Zone();
			m_TopNearSpawnZoneN[3].m_position = zoneObject.transform.position;
			m_TopNearSpawnZoneN[3].m_width = zoneObject.transform.localScale.x;
			m_TopNearSpawnZoneN[3].m_height = zoneObject.transform.localScale.z;
			m_TopNearSpawnZoneN[3].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/SZone_T_N/SZone_T_N_R_03") ? base.transform.Find("SZone/SZone_T_N/SZone_T_N_R_03").gameObject : null);
		if (zoneObject != null)
		{
			m_TopNearSpawnZoneN[5] = new Zone();
			m_TopNearSpawnZoneN[5].m_position = zoneObject.transform.position;
			m_TopNearSpawnZoneN[5].m_width = zoneObject.transform.localScale.x;
			m_TopNearSpawnZoneN[5].m_height = zoneObject.transform.localScale.z;
			m_TopNearSpawnZoneN[5].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/SZone_T_F/SZone_T_F_L_01") ? base.transform.Find("SZone/SZone_T_F/SZone_T_F_L_01").gameObject : null);
		if (zoneObject != null)
		{
			m_TopFarSpawnZoneN[0] = new Zone();
			m_TopFarSpawnZoneN[0].m_position = zoneObject.transform.position;
			m_TopFarSpawnZoneN[0].m_width = zoneObject.transform.localScale.x;
			m_TopFarSpawnZoneN[0].m_height = zoneObject.transform.localScale.z;
			m_TopFarSpawnZoneN[0].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/SZone_T_F/SZone_T_F_L_02") ? base.transform.Find("SZone/SZone_T_F/SZone_T_F_L_02").gameObject : null);
		if (zoneObject != null)
		{
			m_TopFarSpawnZoneN[2] = new Zone();
			m_TopFarSpawnZoneN[2].m_position = zoneObject.transform.position;
			m_TopFarSpawnZoneN[2].m_width = zoneObject.transform.localScale.x;
			m_TopFarSpawnZoneN[2].m_height = zoneObject.transform.localScale.z;
			m_TopFarSpawnZoneN[2].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/SZone_T_F/SZone_T_F_L_03") ? base.transform.Find("SZone/SZone_T_F/SZone_T_F_L_03").gameObject : null);
		if (zoneObject != null)
		{
			m_TopFarSpawnZoneN[4] = new Zone();
			m_TopFarSpawnZoneN[4].m_position = zoneObject.transform.position;
			m_TopFarSpawnZoneN[4].m_width = zoneObject.transform.localScale.x;
			m_TopFarSpawnZoneN[4].m_height = zoneObject.transform.localScale.z;
			m_TopFarSpawnZoneN[4].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/SZone_T_F/SZone_T_F_R_01") ? base.transform.Find("SZone/SZone_T_F/SZone_T_F_R_01").gameObject : null);
		if (zoneObject != null)
		{
			m_TopFarSpawnZoneN[1] = new Zone();
			m_TopFarSpawnZoneN[1].m_position = zoneObject.transform.position;
			m_TopFarSpawnZoneN[1].m_width = zoneObject.transform.localScale.x;
			m_TopFarSpawnZoneN[1].m_height = zoneObject.transform.localScale.z;
			m_TopFarSpawnZoneN[1].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/SZone_T_F/SZone_T_F_R_02") ? base.transform.Find("SZone/SZone_T_F/SZone_T_F_R_02").gameObject : null);
		if (zoneObject != null)
		{
			m_TopFarSpawnZoneN[3] = new Zone();
			m_TopFarSpawnZoneN[3].m_position = zoneObject.transform.position;
			m_TopFarSpawnZoneN[3].m_width = zoneObject.transform.localScale.x;
			m_TopFarSpawnZoneN[3].m_height = zoneObject.transform.localScale.z;
			m_TopFarSpawnZoneN[3].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/SZone_T_F/SZone_T_F_R_03") ? base.transform.Find("SZone/SZone_T_F/SZone_T_F_R_03").gameObject : null);
		if (zoneObject != null)
		{
			m_TopFarSpawnZoneN[5] = new Zone();
			m_TopFarSpawnZoneN[5].m_position = zoneObject.transform.position;
			m_TopFarSpawnZoneN[5].m_width = zoneObject.transform.localScale.x;
			m_TopFarSpawnZoneN[5].m_height = zoneObject.transform.localScale.z;
			m_TopFarSpawnZoneN[5].m_Object = base.gameObject;
		}
		// The first six escape slots alternate left and right per row, which GetEscapeZone reads
		// with dir 7 and 8.
		zoneObject = (base.transform.Find("SZone/EZone/EZone_B_N_L_01") ? base.transform.Find("SZone/EZone/EZone_B_N_L_01").gameObject : null);
		if (zoneObject != null)
		{
			m_EscapeZoneN[0] = new Zone();
			m_EscapeZoneN[0].m_position = zoneObject.transform.position;
			m_EscapeZoneN[0].m_width = zoneObject.transform.localScale.x;
			m_EscapeZoneN[0].m_height = zoneObject.transform.localScale.z;
			m_EscapeZoneN[0].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/EZone/EZone_B_N_R_01") ? base.transform.Find("SZone/EZone/EZone_B_N_R_01").gameObject : null);
		if (zoneObject != null)
		{
			m_EscapeZoneN[1] = new Zone();
			m_EscapeZoneN[1].m_position = zoneObject.transform.position;
			m_EscapeZoneN[1].m_width = zoneObject.transform.localScale.x;
			m_EscapeZoneN[1].m_height = zoneObject.transform.localScale.z;
			m_EscapeZoneN[1].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/EZone/EZone_B_N_L_02") ? base.transform.Find("SZone/EZone/EZone_B_N_L_02").gameObject : null);
		if (zoneObject != null)
		{
			m_EscapeZoneN[2] = new Zone();
			m_EscapeZoneN[2].m_position = zoneObject.transform.position;
			m_EscapeZoneN[2].m_width = zoneObject.transform.localScale.x;
			m_EscapeZoneN[2].m_height = zoneObject.transform.localScale.z;
			m_EscapeZoneN[2].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/EZone/EZone_B_N_R_02") ? base.transform.Find("SZone/EZone/EZone_B_N_R_02").gameObject : null);
		if (zoneObject != null)
		{
			m_EscapeZoneN[3] = new Zone();
			m_EscapeZoneN[3].m_position = zoneObject.transform.position;
			m_EscapeZoneN[3].m_width = zoneObject.transform.localScale.x;
			m_EscapeZoneN[3].m_height = zoneObject.transform.localScale.z;
			m_EscapeZoneN[3].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/EZone/EZone_B_N_L_03") ? base.transform.Find("SZone/EZone/EZone_B_N_L_03").gameObject : null);
		if (zoneObject != null)
		{
			m_EscapeZoneN[4] = new Zone();
			m_EscapeZoneN[4].m_position = zoneObject.transform.position;
			m_EscapeZoneN[4].m_width = zoneObject.transform.localScale.x;
			m_EscapeZoneN[4].m_height = zoneObject.transform.localScale.z;
			m_EscapeZoneN[4].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/EZone/EZone_B_N_R_03") ? base.transform.Find("SZone/EZone/EZone_B_N_R_03").gameObject : null);
		if (zoneObject != null)
		{
			m_EscapeZoneN[5] = new Zone();
			m_EscapeZoneN[5].m_position = zoneObject.transform.position;
			m_EscapeZoneN[5].m_width = zoneObject.transform.localScale.x;
			m_EscapeZoneN[5].m_height = zoneObject.transform.localScale.z;
			m_EscapeZoneN[5].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/EZone/EZone_B_U_01") ? base.transform.Find("SZone/EZone/EZone_B_U_01").gameObject : null);
		if (zoneObject != null)
		{
			m_EscapeZoneN[6] = new Zone();
			m_EscapeZoneN[6].m_position = zoneObject.transform.position;
			m_EscapeZoneN[6].m_width = zoneObject.transform.localScale.x;
			m_EscapeZoneN[6].m_height = zoneObject.transform.localScale.z;
			m_EscapeZoneN[6].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/EZone/EZone_B_U_02") ? base.transform.Find("SZone/EZone/EZone_B_U_02").gameObject : null);
		if (zoneObject != null)
		{
			m_EscapeZoneN[7] = new Zone();
			m_EscapeZoneN[7].m_position = zoneObject.transform.position;
			m_EscapeZoneN[7].m_width = zoneObject.transform.localScale.x;
			m_EscapeZoneN[7].m_height = zoneObject.transform.localScale.z;
			m_EscapeZoneN[7].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/EZone/EZone_B_U_03") ? base.transform.Find("SZone/EZone/EZone_B_U_03").gameObject : null);
		if (zoneObject != null)
		{
			m_EscapeZoneN[8] = new Zone();
			m_EscapeZoneN[8].m_position = zoneObject.transform.position;
			m_EscapeZoneN[8].m_width = zoneObject.transform.localScale.x;
			m_EscapeZoneN[8].m_height = zoneObject.transform.localScale.z;
			m_EscapeZoneN[8].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/EZone/EZone_B_D_01") ? base.transform.Find("SZone/EZone/EZone_B_D_01").gameObject : null);
		if (zoneObject != null)
		{
			m_EscapeZoneN[9] = new Zone();
			m_EscapeZoneN[9].m_position = zoneObject.transform.position;
			m_EscapeZoneN[9].m_width = zoneObject.transform.localScale.x;
			m_EscapeZoneN[9].m_height = zoneObject.transform.localScale.z;
			m_EscapeZoneN[9].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/EZone/EZone_B_D_02") ? base.transform.Find("SZone/EZone/EZone_B_D_02").gameObject : null);
		if (zoneObject != null)
		{
			m_EscapeZoneN[10] = new Zone();
			m_EscapeZoneN[10].m_position = zoneObject.transform.position;
			m_EscapeZoneN[10].m_width = zoneObject.transform.localScale.x;
			m_EscapeZoneN[10].m_height = zoneObject.transform.localScale.z;
			m_EscapeZoneN[10].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/EZone/EZone_B_D_03") ? base.transform.Find("SZone/EZone/EZone_B_D_03").gameObject : null);
		if (zoneObject != null)
		{
			m_EscapeZoneN[11] = new Zone();
			m_EscapeZoneN[11].m_position = zoneObject.transform.position;
			m_EscapeZoneN[11].m_width = zoneObject.transform.localScale.x;
			m_EscapeZoneN[11].m_height = zoneObject.transform.localScale.z;
			m_EscapeZoneN[11].m_Object = base.gameObject;
		}
		// Alley slots use the same even-left, odd-right layout as the other side zones.
		zoneObject = (base.transform.Find("SZone/AZone/AZone_L_01") ? base.transform.Find("SZone/AZone/AZone_L_01").gameObject : null);
		if (zoneObject != null)
		{
			m_AlleySpawnZone[0] = new Zone();
			m_AlleySpawnZone[0].m_position = zoneObject.transform.position;
			m_AlleySpawnZone[0].m_width = zoneObject.transform.localScale.x;
			m_AlleySpawnZone[0].m_height = zoneObject.transform.localScale.z;
			m_AlleySpawnZone[0].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/AZone/AZone_R_01") ? base.transform.Find("SZone/AZone/AZone_R_01").gameObject : null);
		if (zoneObject != null)
		{
			m_AlleySpawnZone[1] = new Zone();
			m_AlleySpawnZone[1].m_position = zoneObject.transform.position;
			m_AlleySpawnZone[1].m_width = zoneObject.transform.localScale.x;
			m_AlleySpawnZone[1].m_height = zoneObject.transform.localScale.z;
			m_AlleySpawnZone[1].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/AZone/AZone_L_02") ? base.transform.Find("SZone/AZone/AZone_L_02").gameObject : null);
		if (zoneObject != null)
		{
			m_AlleySpawnZone[2] = new Zone();
			m_AlleySpawnZone[2].m_position = zoneObject.transform.position;
			m_AlleySpawnZone[2].m_width = zoneObject.transform.localScale.x;
			m_AlleySpawnZone[2].m_height = zoneObject.transform.localScale.z;
			m_AlleySpawnZone[2].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/AZone/AZone_R_02") ? base.transform.Find("SZone/AZone/AZone_R_02").gameObject : null);
		if (zoneObject != null)
		{
			m_AlleySpawnZone[3] = new Zone();
			m_AlleySpawnZone[3].m_position = zoneObject.transform.position;
			m_AlleySpawnZone[3].m_width = zoneObject.transform.localScale.x;
			m_AlleySpawnZone[3].m_height = zoneObject.transform.localScale.z;
			m_AlleySpawnZone[3].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/AZone/AZone_L_03") ? base.transform.Find("SZone/AZone/AZone_L_03").gameObject : null);
		if (zoneObject != null)
		{
			m_AlleySpawnZone[4] = new Zone();
			m_AlleySpawnZone[4].m_position = zoneObject.transform.position;
			m_AlleySpawnZone[4].m_width = zoneObject.transform.localScale.x;
			m_AlleySpawnZone[4].m_height = zoneObject.transform.localScale.z;
			m_AlleySpawnZone[4].m_Object = base.gameObject;
		}
		zoneObject = (base.transform.Find("SZone/AZone/AZone_R_03") ? base.transform.Find("SZone/AZone/AZone_R_03").gameObject : null);
		if (zoneObject != null)
		{
			m_AlleySpawnZone[5] = new Zone();
			m_AlleySpawnZone[5].m_position = zoneObject.transform.position;
			m_AlleySpawnZone[5].m_width = zoneObject.transform.localScale.x;
			m_AlleySpawnZone[5].m_height = zoneObject.transform.localScale.z;
			m_AlleySpawnZone[5].m_Object = base.gameObject;
		}
	}

	/// <summary>
	/// Must be called each frame by the owner. Defence mode is entered only while the map type is
	/// Defence and DefenceModeEnd has not been called.
	/// </summary>
	public void UpdateMy(float DeltaTime)
	{
		if (m_MapType == MAPType.MapType_Defence && !m_DefenceModeEnd)
		{
			// The front edge is the centre z minus half the length. Example: centre 100 and length
			// 50 give a trigger at z above 75.
			if (!m_EnterPC && m_Player.GetComponent<Player>().GetPosition().z > base.transform.position.z - m_Length / 2f)
			{
				m_EnterPC = true;
			}
			if (m_EnterPC && !m_DefenceModeStart)
			{
				m_DefenceModeStart = true;
			}
		}
		// The back edge plus 3. With centre 100 and length 50 the flag is raised once the player
		// is past z 128.
		if (m_Player.GetComponent<Player>().GetPosition().z > base.transform.position.z + m_Length * 0.5f + 3f)
		{
			m_DestroyFlag = true;
		}
	}

	/// <summary>
	/// range 1 to 5 maps to lanes 0 to 4 of row distance. Example: distance 1, range 3 gives index
	/// 7.
	/// </summary>
	public Zone GetSpawnZone(int distance, int range, int WaveDistance)
	{
		int zoneIndex = distance * 5 + range - 1;
		// When WaveDistance is 0, the outer lanes are pulled one step inward. Example: distance 1,
		// range 1 gives 5, which moves to 6; range 5 gives 9, which moves to 8.
		if (WaveDistance == 0)
		{
			if (zoneIndex % 5 == 0)
			{
				zoneIndex++;
			}
			else if (zoneIndex % 5 == 4)
			{
				zoneIndex--;
			}
		}
		// Out-of-range indices, including negatives, return null; a null slot from a missing child
		// is also returned as null.
		if (zoneIndex >= 0 && zoneIndex < m_SpawnZoneN.Length)
		{
			return m_SpawnZoneN[zoneIndex];
		}
		return null;
	}

	/// <summary>
	/// Always lane 2 of the row, the middle of five.
	/// </summary>
	public Zone GetCenterSpawnZone(int distance)
	{
		int zoneIndex = distance * 5 + 2;
		if (zoneIndex >= 0 && zoneIndex < m_SpawnZoneN.Length)
		{
			return m_SpawnZoneN[zoneIndex];
		}
		return null;
	}

	/// <summary>
	/// Returns lane 1 for dir -1 and lane 3 for dir 1, the lanes next to the outer ones. Any other
	/// dir gives null. index must be 0 to 2, since the array is read directly.
	/// </summary>
	public Zone FindNeareastSpawnZone(int index, int dir)
	{
		if (dir == -1)
		{
			return m_SpawnZoneN[index * 5 + 1];
		}
		if (dir == 1)
		{
			return m_SpawnZoneN[index * 5 + 3];
		}
		return null;
	}

	/// <summary>
	/// dir -1 picks the left zone at index * 2; every other dir value picks the right zone at index
	/// * 2 + 1. Null is returned when the slot is past the end or was never filled.
	/// </summary>
	public Zone GetBottomFarSpawnZone(int index, int dir)
	{
		if (dir == -1)
		{
			if (index * 2 < m_BottomFarSpawnZoneN.Length)
			{
				return m_BottomFarSpawnZoneN[index * 2];
			}
		}
		else if (index * 2 + 1 < m_BottomFarSpawnZoneN.Length)
		{
			return m_BottomFarSpawnZoneN[index * 2 + 1];
		}
		return null;
	}

	/// <summary>
	/// Same left/right rule as GetBottomFarSpawnZone, applied to the top-near zones used as jump
	/// points.
	/// </summary>
	public Zone GetTopNearSpawnZone(int index, int dir)
	{
		if (dir == -1)
		{
			if (index * 2 < m_TopNearSpawnZoneN.Length)
			{
				return m_TopNearSpawnZoneN[index * 2];
			}
		}
		else if (index * 2 + 1 < m_TopNearSpawnZoneN.Length)
		{
			return m_TopNearSpawnZoneN[index * 2 + 1];
		}
		return null;
	}

	/// <summary>
	/// Same left/right rule, applied to the top-far zones where sky-moving zombies spawn.
	/// </summary>
	public Zone GetTopFarSpawnZone(int index, int dir)
	{
		if (dir == -1)
		{
			if (index * 2 < m_TopFarSpawnZoneN.Length)
			{
				return m_TopFarSpawnZoneN[index * 2];
			}
		}
		else if (index * 2 + 1 < m_TopFarSpawnZoneN.Length)
		{
			return m_TopFarSpawnZoneN[index * 2 + 1];
		}
		return null;
	}

	/// <summary>
	/// dir 7 and 8 return the stored left or right zone for row index and ignore Distance. Any
	/// other dir builds a new 3.5 by 3.5 zone from the left zone's position. The left slot at index
	/// * 2 must exist for that path.
	/// </summary>
	public Zone GetEscapeZone(int Distance, int index, int dir)
	{
		if (dir == 7)
		{
			if (index * 2 < m_EscapeZoneN.Length)
			{
				return m_EscapeZoneN[index * 2];
			}
		}
		else if (dir == 8)
		{
			if (index * 2 + 1 < m_EscapeZoneN.Length)
			{
				return m_EscapeZoneN[index * 2 + 1];
			}
		}
		else
		{
			// The new zone is not stored, so each call returns a separate object. Combinations of
			// Distance and dir not listed below keep the source x.
			Zone zone = new Zone();
			zone.m_position = m_EscapeZoneN[index * 2].GetPosition();
			if (Distance == 0)
			{
				if (dir == 0)
				{
					zone.m_position.x = -5f;
				}
				if (dir == 3)
				{
					zone.m_position.x = 0f;
				}
				if (dir == 6)
				{
					zone.m_position.x = 5f;
				}
				// Distance 0 spreads x to -5, 0 or 5 and moves 3 units toward smaller z. Distance
				// 2 uses -3.5, 0 or 3.5 and moves 3 units toward larger z.
				zone.m_position.z -= 3f;
			}
			else if (Distance == 2)
			{
				if (dir == 1)
				{
					zone.m_position.x = -3.5f;
				}
				if (dir == 3)
				{
					zone.m_position.x = 0f;
				}
				if (dir == 5)
				{
					zone.m_position.x = 3.5f;
				}
				zone.m_position.z += 3f;
			}
			zone.m_width = 3.5f;
			zone.m_height = 3.5f;
			return zone;
		}
		return null;
	}

	public Zone GetAlleySpawnZone(int index, int dir)
	{
		if (dir == -1)
		{
			if (index * 2 < m_AlleySpawnZone.Length)
			{
				return m_AlleySpawnZone[index * 2];
			}
		}
		else if (index * 2 + 1 < m_AlleySpawnZone.Length)
		{
			return m_AlleySpawnZone[index * 2 + 1];
		}
		return null;
	}

	/// <summary>
	/// Time to scroll across the segment. Example: 50 / 14 is about 3.57 seconds; a speed of zero
	/// or below returns 10 instead of dividing.
	/// </summary>
	public float GetStageTime()
	{
		if (m_Speed <= 0f)
		{
			return 10f;
		}
		return m_Length / m_Speed;
	}

	/// <summary>
	/// Two passes. The first creates every zombie, picks its zones and computes its spawn time. The
	/// second places each object and passes the zone and timing data to its Zombie component.
	/// Records are also appended to m_ZombieCreateList for CheckSpawn, and the zombies are returned
	/// in spawn order.
	/// </summary>
	public List<Zombie> SetZombieRespawnInfo(int MapSetIndex, int WavNum, int WaveCountIndex, int ZoneDistance, float StartTime, float WaveTime, MapSet.WaveDetailInfo WaveInfo, float PCZ, StageManager.WaveSurvivorData SurvivorData, float PredictRealPos = 0f)
	{
		int spawnZoneRange = WaveInfo.spawnZoneRange;
		int spawnZoneHeight = WaveInfo.spawnZoneHeight;
		m_ZombieNum = WaveInfo.zombieNum;
		m_zoneRange = WaveInfo.spawnZoneRange;
		m_PCZ = PCZ;
		float realWaitTime = 0f;
		float spawnInterval = 0f;
		// Spawns are spaced over zombieNum - 1 gaps so the first and last land on the window ends;
		// a single zombie still divides by 1.
		int intervalCount = m_ZombieNum - 1;
		if (intervalCount < 1)
		{
			intervalCount = 1;
		}
		// A custom window applies unless the first zombie type's thousands digit is 2. Negative
		// bounds fall back to 0 and WaveTime. Example: 5 zombies, window 2 to 6 gives interval 1,
		// StartTime moved by 2, and realWaitTime 2.
		if (WaveInfo.IsSpawnTime && WaveInfo.zombieType[0] / 1000 != 2)
		{
			float spawnStart = WaveInfo.SpawnStartTime;
			float spawnEnd = WaveInfo.SpawnEndTime;
			if (spawnStart < 0f)
			{
				spawnStart = 0f;
			}
			if (spawnEnd < 0f)
			{
				spawnEnd = WaveTime;
			}
			spawnInterval = (spawnEnd - spawnStart) / intervalCount;
			StartTime += spawnStart;
			realWaitTime = spawnStart;
		}
		else
		{
			// Without a window, the whole wave time is split. Example: 5 zombies over 8 seconds
			// gives spawns at StartTime + 0, 2, 4, 6, 8.
			spawnInterval = WaveTime / intervalCount;
		}
		m_TempZombieCreateList.Clear();
		m_ZombieSpawnList.Clear();
		// At most one zombie per wave carries the reward items; with ItemSize 0 the index stays -1
		// and no loop index matches it.
		int rewardZombieIndex = -1;
		if (WaveInfo.ItemSize != 0)
		{
			rewardZombieIndex = UnityEngine.Random.Range(0, m_ZombieNum);
		}
		bool hunterSurvivorSpawned = false;
		// Non-zero sub-lane choices are handed out without repeats. Example: entries 1, 0, 3 give
		// slots {1, 3}, so the first two zombies take 1 and 3 in random order.
		List<float> tripleDivideSlots = new List<float>();
		for (int i = 0; i < WaveInfo.TripleDivideSpawnZoneIndex.Length; i++)
		{
			if (WaveInfo.TripleDivideSpawnZoneIndex[i] != 0f)
			{
				tripleDivideSlots.Add(WaveInfo.TripleDivideSpawnZoneIndex[i]);
			}
		}
		bool keepEnterPosition = false;
		for (int j = 0; j < m_ZombieNum; j++)
		{
			ManagerEnemyNew.ZombieSpawnInfo zombieInfo = new ManagerEnemyNew.ZombieSpawnInfo
			{
				zombieType1 = WaveInfo.zombieType[0],
				zombieType2 = WaveInfo.zombieType[1],
				zombieType3 = WaveInfo.zombieType[2],
				MAttackProperty1 = WaveInfo.MAttackProperty1,
				MAttackProperty2 = WaveInfo.MAttackProperty2,
				RAttackProperty = WaveInfo.RAttackProperty,
				WayPointProperty = WaveInfo.WayPointProperty
			};
			bool isHunterSurvivor = false;
			keepEnterPosition = false;
			// Only the first zombie matching the survivor record becomes the hunter survivor. hunterSurvivorSpawned
			// stops any later match.
			if (!hunterSurvivorSpawned && SurvivorData.Distance != -1f && MapSetIndex == SurvivorData.MapSetIndex && WavNum == SurvivorData.WaveNum && zombieInfo.zombieType1 == SurvivorData.SurvivorIndex)
			{
				isHunterSurvivor = true;
			}
			GameObject zombieObject = ObjectManagerScript.ManagerEnemyScript.SpawnZombie(zombieInfo, SurvivorData, isHunterSurvivor);
			if (isHunterSurvivor)
			{
				zombieObject.SetActive(true);
			}
			zombieObject.GetComponent<Zombie>().Initialize();
			if (isHunterSurvivor)
			{
				hunterSurvivorSpawned = true;
				zombieObject.GetComponent<Zombie>().IsHunterSurvivor(SurvivorData.SurvivorSN);
			}
			if (rewardZombieIndex == j)
			{
				zombieObject.GetComponent<Zombie>().SetKillRewardItem(WaveInfo.ItemSize, WaveInfo.ItemNum1, WaveInfo.ItemNum2, WaveInfo.ItemNum3);
			}
			else
			{
				// Every zombie that is not the reward pick gets an explicit zero reward, so a
				// previous setting on the object does not carry over.
				zombieObject.GetComponent<Zombie>().SetKillRewardItem(0, 0, 0, 0);
			}
			float speed = zombieObject.GetComponent<Zombie>().GetSpeed(m_MapType);
			Zone spawnZone = null;
			Zone enterZone = null;
			Zone jumpZone = null;
			bool hasEnterZone = false;
			ZombieCreateInfo zombieCreateInfo = new ZombieCreateInfo();
			zombieCreateInfo.MapSetIndex = MapSetIndex;
			zombieCreateInfo.WaveNum = WavNum;
			zombieCreateInfo.WaveCountIndex = WaveCountIndex;
			zombieCreateInfo.ZoneEnterAddSpeed = 0f;
			// Object zones are computed from wave numbers rather than map children. SpawnType 1
			// marks them, unless IsDrop turns them into a vertical drop with SpawnType 0.
			if (WaveInfo.objectZone)
			{
				spawnZone = new Zone();
				// z moves 3 units per step and x 0.7 per height step from 5. Example: distance 1,
				// range 2, height 7 gives z = PCZ + 36 and x = 1.4.
				int distanceSteps = WaveInfo.spawnZoneDistance * 10 + WaveInfo.spawnZoneRange;
				int heightSteps = WaveInfo.spawnZoneHeight;
				Vector3 position = Vector3.zero;
				position.z = PCZ;
				position.z += distanceSteps * 3f;
				position.x += (heightSteps - 5) * 0.7f;
				if (zombieObject.GetComponent<Zombie>().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Item)
				{
					position.y = WaveInfo.ItemHeight;
					if (WaveInfo.IsItemLifeTime)
					{
						zombieObject.GetComponent<Zombie>().SetItemLifeTime(true, WaveInfo.SpawnStartTime, WaveInfo.SpawnEndTime);
					}
					else
					{
						zombieObject.GetComponent<Zombie>().SetItemLifeTime(false, 0f, 0f);
					}
				}
				spawnZone.SetPosition(position);
				zombieCreateInfo.SpawnType = 1;
				if (WaveInfo.IsDrop == 1)
				{
					jumpZone = new Zone();
					zombieCreateInfo.VerticalDrop = true;
					zombieCreateInfo.SpawnType = 0;
				}
			}
			else
			{
				zombieCreateInfo.SpawnType = 0;
				// Stalker spawns start at the origin; the second pass recomputes their real
				// position with the same formula used for object zones.
				if (WaveInfo.IsStalkerSpawn == 1)
				{
					spawnZone = new Zone();
					spawnZone.SetPosition(Vector3.zero);
					if (spawnZoneHeight == 1)
					{
						jumpZone = new Zone();
						zombieCreateInfo.VerticalDrop = true;
					}
				}
				else if (spawnZoneRange == Left_Out || spawnZoneRange == Right_Out)
				{
					// If the requested bottom-far zone is missing, height 1 is tried. If the
					// top-far zone is then missing too, height falls back to 0. Heights other than
					// 0 or 1 leave every zone null here.
					if (spawnZoneHeight == 0)
					{
						Zone bottomFarZone = null;
						if (spawnZoneRange == Left_Out)
						{
							bottomFarZone = GetBottomFarSpawnZone(ZoneDistance, -1);
						}
						else if (spawnZoneRange == Right_Out)
						{
							bottomFarZone = GetBottomFarSpawnZone(ZoneDistance, 1);
						}
						if (bottomFarZone == null)
						{
							spawnZoneHeight = 1;
						}
					}
					if (spawnZoneHeight == 1)
					{
						Zone topFarZone = null;
						if (spawnZoneRange == Left_Out)
						{
							topFarZone = GetTopFarSpawnZone(ZoneDistance, -1);
						}
						else if (spawnZoneRange == Right_Out)
						{
							topFarZone = GetTopFarSpawnZone(ZoneDistance, 1);
						}
						if (topFarZone == null)
						{
							spawnZoneHeight = 0;
						}
					}
					// Out-lane zombies walk in: enterZone is the inner lane next to that side, and
					// spawnZone is the far side zone they head toward.
					if (spawnZoneHeight == 0)
					{
						if (spawnZoneRange == Left_Out)
						{
							enterZone = FindNeareastSpawnZone(ZoneDistance, -1);
							spawnZone = GetBottomFarSpawnZone(ZoneDistance, -1);
							hasEnterZone = true;
						}
						else if (spawnZoneRange == Right_Out)
						{
							enterZone = FindNeareastSpawnZone(ZoneDistance, 1);
							spawnZone = GetBottomFarSpawnZone(ZoneDistance, 1);
							hasEnterZone = true;
						}
					}
					else if (spawnZoneHeight == 1)
					{
						if (spawnZoneRange == Left_Out)
						{
							enterZone = FindNeareastSpawnZone(ZoneDistance, -1);
							jumpZone = GetTopNearSpawnZone(ZoneDistance, -1);
							spawnZone = GetTopFarSpawnZone(ZoneDistance, -1);
							hasEnterZone = true;
						}
						else if (spawnZoneRange == Right_Out)
						{
							enterZone = FindNeareastSpawnZone(ZoneDistance, 1);
							jumpZone = GetTopNearSpawnZone(ZoneDistance, 1);
							spawnZone = GetTopFarSpawnZone(ZoneDistance, 1);
							hasEnterZone = true;
						}
						// Height 1 out-lane spawns start on the top-far zone and pass the top-near
						// zone as a jump point.
						zombieCreateInfo.SkyMove = true;
					}
				}
				else if (spawnZoneHeight == 0)
				{
					if (spawnZoneRange == Left_Alley || spawnZoneRange == Right_Alley)
					{
						if (spawnZoneRange == Left_Alley)
						{
							// At wave distance 2 the zombie appears directly in the alley.
							// Otherwise the alley becomes the entry point and the bottom-far zone
							// the target.
							if (WaveInfo.spawnZoneDistance == 2)
							{
								spawnZone = GetAlleySpawnZone(ZoneDistance, -1);
							}
							else
							{
								enterZone = GetAlleySpawnZone(ZoneDistance, -1);
								spawnZone = GetBottomFarSpawnZone(ZoneDistance, -1);
								hasEnterZone = true;
							}
						}
						else if (spawnZoneRange == Right_Alley)
						{
							if (WaveInfo.spawnZoneDistance == 2)
							{
								spawnZone = GetAlleySpawnZone(ZoneDistance, 1);
							}
							else
							{
								enterZone = GetAlleySpawnZone(ZoneDistance, 1);
								spawnZone = GetBottomFarSpawnZone(ZoneDistance, 1);
								hasEnterZone = true;
							}
						}
					}
					else
					{
						// The wave's own spawnZoneDistance is passed as WaveDistance, so a value
						// of 0 pulls outer lanes inward inside GetSpawnZone.
						spawnZone = GetSpawnZone(ZoneDistance, spawnZoneRange, WaveInfo.spawnZoneDistance);
					}
				}
				else if (spawnZoneHeight == 1)
				{
					if (spawnZoneRange == Left_Alley)
					{
						spawnZone = GetAlleySpawnZone(ZoneDistance, -1);
					}
					else if (spawnZoneRange == Right_Alley)
					{
						spawnZone = GetAlleySpawnZone(ZoneDistance, 1);
					}
					else
					{
						spawnZone = GetSpawnZone(ZoneDistance, spawnZoneRange, WaveInfo.spawnZoneDistance);
					}
					// Height 1 inside the road drops from above; the fresh jump zone is positioned
					// in the second pass at the drop point.
					jumpZone = new Zone();
					zombieCreateInfo.VerticalDrop = true;
				}
			}
			zombieCreateInfo.IsStalkerSpawn = WaveInfo.IsStalkerSpawn;
			zombieCreateInfo.StalkerSpawnDist = WaveInfo.StalkerSpawnDist;
			// Used when the wave had no non-zero entries or all were already taken. The random
			// pick covers entries up to the last non-zero one among the first three, so it can
			// yield 0 or repeat a value.
			if (tripleDivideSlots.Count == 0)
			{
				int tripleSlotCount = 0;
				for (int k = 0; k < 3; k++)
				{
					if (WaveInfo.TripleDivideSpawnZoneIndex != null && WaveInfo.TripleDivideSpawnZoneIndex.Length > k && WaveInfo.TripleDivideSpawnZoneIndex[k] != 0f)
					{
						tripleSlotCount = k + 1;
					}
				}
				if (tripleSlotCount == 0)
				{
					zombieCreateInfo.TripleDivideSpawnZoneIndex = 0f;
				}
				else
				{
					int randomSlot = UnityEngine.Random.Range(0, tripleSlotCount);
					zombieCreateInfo.TripleDivideSpawnZoneIndex = WaveInfo.TripleDivideSpawnZoneIndex[randomSlot];
				}
			}
			else
			{
				int randomPick = UnityEngine.Random.Range(0, tripleDivideSlots.Count);
				zombieCreateInfo.TripleDivideSpawnZoneIndex = tripleDivideSlots[randomPick];
				tripleDivideSlots.RemoveAt(randomPick);
			}
			Zone escapeZone = null;
			// The first attack property is preferred if it is an escape type; otherwise the second
			// is checked. Negative indices mean no property.
			if (WaveInfo.MAttackProperty1 >= 0 || WaveInfo.MAttackProperty2 >= 0)
			{
				ZombiePropertyMAttack mAttackProperty1 = null;
				ZombiePropertyMAttack mAttackProperty2 = null;
				ZombiePropertyMAttack escapeProperty = null;
				if (WaveInfo.MAttackProperty1 >= 0)
				{
					mAttackProperty1 = ObjectManagerScript.ManagerEnemyScript.m_MAttackProperyList[WaveInfo.MAttackProperty1];
				}
				if (WaveInfo.MAttackProperty2 >= 0)
				{
					mAttackProperty2 = ObjectManagerScript.ManagerEnemyScript.m_MAttackProperyList[WaveInfo.MAttackProperty2];
				}
				if (mAttackProperty1 != null && (mAttackProperty1.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Escape || mAttackProperty1.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_EscapeMove))
				{
					escapeProperty = mAttackProperty1;
				}
				else if (mAttackProperty2 != null && (mAttackProperty2.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Escape || mAttackProperty2.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_EscapeMove))
				{
					escapeProperty = mAttackProperty2;
				}
				if (escapeProperty != null)
				{
					// The code is split by digits. Example: 230 gives zone index 2 and zone type
					// 3.
					int escZone = escapeProperty.GetEscZone();
					int escapeZoneIndex = escZone / 100;
					int zone_type = escZone / 10 % 10;
					escapeZone = ObjectManagerScript.StageManagerScript.FindEscapeZone(escapeZoneIndex, PCZ, zone_type);
					zombieCreateInfo.m_escapeZoneMove = false;
					if (escapeProperty.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Escape)
					{
						// Plain escape moves toward the zone only for codes 210, 230 and 250;
						// EscapeMove always moves.
						if (escZone == 210 || escZone == 230 || escZone == 250)
						{
							zombieCreateInfo.m_escapeZoneMove = true;
						}
					}
					else if (escapeProperty.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_EscapeMove)
					{
						zombieCreateInfo.m_escapeZoneMove = true;
					}
				}
			}
			// Planned arrival time at the spawn zone, later moved earlier to cover walking or
			// falling time.
			zombieCreateInfo.SpawnTime = StartTime + j * spawnInterval;
			zombieCreateInfo.SpawnZone = spawnZone;
			zombieCreateInfo.EnterZone = enterZone;
			zombieCreateInfo.JumpZone = jumpZone;
			zombieCreateInfo.EscapeZone = escapeZone;
			zombieCreateInfo.RealWaitTime = realWaitTime;
			keepEnterPosition = false;
			// Survivors and zombies homing on a survivor keep their exact entry position. keepEnterPosition
			// stops the lane offset later on, but only the value from the last zombie in the wave
			// reaches the second loop.
			if (zombieObject.GetComponent<Zombie>().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor && enterZone != null)
			{
				keepEnterPosition = true;
			}
			if (WaveInfo.MAttackProperty1 != -1 && ObjectManagerScript.ManagerEnemyScript.m_MAttackProperyList.Count > WaveInfo.MAttackProperty1)
			{
				ZombiePropertyMAttack homingProperty = ObjectManagerScript.ManagerEnemyScript.m_MAttackProperyList[WaveInfo.MAttackProperty1];
				if (homingProperty != null && homingProperty.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Homming_Surviver)
				{
					GameObject survivor = ObjectManagerScript.ManagerEnemyScript.GetSurvivor(MapSetIndex, homingProperty.m_SurvivorTargetWaveNum, homingProperty.m_SurvivorTargetIndex);
					if (survivor != null && enterZone != null)
					{
						keepEnterPosition = true;
					}
				}
			}
			// Walk-in spawns start early enough to arrive on time; the target includes the same
			// ±0.7 sub-lane shift used for placement.
			if (hasEnterZone)
			{
				Vector3 targetPosition = spawnZone.GetPosition();
				if (zombieCreateInfo.TripleDivideSpawnZoneIndex != 0f)
				{
					targetPosition = spawnZone.GetPosition();
					switch ((int)zombieCreateInfo.TripleDivideSpawnZoneIndex)
					{
					case 1:
						targetPosition.x -= 0.7f;
						break;
					case 2:
						break;
					case 3:
						targetPosition.x += 0.7f;
						break;
					}
				}
				Vector3 travelVector = targetPosition - enterZone.GetPosition();
				float travelTime = travelVector.magnitude / speed;
				float walkStartTime = zombieCreateInfo.SpawnTime - travelTime;
				// Example: distance 10 at speed 2 takes 5 seconds. For SpawnTime 8 at time 6,
				// walking would need to start at 3, so the zombie starts now with needed speed 10
				// / 2 = 5 and an extra 3.
				if (walkStartTime < ObjectManagerScript.StageManagerScript.GetCurrentTime())
				{
					// If the planned time is already past, the start time is set to the past
					// walk-start so CheckSpawn releases it at once.
					if (zombieCreateInfo.SpawnTime - ObjectManagerScript.StageManagerScript.GetCurrentTime() <= 0f)
					{
						zombieCreateInfo.SpawnTime = walkStartTime;
					}
					else
					{
						float neededSpeed = travelVector.magnitude / (zombieCreateInfo.SpawnTime - ObjectManagerScript.StageManagerScript.GetCurrentTime());
						zombieCreateInfo.ZoneEnterAddSpeed = neededSpeed - speed;
						zombieCreateInfo.SpawnTime = ObjectManagerScript.StageManagerScript.GetCurrentTime();
					}
				}
				else
				{
					zombieCreateInfo.SpawnTime = walkStartTime;
				}
			}
			if (zombieCreateInfo.VerticalDrop)
			{
				float dropHeight = VerticalDropHeight - zombieObject.GetComponent<Zombie>().GetZombieType().m_Height;
				float fallTime = 0f;
				// Solves 10t² + 15t = dropHeight. root1 is never positive for a non-negative
				// height, so root2 usually decides. Example: height 5 gives sqrt(425) ≈ 20.62 and
				// t ≈ 0.281. With no positive root, fallTime stays 0.
				float root1 = (15f + Mathf.Sqrt(225f - -40f * dropHeight)) / -20f;
				float root2 = (15f - Mathf.Sqrt(225f - -40f * dropHeight)) / -20f;
				if (root1 > 0f && root2 > 0f)
				{
					if (root1 < root2)
					{
						fallTime = root1;
					}
					else
					{
						fallTime = root2;
					}
				}
				else if (root1 > 0f)
				{
					fallTime = root1;
				}
				else if (root2 > 0f)
				{
					fallTime = root2;
				}
				// The drop is started earlier only if that moment is still ahead; otherwise the
				// planned time stands.
				float dropStartTime = zombieCreateInfo.SpawnTime - fallTime;
				if (dropStartTime > ObjectManagerScript.StageManagerScript.GetCurrentTime())
				{
					zombieCreateInfo.SpawnTime = dropStartTime;
				}
			}
			// Keeps the smallest time seen across calls; only Reset returns it to the sentinel.
			if (m_MinSpawnTime == -1f)
			{
				m_MinSpawnTime = zombieCreateInfo.SpawnTime;
			}
			else if (zombieCreateInfo.SpawnTime < m_MinSpawnTime)
			{
				m_MinSpawnTime = zombieCreateInfo.SpawnTime;
			}
			zombieCreateInfo.SetZombie(zombieObject);
			// Object zones compare the range with 5, while lane spawns compare it with Center (3);
			// both give -1 left, 0 centre, 1 right.
			if (WaveInfo.objectZone)
			{
				if (spawnZoneRange < 5)
				{
					zombieObject.GetComponent<Zombie>().m_CreateZoneDir = -1;
				}
				else if (spawnZoneRange == 5)
				{
					zombieObject.GetComponent<Zombie>().m_CreateZoneDir = 0;
				}
				else
				{
					zombieObject.GetComponent<Zombie>().m_CreateZoneDir = 1;
				}
			}
			else if (spawnZoneRange < Center)
			{
				zombieObject.GetComponent<Zombie>().m_CreateZoneDir = -1;
			}
			else if (spawnZoneRange == Center)
			{
				zombieObject.GetComponent<Zombie>().m_CreateZoneDir = 0;
			}
			else
			{
				zombieObject.GetComponent<Zombie>().m_CreateZoneDir = 1;
			}
			// The same record goes into both lists: the persistent one for CheckSpawn and the
			// scratch one for the second pass below.
			m_ZombieCreateList.Add(zombieCreateInfo);
			m_TempZombieCreateList.Add(zombieCreateInfo);
			m_ZombieSpawnList.Add(zombieObject.GetComponent<Zombie>());
		}
		for (int l = 0; l < m_TempZombieCreateList.Count; l++)
		{
			GameObject zombieObject = m_TempZombieCreateList[l].m_Zombie;
			Zombie zombie = zombieObject.GetComponent<Zombie>();
			ZombieCreateInfo createInfo = m_TempZombieCreateList[l];
			zombie.m_IsStalkerSpawn = createInfo.IsStalkerSpawn;
			zombie.m_StalkerSpawnDist = createInfo.StalkerSpawnDist;
			Vector3 spawnPosition;
			// Dropping zombies are placed at VerticalDropHeight over their landing point, and the
			// jump zone is moved there. Non-stalker drops need a non-null SpawnZone.
			if (createInfo.VerticalDrop)
			{
				if (createInfo.IsStalkerSpawn == 1)
				{
					int distanceSteps = WaveInfo.spawnZoneDistance * 10 + WaveInfo.spawnZoneRange;
					int heightSteps = WaveInfo.spawnZoneHeight;
					spawnPosition = Vector3.zero;
					spawnPosition.z = PCZ;
					spawnPosition.z += distanceSteps * 3f;
					spawnPosition.x += (heightSteps - 5) * 0.7f;
				}
				else
				{
					// A random point in the zone is used unless a sub-lane is set, in which case
					// the centre shifted by ±0.7 is used instead.
					spawnPosition = createInfo.SpawnZone.GetRandomPosition();
					if (createInfo.TripleDivideSpawnZoneIndex != 0f)
					{
						spawnPosition = createInfo.SpawnZone.GetPosition();
						switch ((int)createInfo.TripleDivideSpawnZoneIndex)
						{
						case 1:
							spawnPosition.x -= 0.7f;
							break;
						case 2:
							break;
						case 3:
							spawnPosition.x += 0.7f;
							break;
						}
					}
				}
				spawnPosition.y = VerticalDropHeight;
				zombieObject.transform.position = spawnPosition;
				zombie.m_SkyJumpDir = 0;
				createInfo.JumpZone.SetPosition(spawnPosition);
			}
			else
			{
				// When an enter zone exists the sub-lane shift is not applied here; it is applied
				// further down through TripleDividePositionOffset.
				if (createInfo.TripleDivideSpawnZoneIndex == 0f)
				{
					spawnPosition = createInfo.SpawnZone.GetRandomPosition();
				}
				else
				{
					spawnPosition = createInfo.SpawnZone.GetPosition();
					if (createInfo.EnterZone == null)
					{
						switch ((int)createInfo.TripleDivideSpawnZoneIndex)
						{
						case 1:
							spawnPosition.x -= 0.7f;
							break;
						case 2:
							break;
						case 3:
							spawnPosition.x += 0.7f;
							break;
						}
					}
				}
				// Stalkers overwrite the chosen point and also move their SpawnZone, so later
				// copies from m_spawnZone use the computed position.
				if (createInfo.IsStalkerSpawn == 1)
				{
					int distanceSteps = WaveInfo.spawnZoneDistance * 10 + WaveInfo.spawnZoneRange;
					int heightSteps = WaveInfo.spawnZoneHeight;
					spawnPosition = Vector3.zero;
					spawnPosition.z = PCZ;
					spawnPosition.z += distanceSteps * 3f;
					spawnPosition.x += (heightSteps - 5) * 0.7f;
					createInfo.SpawnZone.SetPosition(spawnPosition);
				}
				// These kinds keep the height their object already has instead of the zone's y.
				if (zombie.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Shooter || zombie.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Gargoyle || zombie.GetZombieKind() == Zombie.EZombieKind.eZombieKind_DoctorShooter)
				{
					spawnPosition.y = zombieObject.transform.position.y;
				}
				zombieObject.transform.position = spawnPosition;
			}
			// Non-dropping zombies with a jump zone, the top-near path, jump toward the side they
			// start on: negative x jumps left.
			if (createInfo.JumpZone != null && !createInfo.VerticalDrop)
			{
				if (spawnPosition.x < 0f)
				{
					zombie.m_SkyJumpDir = -1;
				}
				else
				{
					zombie.m_SkyJumpDir = 1;
				}
			}
			// In new survival mode the map set and count indices are passed as 0, so only the wave
			// number distinguishes them.
			if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL)
			{
				zombie.SetWaveNum(0, createInfo.WaveNum, 0);
			}
			else
			{
				zombie.SetWaveNum(createInfo.MapSetIndex, createInfo.WaveNum, createInfo.WaveCountIndex);
			}
			// Cleared first so a reused zombie does not keep entry points from an earlier wave.
			zombie.m_enterZoneList.Clear();
			if (createInfo.EnterZone != null)
			{
				zombie.SetMoveToEnterZoneState(true);
				zombie.m_enterZoneList.Add(createInfo.EnterZone);
				if (createInfo.TripleDivideSpawnZoneIndex == 0f)
				{
					if (!keepEnterPosition)
					{
						// The difference between the centre and a random point gives a random
						// lateral offset within the enter zone's width.
						float enterOffset = createInfo.EnterZone.GetPosition().x - createInfo.EnterZone.GetRandomPosition().x;
						zombie.TripleDividePositionOffset(enterOffset);
					}
				}
				else if (!keepEnterPosition)
				{
					switch ((int)createInfo.TripleDivideSpawnZoneIndex)
					{
					case 1:
						zombie.TripleDividePositionOffset(-0.7f);
						break;
					case 2:
						zombie.TripleDividePositionOffset(0f);
						break;
					case 3:
						zombie.TripleDividePositionOffset(0.7f);
						break;
					}
				}
			}
			zombie.m_currentZone = createInfo.SpawnZone;
			zombie.m_spawnZone = createInfo.SpawnZone;
			zombie.m_jumpZone = createInfo.JumpZone;
			// The values are copied into the zombie's own m_escapeZone rather than sharing the
			// zone object, so that field must already be set on the zombie.
			if (createInfo.EscapeZone != null)
			{
				zombie.m_escapeZone.m_position = createInfo.EscapeZone.GetPosition();
				zombie.m_escapeZone.m_width = createInfo.EscapeZone.m_width;
				zombie.m_escapeZone.m_height = createInfo.EscapeZone.m_height;
			}
			zombie.m_escapeZoneMove = createInfo.m_escapeZoneMove;
			zombie.m_SkyMove = m_TempZombieCreateList[l].SkyMove;
			zombie.m_ZoneEnterAddSpeed = m_TempZombieCreateList[l].ZoneEnterAddSpeed;
			// The wait is passed as a distance: window offset times scroll speed. Example: 2
			// seconds at 14 gives 28; in defence mode GetSpeed makes it 0.
			zombie.SpawnWait(m_TempZombieCreateList[l].SpawnType, m_TempZombieCreateList[l].SpawnTime, m_TempZombieCreateList[l].RealWaitTime * GetSpeed());
			// m_currentZone becomes a separate copy of the spawn zone moved forward by the same
			// wait distance, so later changes to it do not move m_spawnZone.
			zombie.m_currentZone = new Zone();
			zombie.m_currentZone.m_center = zombie.m_spawnZone.m_center;
			zombie.m_currentZone.m_width = zombie.m_spawnZone.m_width;
			zombie.m_currentZone.m_height = zombie.m_spawnZone.m_height;
			zombie.m_currentZone.SetPosition(zombie.m_spawnZone.GetPosition());
			Vector3 currentZonePosition = zombie.m_currentZone.GetPosition();
			currentZonePosition.z += m_TempZombieCreateList[l].RealWaitTime * GetSpeed();
			zombie.m_currentZone.SetPosition(currentZonePosition);
			if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL)
			{
				ObjectManagerScript.StageManagerScript_NewSurvival.SetTargetMapSetRunEndDistance(zombie.transform.position.z);
			}
		}
		// The scratch list is emptied, but the zombies stay in m_ZombieCreateList until CheckSpawn
		// releases them.
		m_TempZombieCreateList.Clear();
		m_Create = true;
		return m_ZombieSpawnList;
	}

	/// <summary>
	/// Releases each pending zombie whose SpawnTime is before the stage clock. It enables the
	/// zombie, initialises its properties, starts its actions and counts it with the stage manager.
	/// </summary>
	private void CheckSpawn()
	{
		for (int i = 0; i < m_ZombieCreateList.Count; i++)
		{
			if (m_ZombieCreateList[i].SpawnTime < ObjectManagerScript.StageManagerScript.GetCurrentTime())
			{
				GameObject m_Zombie = m_ZombieCreateList[i].m_Zombie;
				m_Zombie.GetComponent<Zombie>().Enable = true;
				m_Zombie.GetComponent<Zombie>().SetActive(true);
				if (m_Zombie.GetComponent<Zombie>().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Shooter)
				{
					m_Zombie.GetComponent<ZombieShooter>().IgnoreCollider();
				}
				m_Zombie.GetComponent<Zombie>().InitProperty();
				m_Zombie.GetComponent<Zombie>().ActionStart();
				// Removing an entry shifts later entries down, so the index is reset before the
				// loop continues.
				m_ZombieCreateList.RemoveAt(i);
				ObjectManagerScript.StageManagerScript.AddCreateZombieCount();
				i = 0;
			}
		}
		// m_Create is cleared only when no pending entry is left.
		if (m_ZombieCreateList.Count == 0)
		{
			m_Create = false;
		}
	}

	private IEnumerator test(GameObject Zombie)
	{
		Zombie.GetComponent<Zombie>().ActionStart();
		yield break;
	}

	public int GetNumber()
	{
		return m_MapNum;
	}

	/// <summary>
	/// Returns zero during defence mode, which also zeroes the wait distances computed in
	/// SetZombieRespawnInfo.
	/// </summary>
	public float GetSpeed()
	{
		if (m_DefenceModeStart)
		{
			return 0f;
		}
		return m_Speed;
	}

	/// <summary>
	/// Setting m_DefenceModeEnd stops UpdateMy from turning defence mode back on for this segment.
	/// </summary>
	public void DefenceModeEnd()
	{
		m_DefenceModeStart = false;
		m_DefenceModeEnd = true;
	}

	/// <summary>
	/// Returns the segment to its pre-use state; speed, map type, curve and slope are left as they
	/// are.
	/// </summary>
	public void Reset()
	{
		m_MinSpawnTime = -1f;
		m_Create = false;
		m_spawnStart = false;
		m_EnterPC = false;
		m_DefenceModeStart = false;
		m_DefenceModeEnd = false;
		m_DestroyFlag = false;
		m_ZombieCreateList.Clear();
		m_TempZombieCreateList.Clear();
	}

	public void ResetSlopeType()
	{
		m_CurveType = ECurveType.Default;
		m_SlopeType = ESlopeType.Default;
		m_CameraType = 0;
	}

	public void OffStreetLight()
	{
		for (int i = 0; i < m_StreetLightList.Length; i++)
		{
			m_StreetLightList[i].SetActive(false);
		}
	}

	/// <summary>
	/// Lights turn on only at night and when m_IsLowFrameDevice is at most 3; every other case
	/// turns them all off.
	/// </summary>
	public void SetStreetLight(ETimeType Type)
	{
		if (Type == ETimeType.eNight)
		{
			if (ObjectManagerScript.PlayerScript.m_IsLowFrameDevice <= 3)
			{
				for (int i = 0; i < m_StreetLightList.Length; i++)
				{
					m_StreetLightList[i].SetActive(true);
				}
			}
			else
			{
				for (int j = 0; j < m_StreetLightList.Length; j++)
				{
					m_StreetLightList[j].SetActive(false);
				}
			}
		}
		else
		{
			for (int k = 0; k < m_StreetLightList.Length; k++)
			{
				m_StreetLightList[k].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Reads the time of day itself and uses a threshold of 1 for m_IsLowFrameDevice instead of 3.
	/// </summary>
	public void SetStreetLight()
	{
		ETimeType currentTimeType = ObjectManagerScript.MapTimeConfigScript.GetCurrentTimeType();
		if (currentTimeType != ETimeType.eNight)
		{
			for (int i = 0; i < m_StreetLightList.Length; i++)
			{
				m_StreetLightList[i].SetActive(false);
			}
		}
		else if (ObjectManagerScript.PlayerScript.m_IsLowFrameDevice <= 1)
		{
			for (int j = 0; j < m_StreetLightList.Length; j++)
			{
				m_StreetLightList[j].SetActive(true);
			}
		}
		else
		{
			for (int k = 0; k < m_StreetLightList.Length; k++)
			{
				m_StreetLightList[k].SetActive(false);
			}
		}
	}

	public MAPType GetMapType()
	{
		return m_MapType;
	}

	public void Off()
	{
		foreach (Transform item in base.transform)
		{
		}
	}

	/// <summary>
	/// Splits Min to Max into ZombieNum equal slots and picks one random value per slot, keeping
	/// each at least 0.7 after the previous one. Values are appended without clearing ResultList,
	/// and ZombieNum 0 adds nothing.
	/// </summary>
	public void SetFomation(float Min, float Max, int CreataZone, int ZombieNum, List<float> ResultList)
	{
		float slotWidth = (Max - Min) / ZombieNum;
		float slotStart = 0f;
		float minGap = 0.7f;
		float previousValue = Min - minGap;
		for (int i = 0; i < ZombieNum; i++)
		{
			slotStart = Min + slotWidth * i;
			// Example: Min 0, Max 3, three zombies. After a first pick of 0.9, the second slot 1
			// to 2 starts at 1.6 instead.
			float earliestStart = previousValue + minGap;
			if (earliestStart > slotStart)
			{
				slotStart = earliestStart;
			}
			float slotEnd = Min + slotWidth * (i + 1);
			// If the gap pushes the start past the slot end, the start is clamped to the end, and
			// that value is picked.
			if (slotStart > slotEnd)
			{
				slotStart = slotEnd;
			}
			float pickedValue = UnityEngine.Random.Range(slotStart, slotEnd);
			previousValue = pickedValue;
			ResultList.Add(pickedValue);
		}
	}

	public bool IsDestroyReserve()
	{
		return m_DestroyFlag;
	}

	public void SetSpeed(float v)
	{
		m_Speed = v;
	}

	public void SetMapType(MAPType v)
	{
		m_MapType = v;
	}

	public void SetCurveSlope(ECurveType CurveType, ESlopeType SlopeType)
	{
		m_CurveType = CurveType;
		m_SlopeType = SlopeType;
		// A Charge slope moves stage object 1006 to this segment's position at ground level.
		if (SlopeType == ESlopeType.Charge)
		{
			GameObject stageObject = ObjectManagerScript.GetStageObject(1006);
			Vector3 position = base.transform.position;
			position.y = 0f;
			stageObject.transform.position = position;
		}
	}

	public ECurveType GetCurveType()
	{
		return m_CurveType;
	}

	public ESlopeType GetSlopeType()
	{
		return m_SlopeType;
	}

	public void SetCameraType(int CameraType)
	{
		m_CameraType = CameraType;
	}

	public int GetCameraType()
	{
		return m_CameraType;
	}

	/// <summary>
	/// Requires a renderer found in Awake; the index is written straight to Unity's
	/// MeshRenderer.lightmapIndex.
	/// </summary>
	public void ChangeLightMapIndex(int index)
	{
		m_MeshRenderer.lightmapIndex = index;
	}
}
