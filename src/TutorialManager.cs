/*
 * Drives an in-game tutorial overlay built from children of one UI object, which are looked up by
 * path each time they are shown or hidden. Start caches that UI root and a focus marker.
 * StartTutorial then runs as one long coroutine that steps through numbered stages and shows
 * localized text through SetShortText and SetLongText. Along the way it blinks hint markers and
 * waits on timers or on conditions: crosshair movement, kill and avoid counters fed through public
 * fields, or the player nearing HonObject. SetHandModeUI reads m_CurrentTutorial to redraw the
 * stage text for the current hand mode. Two shorter sequences for shadows and grenades show
 * picture panels while game time runs at 0.001, and the long sequence ends by closing the overlay
 * and sending ProcessRoundEnd to the round manager.
 */
using UnityEngine;
using System.Collections;

public class TutorialManager : BaseBehaviour 
{
    /// <summary>
    /// Root of the tutorial overlay, taken from the in-game event handler in Start; every other
    /// method looks up children under it, so none of them can run before Start has set it.
    /// </summary>
    GameObject TutorialUI;

    /// <summary>
    /// Stage number set by StartTutorial, from 0 before it starts up to 7, where it stays;
    /// SetHandModeUI reacts only to stages 2, 3 and 6, whose texts differ by hand mode.
    /// </summary>
    public int m_CurrentTutorial = 0;
    /// <summary>
    /// True from the setup of StartTutorial until its final close-down; the shadow and grenade
    /// sequences leave it unchanged.
    /// </summary>
    public bool m_IsTutorialPlaying = false;

    /// <summary>
    /// Read and reset to 0 by StartTutorial around the kill phase; nothing in this class raises it,
    /// so the wait at stage 7 ends only once it is raised to 7 from outside this class.
    /// </summary>
    public int ZombieKillCount = 0;
    /// <summary>
    /// Same pattern for the avoid phase, which waits for a value of 8.
    /// </summary>
    public int ZombieAvoidCount = 0;

    /// <summary>
    /// Cleared by ShowButton together with showing Button_Next; nothing in this class sets it to
    /// true.
    /// </summary>
    public bool m_ButtonClicked = false;

    /// <summary>
    /// Target the player must come within 10 units of before the focus part of StartTutorial; while
    /// it is null the coroutine keeps waiting a frame at a time.
    /// </summary>
    public GameObject HonObject = null;
    /// <summary>
    /// The HonFocus child of the 2D effect object, placed over HonObject's screen position and
    /// blinked during the focus part.
    /// </summary>
    private GameObject m_HonFocusObject;

	// Use this for initialization
	void Start () 
    {
        // Both lookups expect these objects to exist when Start runs; if the HonFocus child is
        // missing, FindChild gives null and the .gameObject access throws here.
        TutorialUI = ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_Tutorial;
        m_HonFocusObject = ObjectManagerScript._2DEffect.transform.FindChild("HonFocus").gameObject;
	}
	
    void Update()
    {

    }

	// SajaFace를 키고 글씨말고 끔.
    void SetShortText(string str)
    {
        // Shows the face and short box and hides the long one, so only one of the two boxes is
        // visible after a call; the label text is replaced, not appended.
        TutorialUI.transform.FindChild("SajaFace").gameObject.SetActive(true);
        TutorialUI.transform.FindChild("Text_Long").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Text_Short").gameObject.SetActive(true);
        TutorialUI.transform.FindChild("Text_Short/Label").GetComponent<UILabel>().text = str;
    }

	// SajaFace를 키고 글씨켬.
    void SetLongText(string str)
    {
        // Mirror of SetShortText for the long box; StartTutorial switches between the two freely
        // and relies on each to hide the other.
        TutorialUI.transform.FindChild("SajaFace").gameObject.SetActive(true);
        TutorialUI.transform.FindChild("Text_Long").gameObject.SetActive(true);
        TutorialUI.transform.FindChild("Text_Short").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Text_Long/Label").GetComponent<UILabel>().text = str;
    }

