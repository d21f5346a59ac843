/*
 * Drives an on-screen aiming reticle that lives under an effect camera. Start finds the reticle
 * objects and works out clamp bounds from the camera's view, so it must run before AddMove,
 * AddRotate or SetMoveEnable. Each frame, Update steers the movable reticle's x from player
 * motion, keeps a second "real" reticle offset from it by a spread that grows with each shot and
 * decays over time, and shrinks weapon reticle pieces back toward centre. Weapon reticles added
 * through AddCrossHair are parented under the movable one and sorted into per-weapon lists by
 * name. Reload and alarm calls swap their Normal and Reload child pieces, the alarm through a
 * blinking coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/* ------------------------------------------------------------
 * Class Name	: CrossHairManager.cs
 * Description	: 크로스헤어 Manager
 * Update		: 2014.11.09
 * ------------------------------------------------------------
 */
public class CrossHairManager : BaseBehaviour
{
	public bool						m_IsReloadAlram = false;
	public bool						m_CrossHairMaxSize = false;

	/// <summary>
	/// When true, Update sets the reticle's x from the player's move ratio, and SetMoveEnable
	/// applies the normal horizontal limits instead of the jump-mode ones. Start overwrites the
	/// inspector value with the config value.
	/// </summary>
	public bool						m_MoveEnable = false;
	/// <summary>
	/// Scale applied to the player's move ratio: the left value is used when the player's world x
	/// is below zero, the right one otherwise. Start loads both from config, or the defence
	/// variants in defence mode.
	/// </summary>
	public float					m_MoveDeltaLeft = 0.3f;
	public float					m_MoveDeltaRight = 0.3f;
	/// <summary>
	/// Fractions of the camera half-extents used as clamp limits. Start loads left and right from
	/// config, but up and down keep their inspector values until ChangeMaxValue replaces them.
	/// </summary>
	public float					m_MoveLeftMax = 1.0f;
	public float					m_MoveRightMax = 1.0f;
	public float					m_MoveUpMax = 1.0f;
	public float					m_MoveDownMax = 1.0f;
	/// <summary>
	/// Horizontal limit fractions used in place of m_MoveLeftMax and m_MoveRightMax while movement
	/// is disabled.
	/// </summary>
	public float					m_MoveLeftMaxJumpMode = 1.0f;
	public float					m_MoveRightMaxJumpMode = 1.0f;

	/// <summary>
	/// Local x of the reticle captured in Start; horizontal drift is always added to this baseline,
	/// never to the current x.
	/// </summary>
	private float					m_DefaultX;
	/// <summary>
	/// Start and end points of the timed blend started by SetMoveEnable(bool, float). Update
	/// interpolates between them while m_BackTimeCheck is above zero.
	/// </summary>
	private Vector3					m_LastPosition;
	/// <summary>
	/// Blend duration, used as the divisor that turns the time remaining into a 0 to 1 blend
	/// factor.
	/// </summary>
	private float					m_BackTime;
	/// <summary>
	/// Time left in the blend; counts down in Update and is clamped to zero when it ends.
	/// </summary>
	private float					m_BackTimeCheck;
	private Vector3					m_TargetPosition;

	/// <summary>
	/// Signed half-extents of the effect camera's view, measured from the camera position and
	/// computed once in Start. Left and bottom are negative and right and top are their mirrors.
	/// </summary>
	private float					m_top;
	private float					m_bottom;
	private float					m_left;
	private float					m_right;
	/// <summary>
	/// Clamp limits actually applied: each is an extent times its max fraction. SetMoveEnable and
	/// ChangeMaxValue recompute them.
	/// </summary>
	private float					m_topCheck;
	private float					m_bottomCheck;
	private float					m_leftCheck;
	private float					m_rightCheck;

	/// <summary>
	/// CrossHair is the reticle that input and player motion move. CrossHair_Real follows it with a
	/// spread offset, and GetCrossHairPos reports CrossHair_Real.
	/// </summary>
	private GameObject				CrossHair;
	private GameObject				CrossHair_Real;
	private GameObject				Player;
	private Camera					effectCamera;
	private Camera					mainCamera;

	/// <summary>
	/// Reload and weapon-change indicators, which Start re-parents under CrossHair so they move
	/// with it.
	/// </summary>
	private GameObject				m_CrossHair_Reload;
	private GameObject				m_CrossHair_ChangeWeapon;
	/// <summary>
	/// Current distance of CrossHair_Real from CrossHair. AddContinuousShot raises it up to the
	/// player's max distance, and Update lowers it by the decrease speed each frame.
	/// </summary>
	private float					m_CrossHair_RealPosDiff;
	/// <summary>
	/// Cached transforms of the two reticles, so Update avoids the property lookup every frame.
	/// </summary>
	private Transform				m_CrossHairTrans;
	private Transform				m_CrossHair_RealTrans;
	/// <summary>
	/// Unit direction from CrossHair to CrossHair_Real. It is recomputed every frame before the
	/// real reticle snaps back.
	/// </summary>
	private Vector3					VecCross;
	private Vector3					temp;

	private bool					m_IsM60;
	/// <summary>
	/// Single slot for a reticle registered with the M60 flag. Another such call replaces it, and
	/// only CrossHairSizeDecrease reads it.
	/// </summary>
	private GameObject				m_CrossHair_M60;
	private Transform				m_CrossHair_M60_Normal_Left_Tr;
	private Transform				m_CrossHair_M60_Normal_Right_Tr;
	private Transform				m_CrossHair_M60_Reload_Left_Tr;
	private Transform				m_CrossHair_M60_Reload_Right_Tr;

    /// <summary>
    /// When false, Update only pins the reticle's x to zero and skips spread decay and piece
    /// shrinking.
    /// </summary>
    private bool					m_Enable = true;
	/// <summary>
	/// Every registered weapon reticle, used for reload swaps, alarm blinking, alpha and shot
	/// spread. Initialize, Start, OnDestroy and RemoveCrossHair change only this list; the
	/// per-weapon lists below keep their entries.
	/// </summary>
	private List<GameObject>		m_CrossHairList = new List<GameObject>();
	/// <summary>
	/// Parallel lists for SV99 reticles: index i in each list refers to the same reticle, because
	/// AddCrossHair appends to all nine together. ResetCrossHairSize and CrossHairSizeDecrease rely
	/// on that alignment.
	/// </summary>
	private List<GameObject>		m_CrossHair_SV99 = new List<GameObject>();
	private List<Transform>			m_CrossHair_SV99_Normal_Up_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_SV99_Normal_Down_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_SV99_Normal_Left_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_SV99_Normal_Right_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_SV99_Reload_Up_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_SV99_Reload_Down_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_SV99_Reload_Left_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_SV99_Reload_Right_Tr = new List<Transform>();

	/// <summary>
	/// Parallel lists for CZ61 reticles, aligned by index in the same way as the SV99 lists.
	/// </summary>
	private List<GameObject>		m_CrossHair_CZ61 = new List<GameObject>();
	private List<Transform>			m_CrossHair_CZ61_Normal_Up_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_CZ61_Normal_Down_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_CZ61_Normal_Left_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_CZ61_Normal_Right_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_CZ61_Reload_Up_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_CZ61_Reload_Down_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_CZ61_Reload_Left_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_CZ61_Reload_Right_Tr = new List<Transform>();

	/// <summary>
	/// Parallel lists for N4A1 reticles, aligned by index like the SV99 ones.
	/// </summary>
	private List<GameObject>		m_CrossHair_N4A1 = new List<GameObject>();
	private List<Transform>			m_CrossHair_N4A1_Normal_Up_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_N4A1_Normal_Down_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_N4A1_Normal_Left_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_N4A1_Normal_Right_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_N4A1_Reload_Up_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_N4A1_Reload_Down_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_N4A1_Reload_Left_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_N4A1_Reload_Right_Tr = new List<Transform>();

	/// <summary>
	/// M870 reticles have only left and right pieces, so these lists drive horizontal spread alone.
	/// </summary>
	private List<GameObject>		m_CrossHair_M870 = new List<GameObject>();
	private List<Transform>			m_CrossHair_M870_Normal_Left_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_M870_Normal_Right_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_M870_Reload_Left_Tr = new List<Transform>();
	private List<Transform>			m_CrossHair_M870_Reload_Right_Tr = new List<Transform>();

