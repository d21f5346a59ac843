/*
 * Turns each frame's touch, keyboard-axis and mouse input into calls on the player script and the
 * camera-axis rotator. Start caches the player, its CameraAxis child, the UI camera and
 * config-derived speeds, then calls SetSensitivity. Update does nothing while the time scale is
 * zero or until SetRun(true); otherwise it sends handheld devices to ProcessTouch and all others
 * to ProcessPC. Both paths ask CheckUIInput whether a press landed on a UI button, so such presses
 * neither move nor fire. The fire flag, move direction and drag anchors persist across frames, and
 * GetIsFireClick and m_InputMoveDirectionType expose the results.
 */
using UnityEngine;

public class ManagerInput : BaseBehaviour
{
    private float m_CrossHairUpDownSpeed = 1.0f;

    /// <summary>
    /// The values 1 to 4 match the integer codes ProcessTouch reads back from MoveFromTouchCenter:
    /// 1 and 3 mean left, 2 and 4 mean right, and 3 and 4 mean the side limit was reached.
    /// </summary>
    public enum EInputMoveDirectionType
    {
        EInputMoveDirectionType_NONE = 0,
        EInputMoveDirectionType_LEFT = 1,
        EInputMoveDirectionType_RIGHT = 2,
        EInputMoveDirectionType_MAX_LEFT = 3,
        EInputMoveDirectionType_MAX_RIGHT = 4,
    }

    public ManagerInput()
    {
    }

    /// <summary>
    /// Edge latch for the UseItem axis in ProcessPC. It is set when an item is used and cleared
    /// only after the axis returns to zero, so holding the key uses one item.
    /// </summary>
    public bool m_IsKeySwitch = false;

    // 마우스조작 플래그
    private bool m_UseMouse = false;
    // 마우스클릭 조작 플래그
    private bool m_FireClick = false;

    // 자동중앙 전환 여부
    public bool m_AutoMoveToCenter = false;

    // Run 명령을 받았을때만 조작되도록
    private bool m_Run = false;

    //UI를 제어하는 카메라(카메라에 Ray를 발사하여 UI를 체크하기 위해 사용)
    private Camera m_uiCamera = null;

    //터치 또는 마우스의 조작열이 화면디바이스 픽셀에서 어떤 크기의 값으로 전환될지 결정하는 변수
    //터치와 마우스가 동일한 민감도를 가지도록 하기 위해 배율이 다르게 적용된다.
    private float m_MoveDeltaPerPixelX = 0f;
    private float m_MoveDeltaPerPixelY = 0f;

    //터치 또는 마우스의 이전 위치 저장 변수(누적값인 position 이 아닌 증가값을 계산하기 위해 사용)
    private float m_MoveDeltaX = 0f;
    private float m_MoveDeltaY = 0f;

    /// <summary>
    /// Anchor of the current move drag: the touch X and the character X when the drag began, or
    /// when the side limit was last hit. Drag distance is measured from this touch X.
    /// </summary>
    private float m_FirstMoveTouchX;
    private float m_FirstMoveCharacterX;

    /// <summary>
    /// Start position and age of the current fire touch, used to tell a quick swipe (smash) from a
    /// plain fire press.
    /// </summary>
    private Vector2 m_FirstFireTouch_Pos;
    private float m_FirstFireTouch_ElapsedTime;

    /// <summary>
    /// Together with m_Count, this counts frames within each one-second window; both reset once a
    /// full second has accumulated.
    /// </summary>
    private float m_ElpasedTime = 0.0f;
    private float m_PrevHorizontal = 0.0f;

    private float m_PrevTouchDragDist = 0.0f;
    /// <summary>
    /// Last drag distance in world units. It is reused after the touch loop when no move touch
    /// exists in a frame.
    /// </summary>
    private float m_TouchDragDist = 0.0f;
    /// <summary>
    /// True from a move touch's Began until its first Moved phase, so the jump between the
    /// touch-down point and the first reported move is discarded.
    /// </summary>
    private bool m_FirstTouchWaitState = false;
    private int m_Count = 0;

    GameObject Player;
    GameObject CameraAxis;

    Player PlayerScript;