	// 모든 글씨를 닫아버림
    void CloseText()
    {
        // Hides the face and both text boxes but leaves markers and control hints as they are;
        // StartTutorial calls it only at its end, before deactivating the whole overlay.
        TutorialUI.transform.FindChild("SajaFace").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Text_Long").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Text_Short").gameObject.SetActive(false);
    }

	// 설정에서 좌우 모드에 따라 튜토리얼 UI를 바꿈.
    public void SetHandModeUI()
    {
        // Left-hand mode puts LeftControl at x -144.8 and RightControl at x -746, right-hand mode
        // uses -674.8 and -142.7, so the two hint panels trade sides; only x changes, y and z are
        // kept. StartTutorial repeats these same four numbers at its start, so a change here must
        // be made there too.
        if (ObjectManagerScript.ConfigSystemScript.m_LeftHandMode == true)
        {
            Vector3 ControlPos = TutorialUI.transform.FindChild("LeftControl").transform.localPosition;
            ControlPos.x = -144.8f;
            TutorialUI.transform.FindChild("LeftControl").transform.localPosition = ControlPos;

            ControlPos = TutorialUI.transform.FindChild("RightControl").transform.localPosition;
            ControlPos.x = -746f;
            TutorialUI.transform.FindChild("RightControl").transform.localPosition = ControlPos;

            // Redraws the text only at stages whose hint depends on hand mode; the second argument
            // of GetLocalizationText is 1 in left-hand mode and 0 otherwise, matching the calls
            // StartTutorial makes for stages 2, 3 and 6. At any other stage only the panel
            // positions change.
            if (m_CurrentTutorial == 2) //// 조작 방법 1
                SetLongText(LocalizationTable.GetLocalizationText(5166, 1));
            else if (m_CurrentTutorial == 3) //// 조작 방법 2
                SetLongText(LocalizationTable.GetLocalizationText(5167, 1));
            else if (m_CurrentTutorial == 6) //// 상세한 설명
                SetLongText(LocalizationTable.GetLocalizationText(5170, 1));

        }
        else
        {
            Vector3 ControlPos = TutorialUI.transform.FindChild("LeftControl").transform.localPosition;
            ControlPos.x = -674.8f;
            TutorialUI.transform.FindChild("LeftControl").transform.localPosition = ControlPos;

            ControlPos = TutorialUI.transform.FindChild("RightControl").transform.localPosition;
            ControlPos.x = -142.7f;
            TutorialUI.transform.FindChild("RightControl").transform.localPosition = ControlPos;

            if (m_CurrentTutorial == 2) //// 조작 방법 1
                SetLongText(LocalizationTable.GetLocalizationText(5166, 0));
            else if (m_CurrentTutorial == 3) //// 조작 방법 2
                SetLongText(LocalizationTable.GetLocalizationText(5167, 0));
            else if (m_CurrentTutorial == 6) //// 상세한 설명
                SetLongText(LocalizationTable.GetLocalizationText(5170, 0));
        }
    }

    public void ChangeTutorialTextLanguage()
    {

    }

	/// <summary>
	/// 전체 튜토리얼 함수. 코루틴으로만 구현되어 있어서 나름 깔끔함.
	/// </summary>
    public IEnumerator StartTutorial()
    {
        #region "초기 세팅 부분"
        // Same panel placement as SetHandModeUI, done before the panels are first shown so they
        // appear on the side the current setting asks for.
        if (ObjectManagerScript.ConfigSystemScript.m_LeftHandMode == true)
        {
            Vector3 ControlPos = TutorialUI.transform.FindChild("LeftControl").transform.localPosition;
            ControlPos.x = -144.8f;
            TutorialUI.transform.FindChild("LeftControl").transform.localPosition = ControlPos;

            ControlPos = TutorialUI.transform.FindChild("RightControl").transform.localPosition;
            ControlPos.x = -746f;
            TutorialUI.transform.FindChild("RightControl").transform.localPosition = ControlPos;
        }
        else
        {
            Vector3 ControlPos = TutorialUI.transform.FindChild("LeftControl").transform.localPosition;
            ControlPos.x = -674.8f;
            TutorialUI.transform.FindChild("LeftControl").transform.localPosition = ControlPos;

            ControlPos = TutorialUI.transform.FindChild("RightControl").transform.localPosition;
            ControlPos.x = -142.7f;
            TutorialUI.transform.FindChild("RightControl").transform.localPosition = ControlPos;
        }
        ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.SetTutorialStageText();

        // Every child this coroutine can show is hidden first, so leftovers from an earlier run or
        // from the shadow and grenade sequences do not stay on screen.
        TutorialUI.transform.FindChild("Button_Next").gameObject.SetActive(false);
        m_HonFocusObject.gameObject.SetActive(false);
        TutorialUI.transform.FindChild("LeftControl").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Mark_Berserker").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Mark_Gun").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Mark_HP").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Mark_Reload").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("RightControl").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("SajaFace").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Text_Long").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Text_Short").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Finger_Image").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Grenade_tutorial").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Shadow_tutorial").gameObject.SetActive(false);

        m_IsTutorialPlaying = true;
        // Turned on before any shooting stage begins.
        ObjectManagerScript.PlayerScript.SetUnlimitedAmmo(true); //// 무한 갯수로 세팅

        TutorialUI.SetActive(true);
        // The overlay and the first long text appear together and stay 3 seconds before stage 1.
        SetLongText(LocalizationTable.GetLocalizationText(5164, 0));
        yield return new WaitForSeconds(3f);
        #endregion

        #region "이동하기 - 이동 조작 방법 설명"
        // Stage 1 shows the finger image for 7 seconds before the control hints appear.
        m_CurrentTutorial = 1;
        SetLongText(LocalizationTable.GetLocalizationText(5165, 0));
        TutorialUI.transform.FindChild("Finger_Image").gameObject.SetActive(true);
        yield return new WaitForSeconds(7f);

        m_CurrentTutorial = 2;
        TutorialUI.transform.FindChild("Finger_Image").gameObject.SetActive(false);
        if (ObjectManagerScript.ConfigSystemScript.m_LeftHandMode == true)
            SetLongText(LocalizationTable.GetLocalizationText(5166, 1)); //// 조작 방법 1
        else
            SetLongText(LocalizationTable.GetLocalizationText(5166, 0)); //// 조작 방법 1
        TutorialUI.transform.FindChild("LeftControl").gameObject.SetActive(true);
        TutorialUI.transform.FindChild("LeftControl/Box").gameObject.SetActive(true);

        TutorialUI.transform.FindChild("LeftControl/Finger01").gameObject.SetActive(true);
        // Blinks the left control box in 6 rounds of 0.8 s on and 0.2 s off, about 6 seconds,
        // ending with the box off until stage 3 turns it back on.
        for (int i = 0; i < 6; ++i )
        {
            TutorialUI.transform.FindChild("LeftControl/Box").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.8f);
            TutorialUI.transform.FindChild("LeftControl/Box").gameObject.SetActive(false);
            yield return new WaitForSeconds(0.2f);
        }

        m_CurrentTutorial = 3;
        TutorialUI.transform.FindChild("LeftControl/Box").gameObject.SetActive(true);
        TutorialUI.transform.FindChild("LeftControl/Finger01").gameObject.SetActive(false);

        if (ObjectManagerScript.ConfigSystemScript.m_LeftHandMode == true)
            SetLongText(LocalizationTable.GetLocalizationText(5167, 1)); //// 조작 방법 2
        else
            SetLongText(LocalizationTable.GetLocalizationText(5167, 0)); //// 조작 방법 2

        // Each counter grows by ElapsedTime, the total seconds since this loop began, not by the
        // frame time, on every frame the crosshair moved that way. For example, one leftward frame
        // at ElapsedTime 0.5 gives MoveLeft 0.5, already past 0.3; once 0.3 s have passed, a
        // single frame of movement meets any of the four thresholds.
        float MoveLeft = 0;
        float MoveRight = 0;
        float MoveUp = 0;
        float MoveDown = 0;
        Vector2 CrossHair = ObjectManagerScript.CrossHairManagerScript.GetCrossHairPos();
        Vector2 PreCrossHair = CrossHair;

        float ElapsedTime = 0;
        while (true)
        {
            ElapsedTime += Time.deltaTime;

            // Exit needs movement recorded in all four directions and at least 7 seconds; if the
            // player never moves one way, the loop keeps waiting a frame at a time with no time
            // limit.
            if (MoveLeft >= 0.3f && MoveRight >= 0.3f && MoveUp >= 0.2f && MoveDown >= 0.2f && ElapsedTime >= 7f)
                break;

            CrossHair = ObjectManagerScript.CrossHairManagerScript.GetCrossHairPos();

            // Compared with the previous frame's position. A frame with no movement adds nothing,
            // and a diagonal move adds to one horizontal and one vertical counter; a decreasing y
            // counts toward MoveUp.
            if (CrossHair.x < PreCrossHair.x)
                MoveLeft += ElapsedTime;
            if (CrossHair.x > PreCrossHair.x)
                MoveRight += ElapsedTime;
            if (CrossHair.y < PreCrossHair.y)
                MoveUp += ElapsedTime;
            if (CrossHair.y > PreCrossHair.y)
                MoveDown += ElapsedTime;

            PreCrossHair = CrossHair;

            yield return null;
        }
        TutorialUI.transform.FindChild("LeftControl").gameObject.SetActive(false);

        // Stages 4 and 5 are timed texts of 4 and 2 seconds.
        ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_feedback_good_01);
        m_CurrentTutorial = 4;
        SetShortText(LocalizationTable.GetLocalizationText(5168, 0));
        yield return new WaitForSeconds(4f);

        m_CurrentTutorial = 5;
        SetShortText(LocalizationTable.GetLocalizationText(5169, 0));
        yield return new WaitForSeconds(2f);
        #endregion

        #region "자동 공격 - 총기 조작 방법 설명"
        m_CurrentTutorial = 6;
        if (ObjectManagerScript.ConfigSystemScript.m_LeftHandMode == true)
            SetLongText(LocalizationTable.GetLocalizationText(5170, 1)); //// 조작 방법 상세한 설명
        else
            SetLongText(LocalizationTable.GetLocalizationText(5170, 0)); //// 조작 방법 상세한 설명
        TutorialUI.transform.FindChild("RightControl").gameObject.SetActive(true);
        TutorialUI.transform.FindChild("RightControl/Box").gameObject.SetActive(true);

        // 10 rounds of 0.8 s with Finger02 shown and 0.2 s with Finger01, about 10 seconds, then 1
        // more second on Finger01 before the panel and both fingers are hidden.
        for (int i = 0; i < 10; ++i )
        {
            TutorialUI.transform.FindChild("RightControl/Finger01").gameObject.SetActive(false);
            TutorialUI.transform.FindChild("RightControl/Finger02").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.8f);
            TutorialUI.transform.FindChild("RightControl/Finger01").gameObject.SetActive(true);
            TutorialUI.transform.FindChild("RightControl/Finger02").gameObject.SetActive(false);
            yield return new WaitForSeconds(0.2f);
        }
        TutorialUI.transform.FindChild("RightControl/Finger01").gameObject.SetActive(true);
        TutorialUI.transform.FindChild("RightControl/Finger02").gameObject.SetActive(false);
        yield return new WaitForSeconds(1f);
        TutorialUI.transform.FindChild("RightControl").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("RightControl/Finger01").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("RightControl/Finger02").gameObject.SetActive(false);

        m_CurrentTutorial = 7;
        ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_feedback_good_01);
        SetShortText(LocalizationTable.GetLocalizationText(5171, 0));

        // Starts target map set 1 and clears the kill counter, so kills before this point do not
        // count toward the 7 needed.
        ObjectManagerScript.StageManagerScript_Normal.ImmediatelyStartTargetMapSet(1);
        ZombieKillCount = 0;
        yield return new WaitForSeconds(2f);

        SetShortText(LocalizationTable.GetLocalizationText(5172, 0));
        TutorialUI.transform.FindChild("LeftControl").gameObject.SetActive(true);
        TutorialUI.transform.FindChild("RightControl").gameObject.SetActive(true);
        // Waits for 7 kills; whenever the stage manager reports the set is no longer running, set
        // 1 is started again, so the wait has no time limit.
        while (true)
        {
            if (ZombieKillCount >= 7)
                break;

            if (ObjectManagerScript.StageManagerScript_Normal.m_IsTargetMapSetRunMode == false)
            {
                ObjectManagerScript.StageManagerScript_Normal.ImmediatelyStartTargetMapSet(1);
            }
            yield return null;
        }
        // Cleared so the counter starts from 0 if it is used again.
        ZombieKillCount = 0;

        yield return new WaitForSeconds(0.75f);
        TutorialUI.transform.FindChild("LeftControl").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("RightControl").gameObject.SetActive(false);
        #endregion

        #region "혼의 본질 - 게임플레이 조작 방법 설명"
        // Polls each frame; HonObject may still be null when this phase starts, and the distance
        // is only measured once it is set. The loop ends at 10 world units or less.
        while (true)
        {
            if (HonObject != null)
            {
                if ((ObjectManagerScript.Player.transform.position - HonObject.transform.position).magnitude <= 10f)
                    break;
                else
                    yield return null;
            }
            else
                yield return null;
        }
        // Nearly freezes game time; the focus and HP waits below are multiplied by timeScale
        // because WaitForSeconds counts scaled time.
        Time.timeScale = 0.001f;

        SetShortText(LocalizationTable.GetLocalizationText(5173, 0));
        // At a time scale of 0.001 this wait lasts about 1 real second.
        yield return new WaitForSeconds(0.001f);

        SetLongText(LocalizationTable.GetLocalizationText(5174, 0));
        Camera mainCamera = ObjectManagerScript.CameraMain;
        Camera effectCamera = ObjectManagerScript.CameraEffect;
        // Projects HonObject's world position to the main camera's viewport and back out through
        // the effect camera, so the marker drawn by the effect camera lands over HonObject on
        // screen.
        Vector3 pos = effectCamera.ViewportToWorldPoint(mainCamera.WorldToViewportPoint(HonObject.transform.position));
        m_HonFocusObject.transform.parent = ObjectManagerScript._2DEffect.transform;
        m_HonFocusObject.transform.position = pos;
        m_HonFocusObject.gameObject.SetActive(true);
        // 4 blinks of about 0.8 s on and 0.2 s off in real time, since each wait is scaled by the
        // same 0.001 the game runs at; the marker is left on afterward.
        for (int i = 0; i < 4; ++i )
        {
            m_HonFocusObject.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.8f * Time.timeScale);
            m_HonFocusObject.gameObject.SetActive(false);
            yield return new WaitForSeconds(0.2f * Time.timeScale);
        }
        m_HonFocusObject.gameObject.SetActive(true);

        
        SetLongText(LocalizationTable.GetLocalizationText(5175, 0));
        // Copies the world position of the HP widget, then moves 11 local units left; the arrow
        // starts at local x 50.75.
        TutorialUI.transform.FindChild("Mark_HP").transform.position = ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_HP.transform.position;
        Vector3 Mark_Pos = TutorialUI.transform.FindChild("Mark_HP").transform.localPosition;
        Mark_Pos.x -= 11f;
        TutorialUI.transform.FindChild("Mark_HP").transform.localPosition = Mark_Pos;

        Vector3 ArrowPos = TutorialUI.transform.FindChild("Mark_HP/Arrow").transform.localPosition;
        ArrowPos.x = 50.75f;
        TutorialUI.transform.FindChild("Mark_HP/Arrow").transform.localPosition = ArrowPos;
        for (int i = 0; i < 4; ++i)
        {
            TutorialUI.transform.FindChild("Mark_HP").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.8f * Time.timeScale);
            TutorialUI.transform.FindChild("Mark_HP").gameObject.SetActive(false);
            yield return new WaitForSeconds(0.2f * Time.timeScale);
        }
        m_HonFocusObject.gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Mark_HP").gameObject.SetActive(true);

        // Calls Die on each zombie GetZombieList returns for 400 and the player's position, while
        // time is still slowed.
        System.Collections.Generic.List<Zombie> m_ZombieList = ObjectManagerScript.ManagerEnemyScript.GetZombieList(400f, ObjectManagerScript.Player.transform.position);
        for (int i = 0; i < m_ZombieList.Count; ++i)
        {
            m_ZombieList[i].Die();
        }
        // Normal speed is restored only after all slowed waits, so the 0.5 s wait that follows is
        // in normal game time.
        Time.timeScale = 1f;
        yield return new WaitForSeconds(0.5f);

        // Slides the arrow right by 250 units per second of game time until x reaches 105.4; from
        // 50.75 that is 54.65 units, about 0.22 seconds.
        while (true)
        {
            ArrowPos.x += Time.deltaTime * 250f;
            TutorialUI.transform.FindChild("Mark_HP/Arrow").transform.localPosition = ArrowPos;

            if (ArrowPos.x >= 105.4f)
                break;

            yield return null;
        }
        
        SetShortText(LocalizationTable.GetLocalizationText(5176, 0));
        yield return new WaitForSeconds(1f);
        TutorialUI.transform.FindChild("Mark_HP").gameObject.SetActive(false);

        // Four long texts for 3.5, 3.5, 3.5 and 3 seconds, then a fifth for 1 second before the
        // avoid phase.
        SetLongText(LocalizationTable.GetLocalizationText(5177, 0));
        yield return new WaitForSeconds(3.5f);

        SetLongText(LocalizationTable.GetLocalizationText(5178, 0));
        yield return new WaitForSeconds(3.5f);

        SetLongText(LocalizationTable.GetLocalizationText(5179, 0));
        yield return new WaitForSeconds(3.5f);

        SetLongText(LocalizationTable.GetLocalizationText(5180, 0));
        yield return new WaitForSeconds(3f);

        SetLongText(LocalizationTable.GetLocalizationText(5181, 0));
        yield return new WaitForSeconds(1f);
        #endregion

        #region "혼의 본질 1 - 조작 방법 설명"
        TutorialUI.transform.FindChild("LeftControl").gameObject.SetActive(true);

        // Same pattern as the kill phase with map set 2, waiting until ZombieAvoidCount reaches 8;
        // set 2 restarts whenever it stops running.
        ObjectManagerScript.StageManagerScript_Normal.ImmediatelyStartTargetMapSet(2);
        ZombieAvoidCount = 0;
        while (true)
        {
            if (ZombieAvoidCount >= 8)
                break;

            if (ObjectManagerScript.StageManagerScript_Normal.m_IsTargetMapSetRunMode == false)
            {
                ObjectManagerScript.StageManagerScript_Normal.ImmediatelyStartTargetMapSet(2);
            }
            yield return null;
        }
        ZombieAvoidCount = 0;

        TutorialUI.transform.FindChild("LeftControl").gameObject.SetActive(false);
        // Once the avoid goal is met, Die is called on each zombie returned for the player's
        // position, reusing the same list variable.
        m_ZombieList = ObjectManagerScript.ManagerEnemyScript.GetZombieList(400f, ObjectManagerScript.Player.transform.position);
        for (int i = 0; i < m_ZombieList.Count; ++i)
        {
            m_ZombieList[i].Die();
        }

        ObjectManagerScript.SoundManagerScript.PlayGameSound(SoundManager.EIngameSoundType.se_feedback_good_01);
        SetShortText(LocalizationTable.GetLocalizationText(5182, 0));
        yield return new WaitForSeconds(2f);

        SetShortText(LocalizationTable.GetLocalizationText(5183, 0));
        yield return new WaitForSeconds(2f);
        #endregion

        #region "혼의 본질 2 - 조작 방법 설명"
        SetLongText(LocalizationTable.GetLocalizationText(5184, 0));
        // The reload, weapon change and berserker markers each copy their HUD widget's world
        // position and then shift by a fixed local offset, here -141.02 in x and -81.2 in y.
        TutorialUI.transform.FindChild("Mark_Reload").transform.position = ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_Btn_Reload.transform.position;
        Mark_Pos = TutorialUI.transform.FindChild("Mark_Reload").transform.localPosition;
        Mark_Pos.x -= 141.02f;
        Mark_Pos.y -= 81.2f;
        TutorialUI.transform.FindChild("Mark_Reload").transform.localPosition = Mark_Pos;

        // 4 blinks of 0.8 s on and 0.2 s off at normal time scale, then the marker stays on.
        for (int i = 0; i < 4; ++i)
        {
            TutorialUI.transform.FindChild("Mark_Reload").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.8f);
            TutorialUI.transform.FindChild("Mark_Reload").gameObject.SetActive(false);
            yield return new WaitForSeconds(0.2f);
        }
        TutorialUI.transform.FindChild("Mark_Reload").gameObject.SetActive(true);
        // Holds for 2 seconds of game time by summing Time.deltaTime, then hides the marker; at a
        // time scale of 1 this matches a 2 second wait.
        for (float TimeChecker = 0; ; )
        {
            TimeChecker += Time.deltaTime;
            if (TimeChecker >= 2f)
                break;
            yield return null;
        }
        TutorialUI.transform.FindChild("Mark_Reload").gameObject.SetActive(false);

        SetLongText(LocalizationTable.GetLocalizationText(5185, 0));
        TutorialUI.transform.FindChild("Mark_Gun").transform.position = ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_Btn_WeaponChange.transform.position;
        Mark_Pos = TutorialUI.transform.FindChild("Mark_Gun").transform.localPosition;
        Mark_Pos.x += 17.6f;
        Mark_Pos.y -= 133.8f;
        TutorialUI.transform.FindChild("Mark_Gun").transform.localPosition = Mark_Pos;
        // Unlike the reload and berserker markers, this one ends its blinks hidden and is shown
        // again only when the next text appears.
        for (int i = 0; i < 4; ++i)
        {
            TutorialUI.transform.FindChild("Mark_Gun").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.8f);
            TutorialUI.transform.FindChild("Mark_Gun").gameObject.SetActive(false);
            yield return new WaitForSeconds(0.2f);
        }
        
        SetLongText(LocalizationTable.GetLocalizationText(5186, 0));
        TutorialUI.transform.FindChild("Mark_Gun").gameObject.SetActive(true);
        for (float TimeChecker = 0; ; )
        {
            TimeChecker += Time.deltaTime;
            if (TimeChecker >= 2f)
                break;
            yield return null;
        }
        TutorialUI.transform.FindChild("Mark_Gun").gameObject.SetActive(false);

        SetLongText(LocalizationTable.GetLocalizationText(5187, 0));
        // Offset for the berserker marker is -58.44 in x and -33.04 in y from the gauge's
        // position.
        TutorialUI.transform.FindChild("Mark_Berserker").transform.position = ObjectManagerScript.UIManagerScript.EventHandlerInGameScript.UI_BerserkerGage.transform.position;
        Mark_Pos = TutorialUI.transform.FindChild("Mark_Berserker").transform.localPosition;
        Mark_Pos.x -= 58.44f;
        Mark_Pos.y -= 33.04f;
        TutorialUI.transform.FindChild("Mark_Berserker").transform.localPosition = Mark_Pos;
        for (int i = 0; i < 4; ++i)
        {
            TutorialUI.transform.FindChild("Mark_Berserker").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.8f);
            TutorialUI.transform.FindChild("Mark_Berserker").gameObject.SetActive(false);
            yield return new WaitForSeconds(0.2f);
        }
        TutorialUI.transform.FindChild("Mark_Berserker").gameObject.SetActive(true);
        for (float TimeChecker = 0; ; )
        {
            TimeChecker += Time.deltaTime;
            if (TimeChecker >= 2f)
                break;
            yield return null;
        }
        TutorialUI.transform.FindChild("Mark_Berserker").gameObject.SetActive(false);
        #endregion

        #region "튜토리얼 끝"
        // Closing texts shown for 1.5 and then 5 seconds.
        SetShortText(LocalizationTable.GetLocalizationText(5188, 0));
        yield return new WaitForSeconds(1.5f);

        SetLongText(LocalizationTable.GetLocalizationText(5189, 0));
        yield return new WaitForSeconds(5f);
        #endregion

        #region "딱 닫을 부분"
        // Hides the text, then the whole overlay, clears m_IsTutorialPlaying, and sends
        // ProcessRoundEnd with true through Unity's SendMessage, which calls a method of that name
        // on the components of the round manager's GameObject.
        CloseText();
        TutorialUI.SetActive(false);
        m_IsTutorialPlaying = false;
        ObjectManagerScript.RoundManagerScript.SendMessage("ProcessRoundEnd", true);
        #endregion
    }

    void ShowButton()
    {
        // Cleared before Button_Next is shown, so a true left from an earlier click does not carry
        // over.
        m_ButtonClicked = false;
        TutorialUI.transform.FindChild("Button_Next").gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides every child the full tutorial uses except Shadow_tutorial, shows its first picture,
    /// and hands the timing to StartShadowTutorial_Cont; starting the coroutine by name lets it be
    /// stopped by the same name.
    /// </summary>
    public void StartShadowTutorial()
    {
        TutorialUI.SetActive(true);

        TutorialUI.transform.FindChild("Button_Next").gameObject.SetActive(false);
        m_HonFocusObject.gameObject.SetActive(false);
        TutorialUI.transform.FindChild("LeftControl").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Mark_Berserker").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Mark_Gun").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Mark_HP").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Mark_Reload").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("RightControl").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("SajaFace").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Text_Long").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Text_Short").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Finger_Image").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Grenade_tutorial").gameObject.SetActive(false);

        TutorialUI.transform.FindChild("Shadow_tutorial").gameObject.SetActive(true);
        TutorialUI.transform.FindChild("Shadow_tutorial/01").gameObject.SetActive(true);
        TutorialUI.transform.FindChild("Shadow_tutorial/02").gameObject.SetActive(false);

        StartCoroutine("StartShadowTutorial_Cont");
    }

    IEnumerator StartShadowTutorial_Cont()
    {
        // Each 2f * 0.001 wait lasts about 2 real seconds, so picture 01 shows for about 2 s, then
        // 02 for about 2 s. The time scale is set back to 1, not to any earlier value, before the
        // overlay is hidden.
        Time.timeScale = 0.001f;
        yield return new WaitForSeconds(2f * Time.timeScale);

        TutorialUI.transform.FindChild("Shadow_tutorial/01").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Shadow_tutorial/02").gameObject.SetActive(true);

        yield return new WaitForSeconds(2f * Time.timeScale);
        TutorialUI.transform.FindChild("Shadow_tutorial").gameObject.SetActive(false);
        Time.timeScale = 1f;
        TutorialUI.SetActive(false);
    }

    /// <summary>
    /// Same set-up as StartShadowTutorial, for Grenade_tutorial with pictures 01 to 03.
    /// </summary>
    public void StartGrenadeTutorial()
    {
        TutorialUI.SetActive(true);

        TutorialUI.transform.FindChild("Button_Next").gameObject.SetActive(false);
        m_HonFocusObject.gameObject.SetActive(false);
        TutorialUI.transform.FindChild("LeftControl").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Mark_Berserker").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Mark_Gun").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Mark_HP").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Mark_Reload").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("RightControl").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("SajaFace").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Text_Long").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Text_Short").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Finger_Image").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Shadow_tutorial").gameObject.SetActive(false);

        TutorialUI.transform.FindChild("Grenade_tutorial").gameObject.SetActive(true);
        TutorialUI.transform.FindChild("Grenade_tutorial/01").gameObject.SetActive(true);
        TutorialUI.transform.FindChild("Grenade_tutorial/02").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Grenade_tutorial/03").gameObject.SetActive(false);

        StartCoroutine("StartGrenadeTutorial_Cont");
    }

    IEnumerator StartGrenadeTutorial_Cont()
    {
        // Three pictures of about 2 real seconds each at a time scale of 0.001, then normal speed
        // and a hidden overlay, as in the shadow sequence.
        Time.timeScale = 0.001f;
        yield return new WaitForSeconds(2f * Time.timeScale);

        TutorialUI.transform.FindChild("Grenade_tutorial/01").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Grenade_tutorial/02").gameObject.SetActive(true);
        TutorialUI.transform.FindChild("Grenade_tutorial/03").gameObject.SetActive(false);

        yield return new WaitForSeconds(2f * Time.timeScale);

        TutorialUI.transform.FindChild("Grenade_tutorial/01").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Grenade_tutorial/02").gameObject.SetActive(false);
        TutorialUI.transform.FindChild("Grenade_tutorial/03").gameObject.SetActive(true);

        yield return new WaitForSeconds(2f * Time.timeScale);

        TutorialUI.transform.FindChild("Grenade_tutorial").gameObject.SetActive(false);
        Time.timeScale = 1f;
        TutorialUI.SetActive(false);
    }
}
