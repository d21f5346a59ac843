/*
 * Stores lighting presets per ETimeType in m_MapConfig and pushes the selected one to the main
 * camera, RenderSettings fog and ambient light, and the directional light. ChangeColor also picks
 * the camera clear mode and skybox material. Awake loads nine skybox materials and resets their
 * tint, and SetSkyBoxColor fades that tint on all of them together through a coroutine. Update
 * fades one child renderer's colour to or from black after ChangeLevelFadeout or
 * ChangeLevelFadein. Save and Show copy between the public working fields and a preset slot.
 * Whenever the "Game" object's Game2.m_UIMode is false, m_DebugTimeType replaces m_CurrentTimeType
 * in Start, the getters and GetLightMapIndex().
 */
using UnityEngine;
using System.Collections;
using System;

public class MapTimeConfig:BaseBehaviour
{
	/// <summary>
	/// Used in place of m_CurrentTimeType whenever Game2.m_UIMode is false.
	/// </summary>
	public ETimeType m_DebugTimeType 	= ETimeType.eDay;


	/// <summary>
	/// Working copy of one preset, filled by Show and written back by Save. The scene is never lit
	/// from these fields directly; ChangeColor and SetRenderSetting read m_MapConfig.
	/// </summary>
	public Color m_CameraColor;
	public Color m_FogColor;
	public float m_FogStart 			= 0.0f;
	public float m_FogEnd	 			= 0.0f;
	public Color m_DirectionalLightColor;
	public float m_DirectionalLightIntensity = 0;
	public Vector3 m_DirectionalLightRotate = Vector3.zero;
	public Color m_AmbientLightColor;		//月亮光颜色
	/// <summary>
	/// At most one fade flag is set at a time, because each ChangeLevel call clears the other.
	/// m_FadeTime counts up to m_FadeEndTime.
	/// </summary>
	bool m_Fadeout						= false;
	bool m_Fadein						= false;
	float m_FadeTime					= 0.0f;
	float m_FadeEndTime					= 0.0f;
	/// <summary>
	/// Captured when a fade-out starts and used as the fade-in's end colour. Until then it keeps
	/// the default all-zero Color.
	/// </summary>
	Color m_CurrentColor;
	/// <summary>
	/// Assigned in Start. If no child qualifies it stays null, and Update skips the colour changes.
	/// </summary>
	MeshRenderer m_Renderer				= null;

	public ETimeType m_CurrentTimeType	= ETimeType.eDay;		
	
	/// <summary>
	/// Set by Play, Stop and Continue.
	/// </summary>
	private bool m_Enable				= false;
	private float m_CurrentTime			= 0;
	private bool m_ChangeColor			= false;
	
	private Color m_CurrentCameraColor;
	private Color m_CurrentFogColor;
	private float m_CurrentFogStart			= 0.0f;
	private float m_CurrentFogEnd			= 0.0f;
	private Color m_CurrentDirectionalLightColor;
	private float m_CurrentDirectionalLightIntensity = 0;
	private Vector3 m_CurrentDirectionalLightRotate	= Vector3.zero;
	private Color m_CurrentAmbientLightColor;		//月亮光颜色
	
	/// <summary>
	/// Serializable so each preset can be edited in the Inspector.
	/// </summary>
	[System.Serializable]
	public class SMapConfig
	{
		public Color m_CameraColor;
		public Color m_FogColor;
		public float m_FogStart 			= 0.0f;
		public float m_FogEnd	 			= 0.0f;
		public Color m_DirectionalLightColor;
		public float m_DirectionalLightIntensity = 0;
		public Vector3 m_DirectionalLightRotate = Vector3.zero;
		public Color m_AmbientLightColor;		//月亮光颜色
	}
	
	/// <summary>
	/// Every read and write indexes this array by (int)ETimeType, so a type whose value has no slot
	/// throws IndexOutOfRangeException.
	/// </summary>
	public MapTimeConfig.SMapConfig[] m_MapConfig = new MapTimeConfig.SMapConfig [7];

	public Material m_SkyboxMaterial;