	/// <summary>
	/// Stops any blink coroutine, forgets registered reticles and clears the alarm flag, so the
	/// next SetReloadAlarm(true) is not dropped by its equality guard. StopCoroutine by name
	/// matches because the blink is started by name.
	/// </summary>
	public override void Initialize()
	{
		StopCoroutine("SetReloadAlarm_Cont");
		m_CrossHairList.Clear();
		m_CurrentReloadAlarmState = false;
	}

	/// <summary>
	/// Stops the blink so it does not keep toggling children of reticles that are being torn down.
	/// </summary>
	void OnDestroy()
	{
		StopCoroutine("SetReloadAlarm_Cont");
		m_CrossHairList.Clear();
	}

	/// <summary>
	/// Repeats the Initialize reset, then fetches scene references. CrossHair must be found before
	/// m_DefaultX is read and before the indicators are re-parented under it.
	/// </summary>
	void Start () 
	{
        StopCoroutine("SetReloadAlarm_Cont");
        m_CrossHairList.Clear();
        m_CurrentReloadAlarmState = false;
		Player = ObjectManagerScript.Player;
		
		mainCamera = ObjectManagerScript.CameraMain;
		effectCamera = ObjectManagerScript.CameraEffect;
		
        CrossHair = ObjectManagerScript._2DEffect.transform.FindChild("UI_CrossHair").gameObject;
        CrossHair_Real = ObjectManagerScript._2DEffect.transform.FindChild("UI_CrossHair_Real").gameObject;

		m_CrossHairTrans = CrossHair.transform;
		m_CrossHair_RealTrans = CrossHair_Real.transform;
		
		// Start replaces these inspector values with the shared config, so config values take
		// priority at runtime.
		m_MoveEnable = ObjectManagerScript.ConfigCrossHairScript.m_MoveEnable;
		m_MoveDeltaLeft = ObjectManagerScript.ConfigCrossHairScript.m_MoveDeltaLeft;
		m_MoveDeltaRight = ObjectManagerScript.ConfigCrossHairScript.m_MoveDeltaRight;
        // Defence mode uses its own drift scales; Update later skips applying the drift in that
        // mode anyway.
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            m_MoveDeltaLeft = ObjectManagerScript.ConfigCrossHairScript.m_DefenceMoveDeltaLeft;
            m_MoveDeltaRight = ObjectManagerScript.ConfigCrossHairScript.m_DefenceMoveDeltaRight;
        }
		m_MoveLeftMax = ObjectManagerScript.ConfigCrossHairScript.m_MoveLeftMax;
		m_MoveRightMax = ObjectManagerScript.ConfigCrossHairScript.m_MoveRightMax;
		m_MoveLeftMaxJumpMode = ObjectManagerScript.ConfigCrossHairScript.m_MoveLeftMaxJumpMode;
		m_MoveRightMaxJumpMode = ObjectManagerScript.ConfigCrossHairScript.m_MoveRightMaxJumpMode;

		// Baseline for horizontal drift; later x values are m_DefaultX plus the drift, clamped.
		m_DefaultX = CrossHair.transform.localPosition.x;

		// Viewport (0,0) is the view's bottom-left corner; only screenPoint1 is converted below.
		Vector3	screenPoint1 = Vector3.zero;
		Vector3	screenPoint2 = Vector3.zero;
		screenPoint1.x = 0.0f;
		screenPoint1.y = 0.0f;
		screenPoint2.x = 1.0f;
		screenPoint2.y = 1.0f;
		
		Vector3 bottomLeft = effectCamera.ViewportToWorldPoint(screenPoint1);
		
		// Offset of the left view edge from the camera's x, negative. The right edge is taken as
		// its mirror, so the limits are symmetric. For example, a half-width of 2 gives m_left -2
		// and m_right 2, and with m_MoveLeftMax 0.5 the left limit is -1.
		m_left = bottomLeft.x - effectCamera.transform.position.x;
		m_right = -m_left;
		
		m_leftCheck = m_left * m_MoveLeftMax;
		m_rightCheck = m_right * m_MoveRightMax;
		
		// Here the camera y is added rather than subtracted, and the top is taken as the mirror.
		// For example, bottomLeft.y -1.5 with camera y 0 gives m_bottom -1.5 and m_top 1.5.
		m_bottom = bottomLeft.y + effectCamera.transform.position.y;//값이 -로 나오네;;; 끝...
		m_top = -m_bottom;
		
		// The vertical limits use the up and down fractions as they stand at Start, because Start
		// does not load them from config.
		m_bottomCheck = m_bottom * m_MoveDownMax;
		m_topCheck = m_top * m_MoveUpMax;

        // The indicators come from the in-game event handler and are re-parented at local zero, so
        // they sit centred on the movable reticle.
        m_CrossHair_Reload = ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_CrossHair_Reload;
        m_CrossHair_ChangeWeapon = ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_CrossHair_WeaponChange;

		m_CrossHair_Reload.transform.parent = CrossHair.transform;
		m_CrossHair_Reload.transform.localPosition = Vector3.zero;

        m_CrossHair_ChangeWeapon.transform.parent = CrossHair.transform;
        m_CrossHair_ChangeWeapon.transform.localPosition = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () 
	{
        // While disabled, only x is reset to zero and y is kept. The early return also freezes the
        // spread decay and the piece shrinking.
        if (m_Enable == false)
        {
            Vector3 temp2 = CrossHair.transform.localPosition;
            temp2.x = 0;
            CrossHair.transform.localPosition = temp2;
            return;
        }

		// 가로 조준점 움직임
		if( m_MoveEnable )
		{
			// A timed return from SetMoveEnable is running. The factor rises from 0 to 1 as
			// m_BackTimeCheck falls from m_BackTime to 0; with m_BackTime 0.5, 0.2 s in gives a
			// remaining time of 0.3 and a factor of 0.4. Vector3.Lerp clamps any overshoot past 1.
			// m_BackTime is positive whenever this branch runs, because both values come from the
			// same time argument.
			if( m_BackTimeCheck > 0.0f )
			{
				m_BackTimeCheck -= Time.deltaTime;
				m_CrossHairTrans.localPosition = Vector3.Lerp(m_LastPosition,m_TargetPosition,Mathf.Abs(m_BackTimeCheck - m_BackTime)/m_BackTime);
				if( m_BackTimeCheck < 0.0f )
				{
					// Clamps the remaining time at zero so the drift branch takes over on the next
					// frame.
					m_BackTimeCheck = 0.0f;
				}
			}
			else
			{
				Vector3 temp = CrossHair.transform.localPosition;
				
				float moveDelta = 0.0f;
		
				// The side is picked by the sign of the player's world x; exactly zero uses the
				// right-hand scale.
				if( Player.transform.position.x < 0.0f )
				{
					moveDelta = m_MoveDeltaLeft;
               
				}
				else
				{
					moveDelta = m_MoveDeltaRight;
				}
		
				// Drift is baseline plus scale times move ratio. For example, default 0, delta 0.3
				// and ratio 0.5 give x 0.15 before clamping.
				temp.x = m_DefaultX + moveDelta * Player.GetComponent<Player>().GetCurrentMoveRatio();
				
				if( temp.x < m_leftCheck ) temp.x = m_leftCheck;
				
				if( temp.x > m_rightCheck ) temp.x = m_rightCheck;

                // In defence mode the computed drift is discarded, so x stays wherever AddMove
                // last put it.
                if (DataManager.Instance().m_MyGameInfo.m_GameMode != CommonDefine.EGameMode.GAME_MODE_DEFENCE)
                {
                    m_CrossHairTrans.localPosition = temp;
                }
                
			} 
        }

        // CrossHair_Real이 뒤로 가는 효과
        {
            // The direction is taken before the real reticle snaps back. If the two reticles
            // coincide, normalized yields a zero vector and no offset is applied.
            VecCross = m_CrossHair_RealTrans.localPosition - m_CrossHairTrans.localPosition;
            VecCross = VecCross.normalized;

            // The real reticle is re-placed from the movable one each frame, so it follows input
            // and drift and then gets its shrinking offset along the stored direction.
            m_CrossHair_RealTrans.localPosition = m_CrossHairTrans.localPosition;

            // Decay for this frame is speed times frame time. For example, an offset of 0.5 with
            // speed 1 and a 0.1 s frame leaves 0.4.
            float temp = ObjectManagerScript.PlayerScript.m_CrossHair_DecreaseSpeed * Time.deltaTime;
            if (m_CrossHair_RealPosDiff > temp)
            {
                m_CrossHair_RealPosDiff -= temp;
                m_CrossHair_RealTrans.localPosition += VecCross * m_CrossHair_RealPosDiff;
            }
            else
            {
                // When the decay would reach or pass zero, the offset is zeroed and the two
                // reticles coincide.
                m_CrossHair_RealPosDiff = 0.0f;
                m_CrossHair_RealTrans.localPosition = m_CrossHairTrans.localPosition;
            }
        }

        // CrossHair Size Decrease
        CrossHairSizeDecrease();
	}

