/*
 * Shows a pooled marker that floats above a survivor's head in the 2D effect layer, with a profile
 * picture or a generic survivor portrait, a name label and success or fail art. Initialize caches
 * the cameras and effect root, and SetEnable then binds a target transform and fills the picture
 * and label. While the marker flies, Update projects the target's head bone through the main
 * camera and places the marker at a fixed height on the effect camera. SetFailAndSuccess starts
 * the result animation and unlinks. UnlinkObject schedules DelayDestroyProcess, which after about
 * two seconds hands the object back to the pool through DestroyProcess.
 */
using UnityEngine;
using System.Collections;

public class SurvivorUpperUI : PoolObject
{
    /// <summary>
    /// True while Update keeps repositioning the marker. It is cleared once the target falls 10
    /// units behind the player in z.
    /// </summary>
    private bool m_IsFly = true;
	private Transform m_TargetTrans;
	private Camera mainCamera;
	private Camera effectCamera;
	private GameObject _2DEffect;
	private Vector3 m_PreViewPos;
	private bool m_IsFirst = true;
	/// <summary>
	/// When set, the head anchor is raised a further 0.1 world units before projection.
	/// </summary>
	private bool m_AlwaysFollow;
	private string m_UserID = string.Empty;
	
	/// <summary>
	/// Assigned from outside, because Awake uses it before any lookup. Initialize hides it, and
	/// SetZombieSurvivor shows it.
	/// </summary>
	public GameObject m_ZombieFaceBorder;
	
	private GameObject m_SuccessObj;
    private GameObject m_FailObj;
    private GameObject m_FlyBG;
    private GameObject m_StopBG;
    
    private GameObject m_ZombieTitleObj;
/// <summary>
/// Guards the unlink paths so that only the first unlink after SetEnable takes effect.
/// </summary>
public bool m_IsLinked;
	
	/// <summary>
	/// Set by SetFailAndSuccess and consumed once by DelayDestroyProcess to decide whether the
	/// large rescue text is shown.
	/// </summary>
	private bool m_BigTextDisplay;
	private bool m_IsSuccess;
    private int m_RescueScore;
    private Survivor.eSurvivorType m_SurvivorType;
	// Use this for initialization
	public void Awake()
	{
		// The child lookups below assume these exact paths exist under this object. A missing
		// child throws here, before any other method runs.
		base.Awake();
		m_ZombieFaceBorder.SetActive(false);
		
		m_SuccessObj = this.transform.FindChild("Survivor/Success").gameObject;
        m_FailObj = this.transform.FindChild("Survivor/Failed").gameObject;
        m_FlyBG = this.transform.FindChild("Survivor/FlyBG").gameObject;
        m_StopBG = this.transform.FindChild("Survivor/StopBG").gameObject;
        
        m_ZombieTitleObj = this.transform.FindChild("Zombie").gameObject;
	}
	
	public override void Initialize()
	{
		m_UserID = string.Empty;
		m_IsLinked = false;
        m_IsFly = true;
		m_IsFirst = true;
		m_ZombieFaceBorder.SetActive(false);
		// SetEnable parents the marker under _2DEffect and Update uses both cameras, so Initialize
		// must run before either of them.
		mainCamera = ObjectManagerScript.CameraMain;
		effectCamera = ObjectManagerScript.CameraEffect;
		_2DEffect = ObjectManagerScript._2DEffect;
	}
	
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Also becomes null when a result animation starts, which freezes the marker where it is.
		if(m_TargetTrans == null)
		{
			return ;
		}
		