	/// <summary>
	/// Several of these fields load the same resource path as another field.
	/// </summary>
	private Material TargetMaterial_Day;
	private Material TargetMaterial_Sunset;
	private Material TargetMaterial_Night;
	private Material TargetMaterial_Mist;
	private Material TargetMaterial_Defence_1;
	private Material TargetMaterial_Defence_2;
	private Material TargetMaterial_Defence_3;
	private Material TargetMaterial_Defence_4;
	private Material TargetMaterial_Defence_5;

	
	/// <summary>
	/// The coroutine reads this every frame, so a new SetSkyBoxColor call changes the duration of
	/// any fade still running.
	/// </summary>
	private float m_SkyboxChangeTime;
	
	
	
	void Awake()
	{
		base.Awake ();

		// Whatever was serialized, play starts from the day type until SetTimeType, ChangeColor or
		// SetRandomChangeColor runs.
		m_CurrentTimeType = ETimeType.eDay;

		TargetMaterial_Day = Resources.Load("Materials/BackgroundSky_Day",typeof(Material)) as Material;
		TargetMaterial_Sunset = Resources.Load("Materials/BackgroundSky_Sunset",typeof(Material)) as Material;
		TargetMaterial_Night = Resources.Load("Materials/BackgroundSky_Night",typeof(Material)) as Material;
		TargetMaterial_Mist = Resources.Load("Materials/BackgroundSky_Mist",typeof(Material)) as Material;
		TargetMaterial_Defence_1 = Resources.Load("Materials/BackgroundSky_Night",typeof(Material)) as Material;
		TargetMaterial_Defence_2 = Resources.Load("Materials/BackgroundSky_Sunset",typeof(Material)) as Material;
		TargetMaterial_Defence_3 = Resources.Load("Materials/BackgroundSky_Day",typeof(Material)) as Material;
		TargetMaterial_Defence_4 = Resources.Load("Materials/BackgroundSky_Mist",typeof(Material)) as Material;
		TargetMaterial_Defence_5 = Resources.Load("Materials/BackgroundSky_brownCloud",typeof(Material)) as Material;

		// Tint changes go onto the loaded material assets, so each one is reset to white here
		// before SetSkyBoxColor fades it again.
		TargetMaterial_Day.SetColor("_Tint",Color.white);
		TargetMaterial_Sunset.SetColor("_Tint",Color.white);
		TargetMaterial_Night.SetColor("_Tint",Color.white);
		TargetMaterial_Mist.SetColor("_Tint",Color.white);
		TargetMaterial_Defence_1.SetColor("_Tint",Color.white);
		TargetMaterial_Defence_2.SetColor("_Tint",Color.white);
		TargetMaterial_Defence_3.SetColor("_Tint",Color.white);
		TargetMaterial_Defence_4.SetColor("_Tint",Color.white);
		TargetMaterial_Defence_5.SetColor("_Tint",Color.white);
	}

	public override void Initialize ()
	{
	}

	void Start()
	{
		// Each match overwrites the previous one, so the last qualifying child wins.
		for(int i = 0; i < transform.GetChildCount(); ++i)
		{
			MeshRenderer renderer = transform.GetChild(i).gameObject.GetComponent<MeshRenderer>();
			if(renderer != null && renderer.sharedMaterial.HasProperty("_Color"))
			{
				m_Renderer = renderer;
			}
		}

		// Needs a "Game" object carrying Game2, otherwise this throws. Outside UI mode the debug
		// type is applied at once.
		if(!GameObject.Find("Game").GetComponent<Game2>().m_UIMode) //編輯器
		{
			ChangeColor(m_DebugTimeType);
		}
	}
	