	/// <summary>
	/// Returns the real reticle's position in effect-camera viewport coordinates, where (0,0) is
	/// bottom-left and (1,1) is top-right, with z dropped. It returns (0,0) when CrossHair is
	/// missing or destroyed, but it reads the transform of CrossHair_Real.
	/// </summary>
	public Vector2 GetCrossHairPos()
	{
		Vector2 pos = Vector2.zero;
        if (CrossHair)
		{
            Vector3 worldPoint = m_CrossHair_RealTrans.position;
			Vector3 viewportPoint = effectCamera.WorldToViewportPoint(worldPoint);
			pos.x = viewportPoint.x;
			pos.y = viewportPoint.y;
		}
		return pos;
	}

    public bool GetEnable()
    {
        return m_Enable;
    }
	
	/// <summary>
	/// Shows or hides the movable reticle and runs Update at once, so a disable pins x this frame
	/// instead of the next. Disabling hides the reload and weapon-change indicators. Enabling
	/// restores alpha 1 on every registered reticle, which undoes the alpha 0 set by
	/// SetReload(true).
	/// </summary>
	public void SetEnable( bool Enable )
	{
        m_Enable = Enable;
        CrossHair.SetActive(m_Enable);
        Update();
		if (!m_Enable)
        {
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCrossHairReload(false, 0.0f);
            ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetCrossHairChangeWeapon(false, 0.0f);
        }
        else
        {
            // 일단 Alpha값 계속 Set해준다..
            for (int i = 0; i < m_CrossHairList.Count; i++)
            {
                m_CrossHairList[i].transform.GetComponent<CP_UI_Alpha>().SetAlpha(1.0f);
            }
        }
	}
	
	/// <summary>
	/// Moves the reticle horizontally by subtracting Move. Off handheld devices the step is divided
	/// by timeScale, so slow motion does not slow the reticle: Move 0.1 at timeScale 0.5 moves 0.2.
	/// A zero timeScale uses the raw step to avoid dividing by zero. While drift is active outside
	/// defence mode, Update overwrites this x on the next frame.
	/// </summary>
	public void AddMove( float Move )
	{
		Vector3 temp = CrossHair.transform.localPosition;

        if (SystemInfo.deviceType == DeviceType.Handheld)
        {
            temp.x -= Move;
        }
        else if (Time.timeScale > 0.0f)
        {
            temp.x -= Move / Time.timeScale;
        }
        else
        {
            temp.x -= Move;
        }

		// Keeps x inside the horizontal limits chosen by SetMoveEnable.
		if( temp.x < m_leftCheck ) temp.x = m_leftCheck;
		if( temp.x > m_rightCheck ) temp.x = m_rightCheck;
		
		CrossHair.transform.localPosition = temp;
	}
	
	/// <summary>
	/// Moves the reticle vertically by a fifth of Rotate. The unscaled path is taken only for
	/// handheld devices in jump mode; otherwise the step is divided by timeScale, except when
	/// timeScale is zero. For example, Rotate 1 at timeScale 0.5 lowers y by 0.4.
	/// </summary>
	public void AddRotate( float Rotate, bool _IsJumpMode = false )
	{
		Vector3 temp = CrossHair.transform.localPosition;

        if (_IsJumpMode && SystemInfo.deviceType == DeviceType.Handheld)
        {
            temp.y -= (Rotate * 0.2f);
        }
        else if (Time.timeScale > 0.0f)
        {
            temp.y -= (Rotate * 0.2f) / Time.timeScale;
        }
        else
        {
            temp.y -= (Rotate * 0.2f);
        }

		// Clamps y to the vertical limits set by Start, SetMoveEnable or ChangeMaxValue.
		if( temp.y < m_bottomCheck ) temp.y = m_bottomCheck;
		if( temp.y > m_topCheck ) temp.y = m_topCheck;
		
		CrossHair.transform.localPosition = temp;
	}
	
	/// <summary>
	/// Chooses which horizontal fractions bound the reticle: the normal ones while drift is enabled
	/// and the jump-mode ones otherwise. With m_left -2 and a jump-mode fraction 0.8, the left
	/// limit becomes -1.6. The vertical limits are rebuilt the same way in both branches. The
	/// current position is not re-clamped here.
	/// </summary>
	public void SetMoveEnable( bool Enable )
	{
		m_MoveEnable = Enable;

		if( m_MoveEnable )
		{
			m_leftCheck = m_left * m_MoveLeftMax;
			m_rightCheck = m_right * m_MoveRightMax;
			m_bottomCheck = m_bottom * m_MoveDownMax;
			m_topCheck = m_top * m_MoveUpMax;
		}
		else
		{
			m_leftCheck = m_left * m_MoveLeftMaxJumpMode;
			m_rightCheck = m_right * m_MoveRightMaxJumpMode;
			m_bottomCheck = m_bottom * m_MoveDownMax;
			m_topCheck = m_top * m_MoveUpMax;
		}
	}
	
	/// <summary>
	/// Same limit selection as the one-argument overload. When enabling, it also starts a blend
	/// from the current position to the drift position, lasting time seconds.
	/// </summary>
	public void SetMoveEnable( bool Enable, float time)
	{
		m_MoveEnable = Enable;

		if( m_MoveEnable )
		{
			m_leftCheck = m_left * m_MoveLeftMax;
			m_rightCheck = m_right * m_MoveRightMax;
			m_bottomCheck = m_bottom * m_MoveDownMax;
			m_topCheck = m_top * m_MoveUpMax;
		}
		else
		{
			m_leftCheck = m_left * m_MoveLeftMaxJumpMode;
			m_rightCheck = m_right * m_MoveRightMaxJumpMode;
			m_bottomCheck = m_bottom * m_MoveDownMax;
			m_topCheck = m_top * m_MoveUpMax;
		}
		
		if( m_MoveEnable )
		{
			// Both timers get the same value, so Update's blend factor starts at 0 and its divisor
			// is the full duration.
			m_BackTime = time;
			m_BackTimeCheck = time;
			// The blend starts from wherever AddMove or AddRotate left the reticle.
			m_LastPosition = CrossHair.transform.localPosition;
			
			//x축 값 설정
			Vector3 temp = CrossHair.transform.localPosition;
           
			float moveDelta = 0.0f;
		
			if( Player.transform.position.x < 0.0f )
			{
				moveDelta = m_MoveDeltaLeft;
                
			}
			else
			{
				moveDelta = m_MoveDeltaRight;
			}
		
			// Same drift formula and side choice as Update, so the blend ends where normal drift
			// takes over.
			temp.x = m_DefaultX + moveDelta * Player.GetComponent<Player>().GetCurrentMoveRatio();
			
			if( temp.x < m_leftCheck ) temp.x = m_leftCheck;
			
			if( temp.x > m_rightCheck ) temp.x = m_rightCheck;
			
			// The target keeps the current y and z, so only x is blended.
			m_TargetPosition = temp;
			
			// With a zero duration, Update never enters the blend branch, so the target is applied
			// here directly.
			if( time == 0.0f )
			{
				CrossHair.transform.localPosition = m_TargetPosition;
			}
		}
	}
	