		if(m_IsFly == true)
		{
			Vector3 BRARIVEL = m_TargetTrans.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head").transform.position;
			
			//높새는 올린당 
			if(m_AlwaysFollow == true)
			{
				BRARIVEL.y += 0.1f;
			}
			
			// The main camera's viewport is used because it places the target on screen, while the
			// marker itself lives in the effect camera's space.
			Vector3 viewPos = mainCamera.WorldToViewportPoint(BRARIVEL);
			viewPos.y += 0.1f;
			
			//최소 영역조정 
			if(viewPos.x < 0.4f)
			{
				// Keeps the marker between 40% and 80% of the screen width. For example, a head at
				// viewport x 0.25 is drawn at 0.4, and one at 0.9 is drawn at 0.8.
				viewPos.x = 0.4f;	
			}
			
			//최대 영역조정 
			if(viewPos.x > 0.8f)
			{
				viewPos.x = 0.8f;	
			}
			
			Vector3 destination = effectCamera.ViewportToWorldPoint(viewPos);
			if(m_IsFirst == true)
			{
				m_PreViewPos = viewPos;
				m_IsFirst = false;
			}
			
			destination.z = _2DEffect.transform.position.z + 1.0f;
			
			Vector3 MaxPosition = Vector3.zero;
			MaxPosition.y = 0.85f;
			// Viewport y 0.85 mapped through the effect camera gives a fixed world height, so the
			// marker slides only sideways.
			Vector3 MaxWorldPos = effectCamera.ViewportToWorldPoint(MaxPosition);
			
			// This replaces the y derived from the head, so the earlier +0.1 offsets do not change
			// the final height.
			destination.y = MaxWorldPos.y;
			destination.z = _2DEffect.transform.position.z + 1.0f;
			
			// The marker only follows while the target is ahead of the player in z. Between that
			// point and 10 units behind, it stays where it last was.
			if(m_TargetTrans.position.z > ObjectManagerScript.PlayerScript.GetPosition().z)
			{
				this.transform.position = destination;
			}
			
			// Once the target is more than 10 units behind, for example target z 40 against player
			// z 55, following stops and the delayed teardown begins.
			if(m_TargetTrans.position.z < (ObjectManagerScript.PlayerScript.GetPosition().z - 10.0f))
			{
				m_IsFly = false;
				UnlinkObject();
			}
		}
	}
	
	/// <summary>
	/// Tears the marker down at once: it clears the link, hides the object and removes it from the
	/// in-game pool list. It then stops both result coroutines by name and hides the success and
	/// fail art.
	/// </summary>
	public void DestroyProcess()
	{
		m_IsLinked = false;
		
		this.gameObject.SetActive(false);	
		ObjectManagerScript.RemoveInGamePoolObject(this.gameObject);
		this.Destroy();
        
        StopCoroutine("StartAnimation_Success");
        
        StopCoroutine("StartAnimation_Fail");
        
        // Type 0 also clears the big-text flag and sets the rescue score to 0, so a reused marker
        // starts neutral.
        SetFailAndSuccess(0, 0, false);
        
        m_UserID = string.Empty;
	}
	
	/// <summary>
	/// Same as UnlinkObject, so teardown is delayed and only happens if the marker is still linked
	/// and active.
	/// </summary>
	public void DestroyProcess2()
	{
		UnlinkObject();
		
		m_UserID = string.Empty;
	}
	
	private IEnumerator DelayDestroyProcess()
	{
		// The 0.01 s wait defers the rescue text and gauge check until after the frame in which
		// unlinking happened.
		yield return new WaitForSeconds(0.01f);
		
		bool IsBerserkerFullGage = ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.IsBerserkerFullGage();
		
		// The rescue text appears only when it was requested and the berserker gauge is not full.
		// The flag is cleared so the text cannot show twice.
		if(true == m_BigTextDisplay && false == IsBerserkerFullGage)
		{
			ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.ShowSurvivorRescue(m_IsSuccess, m_RescueScore);
		
			m_BigTextDisplay = false;	
		}
		
		// Together with the first wait, the marker is returned to the pool about 2.01 s after
		// unlinking.
		yield return new WaitForSeconds(2.0f);
		
		DestroyProcess();
	}
	
	/// <summary>
	/// Markers without a user ID get a key made from the survivor type's integer value, so each
	/// generic survivor type has its own ID.
	/// </summary>
	public string GetUserID()
	{
		if(m_UserID == string.Empty)
		{
			return "Survivor" + (int)m_SurvivorType;
		}
		else
		{
			return m_UserID;
		}
	}
	
	/// <summary>
	/// Re-arms a pooled marker and decides the picture and label. A known ID shows the profile
	/// image and nickname. Without an ID, a non-zombie survivor tries a random profile, and every
	/// other case uses the generic portrait. The friend-survivor config must be on for either
	/// profile path.
	/// </summary>
	public void SetEnable(string KakaoID, bool Enable, Transform _Trans, bool AlwaysFollow, bool IsZombieSurvivor, Survivor.eSurvivorType SurvivorType = Survivor.eSurvivorType.Survivor01)
	{
		// Uses _2DEffect, which is only set in Initialize.
		transform.parent = _2DEffect.transform;
		m_IsLinked = true;
        m_IsFly = true;
		m_IsFirst = true;
		m_AlwaysFollow = AlwaysFollow;
		this.gameObject.SetActive(Enable);	
		if(true == Enable)
		{
			// When Enable is false, the target from the marker's previous use is kept.
			m_TargetTrans = _Trans;	
		}
		
		transform.FindChild("Survivor/FlyBG").gameObject.SetActive(true);
		transform.FindChild("Survivor/StopBG").gameObject.SetActive(false);
		
		m_ZombieTitleObj.SetActive(false);
		
		// All four portrait children are hidden first, so only the one matching SurvivorType is
		// visible later.
		transform.FindChild("Survivor/Survivor01").gameObject.SetActive(false);
		transform.FindChild("Survivor/Survivor02").gameObject.SetActive(false);
		transform.FindChild("Survivor/Survivor03").gameObject.SetActive(false);
		transform.FindChild("Survivor/Survivor04").gameObject.SetActive(false);
		
		m_UserID = KakaoID;
		bool IsRandom = false;
		string strNickName = string.Empty;
		
		if(m_UserID != string.Empty && true == ObjectManagerScript.ConfigSystemScript.m_FriendSurvivor)
		{
			ObjectManagerScript.ImageManagerScript.GetKakaoProfileImage(m_UserID, transform.FindChild("Survivor/Survivor_Picture").gameObject, 50, 51, 51);

			strNickName = ObjectManagerScript.ImageManagerScript.GetKakaoNickName(m_UserID);
			// Long nicknames are cut to 10 characters plus "..". For example, a 13-character name
			// becomes the first 10 characters followed by "..", 12 characters in all.
			if(strNickName.Length > 10)
            {
                strNickName = strNickName.Substring(0, 10);
                strNickName += "..";
            }
			
			transform.FindChild("Survivor/Survivor_Label").GetComponent<UILabel>().text = strNickName;
		}
		else if(IsZombieSurvivor == false && true == ObjectManagerScript.ConfigSystemScript.m_FriendSurvivor)
		{
			// On success, the image call fills strNickName and m_UserID through the ref
			// parameters. A false result means no profile was found, so the generic label and
			// portrait are used instead.
			IsRandom = !ObjectManagerScript.ImageManagerScript.GetRandomProfileImage(transform.FindChild("Survivor/Survivor_Picture").gameObject, ref strNickName, ref m_UserID, 50, 51, 51);
			
			if(true == IsRandom)
			{ 
				// Survivor types are paired, with 01 and 05, 02 and 06, 03 and 07, and 04 and 08
				// sharing a label index from 1 to 4. Other types leave the label text unchanged.
				switch(SurvivorType)
				{	
					case Survivor.eSurvivorType.Survivor01:
					case Survivor.eSurvivorType.Survivor05:
					transform.FindChild("Survivor/Survivor_Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25052, 1);
					break;
					
					case Survivor.eSurvivorType.Survivor02:
					case Survivor.eSurvivorType.Survivor06:
					transform.FindChild("Survivor/Survivor_Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25052, 2);
					break;
					
					case Survivor.eSurvivorType.Survivor03:
					case Survivor.eSurvivorType.Survivor07:
					transform.FindChild("Survivor/Survivor_Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25052, 3);
					break;
					
					case Survivor.eSurvivorType.Survivor04:
					case Survivor.eSurvivorType.Survivor08:
					transform.FindChild("Survivor/Survivor_Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25052, 4);
					break;	
				}
			}
			else
			{
				transform.FindChild("Survivor/Survivor_Label").GetComponent<UILabel>().text = strNickName;
			}
		}
		else
		{
			switch(SurvivorType)
			{	
				case Survivor.eSurvivorType.Survivor01:
				case Survivor.eSurvivorType.Survivor05:
				transform.FindChild("Survivor/Survivor_Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25052, 1);
				break;
					
				case Survivor.eSurvivorType.Survivor02:
				case Survivor.eSurvivorType.Survivor06:
				transform.FindChild("Survivor/Survivor_Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25052, 2);
				break;
					
				case Survivor.eSurvivorType.Survivor03:
				case Survivor.eSurvivorType.Survivor07:
				transform.FindChild("Survivor/Survivor_Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25052, 3);
				break;
					
				case Survivor.eSurvivorType.Survivor04:
				case Survivor.eSurvivorType.Survivor08:
				transform.FindChild("Survivor/Survivor_Label").GetComponent<UILabel>().text = LocalizationTable.GetLocalizationText(25052, 4);
				break;	
			}
			
			IsRandom = true;
		}
		
		if(true == IsRandom)
		{
            
			// The type is stored only on the generic path, which is where GetUserID falls back to
			// it.
			m_SurvivorType = SurvivorType;
			
			// The pairs map to portrait children 01, 04, 03 and 02 in that order, so types 02 and
			// 06 show Survivor04, and types 04 and 08 show Survivor02.
			switch(SurvivorType)
			{	
				case Survivor.eSurvivorType.Survivor01:
				case Survivor.eSurvivorType.Survivor05:
				transform.FindChild("Survivor/Survivor01").gameObject.SetActive(true);
				break;
				
				case Survivor.eSurvivorType.Survivor02:
				case Survivor.eSurvivorType.Survivor06:
				transform.FindChild("Survivor/Survivor04").gameObject.SetActive(true);
				break;
				
				case Survivor.eSurvivorType.Survivor03:
				case Survivor.eSurvivorType.Survivor07:
				transform.FindChild("Survivor/Survivor03").gameObject.SetActive(true);
				break;
				
				case Survivor.eSurvivorType.Survivor04:
				case Survivor.eSurvivorType.Survivor08:
				transform.FindChild("Survivor/Survivor02").gameObject.SetActive(true);
				break;	
			}
			
			strNickName = "생존자";
		}
		
		transform.FindChild("Survivor/Survivor_Label").gameObject.SetActive(true);
		transform.FindChild("Survivor/Survivor_Picture").gameObject.SetActive(true);
	}
	
	public void SetProfileInfo(string KakaoID)
	{
		
	}
	
	public void SetSN(int SN)
	{
		
	}	
	
	public void SetZombieSurvivor()
	{
		m_ZombieFaceBorder.SetActive(true);	
	}
	
	/// <summary>
	/// Type 0 hides both result markers, 1 plays the success animation and 2 plays the fail
	/// animation. Any other value only stores the score and big-text flag.
	/// </summary>
	public void SetFailAndSuccess(int Type, int RescueScore, bool BigTextDisplay = false)
	{
        
		m_BigTextDisplay = BigTextDisplay;
		m_RescueScore = RescueScore;
		
		if(Type == 0)
		{
        	transform.FindChild("Survivor/Failed").gameObject.SetActive(false);
        	transform.FindChild("Survivor/Success").gameObject.SetActive(false);
		}
		
		if(Type == 1)
		{
			m_IsSuccess = true;
			// The animation starts before unlinking, and each step runs only while the object is
			// active. An inactive marker therefore gets neither the animation nor the delayed
			// teardown.
			StartAnimation(true);
			UnlinkObject();
            
            // Switches the background from the flying style to the stopped style, which SetEnable
            // reverses on reuse.
            m_FlyBG.SetActive(false);
            m_StopBG.SetActive(true);
		}
		
		if(Type == 2)
		{	
			m_IsSuccess = false;
			StartAnimation(false);
			UnlinkObject();
            
            m_FlyBG.SetActive(false);
            m_StopBG.SetActive(true);
		}
	}
	
	public bool IsFly()
	{
		return m_IsFly;
	}
	
	/// <summary>
	/// The coroutines are started and stopped by name, so the StopCoroutine calls can end whichever
	/// one is running before the new one starts.
	/// </summary>
	public void StartAnimation(bool IsSuccess)
	{
        StopCoroutine("StartAnimation_Success");
        
        StopCoroutine("StartAnimation_Fail");
        
		if(true == IsSuccess)
		{
            if(this.gameObject.activeSelf == true)
            {
                StartCoroutine("StartAnimation_Success");
            }
		}
		else
		{
            if(this.gameObject.activeSelf == true)
            {
                StartCoroutine("StartAnimation_Fail");
            }
		}
	}
	
    private IEnumerator StartAnimation_Success()
    {
    	// Clearing the target makes Update return early, so the animation alone moves the marker
    	// from here on.
    	m_TargetTrans = null;
    	
    	m_SuccessObj.SetActive(true);
        m_FailObj.SetActive(false);
        
        float Time_1 = 0.3f;
        
        float ElpasedTime = 0.0f;
        
        float AlphaValue = 0.0f;
        
        this.gameObject.SetActive(true);

        Vector3 Scale = m_SuccessObj.transform.localScale;
        Scale.x = 4.0f;
        Scale.y = 4.0f;
        m_SuccessObj.transform.localScale = Scale;
        
        m_SuccessObj.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);
        
        Vector3 CurrentPos = this.gameObject.transform.localPosition;        				// 내위치 
        Vector3 ViewPos = ObjectManagerScript.CameraInGame.WorldToViewportPoint(ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_HP.transform.position);

        Vector3 TargetPos = ObjectManagerScript.CameraEffect.ViewportToWorldPoint(ViewPos);		// Camera 포지션 으로 변경
        
        float TargetPosX = 0;
        float ScaleX = 4.0f;
        
        do
        {
            // Over 0.3 s the scale shrinks by 10 per second, from 4 toward 1, and alpha rises by
            // about 3.33 per second. At 60 fps each frame takes off about 0.17 scale.
            ScaleX -= (3.0f / Time_1) * Time.deltaTime;
            Scale.x = ScaleX;
            Scale.y = ScaleX;
            m_SuccessObj.transform.localScale = Scale;

            // Each frame moves x by deltaTime/0.3 of the remaining distance to local x 0, so the
            // motion eases out as it nears 0.
            CurrentPos.x -= (CurrentPos.x - TargetPosX) / Time_1 * Time.deltaTime;
            this.gameObject.transform.localPosition = CurrentPos;

            AlphaValue += (1.0f / Time_1) * Time.deltaTime;
            m_SuccessObj.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);
            
            ElpasedTime += Time.deltaTime;
            
            if(ElpasedTime >= Time_1)
            {
                break;
            }
            
            yield return null;
        }while(true);
        
        // After the intro, the art blinks every 0.1 s until a StopCoroutine call by name ends the
        // loop.
        do
        {
	        m_SuccessObj.GetComponent<CP_UI_Alpha>().SetAlpha(0);
            yield return new WaitForSeconds(0.1f);
        	m_SuccessObj.GetComponent<CP_UI_Alpha>().SetAlpha(1.0f);
            yield return new WaitForSeconds(0.1f);
        }while(true);
    }
    
    private IEnumerator StartAnimation_Fail()
    {
    	// Mirrors the success animation using the fail art, with the same 0.3 s shrink, fade and
    	// slide followed by blinking.
    	m_TargetTrans = null;
    	
    	m_SuccessObj.SetActive(false);
        m_FailObj.SetActive(true);
        
        float Time_1 = 0.3f;
        
        float ElpasedTime = 0.0f;
        
        float AlphaValue = 0.0f;
        
        this.gameObject.SetActive(true);
        
        Vector3 Scale = m_FailObj.transform.localScale;
        Scale.x = 4.0f;
        Scale.y = 4.0f;
        m_FailObj.transform.localScale = Scale;
        
        m_FailObj.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);
        
        Vector3 CurrentPos = this.gameObject.transform.localPosition;        // 내위치 
        Vector3 ViewPos = ObjectManagerScript.CameraInGame.WorldToViewportPoint(ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_HP.transform.position);
        
        Vector3 TargetPos = ObjectManagerScript.CameraEffect.ViewportToWorldPoint(ViewPos);		// Camera 포지션 으로 변경
        
        float TargetPosX = 0;
        float ScaleX = 4.0f;
        
        do
        {
            ScaleX -= (3.0f / Time_1) * Time.deltaTime;
            Scale.x = ScaleX;
            Scale.y = ScaleX;
            m_FailObj.transform.localScale = Scale;

            CurrentPos.x -= (CurrentPos.x - TargetPosX) / Time_1 * Time.deltaTime;
            this.gameObject.transform.localPosition = CurrentPos;

            AlphaValue += (1.0f / Time_1) * Time.deltaTime;
            m_FailObj.GetComponent<CP_UI_Alpha>().SetAlpha(AlphaValue);
            
            ElpasedTime += Time.deltaTime;
            
            if(ElpasedTime >= Time_1)
            {
                break;
            }
            
            yield return null;
        }while(true);
        
        do
        {
	        m_FailObj.GetComponent<CP_UI_Alpha>().SetAlpha(0);
            yield return new WaitForSeconds(0.1f);
        	m_FailObj.GetComponent<CP_UI_Alpha>().SetAlpha(1.0f);
            yield return new WaitForSeconds(0.1f);
        }while(true);
    }

    /// <summary>
    /// Tears the marker down immediately while still linked, without the delay or the rescue text.
    /// The big-text flag is dropped instead of being shown.
    /// </summary>
    public void UnlinkObject_Fast()
    {
		if(m_IsLinked == true)
		{
			bool IsBerserkerFullGage = ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.IsBerserkerFullGage();
			
			if(true == m_BigTextDisplay && false == IsBerserkerFullGage)
			{
				m_BigTextDisplay = false;	
			}

			m_IsLinked = false;

	        this.gameObject.SetActive(false);	
	        ObjectManagerScript.RemoveInGamePoolObject(this.gameObject);
	        this.Destroy();
	        
	        StopCoroutine("StartAnimation_Success");
	        
	        StopCoroutine("StartAnimation_Fail");
	        
	        SetFailAndSuccess(0, 0, false);
	        
	        m_UserID = string.Empty;
	        
	        m_IsLinked = false;
		}	
    }

	public void UnlinkObject()
	{
		if(m_IsLinked == true)
		{
			// If the marker is inactive, only the link flag is cleared and no pool return is
			// scheduled here.
			if(this.gameObject.activeSelf == true)
			{
				StartCoroutine("DelayDestroyProcess");			
			}
			
			m_IsLinked = false;
		}
	}
    
    /// <summary>
    /// Shows the zombie title. SetEnable hides it again when the marker is reused.
    /// </summary>
    public void IsRescueFailZombie()
    {
        m_ZombieTitleObj.SetActive(true);
    }
}