	void Update()
	{
		if(m_Fadeout)
		{
			m_FadeTime += Time.deltaTime;
			if(m_Renderer)
			{
				// Color.Lerp clamps t, so overshoot on the last frame lands exactly on black. For
				// example, 0.5 s into a 2 s fade gives t = 0.25.
				m_Renderer.material.color = Color.Lerp(m_CurrentColor,Color.black,m_FadeTime/m_FadeEndTime);
			}
			if(m_FadeTime >= m_FadeEndTime)
			{
				m_Fadeout = false;
			}
		}

		if(m_Fadein)
		{
			m_FadeTime += Time.deltaTime;
			if(m_Renderer)
			{
				// Fades back toward the colour saved by ChangeLevelFadeout, so a fade-out has to
				// come first for the original colour to return.
				m_Renderer.material.color = Color.Lerp(Color.black,m_CurrentColor,m_FadeTime/m_FadeEndTime);
			}
			if(m_FadeTime >= m_FadeEndTime)
			{
				m_Fadein = false;
			}
		}
	}
	/// <summary>
	/// Stores the working fields into the preset slot for timeType. The scene is left unchanged.
	/// </summary>
	public void Save(ETimeType timeType)
	{
		
		m_MapConfig[(int)timeType].m_CameraColor = m_CameraColor;
		m_MapConfig[(int)timeType].m_FogColor = m_FogColor;
		m_MapConfig[(int)timeType].m_FogStart = m_FogStart;
		m_MapConfig[(int)timeType].m_FogEnd	= m_FogEnd;
		m_MapConfig[(int)timeType].m_DirectionalLightColor = m_DirectionalLightColor;
		m_MapConfig[(int)timeType].m_DirectionalLightIntensity = m_DirectionalLightIntensity;
		m_MapConfig[(int)timeType].m_DirectionalLightRotate = m_DirectionalLightRotate;
		m_MapConfig[(int)timeType].m_AmbientLightColor = m_AmbientLightColor;
	}
	/// <summary>
	/// Loads the preset into the working fields only. Applying it takes ChangeColor or
	/// SetRenderSetting.
	/// </summary>
	public void Show(ETimeType timeType)
	{
		m_CameraColor 						= m_MapConfig[(int)timeType].m_CameraColor;
		m_FogColor 							= m_MapConfig[(int)timeType].m_FogColor;
		m_FogStart 							= m_MapConfig[(int)timeType].m_FogStart;
		m_FogEnd	 						= m_MapConfig[(int)timeType].m_FogEnd;
		m_DirectionalLightColor 			= m_MapConfig[(int)timeType].m_DirectionalLightColor;
		m_DirectionalLightIntensity 		= m_MapConfig[(int)timeType].m_DirectionalLightIntensity;
		m_DirectionalLightRotate 			= m_MapConfig[(int)timeType].m_DirectionalLightRotate;
		m_AmbientLightColor 				= m_MapConfig[(int)timeType].m_AmbientLightColor;

	}

	/// <summary>
	/// The colour is not captured here. The fade-in reuses whatever the last fade-out stored.
	/// </summary>
	public void ChangeLevelFadein(float time)
	{
		m_Fadeout = false;
		m_Fadein = true;
		m_FadeTime = 0.0f;
		m_FadeEndTime = time;


	}

	public void ChangeLevelFadeout(float time)
	{
		m_Fadeout = true;
		m_Fadein = false;
		m_FadeTime = 0.0f;
		m_FadeEndTime = time;

		if(m_Renderer)
		{
			m_CurrentColor = m_Renderer.material.color;
		}

	}

	/// <summary>
	/// Unlike a bare ChangeColor call, this also updates the stage's street lights for the new
	/// type.
	/// </summary>
	public void SetTimeType(ETimeType timeType)
	{
		m_CurrentTimeType = timeType;
		ChangeColor(m_CurrentTimeType);
		SetStreetLight();
	}