	/// <summary>
	/// Registers a weapon reticle. It is sorted by the first name match in the order SV99, CZ61,
	/// N4A1, M870, and its directional children are cached in that weapon's parallel lists. An
	/// M870-named reticle with the M60 flag goes to the single M60 slot instead; the flag has no
	/// effect for other names. A name matching none is kept only in the master list. The child
	/// pieces looked up below must exist, or the SetActive calls fail.
	/// </summary>
	public void AddCrossHair( GameObject GunCrossHair, bool M60 = false )
	{
		m_CrossHairList.Add( GunCrossHair );
		if( GunCrossHair.name.Contains("SV99") )
		{
			m_CrossHair_SV99.Add( GunCrossHair );
			m_CrossHair_SV99_Normal_Up_Tr.Add( GunCrossHair.transform.FindChild("Normal_Up") );
			m_CrossHair_SV99_Normal_Down_Tr.Add( GunCrossHair.transform.FindChild("Normal_Down") );
			m_CrossHair_SV99_Normal_Left_Tr.Add( GunCrossHair.transform.FindChild("Normal_Left") );
			m_CrossHair_SV99_Normal_Right_Tr.Add( GunCrossHair.transform.FindChild("Normal_Right") );
			m_CrossHair_SV99_Reload_Up_Tr.Add( GunCrossHair.transform.FindChild("Reload_Up") );
			m_CrossHair_SV99_Reload_Down_Tr.Add( GunCrossHair.transform.FindChild("Reload_Down") );
			m_CrossHair_SV99_Reload_Left_Tr.Add( GunCrossHair.transform.FindChild("Reload_Left") );
			m_CrossHair_SV99_Reload_Right_Tr.Add( GunCrossHair.transform.FindChild("Reload_Right") );
		}
		else if( GunCrossHair.name.Contains("CZ61") )
		{
			m_CrossHair_CZ61.Add( GunCrossHair );
			m_CrossHair_CZ61_Normal_Up_Tr.Add( GunCrossHair.transform.FindChild("Normal_Up") );
			m_CrossHair_CZ61_Normal_Down_Tr.Add( GunCrossHair.transform.FindChild("Normal_Down") );
			m_CrossHair_CZ61_Normal_Left_Tr.Add( GunCrossHair.transform.FindChild("Normal_Left") );
			m_CrossHair_CZ61_Normal_Right_Tr.Add( GunCrossHair.transform.FindChild("Normal_Right") );
			m_CrossHair_CZ61_Reload_Up_Tr.Add( GunCrossHair.transform.FindChild("Reload_Up") );
			m_CrossHair_CZ61_Reload_Down_Tr.Add( GunCrossHair.transform.FindChild("Reload_Down") );
			m_CrossHair_CZ61_Reload_Left_Tr.Add( GunCrossHair.transform.FindChild("Reload_Left") );
			m_CrossHair_CZ61_Reload_Right_Tr.Add( GunCrossHair.transform.FindChild("Reload_Right") );
		}
		else if( GunCrossHair.name.Contains("N4A1") )
		{
			m_CrossHair_N4A1.Add( GunCrossHair );
			m_CrossHair_N4A1_Normal_Up_Tr.Add( GunCrossHair.transform.FindChild("Normal_Up") );
			m_CrossHair_N4A1_Normal_Down_Tr.Add( GunCrossHair.transform.FindChild("Normal_Down") );
			m_CrossHair_N4A1_Normal_Left_Tr.Add( GunCrossHair.transform.FindChild("Normal_Left") );
			m_CrossHair_N4A1_Normal_Right_Tr.Add( GunCrossHair.transform.FindChild("Normal_Right") );
			m_CrossHair_N4A1_Reload_Up_Tr.Add( GunCrossHair.transform.FindChild("Reload_Up") );
			m_CrossHair_N4A1_Reload_Down_Tr.Add( GunCrossHair.transform.FindChild("Reload_Down") );
			m_CrossHair_N4A1_Reload_Left_Tr.Add( GunCrossHair.transform.FindChild("Reload_Left") );
			m_CrossHair_N4A1_Reload_Right_Tr.Add( GunCrossHair.transform.FindChild("Reload_Right") );
		}
		else if( GunCrossHair.name.Contains("M870") )
		{
			if(M60)
			{
				m_CrossHair_M60 = GunCrossHair;
				m_CrossHair_M60_Normal_Left_Tr = m_CrossHair_M60.transform.FindChild("Normal_Left");
				m_CrossHair_M60_Normal_Right_Tr = m_CrossHair_M60.transform.FindChild("Normal_Right");
				m_CrossHair_M60_Reload_Left_Tr = m_CrossHair_M60.transform.FindChild("Reload_Left");
				m_CrossHair_M60_Reload_Right_Tr = m_CrossHair_M60.transform.FindChild("Reload_Right");
			}
			else
			{
				m_CrossHair_M870.Add( GunCrossHair );
				m_CrossHair_M870_Normal_Left_Tr.Add( GunCrossHair.transform.FindChild("Normal_Left") );
				m_CrossHair_M870_Normal_Right_Tr.Add( GunCrossHair.transform.FindChild("Normal_Right") );
				m_CrossHair_M870_Reload_Left_Tr.Add( GunCrossHair.transform.FindChild("Reload_Left") );
				m_CrossHair_M870_Reload_Right_Tr.Add( GunCrossHair.transform.FindChild("Reload_Right") );
			}
		}

		// Parenting at local zero makes the reticle follow CrossHair. Shot spread later measures
		// piece positions from this zero local position.
		GunCrossHair.transform.parent = CrossHair.transform;
		GunCrossHair.transform.localPosition = Vector3.zero;
        // Every reticle must have Normal and Reload children; new reticles start in the non-reload
        // look.
        GunCrossHair.transform.FindChild("Normal").gameObject.SetActive(true);
        GunCrossHair.transform.FindChild("Reload").gameObject.SetActive(false);
		
		// Piece visibility matches the non-reload look that SetReload and the alarm restore. N4A1
		// additionally starts with its Normal_Circle hidden.
		if( GunCrossHair.name.Contains("CZ61") || GunCrossHair.name.Contains("SV99") )
		{
			GunCrossHair.transform.FindChild("Normal_Up").gameObject.SetActive(true);
			GunCrossHair.transform.FindChild("Normal_Down").gameObject.SetActive(true);
			GunCrossHair.transform.FindChild("Normal_Left").gameObject.SetActive(true);
			GunCrossHair.transform.FindChild("Normal_Right").gameObject.SetActive(true);
			GunCrossHair.transform.FindChild("Reload_Up").gameObject.SetActive(false);
			GunCrossHair.transform.FindChild("Reload_Down").gameObject.SetActive(false);
			GunCrossHair.transform.FindChild("Reload_Left").gameObject.SetActive(false);
			GunCrossHair.transform.FindChild("Reload_Right").gameObject.SetActive(false);
		}
		else if( GunCrossHair.name.Contains("M870"))
		{
			GunCrossHair.transform.FindChild("Normal_Left").gameObject.SetActive(true);
			GunCrossHair.transform.FindChild("Normal_Right").gameObject.SetActive(true);
			GunCrossHair.transform.FindChild("Reload_Left").gameObject.SetActive(false);
			GunCrossHair.transform.FindChild("Reload_Right").gameObject.SetActive(false);
		}
		else if( GunCrossHair.name.Contains("N4A1") )
		{
			GunCrossHair.transform.FindChild("Normal_Up").gameObject.SetActive(true);
			GunCrossHair.transform.FindChild("Normal_Down").gameObject.SetActive(true);
			GunCrossHair.transform.FindChild("Normal_Left").gameObject.SetActive(true);
			GunCrossHair.transform.FindChild("Normal_Right").gameObject.SetActive(true);
            GunCrossHair.transform.FindChild("Normal_Circle").gameObject.SetActive(false);
			GunCrossHair.transform.FindChild("Reload_Up").gameObject.SetActive(false);
			GunCrossHair.transform.FindChild("Reload_Down").gameObject.SetActive(false);
			GunCrossHair.transform.FindChild("Reload_Left").gameObject.SetActive(false);
			GunCrossHair.transform.FindChild("Reload_Right").gameObject.SetActive(false);
		}

		// Each reticle needs a CP_UI_Alpha component; alpha starts fully visible.
		GunCrossHair.transform.GetComponent<CP_UI_Alpha>().SetAlpha(1.0f);
	}
	