    public EInputMoveDirectionType m_InputMoveDirectionType = EInputMoveDirectionType.EInputMoveDirectionType_NONE;

    // Use this for initialization
    void Start()
    {
        m_uiCamera = ObjectManagerScript.CameraInGame;

        SetSensitivity();
        m_FirstFireTouch_Pos = Vector2.zero;
        m_FirstFireTouch_ElapsedTime = 0.0f;

        //조작하는 대상 참조
        Player = ObjectManagerScript.Player;
        PlayerScript = ObjectManagerScript.PlayerScript;

        // CameraAxis must be a direct child of the player named "CameraAxis"; otherwise FindChild
        // yields null and this line throws.
        CameraAxis = Player.transform.FindChild("CameraAxis").gameObject;

        //마우스조작일때 지역변수 초기화
        if (m_UseMouse)
        {
            m_MoveDeltaX = Input.mousePosition.x;
            m_MoveDeltaY = Input.mousePosition.y;
        }

        // Defence mode has its own cross-hair speed. It is read only here, so a mode change after
        // Start is not picked up.
        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            m_CrossHairUpDownSpeed = GameObject.Find("_GD_ConfigManager").GetComponent<ConfigInput>().m_DefenceCrossHairUpDownSpeed;
        }
        else
        {
            m_CrossHairUpDownSpeed = GameObject.Find("_GD_ConfigManager").GetComponent<ConfigInput>().m_CrossHairUpDownSpeed;
        }
    }

    public override void Initialize()
    {

    }

    void Update()
    {
        // A zero time scale is treated as paused. Returning here leaves m_FireClick unchanged,
        // unlike the not-running branch below, which clears it.
        if (Time.timeScale == 0)
        {
            return;
        }

        if (!m_Run)
        {
            m_FireClick = false;
            return;
        }

        //현재 플랫폼이 모바일일 경우 터치 처리, 기타 플랫폼에서는 키보드와 마우스 처리
        m_ElpasedTime += Time.deltaTime;
        m_Count++;
        if (m_ElpasedTime > 1.0f)
        {
            m_ElpasedTime -= 1.0f;
            m_Count = 0;
        }

        if (SystemInfo.deviceType == DeviceType.Handheld)
        {
            ProcessTouch();
        }
        else
        {
            ProcessPC();
        }
    }

    public void SetSensitivity()
    {
        //실제 조작감도에 해당하는 변수
        float elapsedValue = ObjectManagerScript.ConfigSystemScript.m_GameSensitivity;
        // The option value is shifted up by 0.2, then clamped into (0, 1]; a result of 0 or below
        // becomes 0.001.
        elapsedValue += 0.2f;

        //값보정
        if (elapsedValue <= 0f)
        {
            elapsedValue = 0.001f;
        }
        if (elapsedValue > 1f)
        {
            elapsedValue = 1f;
        }

        //옵션 실사용 값의 중앙이 0.5 가 되도록 조정

        float elapsedValueSpan = 0.4f;

        // Squeezes the clamped value into 0.3–0.7 as 0.3 + v * 0.4. For example, option 0.3
        // becomes 0.5 after the shift and stays 0.5; option 1 becomes 0.7.
        elapsedValue = (1 - elapsedValueSpan) / 2 + elapsedValue * (elapsedValueSpan);

        float TouchSenstiveX = GameObject.Find("_GD_ConfigManager").GetComponent<ConfigInput>().m_TouchSenstiveX;
        float TouchSenstiveY = GameObject.Find("_GD_ConfigManager").GetComponent<ConfigInput>().m_TouchSenstiveY;

        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            TouchSenstiveX = GameObject.Find("_GD_ConfigManager").GetComponent<ConfigInput>().m_DefenceTouchSenstiveX;
            TouchSenstiveY = GameObject.Find("_GD_ConfigManager").GetComponent<ConfigInput>().m_DefenceTouchSenstiveY;
        }

        //터치감도 * 스크린 해상도 기준값 * dpi 보정

        //800 기준
        m_MoveDeltaPerPixelX = elapsedValue * TouchSenstiveX * (Screen.width / Screen.dpi) / ObjectManagerScript.ConfigSystemScript.m_DpiReferenceValue * (800.0f / Screen.width);
        m_MoveDeltaPerPixelY = elapsedValue * TouchSenstiveY * (Screen.width / Screen.dpi) / ObjectManagerScript.ConfigSystemScript.m_DpiReferenceValue * (800.0f / Screen.width);
    }

    /// <summary>
    /// Until this is called with true, Update ignores all input and keeps the fire flag cleared.
    /// </summary>
    public void SetRun(bool enabled)
    {
        m_Run = enabled;
    }


    /// <summary>
    /// m_FireClick is cleared on every call, so on touch devices it is true only in frames that
    /// contain a fire touch. At most the first two touches are handled.
    /// </summary>
    private void ProcessTouch()
    {
        if (Input.touchCount == 0)
        {
            m_InputMoveDirectionType = EInputMoveDirectionType.EInputMoveDirectionType_NONE;
        }

        bool isExecutedMove = false;
        m_FireClick = false;

        //다중 터치 처리
        for (int i = 0; i < Mathf.Min(Input.touchCount, 2); i++)
        {
            //터치 타입 구분
            TouchPhase phase = Input.GetTouch(i).phase;
            //터치 위치
            Vector2 touchPosition = Input.GetTouch(i).position;

            bool isMoveTouch;

            //이동 터치가 유효한지는 UI 처리를 끝내고 하도록 한다.
            if (CheckUIInput(touchPosition))
            {
                continue;
            }

            //화면의 왼쪽 반은 조작 처리, 오른쪽 반은 공격 처리로 동작
            if (Input.GetTouch(i).position.x < Screen.width * 0.5f)
            {
                if (DataManager.Instance().m_MyGameOption.m_GameOption.m_LeftHandMode == false)
                {
                    isMoveTouch = true;
                }
                else
                {
                    isMoveTouch = false;
                }
            }
            else
            {
                if (DataManager.Instance().m_MyGameOption.m_GameOption.m_LeftHandMode == false)
                {
                    isMoveTouch = false;
                }
                else
                {
                    isMoveTouch = true;
                }
            }

            if (isMoveTouch)
            {
                //해당 터치가 공격을 위한 터치가 아니고, 조작을 하기 위한 터치였다면

                isExecutedMove = true;


                if (phase == TouchPhase.Began)
                {
                    // Starting a drag cancels auto-centering on both the camera axis and the
                    // player. Ended re-enables it outside defence mode.
                    if (m_AutoMoveToCenter)
                    {
                        CameraAxis.GetComponent<MainCameraRotate>().SetMoveToCenter(false);
                        PlayerScript.SetMoveToCenter(false);
                    }

                    //한 손가락 터치
                    //두 손가락을 사용한 오른쪽 처리일 경우 이 영역을 수행할 일이 없기때문에 if문 처리 안해도 된다.

                    //1. 조작 기준 설정
                    float curTouchX = touchPosition.x;
                    // The per-frame delta references and the drag anchor all start at the
                    // touch-down point, and the player's previous move input is ended before the
                    // new drag.
                    m_MoveDeltaX = curTouchX;
                    m_MoveDeltaY = Input.GetTouch(i).position.y;

                    //추가. 기본이동/ 캐릭크기 별도 보정 
                    m_FirstMoveTouchX = curTouchX;

                    m_FirstMoveCharacterX = PlayerScript.GetPosition().x;

                    PlayerScript.MoveInputEnd();

                    m_FirstTouchWaitState = true;
                }
                else if (phase == TouchPhase.Moved || phase == TouchPhase.Stationary)
                {
                    //2. 조작값 산출
                    //-- 변위값 
                    float DenotationX = (Input.GetTouch(i).position.x - m_MoveDeltaX);
                    float DenotationY = (Input.GetTouch(i).position.y - m_MoveDeltaY);

                    //첫 터치 지역은 무시되도록....
                    if (m_FirstTouchWaitState == true && phase == TouchPhase.Moved)
                    {
                        DenotationX = 0f;
                        DenotationY = 0f;

                        m_FirstTouchWaitState = false;
                    }

                    float relativeAmountX = DenotationX;

                    //수직 조작은 마우스와 반대로 다운이 이동 좌표가 올라가게 한다.
                    float relativeAmountY = -DenotationY;

                    //기본 이동 처리 부분
                    {
                        // Absolute drag from the anchor, in world units. For example, anchor 400
                        // px, touch 500 px and factor 0.01 give 1.0. The player places itself
                        // relative to m_FirstMoveCharacterX from this value.
                        m_TouchDragDist = (-1.0f) * (m_FirstMoveTouchX - Input.GetTouch(i).position.x) * m_MoveDeltaPerPixelX;

                        int inputResult = (int)PlayerScript.MoveFromTouchCenter(m_TouchDragDist, m_FirstMoveCharacterX);
                        // On a limit code (4 or 3), the anchor moves to the current touch and
                        // character position. Dragging back then reverses at once instead of first
                        // undoing the overshoot.
                        if (inputResult == 2 || inputResult == 4)
                        {
                            m_InputMoveDirectionType = EInputMoveDirectionType.EInputMoveDirectionType_RIGHT;

                            PlayerScript.PlayRunAnim_Right();

                            //좌우 최대치에 도달한 경우 처리
                            if (inputResult == 4)
                            {
                                //추가. 기본이동/ 캐릭크기 별도 보정 
                                m_FirstMoveTouchX = Input.GetTouch(i).position.x;

                                m_MoveDeltaX = m_FirstMoveTouchX;

                                m_FirstMoveCharacterX = PlayerScript.GetPosition().x;
                            }
                        }
                        else if (inputResult == 1 || inputResult == 3)
                        {
                            m_InputMoveDirectionType = EInputMoveDirectionType.EInputMoveDirectionType_LEFT;

                            PlayerScript.PlayRunAnim_Left();

                            //좌우 최대치에 도달한 경우 처리
                            if (inputResult == 3)
                            {
                                //추가. 기본이동/ 캐릭크기 별도 보정 
                                m_FirstMoveTouchX = Input.GetTouch(i).position.x;

                                m_MoveDeltaX = m_FirstMoveTouchX;

                                m_FirstMoveCharacterX = PlayerScript.GetPosition().x;
                            }
                        }
                        else
                        {
                            m_InputMoveDirectionType = EInputMoveDirectionType.EInputMoveDirectionType_NONE;
                        }

                        // In defence mode, the per-frame X delta also drives a side move, on top
                        // of MoveFromTouchCenter.
                        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
                        {
                            PlayerScript.AddSideMove(relativeAmountX * m_MoveDeltaPerPixelX);
                        }

                        m_MoveDeltaX = Input.GetTouch(i).position.x;


                        //적용 (조작값 하나를 x축 회전과 z축 회전에 중복 적용하여 누적도록 한다.)
                        PlayerScript.AddRotate(relativeAmountY * m_MoveDeltaPerPixelY);

                        m_MoveDeltaY = Input.GetTouch(i).position.y;

                    }

                }
                else if (phase == TouchPhase.Ended)
                {
                    //마지막 터치 지점 값 백업
                    if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
                    {
                        m_MoveDeltaX = Input.GetTouch(i).position.x;
                        m_MoveDeltaY = Input.GetTouch(i).position.y;
                    }
                    else
                    {
                        if (m_AutoMoveToCenter)
                        {
                            CameraAxis.GetComponent<MainCameraRotate>().SetMoveToCenter(true);
                            PlayerScript.SetMoveToCenter(true);
                        }
                    }
                }
            }
            else
            {
                //해당 터치가 조작을 위한 터치가 아니고, 공격을 하기 위한 터치였다면(왼손 조작이면 오른쪽 지역 터치가, 오른손 조작이면 왼쪽 지역 터치)
                bool isKnockOut = false;
                // A new fire touch marks the next background hit as the first one, and starts the
                // swipe timer at this position.
                if (phase == TouchPhase.Began)
                {
                    //첫 터치 처리
                    if (ObjectManagerScript.WeaponManagerScript)
                    {
                        ObjectManagerScript.WeaponManagerScript.SetIsFirstBGImpact(true);
                    }

                    m_FirstFireTouch_Pos = Input.GetTouch(i).position;
                    m_FirstFireTouch_ElapsedTime = 0.0f;

                    m_FireClick = true;
                }
                else
                {
                    // Every phase other than Began ages the fire touch. The timer is shared, so a
                    // second fire touch beginning resets it.
                    m_FirstFireTouch_ElapsedTime += Time.deltaTime;

                    // Moving 100 pixels or more within 0.25 s counts as a swipe. A swipe toward
                    // the left plays SMASH_RIGHT; toward the right, or straight up or down, plays
                    // SMASH_LEFT. That frame does not fire, and the smash is requested on each
                    // frame that still meets both conditions.
                    if (m_FirstFireTouch_ElapsedTime < 0.25f)
                    {
                        if ((m_FirstFireTouch_Pos - Input.GetTouch(i).position).magnitude >= 100)
                        {
                            isKnockOut = true;

                            if (m_FirstFireTouch_Pos.x > Input.GetTouch(i).position.x)
                            {
                                PlayerScript.PlaySmash(ActionPlayer.EPlayerAction.eAction_SMASH_RIGHT);
                            }
                            else
                            {
                                PlayerScript.PlaySmash(ActionPlayer.EPlayerAction.eAction_SMASH_LEFT);
                            }
                        }
                    }

                    m_FireClick = true;
                }

                if (!isKnockOut)
                {
                    PlayerScript.Fire(false);
                }
            }



        }


        // With no move touch this frame, the player is still fed the last drag distance and
        // anchor. The return value is discarded.
        if (!isExecutedMove)
        {
            m_InputMoveDirectionType = EInputMoveDirectionType.EInputMoveDirectionType_NONE;

            int inputResult = (int)PlayerScript.MoveFromTouchCenter(m_TouchDragDist, m_FirstMoveCharacterX);
        }
    }

    /// <summary>
    /// Desktop path. Axes drive movement and the cross-hair, mouse buttons drive fire, reload and
    /// weapon change, and smash and item axes are checked last.
    /// </summary>
    private void ProcessPC()
    {
        // Horizontal, Vertical 을 이동과 중앙이동을 통합해서 처리한다.

        // 캐릭터 이동/정지 처리
        float horizontalValue = Input.GetAxis("Horizontal");
        // 크로스 헤어 조작
        float verticalValue = Input.GetAxis("Vertical");
        // 근접 조작(왼쪽/오른쪽)
        float closeRange_LeftValue = Input.GetAxis("Smash_Left");
        float closeRange_RightValue = Input.GetAxis("Smash_Right");
        // pvp 아이템 사용
        float pvpItem = Input.GetAxis("UseItem");

        //캐릭 이동/정지에 따른 CameraAxis 회전 처리
        if (horizontalValue == 0.0f && verticalValue == 0.0f)
        {
            if (m_AutoMoveToCenter)
            {
                CameraAxis.GetComponent<MainCameraRotate>().SetMoveToCenter(true);
                PlayerScript.SetMoveToCenter(true);
            }
        }
        else
        {
            CameraAxis.GetComponent<MainCameraRotate>().SetMoveToCenter(false);
            PlayerScript.SetMoveToCenter(false);
        }

        //좌우 조작방향 체크
        if (m_PrevHorizontal > 0.0f)
        {
            if (horizontalValue > m_PrevHorizontal)
            {
                m_InputMoveDirectionType = EInputMoveDirectionType.EInputMoveDirectionType_RIGHT;

                PlayerScript.PlayRunAnim_Right();

            }
            else if (horizontalValue < m_PrevHorizontal)
            {
                m_InputMoveDirectionType = EInputMoveDirectionType.EInputMoveDirectionType_NONE;
            }

        }
        else if (m_PrevHorizontal < 0.0f)
        {
            if (horizontalValue < m_PrevHorizontal)
            {
                m_InputMoveDirectionType = EInputMoveDirectionType.EInputMoveDirectionType_LEFT;

                PlayerScript.PlayRunAnim_Left();

            }
            else if (horizontalValue > m_PrevHorizontal)
            {
                m_InputMoveDirectionType = EInputMoveDirectionType.EInputMoveDirectionType_NONE;
            }
        }
        else
        {
            m_InputMoveDirectionType = EInputMoveDirectionType.EInputMoveDirectionType_NONE;
        }

        m_PrevHorizontal = horizontalValue;

        float characterMoveSpeed = GameObject.Find("_GD_ConfigManager").GetComponent<ConfigInput>().m_CharacterMoveSpeed;

        if (DataManager.Instance().m_MyGameInfo.m_GameMode == CommonDefine.EGameMode.GAME_MODE_DEFENCE)
        {
            characterMoveSpeed = GameObject.Find("_GD_ConfigManager").GetComponent<ConfigInput>().m_DefenceCharacterMoveSpeed;
        }



        // Move speed is capped at 20 units per second.
        if (characterMoveSpeed > 20f)
        {
            characterMoveSpeed = 20;
        }


        //캐릭 이동 계산
        Vector3 moveVector = Vector3.right * horizontalValue * Time.deltaTime * characterMoveSpeed;
        float moveValue = moveVector.magnitude;

        if (moveValue != 0.0f)
        {
            PlayerScript.Move(moveVector);
        }


        // 상하 조작(십자선 x축 조작 처리)
        var elapsedValue = -verticalValue * m_CrossHairUpDownSpeed * 0.5f;
        if (elapsedValue != 0.0f)
        {
            PlayerScript.AddRotate(elapsedValue);
        }


        // 발사 1
        if (Input.GetMouseButtonDown(0))
        {
            if (ObjectManagerScript.WeaponManagerScript)
            {
                ObjectManagerScript.WeaponManagerScript.SetIsFirstBGImpact(true);
            }

            //UI를 건드리는 조작인지 체크한다 조작인 경우 return 처리
            if (CheckUIInput((Vector2)Input.mousePosition))
            {
                return;
            }

            m_FireClick = true;
        }
        if (Input.GetMouseButtonUp(0))
        {
            m_FireClick = false;
        }

        //재장전
        if (Input.GetMouseButtonDown(1))
        {
            PlayerScript.ReLoad();
        }

        //무기교체
        if (Input.GetMouseButtonDown(2))
        {
            PlayerScript.ChangeGun(true);
        }



        // 계속적으로 발사가 가능하게 한다.
        if (m_FireClick)
        {
            PlayerScript.Fire(false);
        }

        // Smash left takes priority over smash right, which takes priority over item use. The item
        // latch is cleared only when neither smash axis is active and UseItem is zero.
        if (closeRange_LeftValue != 0.0f)
        {
            PlayerScript.PlaySmash(ActionPlayer.EPlayerAction.eAction_SMASH_LEFT);
        }
        else if (closeRange_RightValue != 0.0f)
        {
            PlayerScript.PlaySmash(ActionPlayer.EPlayerAction.eAction_SMASH_RIGHT);
        }
        else if (pvpItem != 0.0f)
        {

            if (!m_IsKeySwitch)
            {
                m_IsKeySwitch = true;
                PlayerScript.UsePvpItem();
            }
        }
        else if (pvpItem == 0.0f)
        {
            m_IsKeySwitch = false;
        }
    }




    /// <summary>
    /// Casts a ray from the UI camera through the screen point. It returns true only when the first
    /// collider hit is reported by the UI manager's button-down check; with no hit, the collider is
    /// null and the result is false.
    /// </summary>
    private bool CheckUIInput(Vector2 pos)
    {
        //UI를 조절하는 카메라

        //카메라로부터 Ray를 생성
        Ray ray = m_uiCamera.ScreenPointToRay(pos);

        //충돌후 상황을 저장할 변수 초기화

        RaycastHit hitInfo;

        Physics.Raycast(ray, out hitInfo);

        //충돌이 되었다고 했을때 충돌된 물체가 있는지 확인
        if (hitInfo.collider && ObjectManagerScript.UIManagerScript.IsButtonDownCheckList(hitInfo.collider.gameObject))
        {
            return true;
        }
        return false;

    }

    /// <summary>
    /// On touch devices this reflects only the current frame; on desktop it stays true while the
    /// left button is held.
    /// </summary>
    public bool GetIsFireClick()
    {
        return m_FireClick;
    }

    /// <summary>
    /// Pushes the fire-touch age far past the 0.25 s swipe window, so the current touch cannot
    /// become a smash until a new touch begins.
    /// </summary>
    public void SetFirstFireTouch_ElapsedTime_Infinite()
    {
        m_FirstFireTouch_ElapsedTime = 10000.0f;
    }
}