	/// <summary>
	/// Applies the same values as the first half of ChangeColor for m_CurrentTimeType, but leaves
	/// the clear flags and skybox material unchanged.
	/// </summary>
	void SetRenderSetting()
	{
		ObjectManagerScript.CameraMain.backgroundColor = m_MapConfig[(int)m_CurrentTimeType].m_CameraColor;
		RenderSettings.fogColor = m_MapConfig[(int)m_CurrentTimeType].m_FogColor;
		RenderSettings.fogStartDistance = m_MapConfig[(int)m_CurrentTimeType].m_FogStart;
		RenderSettings.fogEndDistance = m_MapConfig[(int)m_CurrentTimeType].m_FogEnd;
		ObjectManagerScript.DirectionalLight.GetComponent<Light>().color = m_MapConfig[(int)m_CurrentTimeType].m_DirectionalLightColor;
		ObjectManagerScript.DirectionalLight.GetComponent<Light>().intensity = m_MapConfig[(int)m_CurrentTimeType].m_DirectionalLightIntensity;
		ObjectManagerScript.DirectionalLight.transform.rotation = Quaternion.Euler(m_MapConfig[(int)m_CurrentTimeType].m_DirectionalLightRotate);
		RenderSettings.ambientLight = m_MapConfig[(int)m_CurrentTimeType].m_AmbientLightColor;
	}

	void SetStreetLight()
	{
		ObjectManagerScript.StageManagerScript.SetStreetLight(m_CurrentTimeType);
	}

	public ETimeType GetCurrentTimeType()
	{
		// Finds the "Game" object on every call.
		if(GameObject.Find("Game").GetComponent<Game2>().m_UIMode)
		{
			return m_CurrentTimeType;
		}
		else
		{
			return m_DebugTimeType;
		}

	}

	public void Play()
	{
		m_Enable = true;
		m_CurrentTime = 0;
		
		// Reapplies the current preset's camera, fog and light values without switching the
		// skybox.
		SetRenderSetting();
	}

	public void Stop()
	{
		m_Enable = false;
	}

	public void Continue()
	{
		m_Enable = true;
	}
	
	public void SetRandomChangeColor()
	{
		// Random.Range with ints excludes the upper bound, so only the enum values 0, 1 and 2 can
		// be picked.
		m_CurrentTimeType = (ETimeType)UnityEngine.Random.Range(0,3);
		ChangeColor(m_CurrentTimeType);
		SetStreetLight();	
	}

	public void ChangeColor(ETimeType Type)
	{
		m_CurrentTimeType = Type;

		ObjectManagerScript.CameraMain.backgroundColor = m_MapConfig[(int)Type].m_CameraColor;
		RenderSettings.fogColor = m_MapConfig[(int)Type].m_FogColor;
		RenderSettings.fogStartDistance = m_MapConfig[(int)Type].m_FogStart;
		RenderSettings.fogEndDistance = m_MapConfig[(int)Type].m_FogEnd;
		ObjectManagerScript.DirectionalLight.GetComponent<Light>().color = m_MapConfig[(int)Type].m_DirectionalLightColor;
		ObjectManagerScript.DirectionalLight.GetComponent<Light>().intensity = m_MapConfig[(int)Type].m_DirectionalLightIntensity;
		ObjectManagerScript.DirectionalLight.transform.rotation = Quaternion.Euler(m_MapConfig[(int)Type].m_DirectionalLightRotate);
		RenderSettings.ambientLight = m_MapConfig[(int)Type].m_AmbientLightColor;

		// These three types clear to the preset's camera colour instead of drawing a skybox.
		if(Type == ETimeType.eHospital || Type == ETimeType.eTunnel || Type == ETimeType.eBerserker)
		{
			ObjectManagerScript.CameraMain.clearFlags = CameraClearFlags.SolidColor;
		}
		else
		{
			ObjectManagerScript.CameraMain.clearFlags = CameraClearFlags.Skybox;
		}
		
		// Types with no branch here keep the previously assigned skybox material.
		if(Type == ETimeType.eDay)
		{
			ObjectManagerScript.CameraMain.GetComponent<Skybox>().material = TargetMaterial_Day;
		}
		else if(Type == ETimeType.eSunSet)
		{
			ObjectManagerScript.CameraMain.GetComponent<Skybox>().material = TargetMaterial_Sunset;
		}
		else if(Type == ETimeType.eNight)
		{
			ObjectManagerScript.CameraMain.GetComponent<Skybox>().material = TargetMaterial_Night;
		}
		else if(Type == ETimeType.eMist)
		{
			ObjectManagerScript.CameraMain.GetComponent<Skybox>().material = TargetMaterial_Mist;
		}
		else if(Type == ETimeType.eDefence_1)
		{
			ObjectManagerScript.CameraMain.GetComponent<Skybox>().material = TargetMaterial_Defence_1;
		}
		else if(Type == ETimeType.eDefence_2)
		{
			ObjectManagerScript.CameraMain.GetComponent<Skybox>().material = TargetMaterial_Defence_2;
		}
		else if(Type == ETimeType.eDefence_3)
		{
			ObjectManagerScript.CameraMain.GetComponent<Skybox>().material = TargetMaterial_Defence_3;
		}
		else if(Type == ETimeType.eDefence_4)
		{
			ObjectManagerScript.CameraMain.GetComponent<Skybox>().material = TargetMaterial_Defence_4;
		}
		else if(Type == ETimeType.eDefence_5)
		{
			ObjectManagerScript.CameraMain.GetComponent<Skybox>().material = TargetMaterial_Defence_5;
		}
		
		// Accessing renderer.material gives the player's FrontSkyBox its own material instance,
		// which is stored for outside use.
		if(ObjectManagerScript.Player.transform.FindChild("FrontSkyBox") != null)
		{
			m_SkyboxMaterial = ObjectManagerScript.Player.transform.FindChild("FrontSkyBox").renderer.material;
		}
	}
	
	
	public Color GetCameraColor()
	{
		// Follows the same UI-mode rule as GetCurrentTimeType.
		if(GameObject.Find("Game").GetComponent<Game2>().m_UIMode)
		{
			return m_MapConfig[(int)m_CurrentTimeType].m_CameraColor;
		}
		else
		{
			return m_MapConfig[(int)m_DebugTimeType].m_CameraColor;
		}
	}
	