	/// <summary>
	/// Drops the reticle from the master list and unparents it. Its per-weapon list entries stay,
	/// so CrossHairSizeDecrease still shrinks it while its object is active, and the parallel
	/// indices stay aligned.
	/// </summary>
	public void RemoveCrossHair( GameObject GunCrossHair )
	{
		m_CrossHairList.Remove( GunCrossHair );
		GunCrossHair.transform.parent = null;
	}
	
	/// <summary>
	/// Rescales the vertical limits and stores the fractions, so later SetMoveEnable calls keep
	/// them. AddRotate(0) adds nothing and only re-clamps y into the new range: with m_top 1.5 and
	/// MaxUpValue 0.5 the top becomes 0.75, and y 1.0 drops to 0.75.
	/// </summary>
	public void ChangeMaxValue( float MaxUpValue, float MaxDownValue )
	{
		m_topCheck = m_top * MaxUpValue;
		m_bottomCheck = m_bottom * MaxDownValue;
		m_MoveDownMax = MaxDownValue;
		m_MoveUpMax = MaxUpValue;
		
		AddRotate( 0 );
	}
	
	/// <summary>
	/// Stops any alarm blink, then puts every registered reticle in the non-reload piece layout.
	/// The argument decides only visibility: true sets alpha 0 and false sets alpha 1.
	/// </summary>
	public void SetReload( bool v )
	{
		StopCoroutine("SetReloadAlarm_Cont");
        if (v == true)
        {
            for (int i = 0; i < m_CrossHairList.Count; i++)
            {
                m_CrossHairList[i].transform.FindChild("Normal").gameObject.SetActive(true);
                m_CrossHairList[i].transform.FindChild("Reload").gameObject.SetActive(false);
                if (m_CrossHairList[i].name.Contains("CZ61") || m_CrossHairList[i].name.Contains("SV99"))
                {
                    m_CrossHairList[i].transform.FindChild("Normal_Up").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Down").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Left").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Right").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Reload_Up").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Down").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Left").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Right").gameObject.SetActive(false);
                }
                else if (m_CrossHairList[i].name.Contains("M870"))
                {
                    m_CrossHairList[i].transform.FindChild("Normal_Left").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Right").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Reload_Left").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Right").gameObject.SetActive(false);
                }
                else if (m_CrossHairList[i].name.Contains("N4A1"))
                {
                    m_CrossHairList[i].transform.FindChild("Normal_Up").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Down").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Left").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Right").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Reload_Up").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Down").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Left").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Right").gameObject.SetActive(false);
                }
                // Reloading hides the whole reticle through alpha instead of switching to the
                // Reload pieces.
                m_CrossHairList[i].transform.GetComponent<CP_UI_Alpha>().SetAlpha(0.0f);
            }
        }
        else
        {

            for (int i = 0; i < m_CrossHairList.Count; i++)
            {
                m_CrossHairList[i].transform.FindChild("Normal").gameObject.SetActive(true);
                m_CrossHairList[i].transform.FindChild("Reload").gameObject.SetActive(false);
                if (m_CrossHairList[i].name.Contains("CZ61") || m_CrossHairList[i].name.Contains("SV99"))
                {
                    m_CrossHairList[i].transform.FindChild("Normal_Up").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Down").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Left").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Right").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Reload_Up").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Down").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Left").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Right").gameObject.SetActive(false);
                }
                else if (m_CrossHairList[i].name.Contains("M870"))
                {
                    m_CrossHairList[i].transform.FindChild("Normal_Left").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Right").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Reload_Left").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Right").gameObject.SetActive(false);
                }
                else if (m_CrossHairList[i].name.Contains("N4A1"))
                {
                    m_CrossHairList[i].transform.FindChild("Normal_Up").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Down").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Left").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Right").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Reload_Up").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Down").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Left").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Right").gameObject.SetActive(false);
                }
                m_CrossHairList[i].transform.GetComponent<CP_UI_Alpha>().SetAlpha(1.0f);
            }
        }
    }

    /// <summary>
    /// Last alarm state applied, used both to skip repeated requests and as the coroutine's loop
    /// condition.
    /// </summary>
    bool m_CurrentReloadAlarmState = false;
    public void SetReloadAlarm(bool v)
    {
        // Repeated requests for the current state return at once, so callers may call this every
        // frame.
        if (m_CurrentReloadAlarmState == v)
            return;

        // Devices with a low-frame level of 4 or more never blink, and the state is not recorded
        // for them.
        if (ObjectManagerScript.PlayerScript.m_IsLowFrameDevice >= 4)
            return;

        if (v == true)
        {
            // Stopping first keeps only one blink running. The flag is set before starting,
            // because StartCoroutine runs the body up to its first yield straight away and the
            // loop tests the flag there.
            StopCoroutine("SetReloadAlarm_Cont");
            m_CurrentReloadAlarmState = true;
            StartCoroutine("SetReloadAlarm_Cont");
        }
        else
        {
            // Turning the alarm off stops the blink and restores the non-reload look at full
            // alpha, whichever half-cycle it was in.
            StopCoroutine("SetReloadAlarm_Cont");

            for (int i = 0; i < m_CrossHairList.Count; i++)
            {
                m_CrossHairList[i].transform.FindChild("Normal").gameObject.SetActive(true);
                m_CrossHairList[i].transform.FindChild("Reload").gameObject.SetActive(false);
                if (m_CrossHairList[i].name.Contains("CZ61") || m_CrossHairList[i].name.Contains("SV99"))
                {
                    m_CrossHairList[i].transform.FindChild("Normal_Up").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Down").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Left").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Right").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Reload_Up").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Down").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Left").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Right").gameObject.SetActive(false);
                }
                else if (m_CrossHairList[i].name.Contains("M870"))
                {
                    m_CrossHairList[i].transform.FindChild("Normal_Left").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Right").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Reload_Left").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Right").gameObject.SetActive(false);
                }
                else if (m_CrossHairList[i].name.Contains("N4A1"))
                {
                    m_CrossHairList[i].transform.FindChild("Normal_Up").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Down").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Left").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Right").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Reload_Up").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Down").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Left").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Right").gameObject.SetActive(false);
                }
                m_CrossHairList[i].transform.GetComponent<CP_UI_Alpha>().SetAlpha(1.0f);
            }
        }

        m_CurrentReloadAlarmState = v;
    }
    /// <summary>
    /// Blinks all registered reticles: after 0.08 s it shows the Normal pieces, and after another
    /// 0.08 s the Reload pieces, so one cycle takes 0.16 s. WaitForSeconds follows scaled time, so
    /// the blink pauses when timeScale is 0. The flag is tested only at the top of each cycle.
    /// </summary>
    private IEnumerator SetReloadAlarm_Cont()
    {
        while (m_CurrentReloadAlarmState == true)
        {
            yield return new WaitForSeconds(0.08f);

            for (int i = 0; i < m_CrossHairList.Count; i++)
            {
                m_CrossHairList[i].transform.FindChild("Normal").gameObject.SetActive(true);
                m_CrossHairList[i].transform.FindChild("Reload").gameObject.SetActive(false);
                if (m_CrossHairList[i].name.Contains("CZ61") || m_CrossHairList[i].name.Contains("SV99"))
                {
                    m_CrossHairList[i].transform.FindChild("Normal_Up").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Down").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Left").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Right").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Reload_Up").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Down").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Left").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Right").gameObject.SetActive(false);
                }
                else if (m_CrossHairList[i].name.Contains("M870"))
                {
                    m_CrossHairList[i].transform.FindChild("Normal_Left").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Right").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Reload_Left").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Right").gameObject.SetActive(false);
                }
                else if (m_CrossHairList[i].name.Contains("N4A1"))
                {
                    m_CrossHairList[i].transform.FindChild("Normal_Up").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Down").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Left").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Normal_Right").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Reload_Up").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Down").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Left").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Right").gameObject.SetActive(false);
                }
                m_CrossHairList[i].transform.GetComponent<CP_UI_Alpha>().SetAlpha(1.0f);
            }

            yield return new WaitForSeconds(0.08f);

            for (int i = 0; i < m_CrossHairList.Count; i++)
            {
                // Second half-cycle: the inverse of the first, showing Reload and its directional
                // pieces and hiding the Normal ones.
                m_CrossHairList[i].transform.FindChild("Normal").gameObject.SetActive(false);
                m_CrossHairList[i].transform.FindChild("Reload").gameObject.SetActive(true);
                if (m_CrossHairList[i].name.Contains("CZ61") || m_CrossHairList[i].name.Contains("SV99"))
                {
                    m_CrossHairList[i].transform.FindChild("Normal_Up").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Normal_Down").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Normal_Left").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Normal_Right").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Up").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Reload_Down").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Reload_Left").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Reload_Right").gameObject.SetActive(true);
                }
                else if (m_CrossHairList[i].name.Contains("M870"))
                {
                    m_CrossHairList[i].transform.FindChild("Normal_Left").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Normal_Right").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Left").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Reload_Right").gameObject.SetActive(true);
                }
                else if (m_CrossHairList[i].name.Contains("N4A1"))
                {
                    m_CrossHairList[i].transform.FindChild("Normal_Up").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Normal_Down").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Normal_Left").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Normal_Right").gameObject.SetActive(false);
                    m_CrossHairList[i].transform.FindChild("Reload_Up").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Reload_Down").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Reload_Left").gameObject.SetActive(true);
                    m_CrossHairList[i].transform.FindChild("Reload_Right").gameObject.SetActive(true);
                }
                m_CrossHairList[i].transform.GetComponent<CP_UI_Alpha>().SetAlpha(1.0f);
            }
        }
    }

	/// <summary>
	/// Re-centres vertically only, keeping x. No clamp is applied, so zero is used as it is.
	/// </summary>
	public void MoveToCenterRotate()
	{
		Vector3 temp = CrossHair.transform.localPosition;
		temp.y = 0;
		
		CrossHair.transform.localPosition = temp;
	}

	/// <summary>
	/// Collapses every cached piece of each SV99, CZ61 and N4A1 reticle to local x and y zero. All
	/// pieces of a reticle take the Up piece's z. M870 pieces zero only x and copy the Left piece's
	/// y and z. The M60 slot is not reset.
	/// </summary>
	public void ResetCrossHairSize()
	{
		Vector3 temp;
		//SV99
		for( int i = 0; i < m_CrossHair_SV99.Count; i++ )
		{
			temp = m_CrossHair_SV99_Normal_Up_Tr[i].localPosition;
			temp.x = 0; temp.y = 0;
			m_CrossHair_SV99_Normal_Up_Tr[i].localPosition = temp;
			m_CrossHair_SV99_Reload_Up_Tr[i].localPosition = temp;
			
			m_CrossHair_SV99_Normal_Down_Tr[i].localPosition = temp;
			m_CrossHair_SV99_Reload_Down_Tr[i].localPosition = temp;
			
			m_CrossHair_SV99_Normal_Left_Tr[i].localPosition = temp;
			m_CrossHair_SV99_Reload_Left_Tr[i].localPosition = temp;
			
			m_CrossHair_SV99_Normal_Right_Tr[i].localPosition = temp;
			m_CrossHair_SV99_Reload_Right_Tr[i].localPosition = temp;
		}
		
		//CZ61
		for( int i = 0; i < m_CrossHair_CZ61.Count; i++ )
		{
			temp = m_CrossHair_CZ61_Normal_Up_Tr[i].localPosition;
			temp.x = 0; temp.y = 0;
			m_CrossHair_CZ61_Normal_Up_Tr[i].localPosition = temp;
			m_CrossHair_CZ61_Reload_Up_Tr[i].localPosition = temp;
			
			m_CrossHair_CZ61_Normal_Down_Tr[i].localPosition = temp;
			m_CrossHair_CZ61_Reload_Down_Tr[i].localPosition = temp;
			
			m_CrossHair_CZ61_Normal_Left_Tr[i].localPosition = temp;
			m_CrossHair_CZ61_Reload_Left_Tr[i].localPosition = temp;
			
			m_CrossHair_CZ61_Normal_Right_Tr[i].localPosition = temp;
			m_CrossHair_CZ61_Reload_Right_Tr[i].localPosition = temp;
		}
		
		//N4A1
		for( int i = 0; i < m_CrossHair_N4A1.Count; i++ )
		{
			temp = m_CrossHair_N4A1_Normal_Up_Tr[i].localPosition;
			temp.x = 0; temp.y = 0;
			m_CrossHair_N4A1_Normal_Up_Tr[i].localPosition = temp;
			m_CrossHair_N4A1_Reload_Up_Tr[i].localPosition = temp;
			
			m_CrossHair_N4A1_Normal_Down_Tr[i].localPosition = temp;
			m_CrossHair_N4A1_Reload_Down_Tr[i].localPosition = temp;
			
			m_CrossHair_N4A1_Normal_Left_Tr[i].localPosition = temp;
			m_CrossHair_N4A1_Reload_Left_Tr[i].localPosition = temp;
			
			m_CrossHair_N4A1_Normal_Right_Tr[i].localPosition = temp;
			m_CrossHair_N4A1_Reload_Right_Tr[i].localPosition = temp;
		}
		
		//M870
		for( int i = 0; i < m_CrossHair_M870.Count; i++ )
		{
			temp = m_CrossHair_M870_Normal_Left_Tr[i].localPosition;
			
			temp.x = 0;
			
			m_CrossHair_M870_Normal_Left_Tr[i].localPosition = temp;
			m_CrossHair_M870_Reload_Left_Tr[i].localPosition = temp;
			
			m_CrossHair_M870_Normal_Right_Tr[i].localPosition = temp;
			m_CrossHair_M870_Reload_Right_Tr[i].localPosition = temp;
		}
	
	}

	/// <summary>
	/// Called every frame by Update. It eases every spread piece of each active reticle back toward
	/// local zero by the size-decrease speed times frame time. A step can overshoot zero once; the
	/// next frame then snaps it to exactly zero. For example, Up at y 0.05 with a step of 0.1 goes
	/// to -0.05 and then to 0. The activeSelf check uses the reticle's own flag, not its parents'.
	/// </summary>
	public void CrossHairSizeDecrease()
	{
		for( int i = 0; i < m_CrossHair_SV99.Count; i++ )
		{
			if( m_CrossHair_SV99[i] != null && m_CrossHair_SV99[i].activeSelf )
			{
				// Up pieces sit at positive y and shrink downward; each Reload piece copies its
				// Normal twin so a reload swap shows no jump.
				Vector3 NormalUp_Pos = m_CrossHair_SV99_Normal_Up_Tr[i].localPosition;
				if( NormalUp_Pos.y > 0 ) NormalUp_Pos.y -= ObjectManagerScript.PlayerScript.m_CrossHair_SizeDecreaseSpeed * Time.deltaTime;
				else if( NormalUp_Pos.y < 0 ) NormalUp_Pos.y = 0;
					
				m_CrossHair_SV99_Normal_Up_Tr[i].localPosition = NormalUp_Pos;
				m_CrossHair_SV99_Reload_Up_Tr[i].localPosition = NormalUp_Pos;
				
				// Down pieces mirror Up, rising from negative y toward zero.
				Vector3 NormalDown_Pos = m_CrossHair_SV99_Normal_Down_Tr[i].localPosition;
				if( NormalDown_Pos.y < 0 ) NormalDown_Pos.y += ObjectManagerScript.PlayerScript.m_CrossHair_SizeDecreaseSpeed * Time.deltaTime;
				else if( NormalDown_Pos.y > 0 ) NormalDown_Pos.y = 0;
				
				m_CrossHair_SV99_Normal_Down_Tr[i].localPosition = NormalDown_Pos;
				m_CrossHair_SV99_Reload_Down_Tr[i].localPosition = NormalDown_Pos;
				
				// Left pieces rise from negative x toward zero, and Right pieces fall from
				// positive x.
				Vector3 NormalLeft_Pos = m_CrossHair_SV99_Normal_Left_Tr[i].localPosition;
				if( NormalLeft_Pos.x < 0 ) NormalLeft_Pos.x += ObjectManagerScript.PlayerScript.m_CrossHair_SizeDecreaseSpeed * Time.deltaTime;
				else if( NormalLeft_Pos.x > 0 ) NormalLeft_Pos.x = 0;
				
				m_CrossHair_SV99_Normal_Left_Tr[i].localPosition = NormalLeft_Pos;
				m_CrossHair_SV99_Reload_Left_Tr[i].localPosition = NormalLeft_Pos;
				
				Vector3 NormalRight_Pos = m_CrossHair_SV99_Normal_Right_Tr[i].localPosition;
				if( NormalRight_Pos.x > 0 ) NormalRight_Pos.x -= ObjectManagerScript.PlayerScript.m_CrossHair_SizeDecreaseSpeed * Time.deltaTime;
				else if( NormalRight_Pos.x < 0 ) NormalRight_Pos.x = 0;
				
				m_CrossHair_SV99_Normal_Right_Tr[i].localPosition = NormalRight_Pos;
				m_CrossHair_SV99_Reload_Right_Tr[i].localPosition = NormalRight_Pos;
			}
		}
			
		// Same easing for CZ61 reticles.
		for( int i = 0; i < m_CrossHair_CZ61.Count; i++ )
		{
			if( m_CrossHair_CZ61[i] != null && m_CrossHair_CZ61[i].activeSelf )
			{
				Vector3 NormalUp_Pos = m_CrossHair_CZ61_Normal_Up_Tr[i].localPosition;
				if( NormalUp_Pos.y > 0 ) NormalUp_Pos.y -= ObjectManagerScript.PlayerScript.m_CrossHair_SizeDecreaseSpeed * Time.deltaTime;
				else if( NormalUp_Pos.y < 0 ) NormalUp_Pos.y = 0;
					
				m_CrossHair_CZ61_Normal_Up_Tr[i].localPosition = NormalUp_Pos;
				m_CrossHair_CZ61_Reload_Up_Tr[i].localPosition = NormalUp_Pos;
				
				Vector3 NormalDown_Pos = m_CrossHair_CZ61_Normal_Down_Tr[i].localPosition;
				if( NormalDown_Pos.y < 0 ) NormalDown_Pos.y += ObjectManagerScript.PlayerScript.m_CrossHair_SizeDecreaseSpeed * Time.deltaTime;
				else if( NormalDown_Pos.y > 0 ) NormalDown_Pos.y = 0;
				
				m_CrossHair_CZ61_Normal_Down_Tr[i].localPosition = NormalDown_Pos;
				m_CrossHair_CZ61_Reload_Down_Tr[i].localPosition = NormalDown_Pos;
				
				Vector3 NormalLeft_Pos = m_CrossHair_CZ61_Normal_Left_Tr[i].localPosition;
				if( NormalLeft_Pos.x < 0 ) NormalLeft_Pos.x += ObjectManagerScript.PlayerScript.m_CrossHair_SizeDecreaseSpeed * Time.deltaTime;
				else if( NormalLeft_Pos.x > 0 ) NormalLeft_Pos.x = 0;
				
				m_CrossHair_CZ61_Normal_Left_Tr[i].localPosition = NormalLeft_Pos;
				m_CrossHair_CZ61_Reload_Left_Tr[i].localPosition = NormalLeft_Pos;
				
				Vector3 NormalRight_Pos = m_CrossHair_CZ61_Normal_Right_Tr[i].localPosition;
				if( NormalRight_Pos.x > 0 ) NormalRight_Pos.x -= ObjectManagerScript.PlayerScript.m_CrossHair_SizeDecreaseSpeed * Time.deltaTime;
				else if( NormalRight_Pos.x < 0 ) NormalRight_Pos.x = 0;
				
				m_CrossHair_CZ61_Normal_Right_Tr[i].localPosition = NormalRight_Pos;
				m_CrossHair_CZ61_Reload_Right_Tr[i].localPosition = NormalRight_Pos;
			}
		}
			
		// Same easing for N4A1 reticles.
		for( int i = 0; i < m_CrossHair_N4A1.Count; i++ )
		{
			if( m_CrossHair_N4A1[i] != null && m_CrossHair_N4A1[i].activeSelf )
			{
				Vector3 NormalUp_Pos = m_CrossHair_N4A1_Normal_Up_Tr[i].localPosition;
				if( NormalUp_Pos.y > 0 ) NormalUp_Pos.y -= ObjectManagerScript.PlayerScript.m_CrossHair_SizeDecreaseSpeed * Time.deltaTime;
				else if( NormalUp_Pos.y < 0 ) NormalUp_Pos.y = 0;
					
				m_CrossHair_N4A1_Normal_Up_Tr[i].localPosition = NormalUp_Pos;
				m_CrossHair_N4A1_Reload_Up_Tr[i].localPosition = NormalUp_Pos;
				
				Vector3 NormalDown_Pos = m_CrossHair_N4A1_Normal_Down_Tr[i].localPosition;
				if( NormalDown_Pos.y < 0 ) NormalDown_Pos.y += ObjectManagerScript.PlayerScript.m_CrossHair_SizeDecreaseSpeed * Time.deltaTime;
				else if( NormalDown_Pos.y > 0 ) NormalDown_Pos.y = 0;
				
				m_CrossHair_N4A1_Normal_Down_Tr[i].localPosition = NormalDown_Pos;
				m_CrossHair_N4A1_Reload_Down_Tr[i].localPosition = NormalDown_Pos;
				
				Vector3 NormalLeft_Pos = m_CrossHair_N4A1_Normal_Left_Tr[i].localPosition;
				if( NormalLeft_Pos.x < 0 ) NormalLeft_Pos.x += ObjectManagerScript.PlayerScript.m_CrossHair_SizeDecreaseSpeed * Time.deltaTime;
				else if( NormalLeft_Pos.x > 0 ) NormalLeft_Pos.x = 0;
				
				m_CrossHair_N4A1_Normal_Left_Tr[i].localPosition = NormalLeft_Pos;
				m_CrossHair_N4A1_Reload_Left_Tr[i].localPosition = NormalLeft_Pos;
				
				Vector3 NormalRight_Pos = m_CrossHair_N4A1_Normal_Right_Tr[i].localPosition;
				if( NormalRight_Pos.x > 0 ) NormalRight_Pos.x -= ObjectManagerScript.PlayerScript.m_CrossHair_SizeDecreaseSpeed * Time.deltaTime;
				else if( NormalRight_Pos.x < 0 ) NormalRight_Pos.x = 0;
				
				m_CrossHair_N4A1_Normal_Right_Tr[i].localPosition = NormalRight_Pos;
				m_CrossHair_N4A1_Reload_Right_Tr[i].localPosition = NormalRight_Pos;
			}
		}
			
		// M870 reticles ease only their left and right pieces.
		for( int i = 0; i < m_CrossHair_M870.Count; i++ )
		{
			if( m_CrossHair_M870[i] != null && m_CrossHair_M870[i].activeSelf )
			{
				Vector3 NormalLeft_Pos = m_CrossHair_M870_Normal_Left_Tr[i].localPosition;
				if( NormalLeft_Pos.x < 0 ) NormalLeft_Pos.x += ObjectManagerScript.PlayerScript.m_CrossHair_SizeDecreaseSpeed * Time.deltaTime;
				else if( NormalLeft_Pos.x > 0 ) NormalLeft_Pos.x = 0;
				
				m_CrossHair_M870_Normal_Left_Tr[i].localPosition = NormalLeft_Pos;
				m_CrossHair_M870_Reload_Left_Tr[i].localPosition = NormalLeft_Pos;
				
				Vector3 NormalRight_Pos = m_CrossHair_M870_Normal_Right_Tr[i].localPosition;
				if( NormalRight_Pos.x > 0 ) NormalRight_Pos.x -= ObjectManagerScript.PlayerScript.m_CrossHair_SizeDecreaseSpeed * Time.deltaTime;
				else if( NormalRight_Pos.x < 0 ) NormalRight_Pos.x = 0;
				
				m_CrossHair_M870_Normal_Right_Tr[i].localPosition = NormalRight_Pos;
				m_CrossHair_M870_Reload_Right_Tr[i].localPosition = NormalRight_Pos;
			}
		}
			
		// The single M60 reticle eases its left and right pieces the same way.
		if( m_CrossHair_M60 != null && m_CrossHair_M60.activeSelf )
		{
			Vector3 NormalLeft_Pos = m_CrossHair_M60_Normal_Left_Tr.localPosition;
			if( NormalLeft_Pos.x < 0 ) NormalLeft_Pos.x += ObjectManagerScript.PlayerScript.m_CrossHair_SizeDecreaseSpeed * Time.deltaTime;
			else if( NormalLeft_Pos.x > 0 ) NormalLeft_Pos.x = 0;
			
			m_CrossHair_M60_Normal_Left_Tr.localPosition = NormalLeft_Pos;
			m_CrossHair_M60_Reload_Left_Tr.localPosition = NormalLeft_Pos;
			
			Vector3 NormalRight_Pos = m_CrossHair_M60_Normal_Right_Tr.localPosition;
			if( NormalRight_Pos.x > 0 ) NormalRight_Pos.x -= ObjectManagerScript.PlayerScript.m_CrossHair_SizeDecreaseSpeed * Time.deltaTime;
			else if( NormalRight_Pos.x < 0 ) NormalRight_Pos.x = 0;
			
			m_CrossHair_M60_Normal_Right_Tr.localPosition = NormalRight_Pos;
			m_CrossHair_M60_Reload_Right_Tr.localPosition = NormalRight_Pos;
		}	
	}
    // 연사할 때 크로스헤어가 늘어났다가, 자동으로 줄어감
	public void AddContinuousShot()
	{
        // CrossHair_Real 이동해야될 거리 늘려줌.
        m_CrossHair_RealPosDiff += ObjectManagerScript.PlayerScript.m_CrossHair_IncreaseSpeed;
        // Each shot adds the increase speed to the spread, capped at the player's max distance.
        // For example, 0.8 + 0.3 with a max of 1 gives 1.
        if (m_CrossHair_RealPosDiff > ObjectManagerScript.PlayerScript.GetCrossHair_MaxDist())
            m_CrossHair_RealPosDiff = ObjectManagerScript.PlayerScript.GetCrossHair_MaxDist();        

        // The real reticle jumps to CrossHair plus a random offset. Each axis uses the cosine of
        // its own random integer angle from 0 to 359, so each axis offset lies between minus and
        // plus the spread, filling a square rather than a circle. Update then pulls it back.
        Vector3 a = CrossHair.transform.localPosition;
        a.x += Mathf.Cos(0.017453292f * Random.Range(0, 360)) * m_CrossHair_RealPosDiff;
        a.y += Mathf.Cos(0.017453292f * Random.Range(0, 360)) * m_CrossHair_RealPosDiff;
        CrossHair_Real.transform.localPosition = a;

		// Pushes the pieces of every registered reticle outward, including the M60 one through its
		// M870 name. Positions are measured from the reticle's own local position, which
		// AddCrossHair sets to zero, and CrossHairSizeDecrease later draws them back in.
		for( int i = 0; i < m_CrossHairList.Count; i++ )
		{
            // Spread Shot
            {
                if (m_CrossHairList[i].name.Contains("CZ61") || m_CrossHairList[i].name.Contains("SV99"))
                {
                    Vector3 temp = m_CrossHairList[i].transform.localPosition;
                    // Cos(6.2831855) is cos(2π), which is about 1, so each part is pushed out by
                    // GetCrossHair_MaxDist() × 100 whatever the current spread. All four parts
                    // of each weapon start from the reticle's own local position.
                    temp.y += Mathf.Cos(6.2831855f) * ObjectManagerScript.PlayerScript.GetCrossHair_MaxDist() * 100.0f;
                    // Normal and Reload pieces get the same spot so that reload or alarm swaps do
                    // not jump.
                    m_CrossHairList[i].transform.FindChild("Normal_Up").transform.localPosition = temp;
                    m_CrossHairList[i].transform.FindChild("Reload_Up").transform.localPosition = temp;

                    // temp is re-read from the reticle before each direction so the offsets do not
                    // add up.
                    temp = m_CrossHairList[i].transform.localPosition;
                    temp.y -= Mathf.Cos(6.2831855f) * ObjectManagerScript.PlayerScript.GetCrossHair_MaxDist() * 100.0f;
                    m_CrossHairList[i].transform.FindChild("Normal_Down").transform.localPosition = temp;
                    m_CrossHairList[i].transform.FindChild("Reload_Down").transform.localPosition = temp;

                    temp = m_CrossHairList[i].transform.localPosition;
                    temp.x -= Mathf.Cos(6.2831855f) * ObjectManagerScript.PlayerScript.GetCrossHair_MaxDist() * 100.0f;
                    m_CrossHairList[i].transform.FindChild("Normal_Left").transform.localPosition = temp;
                    m_CrossHairList[i].transform.FindChild("Reload_Left").transform.localPosition = temp;

                    temp = m_CrossHairList[i].transform.localPosition;
                    temp.x += Mathf.Cos(6.2831855f) * ObjectManagerScript.PlayerScript.GetCrossHair_MaxDist() * 100.0f;
                    m_CrossHairList[i].transform.FindChild("Normal_Right").transform.localPosition = temp;
                    m_CrossHairList[i].transform.FindChild("Reload_Right").transform.localPosition = temp;
                }
                else if (m_CrossHairList[i].name.Contains("M870"))
                {
                    // M870-named reticles spread horizontally only, matching their two-piece
                    // layout.
                    Vector3 temp = m_CrossHairList[i].transform.localPosition;
                    temp.x -= Mathf.Cos(6.2831855f) * ObjectManagerScript.PlayerScript.GetCrossHair_MaxDist() * 100.0f;
                    m_CrossHairList[i].transform.FindChild("Normal_Left").transform.localPosition = temp;
                    m_CrossHairList[i].transform.FindChild("Reload_Left").transform.localPosition = temp;

                    temp = m_CrossHairList[i].transform.localPosition;
                    temp.x += Mathf.Cos(6.2831855f) * ObjectManagerScript.PlayerScript.GetCrossHair_MaxDist() * 100.0f;
                    m_CrossHairList[i].transform.FindChild("Normal_Right").transform.localPosition = temp;
                    m_CrossHairList[i].transform.FindChild("Reload_Right").transform.localPosition = temp;
                }
                else if (m_CrossHairList[i].name.Contains("N4A1"))
                {
                    // N4A1 reticles spread in all four directions like SV99 and CZ61; their
                    // Normal_Circle piece is not moved.
                    Vector3 temp = m_CrossHairList[i].transform.localPosition;
                    temp.y += Mathf.Cos(6.2831855f) * ObjectManagerScript.PlayerScript.GetCrossHair_MaxDist() * 100.0f;
                    m_CrossHairList[i].transform.FindChild("Normal_Up").transform.localPosition = temp;
                    m_CrossHairList[i].transform.FindChild("Reload_Up").transform.localPosition = temp;

                    temp = m_CrossHairList[i].transform.localPosition;
                    temp.y -= Mathf.Cos(6.2831855f) * ObjectManagerScript.PlayerScript.GetCrossHair_MaxDist() * 100.0f;
                    m_CrossHairList[i].transform.FindChild("Normal_Down").transform.localPosition = temp;
                    m_CrossHairList[i].transform.FindChild("Reload_Down").transform.localPosition = temp;

                    temp = m_CrossHairList[i].transform.localPosition;
                    temp.x -= Mathf.Cos(6.2831855f) * ObjectManagerScript.PlayerScript.GetCrossHair_MaxDist() * 100.0f;
                    m_CrossHairList[i].transform.FindChild("Normal_Left").transform.localPosition = temp;
                    m_CrossHairList[i].transform.FindChild("Reload_Left").transform.localPosition = temp;

                    temp = m_CrossHairList[i].transform.localPosition;
                    temp.x += Mathf.Cos(6.2831855f) * ObjectManagerScript.PlayerScript.GetCrossHair_MaxDist() * 100.0f;
                    m_CrossHairList[i].transform.FindChild("Normal_Right").transform.localPosition = temp;
                    m_CrossHairList[i].transform.FindChild("Reload_Right").transform.localPosition = temp;
                }
            }

		}
	
	}

}
