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

	public class ZombieCreateInfo
	{
		public int IsDrop;

		public int IsStalkerSpawn;

		public float StalkerSpawnDist;

		public float TripleDivideSpawnZoneIndex;

		public int MapSetIndex;

		public int WaveNum;

		public int WaveCountIndex;

		public GameObject m_Zombie;

		public int SpawnType;

		public float SpawnTime;

		public float RealWaitTime;

		public Zone SpawnZone;

		public Zone EnterZone;

		public Zone JumpZone;

		public Zone EscapeZone;

		public bool m_escapeZoneMove;

		public bool SkyMove;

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

	private float m_Speed = 14f;

	public float m_Length = 50f;

	private bool m_spawnStart;

	private bool m_EnterPC;

	private bool m_DefenceModeStart;

	private bool m_DefenceModeEnd;

	private float m_PCZ;

	private bool m_DestroyFlag;

	private float m_MinSpawnTime = -1f;

	private MeshRenderer m_MeshRenderer;

	private int Center = 3;

	private int Right_Out = 6;

	private int Left_Alley = 7;

	private int Right_Alley = 8;

	private float VerticalDropHeight = 7f;

	private ECurveType m_CurveType = ECurveType.Default;

	private ESlopeType m_SlopeType = ESlopeType.Default;

	private int Left_Out;

	public Zone[] m_SpawnZoneN = new Zone[15];

	public Zone[] m_BottomFarSpawnZoneN = new Zone[6];

	public Zone[] m_TopNearSpawnZoneN = new Zone[6];

	public Zone[] m_TopFarSpawnZoneN = new Zone[6];

	public Zone[] m_AlleySpawnZone = new Zone[6];

	public Zone[] m_EscapeZoneN = new Zone[12];

	public GameObject[] m_StreetLightList;

	private List<ZombieCreateInfo> m_ZombieCreateList = new List<ZombieCreateInfo>();

	private List<ZombieCreateInfo> m_TempZombieCreateList = new List<ZombieCreateInfo>();

	private List<Zombie> m_ZombieSpawnList = new List<Zombie>();

	private GameObject m_Player;

	private float m_Width = 7f;

	public override void Initialize()
	{
	}

	/// <summary>
	/// The background mesh is the first MeshRenderer tagged BG_Object without a PlaneEffectSetting.
	/// ChangeLightMapIndex needs it to have been found.
	/// </summary>
	private void Awake()
	{
		base.Awake();
		m_Player = ObjectManagerScript.Player;
		InitSpawnZone();
		MeshRenderer[] componentsInChildren = base.gameObject.GetComponentsInChildren<MeshRenderer>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if (componentsInChildren[i].gameObject.GetComponent<PlaneEffectSetting>() == null && componentsInChildren[i].gameObject.CompareTag("BG_Object"))
			{
				m_MeshRenderer = componentsInChildren[i];
				break;
			}
		}
	}

	private void Start()
	{
		// Width set here in Start overrides the field default of 7.
		m_Width = 8f;
	}

	private void Update()
	{
	}

	public void InitSpawnZone()
	{
		GameObject zoneObject = (base.transform.Find("SZone/SZone_01") ? base.transform.Find("SZone/SZone_01").gameObject : null);
		if (zoneObject != null)
		{
			// Each spawn strip is split into five equal lanes. The lane centre is left edge +
			// w/10·(2i+1). For a strip 10 wide centred at 0, the centres are -4, -2, 0, 2, 4, and
			// each lane is 2 wide.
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
		// In the side zone arrays, even slots hold the left zones and odd slots the right ones.
		// The getters rely on this by reading index*2 for dir -1 and index*2+1 otherwise.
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
		// Escape slots 0 to 5 alternate left and right per row. GetEscapeZone reads them with
		// index*2 for dir 7 and index*2+1 for dir 8.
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

	public void UpdateMy(float DeltaTime)
	{
		// Defence mode starts once the player passes the segment's near edge (centre - length/2).
		// It stays on until DefenceModeEnd, which also blocks it from starting again.
		if (m_MapType == MAPType.MapType_Defence && !m_DefenceModeEnd)
		{
			if (!m_EnterPC && m_Player.GetComponent<Player>().GetPosition().z > base.transform.position.z - m_Length / 2f)
			{
				m_EnterPC = true;
			}
			if (m_EnterPC && !m_DefenceModeStart)
			{
				m_DefenceModeStart = true;
			}
		}
		// The segment is marked for removal once the player is 3 units past its far edge.
		if (m_Player.GetComponent<Player>().GetPosition().z > base.transform.position.z + m_Length * 0.5f + 3f)
		{
			m_DestroyFlag = true;
		}
	}

	public Zone GetSpawnZone(int distance, int range, int WaveDistance)
	{
		// Lanes are stored as five per distance row, and range is 1-based. For example, distance 1
		// and range 3 give index 7. When WaveDistance is 0, the outer lanes 1 and 5 are pulled one
		// lane inward.
		int num = distance * 5 + range - 1;
		if (WaveDistance == 0)
		{
			if (num % 5 == 0)
			{
				num++;
			}
			else if (num % 5 == 4)
			{
				num--;
			}
		}
		// Out-of-row indices return null instead of throwing.
		if (num >= 0 && num < m_SpawnZoneN.Length)
		{
			return m_SpawnZoneN[num];
		}
		return null;
	}

	public Zone GetCenterSpawnZone(int distance)
	{
		// Index 2 within a row is the middle of its five lanes.
		int num = distance * 5 + 2;
		if (num >= 0 && num < m_SpawnZoneN.Length)
		{
			return m_SpawnZoneN[num];
		}
		return null;
	}

	public Zone FindNeareastSpawnZone(int index, int dir)
	{
		// Only -1 and 1 give a lane. They pick lanes 2 and 4 of the row, and any other dir returns
		// null. There is no bounds check, so index must be 0 to 2.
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
	/// dir -1 means left. Any other value means right. Null is returned past the end of the array.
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
	/// dir 7 and 8 return the stored left and right zones. Any other dir builds a new 3.5 × 3.5
	/// zone at fixed x offsets. That zone takes its base z from the left slot of the row, so that
	/// slot must exist.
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
				// Row 0 zones sit 3 units nearer and row 2 zones 3 units farther than the stored
				// escape zone. Other rows keep the stored x and z.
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
	/// Time to cross the segment. For example, length 50 at speed 14 takes about 3.57 s. A zero or
	/// negative speed falls back to 10 s instead of dividing by zero.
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
	/// Builds one wave. The first loop creates every zombie and plans its zones and spawn time. The
	/// second loop places them and hands the plan to each Zombie. The plans are also queued in
	/// m_ZombieCreateList, and the Zombie list is returned.
	/// </summary>
	public List<Zombie> SetZombieRespawnInfo(int MapSetIndex, int WavNum, int WaveCountIndex, int ZoneDistance, float StartTime, float WaveTime, MapSet.WaveDetailInfo WaveInfo, float PCZ, StageManager.WaveSurvivorData SurvivorData, float PredictRealPos = 0f)
	{
		int spawnZoneRange = WaveInfo.spawnZoneRange;
		int spawnZoneHeight = WaveInfo.spawnZoneHeight;
		m_ZombieNum = WaveInfo.zombieNum;
		m_zoneRange = WaveInfo.spawnZoneRange;
		m_PCZ = PCZ;
		float num2 = 0f;
		float num3 = 0f;
		// The interval divides the wave over n-1 gaps so the first and last zombies fall on the
		// window's ends. The divisor is clamped to 1 so one zombie does not divide by zero. For
		// example, 4 zombies over 6 s spawn at 0, 2, 4 and 6 s.
		int num4 = m_ZombieNum - 1;
		if (num4 < 1)
		{
			num4 = 1;
		}
		// An explicit spawn window is skipped when the first zombie type has 2 in its thousands
		// place. A negative start becomes 0 and a negative end becomes the whole wave time.
		if (WaveInfo.IsSpawnTime && WaveInfo.zombieType[0] / 1000 != 2)
		{
			float num5 = WaveInfo.SpawnStartTime;
			float num6 = WaveInfo.SpawnEndTime;
			if (num5 < 0f)
			{
				num5 = 0f;
			}
			if (num6 < 0f)
			{
				num6 = WaveTime;
			}
			num3 = (num6 - num5) / (float)num4;
			StartTime += num5;
			num2 = num5;
		}
		else
		{
			num3 = WaveTime / (float)num4;
		}
		m_TempZombieCreateList.Clear();
		m_ZombieSpawnList.Clear();
		int num7 = -1;
		if (WaveInfo.ItemSize != 0)
		{
			// At most one zombie per wave carries the reward item. The int Random.Range excludes
			// its upper bound, so the pick is always a valid index.
			num7 = UnityEngine.Random.Range(0, m_ZombieNum);
		}
		bool flag = false;
		List<float> list = new List<float>();
		// Non-zero triple-divide slots are drawn without replacement so each is used once. After
		// they run out, the fallback below picks with replacement.
		for (int i = 0; i < WaveInfo.TripleDivideSpawnZoneIndex.Length; i++)
		{
			if (WaveInfo.TripleDivideSpawnZoneIndex[i] != 0f)
			{
				list.Add(WaveInfo.TripleDivideSpawnZoneIndex[i]);
			}
		}
		bool flag2 = false;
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
			bool flag3 = false;
			flag2 = false;
			// Only the first zombie matching the survivor record becomes the hunter survivor. flag
			// stops any later match.
			if (!flag && SurvivorData.Distance != -1f && MapSetIndex == SurvivorData.MapSetIndex && WavNum == SurvivorData.WaveNum && zombieInfo.zombieType1 == SurvivorData.SurvivorIndex)
			{
				flag3 = true;
			}
			GameObject gameObject = ObjectManagerScript.ManagerEnemyScript.SpawnZombie(zombieInfo, SurvivorData, flag3);
			if (flag3)
			{
				gameObject.SetActive(true);
			}
			gameObject.GetComponent<Zombie>().Initialize();
			if (flag3)
			{
				flag = true;
				gameObject.GetComponent<Zombie>().IsHunterSurvivor(SurvivorData.SurvivorSN);
			}
			if (num7 == j)
			{
				gameObject.GetComponent<Zombie>().SetKillRewardItem(WaveInfo.ItemSize, WaveInfo.ItemNum1, WaveInfo.ItemNum2, WaveInfo.ItemNum3);
			}
			else
			{
				gameObject.GetComponent<Zombie>().SetKillRewardItem(0, 0, 0, 0);
			}
			float speed = gameObject.GetComponent<Zombie>().GetSpeed(m_MapType);
			Zone zone = null;
			Zone zone2 = null;
			Zone escapeZone = null;
			bool flag4 = false;
			ZombieCreateInfo zombieCreateInfo = new ZombieCreateInfo();
			zombieCreateInfo.MapSetIndex = MapSetIndex;
			zombieCreateInfo.WaveNum = WavNum;
			zombieCreateInfo.WaveCountIndex = WaveCountIndex;
			zombieCreateInfo.ZoneEnterAddSpeed = 0f;
			if (WaveInfo.objectZone)
			{
				zone = new Zone();
				// Fixed-position spawn. z = PCZ + (distance*10 + range)*3 and x = (height-5)*0.7.
				// For example, distance 1, range 2 and height 7 give z = PCZ + 36 and x = 1.4.
				int num8 = WaveInfo.spawnZoneDistance * 10 + WaveInfo.spawnZoneRange;
				int num9 = WaveInfo.spawnZoneHeight;
				Vector3 position = Vector3.zero;
				position.z = PCZ;
				position.z += (float)num8 * 3f;
				position.x += (float)(num9 - 5) * 0.7f;
				if (gameObject.GetComponent<Zombie>().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Item)
				{
					position.y = WaveInfo.ItemHeight;
					if (WaveInfo.IsItemLifeTime)
					{
						gameObject.GetComponent<Zombie>().SetItemLifeTime(true, WaveInfo.SpawnStartTime, WaveInfo.SpawnEndTime);
					}
					else
					{
						gameObject.GetComponent<Zombie>().SetItemLifeTime(false, 0f, 0f);
					}
				}
				zone.SetPosition(position);
				zombieCreateInfo.SpawnType = 1;
				if (WaveInfo.IsDrop == 1)
				{
					escapeZone = new Zone();
					zombieCreateInfo.VerticalDrop = true;
					zombieCreateInfo.SpawnType = 0;
				}
			}
			else
			{
				zombieCreateInfo.SpawnType = 0;
				if (WaveInfo.IsStalkerSpawn == 1)
				{
					zone = new Zone();
					zone.SetPosition(Vector3.zero);
					if (spawnZoneHeight == 1)
					{
						escapeZone = new Zone();
						zombieCreateInfo.VerticalDrop = true;
					}
				}
				else if (spawnZoneRange == Left_Out || spawnZoneRange == Right_Out)
				{
					if (spawnZoneHeight == 0)
					{
						Zone zone3 = null;
						if (spawnZoneRange == Left_Out)
						{
							zone3 = GetBottomFarSpawnZone(ZoneDistance, -1);
						}
						else if (spawnZoneRange == Right_Out)
						{
							zone3 = GetBottomFarSpawnZone(ZoneDistance, 1);
						}
						if (zone3 == null)
						{
							spawnZoneHeight = 1;
						}
					}
					if (spawnZoneHeight == 1)
					{
						Zone zone4 = null;
						if (spawnZoneRange == Left_Out)
						{
							zone4 = GetTopFarSpawnZone(ZoneDistance, -1);
						}
						else if (spawnZoneRange == Right_Out)
						{
							zone4 = GetTopFarSpawnZone(ZoneDistance, 1);
						}
						if (zone4 == null)
						{
							spawnZoneHeight = 0;
						}
					}
					if (spawnZoneHeight == 0)
					{
						if (spawnZoneRange == Left_Out)
						{
							zone2 = FindNeareastSpawnZone(ZoneDistance, -1);
							zone = GetBottomFarSpawnZone(ZoneDistance, -1);
							flag4 = true;
						}
						else if (spawnZoneRange == Right_Out)
						{
							zone2 = FindNeareastSpawnZone(ZoneDistance, 1);
							zone = GetBottomFarSpawnZone(ZoneDistance, 1);
							flag4 = true;
						}
					}
					else if (spawnZoneHeight == 1)
					{
						if (spawnZoneRange == Left_Out)
						{
							zone2 = FindNeareastSpawnZone(ZoneDistance, -1);
							escapeZone = GetTopNearSpawnZone(ZoneDistance, -1);
							zone = GetTopFarSpawnZone(ZoneDistance, -1);
							flag4 = true;
						}
						else if (spawnZoneRange == Right_Out)
						{
							zone2 = FindNeareastSpawnZone(ZoneDistance, 1);
							escapeZone = GetTopNearSpawnZone(ZoneDistance, 1);
							zone = GetTopFarSpawnZone(ZoneDistance, 1);
							flag4 = true;
						}
						// A zombie from a top zone enters along the sky path, using the top-near
						// zone as its jump zone.
						zombieCreateInfo.SkyMove = true;
					}
				}
				else if (spawnZoneHeight == 0)
				{
					if (spawnZoneRange == Left_Alley || spawnZoneRange == Right_Alley)
					{
						if (spawnZoneRange == Left_Alley)
						{
							// At distance 2 the alley is the spawn point itself. Otherwise the
							// zombie starts in the bottom far zone and walks in through the alley.
							if (WaveInfo.spawnZoneDistance == 2)
							{
								zone = GetAlleySpawnZone(ZoneDistance, -1);
							}
							else
							{
								zone2 = GetAlleySpawnZone(ZoneDistance, -1);
								zone = GetBottomFarSpawnZone(ZoneDistance, -1);
								flag4 = true;
							}
						}
						else if (spawnZoneRange == Right_Alley)
						{
							if (WaveInfo.spawnZoneDistance == 2)
							{
								zone = GetAlleySpawnZone(ZoneDistance, 1);
							}
							else
							{
								zone2 = GetAlleySpawnZone(ZoneDistance, 1);
								zone = GetBottomFarSpawnZone(ZoneDistance, 1);
								flag4 = true;
							}
						}
					}
					else
					{
						zone = GetSpawnZone(ZoneDistance, spawnZoneRange, WaveInfo.spawnZoneDistance);
					}
				}
				else if (spawnZoneHeight == 1)
				{
					if (spawnZoneRange == Left_Alley)
					{
						zone = GetAlleySpawnZone(ZoneDistance, -1);
					}
					else if (spawnZoneRange == Right_Alley)
					{
						zone = GetAlleySpawnZone(ZoneDistance, 1);
					}
					else
					{
						zone = GetSpawnZone(ZoneDistance, spawnZoneRange, WaveInfo.spawnZoneDistance);
					}
					// Height 1 spawns drop from VerticalDropHeight. The new zone is filled with
					// the drop point in the second loop.
					escapeZone = new Zone();
					zombieCreateInfo.VerticalDrop = true;
				}
			}
			zombieCreateInfo.IsStalkerSpawn = WaveInfo.IsStalkerSpawn;
			zombieCreateInfo.StalkerSpawnDist = WaveInfo.StalkerSpawnDist;
			if (list.Count == 0)
			{
				int num10 = 0;
				for (int k = 0; k < 3; k++)
				{
					if (WaveInfo.TripleDivideSpawnZoneIndex != null && WaveInfo.TripleDivideSpawnZoneIndex.Length > k && WaveInfo.TripleDivideSpawnZoneIndex[k] != 0f)
					{
						num10 = k + 1;
					}
				}
				if (num10 == 0)
				{
					zombieCreateInfo.TripleDivideSpawnZoneIndex = 0f;
				}
				else
				{
					int index = UnityEngine.Random.Range(0, num10);
					zombieCreateInfo.TripleDivideSpawnZoneIndex = WaveInfo.TripleDivideSpawnZoneIndex[index];
				}
			}
			else
			{
				int index2 = UnityEngine.Random.Range(0, list.Count);
				zombieCreateInfo.TripleDivideSpawnZoneIndex = list[index2];
				list.RemoveAt(index2);
			}
			Zone escapeZone2 = null;
			if (WaveInfo.MAttackProperty1 >= 0 || WaveInfo.MAttackProperty2 >= 0)
			{
				ZombiePropertyMAttack zombiePropertyMAttack = null;
				ZombiePropertyMAttack zombiePropertyMAttack2 = null;
				ZombiePropertyMAttack zombiePropertyMAttack3 = null;
				if (WaveInfo.MAttackProperty1 >= 0)
				{
					zombiePropertyMAttack = ObjectManagerScript.ManagerEnemyScript.m_MAttackProperyList[WaveInfo.MAttackProperty1];
				}
				if (WaveInfo.MAttackProperty2 >= 0)
				{
					zombiePropertyMAttack2 = ObjectManagerScript.ManagerEnemyScript.m_MAttackProperyList[WaveInfo.MAttackProperty2];
				}
				if (zombiePropertyMAttack != null && (zombiePropertyMAttack.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Escape || zombiePropertyMAttack.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_EscapeMove))
				{
					zombiePropertyMAttack3 = zombiePropertyMAttack;
				}
				else if (zombiePropertyMAttack2 != null && (zombiePropertyMAttack2.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Escape || zombiePropertyMAttack2.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_EscapeMove))
				{
					zombiePropertyMAttack3 = zombiePropertyMAttack2;
				}
				if (zombiePropertyMAttack3 != null)
				{
					int escZone = zombiePropertyMAttack3.GetEscZone();
					// The escape code packs the zone index in the hundreds digit and the zone type
					// in the tens digit. For example, 230 gives index 2 and type 3.
					int index3 = escZone / 100;
					int num11 = escZone / 10 % 10;
					int zone_type = num11;
					escapeZone2 = ObjectManagerScript.StageManagerScript.FindEscapeZone(index3, PCZ, zone_type);
					zombieCreateInfo.m_escapeZoneMove = false;
					if (zombiePropertyMAttack3.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Escape)
					{
						// A plain escape moves with the zone only for codes 210, 230 and 250. An
						// escape-move always does.
						if (escZone == 210 || escZone == 230 || escZone == 250)
						{
							zombieCreateInfo.m_escapeZoneMove = true;
						}
					}
					else if (zombiePropertyMAttack3.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_EscapeMove)
					{
						zombieCreateInfo.m_escapeZoneMove = true;
					}
				}
			}
			zombieCreateInfo.SpawnTime = StartTime + (float)j * num3;
			zombieCreateInfo.SpawnZone = zone;
			zombieCreateInfo.EnterZone = zone2;
			zombieCreateInfo.JumpZone = escapeZone;
			zombieCreateInfo.EscapeZone = escapeZone2;
			zombieCreateInfo.RealWaitTime = num2;
			flag2 = false;
			// Survivors and zombies homing on a survivor keep their exact entry position. flag2
			// stops the lane offset later on, but only the value from the last zombie in the wave
			// reaches the second loop.
			if (gameObject.GetComponent<Zombie>().GetZombieKind() == Zombie.EZombieKind.eZombieKind_Survivor && zone2 != null)
			{
				flag2 = true;
			}
			if (WaveInfo.MAttackProperty1 != -1 && ObjectManagerScript.ManagerEnemyScript.m_MAttackProperyList.Count > WaveInfo.MAttackProperty1)
			{
				ZombiePropertyMAttack zombiePropertyMAttack4 = ObjectManagerScript.ManagerEnemyScript.m_MAttackProperyList[WaveInfo.MAttackProperty1];
				if (zombiePropertyMAttack4 != null && zombiePropertyMAttack4.m_MoveType == ZombiePropertyMAttack.E_MoveType.eMove_Homming_Surviver)
				{
					GameObject survivor = ObjectManagerScript.ManagerEnemyScript.GetSurvivor(MapSetIndex, zombiePropertyMAttack4.m_SurvivorTargetWaveNum, zombiePropertyMAttack4.m_SurvivorTargetIndex);
					if (survivor != null && zone2 != null)
					{
						flag2 = true;
					}
				}
			}
			if (flag4)
			{
				// The target is shifted 0.7 left or right when a triple-divide slot is set, so the
				// travel distance matches the final position.
				Vector3 position2 = zone.GetPosition();
				if (zombieCreateInfo.TripleDivideSpawnZoneIndex != 0f)
				{
					position2 = zone.GetPosition();
					switch ((int)zombieCreateInfo.TripleDivideSpawnZoneIndex)
					{
					case 1:
						position2.x -= 0.7f;
						break;
					case 2:
						break;
					case 3:
						position2.x += 0.7f;
						break;
					}
				}
				// Travel time from the enter zone to the spawn point at the zombie's own speed.
				// For example, 10 units at speed 5 means the zombie must start 2 s before its
				// planned spawn time.
				Vector3 vector = position2 - zone2.GetPosition();
				float num12 = vector.magnitude / speed;
				float num13 = zombieCreateInfo.SpawnTime - num12;
				// If the needed start time is already past, either keep the late time when the
				// planned time itself has passed, or start now and add enough speed to cover the
				// distance in the time left.
				if (num13 < ObjectManagerScript.StageManagerScript.GetCurrentTime())
				{
					if (zombieCreateInfo.SpawnTime - ObjectManagerScript.StageManagerScript.GetCurrentTime() <= 0f)
					{
						zombieCreateInfo.SpawnTime = num13;
					}
					else
					{
						// Required speed is distance / time left. For example, 10 units with 2 s
						// left needs speed 5, so a zombie of speed 3 gets +2.
						float num14 = vector.magnitude / (zombieCreateInfo.SpawnTime - ObjectManagerScript.StageManagerScript.GetCurrentTime());
						zombieCreateInfo.ZoneEnterAddSpeed = num14 - speed;
						zombieCreateInfo.SpawnTime = ObjectManagerScript.StageManagerScript.GetCurrentTime();
					}
				}
				else
				{
					zombieCreateInfo.SpawnTime = num13;
				}
			}
			if (zombieCreateInfo.VerticalDrop)
			{
				float num15 = VerticalDropHeight - gameObject.GetComponent<Zombie>().GetZombieType().m_Height;
				float num16 = 0f;
				// The two roots solve 10t² + 15t = h for the fall time t from drop height h. For
				// example, h = 5 gives t ≈ 0.28 s, and the other root is negative. Only a positive
				// root is used. If neither root is positive, the fall time stays 0.
				float num17 = (15f + Mathf.Sqrt(225f - -40f * num15)) / -20f;
				float num18 = (15f - Mathf.Sqrt(225f - -40f * num15)) / -20f;
				if (num17 > 0f && num18 > 0f)
				{
					if (num17 < num18)
					{
						num16 = num17;
					}
					else
					{
						num16 = num18;
					}
				}
				else if (num17 > 0f)
				{
					num16 = num17;
				}
				else if (num18 > 0f)
				{
					num16 = num18;
				}
				// Move the spawn earlier by the fall time so the zombie lands at its planned time.
				// If that earlier time has already passed, the planned time is kept and the zombie
				// lands late.
				float num19 = zombieCreateInfo.SpawnTime - num16;
				if (num19 > ObjectManagerScript.StageManagerScript.GetCurrentTime())
				{
					zombieCreateInfo.SpawnTime = num19;
				}
			}
			// -1 marks "not set yet". Reset restores it.
			if (m_MinSpawnTime == -1f)
			{
				m_MinSpawnTime = zombieCreateInfo.SpawnTime;
			}
			else if (zombieCreateInfo.SpawnTime < m_MinSpawnTime)
			{
				m_MinSpawnTime = zombieCreateInfo.SpawnTime;
			}
			zombieCreateInfo.SetZombie(gameObject);
			if (WaveInfo.objectZone)
			{
				// Fixed-position spawns count range 5 as the middle. Zone spawns use Center, which
				// is 3.
				if (spawnZoneRange < 5)
				{
					gameObject.GetComponent<Zombie>().m_CreateZoneDir = -1;
				}
				else if (spawnZoneRange == 5)
				{
					gameObject.GetComponent<Zombie>().m_CreateZoneDir = 0;
				}
				else
				{
					gameObject.GetComponent<Zombie>().m_CreateZoneDir = 1;
				}
			}
			else if (spawnZoneRange < Center)
			{
				gameObject.GetComponent<Zombie>().m_CreateZoneDir = -1;
			}
			else if (spawnZoneRange == Center)
			{
				gameObject.GetComponent<Zombie>().m_CreateZoneDir = 0;
			}
			else
			{
				gameObject.GetComponent<Zombie>().m_CreateZoneDir = 1;
			}
			m_ZombieCreateList.Add(zombieCreateInfo);
			m_TempZombieCreateList.Add(zombieCreateInfo);
			m_ZombieSpawnList.Add(gameObject.GetComponent<Zombie>());
		}
		// Positions are applied only after every plan is built, and the list is cleared at the end
		// so the next wave starts empty.
		for (int l = 0; l < m_TempZombieCreateList.Count; l++)
		{
			GameObject m_Zombie = m_TempZombieCreateList[l].m_Zombie;
			Zombie component = m_Zombie.GetComponent<Zombie>();
			ZombieCreateInfo zombieCreateInfo2 = m_TempZombieCreateList[l];
			component.m_IsStalkerSpawn = zombieCreateInfo2.IsStalkerSpawn;
			component.m_StalkerSpawnDist = zombieCreateInfo2.StalkerSpawnDist;
			Vector3 vector2;
			if (zombieCreateInfo2.VerticalDrop)
			{
				if (zombieCreateInfo2.IsStalkerSpawn == 1)
				{
					int num21 = WaveInfo.spawnZoneDistance * 10 + WaveInfo.spawnZoneRange;
					int num22 = WaveInfo.spawnZoneHeight;
					vector2 = Vector3.zero;
					vector2.z = PCZ;
					vector2.z += (float)num21 * 3f;
					vector2.x += (float)(num22 - 5) * 0.7f;
				}
				else
				{
					vector2 = zombieCreateInfo2.SpawnZone.GetRandomPosition();
					if (zombieCreateInfo2.TripleDivideSpawnZoneIndex != 0f)
					{
						vector2 = zombieCreateInfo2.SpawnZone.GetPosition();
						switch ((int)zombieCreateInfo2.TripleDivideSpawnZoneIndex)
						{
						case 1:
							vector2.x -= 0.7f;
							break;
						case 2:
							break;
						case 3:
							vector2.x += 0.7f;
							break;
						}
					}
				}
				// A dropping zombie starts at the fixed drop height, and its jump zone is moved to
				// that same point.
				vector2.y = VerticalDropHeight;
				m_Zombie.transform.position = vector2;
				component.m_SkyJumpDir = 0;
				zombieCreateInfo2.JumpZone.SetPosition(vector2);
			}
			else
			{
				if (zombieCreateInfo2.TripleDivideSpawnZoneIndex == 0f)
				{
					vector2 = zombieCreateInfo2.SpawnZone.GetRandomPosition();
				}
				else
				{
					vector2 = zombieCreateInfo2.SpawnZone.GetPosition();
					if (zombieCreateInfo2.EnterZone == null)
					{
						switch ((int)zombieCreateInfo2.TripleDivideSpawnZoneIndex)
						{
						case 1:
							vector2.x -= 0.7f;
							break;
						case 2:
							break;
						case 3:
							vector2.x += 0.7f;
							break;
						}
					}
				}
				if (zombieCreateInfo2.IsStalkerSpawn == 1)
				{
					int num23 = WaveInfo.spawnZoneDistance * 10 + WaveInfo.spawnZoneRange;
					int num24 = WaveInfo.spawnZoneHeight;
					vector2 = Vector3.zero;
					vector2.z = PCZ;
					vector2.z += (float)num23 * 3f;
					vector2.x += (float)(num24 - 5) * 0.7f;
					zombieCreateInfo2.SpawnZone.SetPosition(vector2);
				}
				// These kinds keep their own height instead of the zone's.
				if (component.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Shooter || component.GetZombieKind() == Zombie.EZombieKind.eZombieKind_Gargoyle || component.GetZombieKind() == Zombie.EZombieKind.eZombieKind_DoctorShooter)
				{
					vector2.y = m_Zombie.transform.position.y;
				}
				m_Zombie.transform.position = vector2;
			}
			// Side of the road decides the sky jump direction. x below 0 jumps to -1, otherwise to
			// 1.
			if (zombieCreateInfo2.JumpZone != null && !zombieCreateInfo2.VerticalDrop)
			{
				if (vector2.x < 0f)
				{
					component.m_SkyJumpDir = -1;
				}
				else
				{
					component.m_SkyJumpDir = 1;
				}
			}
			// New survival mode ignores the map set and count index.
			if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL)
			{
				component.SetWaveNum(0, zombieCreateInfo2.WaveNum, 0);
			}
			else
			{
				component.SetWaveNum(zombieCreateInfo2.MapSetIndex, zombieCreateInfo2.WaveNum, zombieCreateInfo2.WaveCountIndex);
			}
			component.m_enterZoneList.Clear();
			if (zombieCreateInfo2.EnterZone != null)
			{
				component.SetMoveToEnterZoneState(true);
				component.m_enterZoneList.Add(zombieCreateInfo2.EnterZone);
				// Without a triple-divide slot, the zombie keeps the random offset of the enter
				// zone from its centre. With a slot, it uses the fixed lane offset -0.7, 0 or
				// +0.7.
				if (zombieCreateInfo2.TripleDivideSpawnZoneIndex == 0f)
				{
					if (!flag2)
					{
						float num25 = zombieCreateInfo2.EnterZone.GetPosition().x - zombieCreateInfo2.EnterZone.GetRandomPosition().x;
						component.TripleDividePositionOffset(num25);
					}
				}
				else if (!flag2)
				{
					switch ((int)zombieCreateInfo2.TripleDivideSpawnZoneIndex)
					{
					case 1:
						component.TripleDividePositionOffset(-0.7f);
						break;
					case 2:
						component.TripleDividePositionOffset(0f);
						break;
					case 3:
						component.TripleDividePositionOffset(0.7f);
						break;
					}
				}
			}
			component.m_currentZone = zombieCreateInfo2.SpawnZone;
			component.m_spawnZone = zombieCreateInfo2.SpawnZone;
			component.m_jumpZone = zombieCreateInfo2.JumpZone;
			if (zombieCreateInfo2.EscapeZone != null)
			{
				component.m_escapeZone.m_position = zombieCreateInfo2.EscapeZone.GetPosition();
				component.m_escapeZone.m_width = zombieCreateInfo2.EscapeZone.m_width;
				component.m_escapeZone.m_height = zombieCreateInfo2.EscapeZone.m_height;
			}
			component.m_escapeZoneMove = zombieCreateInfo2.m_escapeZoneMove;
			component.m_SkyMove = m_TempZombieCreateList[l].SkyMove;
			component.m_ZoneEnterAddSpeed = m_TempZombieCreateList[l].ZoneEnterAddSpeed;
			// RealWaitTime × map speed is how far the segment moves while the zombie waits. It is
			// 0 once defence mode has started, because GetSpeed returns 0 then.
			component.SpawnWait(m_TempZombieCreateList[l].SpawnType, m_TempZombieCreateList[l].SpawnTime, m_TempZombieCreateList[l].RealWaitTime * GetSpeed());
			// A fresh Zone is made so moving the current zone does not move the shared spawn zone.
			// It is shifted forward by the same wait distance.
			component.m_currentZone = new Zone();
			component.m_currentZone.m_center = component.m_spawnZone.m_center;
			component.m_currentZone.m_width = component.m_spawnZone.m_width;
			component.m_currentZone.m_height = component.m_spawnZone.m_height;
			component.m_currentZone.SetPosition(component.m_spawnZone.GetPosition());
			Vector3 position3 = component.m_currentZone.GetPosition();
			position3.z += m_TempZombieCreateList[l].RealWaitTime * GetSpeed();
			component.m_currentZone.SetPosition(position3);
			if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_NEW_SURVIVAL)
			{
				ObjectManagerScript.StageManagerScript_NewSurvival.SetTargetMapSetRunEndDistance(component.transform.position.z);
			}
		}
		m_TempZombieCreateList.Clear();
		m_Create = true;
		return m_ZombieSpawnList;
	}

	/// <summary>
	/// Activates every queued zombie whose spawn time has passed. After a removal the scan restarts
	/// from the front of the list. m_Create clears once the queue is empty.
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
				m_ZombieCreateList.RemoveAt(i);
				ObjectManagerScript.StageManagerScript.AddCreateZombieCount();
				i = 0;
			}
		}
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
	/// The segment stands still while defence mode is running.
	/// </summary>
	public float GetSpeed()
	{
		if (m_DefenceModeStart)
		{
			return 0f;
		}
		return m_Speed;
	}

	public void DefenceModeEnd()
	{
		m_DefenceModeStart = false;
		m_DefenceModeEnd = true;
	}

	/// <summary>
	/// Clears the wave queue and all mode flags so the segment can be reused. Slope, curve and
	/// camera are reset separately by ResetSlopeType.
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

	public void SetStreetLight(ETimeType Type)
	{
		if (Type == ETimeType.eNight)
		{
			// Lights turn on at night only when m_IsLowFrameDevice is at most 3. The parameterless
			// overload below uses at most 1 instead.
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
	/// Reads the time of day from the map time config instead of taking it as an argument.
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
	/// Splits [Min, Max] into ZombieNum equal slots and picks one random value per slot. Each value
	/// is at least 0.7 after the previous one but never past its slot's end. For example, Min 0,
	/// Max 3 and 3 zombies use slots [0,1], [1,2] and [2,3]. ZombieNum 0 adds nothing.
	/// </summary>
	public void SetFomation(float Min, float Max, int CreataZone, int ZombieNum, List<float> ResultList)
	{
		float num = (Max - Min) / (float)ZombieNum;
		float num2 = 0f;
		float num3 = 0.7f;
		float num4 = Min - num3;
		for (int i = 0; i < ZombieNum; i++)
		{
			num2 = Min + num * (float)i;
			float num5 = num4 + num3;
			if (num5 > num2)
			{
				num2 = num5;
			}
			float num6 = Min + num * (float)(i + 1);
			if (num2 > num6)
			{
				num2 = num6;
			}
			float num7 = UnityEngine.Random.Range(num2, num6);
			num4 = num7;
			ResultList.Add(num7);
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
		// A charge slope moves stage object 1006 under this segment at ground level.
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

	public void ChangeLightMapIndex(int index)
	{
		m_MeshRenderer.lightmapIndex = index;
	}
}