	public Color GetFogColor()
	{
		if(GameObject.Find("Game").GetComponent<Game2>().m_UIMode)
		{
			return m_MapConfig[(int)m_CurrentTimeType].m_FogColor;
		}
		else
		{
			return m_MapConfig[(int)m_DebugTimeType].m_FogColor;
		}
	}
	
	public void SetSkyBoxColor(Color TargetColor,float ChangeTime)
	{
		// StopCoroutine by name only stops coroutines started by name, so both calls use the
		// string form to make a new fade replace the old one.
		m_SkyboxChangeTime = ChangeTime;
		StopCoroutine("SetSkyBoxColor_Cont");
		StartCoroutine("SetSkyBoxColor_Cont",TargetColor);
	}

	
	IEnumerator SetSkyBoxColor_Cont(Color TargetColor)
	{
		Color NextColor = Color.black;
		
		// The target collapses to black or white: any colour other than exact black fades the tint
		// to white.
		if(TargetColor == Color.black)
		{
			NextColor = Color.black;
		}
		else
		{
			NextColor = Color.white;
		}
		
		// The start colour is read from the day material only. All nine materials get the same
		// value, so they move in step.
		Color CurrentTargetMaterialColor =  TargetMaterial_Day.GetColor("_Tint");
		
		float ChangeColorCurrentTime = 0;

		
		while(true)
		{
			ChangeColorCurrentTime += Time.deltaTime;
			
			// For example, a change time of 2 s at 0.5 s elapsed gives Value 0.25. A change time
			// of zero or less jumps straight to the final colour on the first frame.
			if(ChangeColorCurrentTime < m_SkyboxChangeTime)
			{
				float Value = ChangeColorCurrentTime/m_SkyboxChangeTime;
				Color NextMaterialColor = Color.Lerp(CurrentTargetMaterialColor,NextColor,Value);
				TargetMaterial_Day.SetColor("_Tint",NextMaterialColor);
				TargetMaterial_Sunset.SetColor("_Tint",NextMaterialColor);
				TargetMaterial_Night.SetColor("_Tint",NextMaterialColor);
				TargetMaterial_Mist.SetColor("_Tint",NextMaterialColor);
				TargetMaterial_Defence_1.SetColor("_Tint",NextMaterialColor);
				TargetMaterial_Defence_2.SetColor("_Tint",NextMaterialColor);
				TargetMaterial_Defence_3.SetColor("_Tint",NextMaterialColor);
				TargetMaterial_Defence_4.SetColor("_Tint",NextMaterialColor);
				TargetMaterial_Defence_5.SetColor("_Tint",NextMaterialColor);
				yield return null;
			}
			else
			{
				TargetMaterial_Day.SetColor("_Tint",NextColor);
				TargetMaterial_Sunset.SetColor("_Tint",NextColor);
				TargetMaterial_Night.SetColor("_Tint",NextColor);
				TargetMaterial_Mist.SetColor("_Tint",NextColor);
				TargetMaterial_Defence_1.SetColor("_Tint",NextColor);
				TargetMaterial_Defence_2.SetColor("_Tint",NextColor);
				TargetMaterial_Defence_3.SetColor("_Tint",NextColor);
				TargetMaterial_Defence_4.SetColor("_Tint",NextColor);
				TargetMaterial_Defence_5.SetColor("_Tint",NextColor);

				yield break;
			}
		}

	}

	/// <summary>
	/// PVP uses its own indices for day, sunset and night, while the other listed types map the
	/// same in both modes. Types not listed, such as the defence types, fall through to 0.
	/// </summary>
	public int GetLightMapIndex(ETimeType Type)
	{
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
		{
			if(Type == ETimeType.eDay)
			{
				return 5;
			}
			else if(Type == ETimeType.eSunSet)
			{
				return 6;
			}
			else if(Type == ETimeType.eNight)
			{
				return 7;
			}
			else if(Type == ETimeType.eTunnel)
			{
				return 3;
			}
			else if(Type == ETimeType.eHospital)
			{
				return 4;
			}
			else if(Type == ETimeType.eMist)
			{
				return 0;
			}
			else if(Type == ETimeType.eBerserker)
			{
				return 2;
			}
		}
		else
		{
			if(Type == ETimeType.eDay)
			{
				return 0;
			}
			else if(Type == ETimeType.eSunSet)
			{
				return 1;
			}
			else if(Type == ETimeType.eNight)
			{
				return 2;
			}
			else if(Type == ETimeType.eTunnel)
			{
				return 3;
			}
			else if(Type == ETimeType.eHospital)
			{
				return 4;
			}
			else if(Type == ETimeType.eMist)
			{
				return 0;
			}
			else if(Type == ETimeType.eBerserker)
			{
				return 2;
			}
		}


		return 0;
	}

	public int GetLightMapIndex()
	{
		// Same table as the overload above, applied to the current type, or to the debug type
		// outside UI mode.
		ETimeType Type = m_CurrentTimeType;
		
		if(GameObject.Find("Game").GetComponent<Game2>().m_UIMode == false) //編輯器
		{
			Type = m_DebugTimeType;
		}
		
		
		if(DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_PVP)
		{
			if(Type == ETimeType.eDay)
			{
				return 5;
			}
			else if(Type == ETimeType.eSunSet)
			{
				return 6;
			}
			else if(Type == ETimeType.eNight)
			{
				return 7;
			}
			else if(Type == ETimeType.eTunnel)
			{
				return 3;
			}
			else if(Type == ETimeType.eHospital)
			{
				return 4;
			}
			else if(Type == ETimeType.eMist)
			{
				return 0;
			}
			else if(Type == ETimeType.eBerserker)
			{
				return 2;
			}
		}
		else
		{
			if(Type == ETimeType.eDay)
			{
				return 0;
			}
			else if(Type == ETimeType.eSunSet)
			{
				return 1;
			}
			else if(Type == ETimeType.eNight)
			{
				return 2;
			}
			else if(Type == ETimeType.eTunnel)
			{
				return 3;
			}
			else if(Type == ETimeType.eHospital)
			{
				return 4;
			}
			else if(Type == ETimeType.eMist)
			{
				return 0;
			}
			else if(Type == ETimeType.eBerserker)
			{
				return 2;
			}
		}

		return 0;
	}

	
}
