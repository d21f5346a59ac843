/*
 * Runs click-through dialogue scenes, where each story type is a fixed script of steps that show
 * one character portrait (sometimes with a diary or picture prop), type a localized line into that
 * portrait's tooltip label, and finally hand control back to StoryManager. Init must run first,
 * because it caches every portrait's label and finds StoryManager; SetStoryType then picks which
 * script Next dispatches to. A story method called with step 0 clears the scene and starts the
 * first line. Every later input goes through On_Next or Next, which either finishes the line still
 * being typed or advances m_Count and runs the next step. The typing state is shared by
 * TypingText, the Typing coroutine and Next, so Next can cut the animation short.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIEHStory : UIEventHandler
{
    /// <summary>
    /// Portrait objects, each needing a child at Tooltip/Label that carries a UILabel, which Init
    /// looks up; Clear deactivates all of them so a script shows only the speaker it needs.
    /// </summary>
    public GameObject m_Raymond_Left = null;
    public GameObject m_Raymond_Right = null;
    public GameObject m_GrimReaper_Left = null;
    public GameObject m_GrimReaper_Right = null;
    public GameObject m_GrimReaper_Right2 = null;
    public GameObject m_Kali_Left = null;
    public GameObject m_Kail_Right = null;
    public GameObject m_Psyco_Left = null;
    public GameObject m_Shadow_Left = null;
    public GameObject m_Dohee_Left = null;
    public GameObject m_Unknown_Left = null;
    public GameObject m_DualCharacter_Right = null;
    /// <summary>
    /// Props without labels, shown beside m_Dohee_Left in the Story3_ scripts and deactivated by
    /// Clear.
    /// </summary>
    public GameObject m_Diary = null;
    public GameObject m_Picture = null;
    
    /// <summary>
    /// Cached by Init from the matching portrait's Tooltip/Label child; they stay null until Init
    /// runs, so a story step before Init throws when TypingText's coroutine writes to the label.
    /// </summary>
    UILabel m_Raymond_Left_Label = null;
    UILabel m_Raymond_Right_Label = null;
    UILabel m_GrimReaper_Left_Label = null;
    UILabel m_GrimReaper_Right_Label = null;
    UILabel m_GrimReaper_Right2_Label = null;
    UILabel m_Kali_Left_Label = null;
    UILabel m_Kail_Right_Label = null;
    UILabel m_Psyco_Left_Label = null;
    UILabel m_Shadow_Left_Label = null;
    UILabel m_Dohee_Left_Label = null;
    UILabel m_Unknown_Left_Label = null;
    UILabel m_DualCharacter_Right_Label = null;
    
    /// <summary>
    /// Maps each object moved by AddObject to the parent it had before the move, so RemoveObject
    /// can restore it; Dictionary.Add throws if the same object is moved twice without a
    /// RemoveObject in between.
    /// </summary>
    Dictionary<GameObject, Transform> m_AddObject = new Dictionary<GameObject, Transform>();
    /// <summary>
    /// Maps each moved object to the camera that drew it before the move, used to carry its screen
    /// position through viewport space in both directions.
    /// </summary>
    Dictionary<GameObject, Camera> m_CameraInfo = new Dictionary<GameObject, Camera>();

    /// <summary>
    /// Found in Init on the active GameObject named Game; the story scripts use it only at their
    /// final step.
    /// </summary>
    StoryManager StoryManagerScript = null;
    /// <summary>
    /// Set by SetStoryType; Next compares it against the types in its chain, and for any other
    /// value Next only increments m_Count and runs no step.
    /// </summary>
    StoryManager.StoryType m_StoryType;
    /// <summary>
    /// Current step of the running script; Clear resets it to 0 and Next increments it before
    /// dispatching, so Next passes 1 and up. For example, after Story1_2(0), three taps pass 1, 2
    /// and 3, and step 3 ends that story.
    /// </summary>
    int m_Count = 0;
    /// <summary>
    /// Gate checked by On_Next; Clear sets it back to true.
    /// </summary>
    bool m_BGButtonActive = true;
    /// <summary>
    /// True while the Typing coroutine is still appending characters; Next reads it to choose
    /// between finishing the line and advancing.
    /// </summary>
    bool m_Typing = false;
    /// <summary>
    /// Label and full text of the line being typed, kept so Next can write the whole line at once
    /// when the player skips the animation.
    /// </summary>
    UILabel m_TypingLabel = null;
    string m_TypingText = null;
    
    /// <summary>
    /// Only forwards to UIEventHandler.Awake; label and StoryManager lookups happen in Init, which
    /// has to be called separately.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
    }
 
    /// <summary>
    /// Caches one label per portrait, then resets the scene. Transform.Find returns null when a
    /// portrait lacks a Tooltip/Label child, and the GetComponent call on it then throws, so every
    /// portrait field must be assigned and shaped that way.
    /// </summary>
    public void Init()
    {
        m_Raymond_Left_Label = m_Raymond_Left.transform.Find("Tooltip/Label").GetComponent<UILabel>();
        m_Raymond_Right_Label = m_Raymond_Right.transform.Find("Tooltip/Label").GetComponent<UILabel>();
        m_GrimReaper_Left_Label = m_GrimReaper_Left.transform.Find("Tooltip/Label").GetComponent<UILabel>();
        m_GrimReaper_Right_Label = m_GrimReaper_Right.transform.Find("Tooltip/Label").GetComponent<UILabel>();
        m_GrimReaper_Right2_Label = m_GrimReaper_Right2.transform.Find("Tooltip/Label").GetComponent<UILabel>();
        m_Kali_Left_Label = m_Kali_Left.transform.Find("Tooltip/Label").GetComponent<UILabel>();
        m_Kail_Right_Label = m_Kail_Right.transform.Find("Tooltip/Label").GetComponent<UILabel>();
        m_Psyco_Left_Label = m_Psyco_Left.transform.Find("Tooltip/Label").GetComponent<UILabel>();
        m_Shadow_Left_Label = m_Shadow_Left.transform.Find("Tooltip/Label").GetComponent<UILabel>();
        m_Dohee_Left_Label = m_Dohee_Left.transform.Find("Tooltip/Label").GetComponent<UILabel>();
        m_Unknown_Left_Label = m_Unknown_Left.transform.Find("Tooltip/Label").GetComponent<UILabel>();
        m_DualCharacter_Right_Label = m_DualCharacter_Right.transform.Find("Tooltip/Label").GetComponent<UILabel>();

        // GameObject.Find sees only active objects; if no active object named Game exists, this
        // line throws.
        StoryManagerScript = GameObject.Find("Game").GetComponent<StoryManager>();

        // Leaves every portrait and prop hidden and the step counter at 0 before any script
        // starts.
        Clear();
    }
    
    /// <summary>
    /// Resets the counter and flags and deactivates all fourteen serialized objects, so each
    /// script's step 0 starts from an empty scene.
    /// </summary>
    void Clear()
    {
        m_Count = 0;
        m_Typing = false;
        m_BGButtonActive = true;

        HideObject(m_Raymond_Left);
        HideObject(m_Raymond_Right);
        HideObject(m_GrimReaper_Left);
        HideObject(m_GrimReaper_Right);
        HideObject(m_GrimReaper_Right2);
        HideObject(m_Kali_Left);
        HideObject(m_Kail_Right);
        HideObject(m_Psyco_Left);
        HideObject(m_Shadow_Left);
        HideObject(m_Dohee_Left);
        HideObject(m_Unknown_Left);
        HideObject(m_DualCharacter_Right);
        HideObject(m_Diary);
        HideObject(m_Picture);
    }

    public void SetStoryType(StoryManager.StoryType Type)
    {
        m_StoryType = Type;
    }

    /// <summary>
    /// Input entry for the background button: it ignores the tap while m_BGButtonActive is false
    /// and otherwise behaves exactly like Next.
    /// </summary>
    public void On_Next()
    {
        if (!m_BGButtonActive)
        {
            return;
        }

        Next();
    }

    /// <summary>
    /// Advances the running script by one step, but a tap made while a line is still appearing only
    /// completes that line. Two taps are therefore needed to move past a line the player skips.
    /// </summary>
    public void Next()
    {
        // The coroutine is stopped by name, which works because TypingText started it by the same
        // name; the full text is then written, and the return leaves m_Count untouched so the next
        // tap advances.
        if (m_Typing)
        {
            m_Typing = false;
            StopCoroutine("Typing");
            m_TypingLabel.text = m_TypingText;
            return;
        }

        // Incremented before dispatch, so the step numbers passed here start at 1; step 0 runs
        // only when a story method is called directly.
        m_Count++;

        // Each story type maps to the method of the same name; a new story type needs both a
        // branch here and a matching method.
        if (m_StoryType == StoryManager.StoryType.Story1_2)
        {
            Story1_2(m_Count);
        }
        else if (m_StoryType == StoryManager.StoryType.Story1_3)
        {
            Story1_3(m_Count);
        }
        else if (m_StoryType == StoryManager.StoryType.Story1_8)
        {
            Story1_8(m_Count);
        }
        else if (m_StoryType == StoryManager.StoryType.Story1_10)
        {
            Story1_10(m_Count);
        }

        else if (m_StoryType == StoryManager.StoryType.Story2_1)
        {
            Story2_1(m_Count);
        }
        else if (m_StoryType == StoryManager.StoryType.Story2_2)
        {
            Story2_2(m_Count);
        }
        else if (m_StoryType == StoryManager.StoryType.Story2_7)
        {
            Story2_7(m_Count);
        }

        else if (m_StoryType == StoryManager.StoryType.Story3_1)
        {
            Story3_1(m_Count);
        }
        else if (m_StoryType == StoryManager.StoryType.Story3_3)
        {
            Story3_3(m_Count);
        }
        else if (m_StoryType == StoryManager.StoryType.Story3_5)
        {
            Story3_5(m_Count);
        }
        else if (m_StoryType == StoryManager.StoryType.Story3_9)
        {
            Story3_9(m_Count);
        }

        else if (m_StoryType == StoryManager.StoryType.Story4_1)
        {
            Story4_1(m_Count);
        }
        else if (m_StoryType == StoryManager.StoryType.Story4_4)
        {
            Story4_4(m_Count);
        }
        else if (m_StoryType == StoryManager.StoryType.Story4_7)
        {
            Story4_7(m_Count);
        }
        else if (m_StoryType == StoryManager.StoryType.Story4_10)
        {
            Story4_10(m_Count);
        }
    }

    /// <summary>
    /// Records the target label and full text, then starts the character-by-character animation.
    /// </summary>
    void TypingText(UILabel label, string TypingText)
    {
        m_TypingLabel = label;
        m_TypingText = TypingText;

        // Started by string name so that StopCoroutine("Typing") in Next can find it; the label
        // travels as the argument while the text is read from m_TypingText.
        StartCoroutine("Typing", label);
    }

    /// <summary>
    /// Unity runs the body up to the first yield inside StartCoroutine, so m_Typing is already true
    /// when TypingText returns. Each character adds 0.025 seconds, so a 40-character line takes 40
    /// × 0.025 = 1 second. An empty line skips the loop, leaving the label empty and m_Typing false
    /// at once.
    /// </summary>
    IEnumerator Typing(UILabel label)
    {
        m_Typing = true;
        label.text = string.Empty;
        // Reads the shared m_TypingText on each pass and grows the label by one character per
        // frame wait.
        for (int i = 0; i < m_TypingText.Length; ++i)
        {
            label.text += m_TypingText[i];
            yield return new WaitForSeconds(0.025f);
        }
        m_Typing = false;
    }

    /// <summary>
    /// Moves an object under this object's Camera/Base while keeping it at the same spot on screen.
    /// If no camera is passed, the one found on the object or its ancestors is used.
    /// </summary>
    void AddObject(GameObject Origin, Camera camera = null)
    {
        // The original parent is stored first so RemoveObject can undo the reparent; a duplicate
        // object makes Add throw before anything moves.
        m_AddObject.Add(Origin, Origin.transform.parent);
        if (camera == null)
        {
            // GetComponentInParent checks the object itself and then its ancestors; if it finds no
            // camera, null is stored and the viewport conversion below throws.
            m_CameraInfo.Add(Origin, Origin.transform.GetComponentInParent<Camera>());
        }
        else
        {
            m_CameraInfo.Add(Origin, camera);
        }

        // This object must have a Camera/Base child; the reparent happens before the position
        // conversion, which reads the stored camera rather than the new parent.
        Origin.transform.parent = transform.Find("Camera/Base");
        // Lets NGUI re-resolve which panel draws the widget now that its parent has changed.
        NGUITools.MarkParentAsChanged(Origin);

        // Converts through viewport space so the object stays at the same screen spot. For
        // example, an object at viewport (0.5, 0.5) under the old camera lands at the centre of
        // this object's Camera, and the viewport z keeps its distance from the camera.
        Vector3 View = m_CameraInfo[Origin].WorldToViewportPoint(Origin.transform.position);
        Origin.transform.position = transform.Find("Camera").GetComponent<Camera>().ViewportToWorldPoint(View);
    }

    /// <summary>
    /// Reverses AddObject for a tracked object and ignores any object AddObject never moved.
    /// </summary>
    void RemoveObject(GameObject Obj)
    {
        if (m_AddObject.ContainsKey(Obj))
        {
            Obj.transform.parent = m_AddObject[Obj];
            NGUITools.MarkParentAsChanged(Obj);

            // Uses the object's current position, so any move made while it sat under this camera
            // carries over in screen terms when it returns.
            Vector3 View = transform.Find("Camera").GetComponent<Camera>().WorldToViewportPoint(Obj.transform.position);
            Obj.transform.position = m_CameraInfo[Obj].ViewportToWorldPoint(View);

            // Dropping both entries allows the same object to be added again later.
            m_AddObject.Remove(Obj);
            m_CameraInfo.Remove(Obj);
        }
    }

    void ShowObject(GameObject Obj)
    {
        Obj.SetActive(true);
    }

    /// <summary>
    /// Activates the object at Pos's world position and can override its X or Y scale.
    /// </summary>
    void ShowObject(GameObject Obj, GameObject Pos, float ScaleX = 0, float ScaleY = 0)
    {
        Obj.SetActive(true);
        Obj.transform.position = Pos.transform.position;

        // Zero means keep the current value; any non-zero value, negative included, replaces only
        // that axis, and Z is never changed. For example, ShowObject(obj, pos, -1) sets X scale to
        // -1 and leaves Y as it was.
        if (ScaleX != 0)
        {
            Obj.transform.localScale = new Vector3(ScaleX, Obj.transform.localScale.y, Obj.transform.localScale.z);
        }
        if (ScaleY != 0)
        {
            Obj.transform.localScale = new Vector3(Obj.transform.localScale.x, ScaleY, Obj.transform.localScale.z);
        }
    }

    void HideObject(GameObject Obj)
    {
        Obj.SetActive(false);
    }

    
    /// <summary>
    /// Step 0 shows m_Raymond_Left with the first line and step 1 types the second line into the
    /// same label. Step 2 swaps to m_GrimReaper_Right, and step 3 ends the story. Steps above 3
    /// match no branch, so taps after the end do nothing here.
    /// </summary>
    public void Story1_2(int Count)
    {
        if (Count == 0)
        {
            // Clear also resets m_Count to 0, which is why the next Next call passes 1 and
            // continues this script from its second step.
            Clear();
            ShowObject(m_Raymond_Left);
            TypingText(m_Raymond_Left_Label, LocalizationTable.GetLocalizationText2(40601, 2, 1));
        }
        else if (Count == 1)
        {
            TypingText(m_Raymond_Left_Label, LocalizationTable.GetLocalizationText2(40601, 2, 2));
        }
        else if (Count == 2)
        {
            HideObject(m_Raymond_Left);
            ShowObject(m_GrimReaper_Right);
            TypingText(m_GrimReaper_Right_Label, LocalizationTable.GetLocalizationText2(40601, 2, 3));
        }
        else if (Count == 3)
        {
            // Every script ends with this same pair: SetStory with its own type and true, then
            // EndStory.
            StoryManagerScript.SetStory(StoryManager.StoryType.Story1_2, true);
            StoryManagerScript.EndStory();
        }
    }

    /// <summary>
    /// Two lines from m_Raymond_Left with the portrait left in place between them; step 2 ends the
    /// story.
    /// </summary>
    public void Story1_3(int Count)
    {
        if (Count == 0)
        {
            Clear();
            ShowObject(m_Raymond_Left);
            TypingText(m_Raymond_Left_Label, LocalizationTable.GetLocalizationText2(40601, 3, 1));
        }
        else if (Count == 1)
        {
            TypingText(m_Raymond_Left_Label, LocalizationTable.GetLocalizationText2(40601, 3, 2));
        }
        else if (Count == 2)
        {
            StoryManagerScript.SetStory(StoryManager.StoryType.Story1_3, true);
            StoryManagerScript.EndStory();
        }
    }

    /// <summary>
    /// Alternates m_Kali_Left and m_Raymond_Left, both on the left. Each step hides the current
    /// speaker before showing the other, so only one portrait is active at a time. There are seven
    /// lines, with the last argument running 1 to 7, and step 7 ends the story.
    /// </summary>
    public void Story1_8(int Count)
    {
        if (Count == 0)
        {
            Clear();
            ShowObject(m_Kali_Left);
            TypingText(m_Kali_Left_Label, LocalizationTable.GetLocalizationText2(40601, 8, 1));
        }
        else if (Count == 1)
        {
            HideObject(m_Kali_Left);
            ShowObject(m_Raymond_Left);
            TypingText(m_Raymond_Left_Label, LocalizationTable.GetLocalizationText2(40601, 8, 2));
        }
        else if (Count == 2)
        {
            HideObject(m_Raymond_Left);
            ShowObject(m_Kali_Left);
            TypingText(m_Kali_Left_Label, LocalizationTable.GetLocalizationText2(40601, 8, 3));
        }
        else if (Count == 3)
        {
            HideObject(m_Kali_Left);
            ShowObject(m_Raymond_Left);
            TypingText(m_Raymond_Left_Label, LocalizationTable.GetLocalizationText2(40601, 8, 4));
        }
        else if (Count == 4)
        {
            HideObject(m_Raymond_Left);
            ShowObject(m_Kali_Left);
            TypingText(m_Kali_Left_Label, LocalizationTable.GetLocalizationText2(40601, 8, 5));
        }
        else if (Count == 5)
        {
            HideObject(m_Kali_Left);
            ShowObject(m_Raymond_Left);
            TypingText(m_Raymond_Left_Label, LocalizationTable.GetLocalizationText2(40601, 8, 6));
        }
        else if (Count == 6)
        {
            HideObject(m_Raymond_Left);
            ShowObject(m_Kali_Left);
            TypingText(m_Kali_Left_Label, LocalizationTable.GetLocalizationText2(40601, 8, 7));
        }
        else if (Count == 7)
        {
            StoryManagerScript.SetStory(StoryManager.StoryType.Story1_8, true);
            StoryManagerScript.EndStory();
        }
    }

    /// <summary>
    /// m_GrimReaper_Left and m_Raymond_Right alternate for three lines. Step 3 keeps
    /// m_GrimReaper_Left on screen and types a fourth line into the same label, and step 4 ends the
    /// story.
    /// </summary>
    public void Story1_10(int Count)
    {
        if (Count == 0)
        {
            Clear();
            ShowObject(m_GrimReaper_Left);
            TypingText(m_GrimReaper_Left_Label, LocalizationTable.GetLocalizationText2(40601, 10, 1));
        }
        else if (Count == 1)
        {
            HideObject(m_GrimReaper_Left);
            ShowObject(m_Raymond_Right);
            TypingText(m_Raymond_Right_Label, LocalizationTable.GetLocalizationText2(40601, 10, 2));
        }
        else if (Count == 2)
        {
            HideObject(m_Raymond_Right);
            ShowObject(m_GrimReaper_Left);
            TypingText(m_GrimReaper_Left_Label, LocalizationTable.GetLocalizationText2(40601, 10, 3));
        }
        else if (Count == 3)
        {
            TypingText(m_GrimReaper_Left_Label, LocalizationTable.GetLocalizationText2(40601, 10, 4));
        }
        else if (Count == 4)
        {
            StoryManagerScript.SetStory(StoryManager.StoryType.Story1_10, true);
            StoryManagerScript.EndStory();
        }
    }

    /// <summary>
    /// m_Kali_Left and m_Raymond_Right trade five lines, each step hiding the previous speaker
    /// first; step 5 ends the story.
    /// </summary>
    public void Story2_1(int Count)
    {
        if (Count == 0)
        {
            Clear();
            ShowObject(m_Kali_Left);
            TypingText(m_Kali_Left_Label, LocalizationTable.GetLocalizationText2(40602, 1, 1));
        }
        else if (Count == 1)
        {
            HideObject(m_Kali_Left);
            ShowObject(m_Raymond_Right);
            TypingText(m_Raymond_Right_Label, LocalizationTable.GetLocalizationText2(40602, 1, 2));
        }
        else if (Count == 2)
        {
            HideObject(m_Raymond_Right);
            ShowObject(m_Kali_Left);
            TypingText(m_Kali_Left_Label, LocalizationTable.GetLocalizationText2(40602, 1, 3));
        }
        else if (Count == 3)
        {
            HideObject(m_Kali_Left);
            ShowObject(m_Raymond_Right);
            TypingText(m_Raymond_Right_Label, LocalizationTable.GetLocalizationText2(40602, 1, 4));
        }
        else if (Count == 4)
        {
            HideObject(m_Raymond_Right);
            ShowObject(m_Kali_Left);
            TypingText(m_Kali_Left_Label, LocalizationTable.GetLocalizationText2(40602, 1, 5));
        }
        else if (Count == 5)
        {
            StoryManagerScript.SetStory(StoryManager.StoryType.Story2_1, true);
            StoryManagerScript.EndStory();
        }
    }
    
    /// <summary>
    /// Only m_Kali_Left speaks, with two lines into the same label; step 2 ends the story.
    /// </summary>
    public void Story2_2(int Count)
    {
        if (Count == 0)
        {
            Clear();
            ShowObject(m_Kali_Left);
            TypingText(m_Kali_Left_Label, LocalizationTable.GetLocalizationText2(40602, 2, 1));
        }
        else if (Count == 1)
        {
            TypingText(m_Kali_Left_Label, LocalizationTable.GetLocalizationText2(40602, 2, 2));
        }
        else if (Count == 2)
        {
            StoryManagerScript.SetStory(StoryManager.StoryType.Story2_2, true);
            StoryManagerScript.EndStory();
        }
    }

    /// <summary>
    /// m_Psyco_Left answers m_Raymond_Right and m_Kail_Right in turn for seven lines. Step 7 brings
    /// in m_DualCharacter_Right for the eighth, and step 8 ends the story.
    /// </summary>
    public void Story2_7(int Count)
    {
        if (Count == 0)
        {
            Clear();
            ShowObject(m_Psyco_Left);
            TypingText(m_Psyco_Left_Label, LocalizationTable.GetLocalizationText2(40602, 7, 1));
        }
        else if (Count == 1)
        {
            HideObject(m_Psyco_Left);
            ShowObject(m_Raymond_Right);
            TypingText(m_Raymond_Right_Label, LocalizationTable.GetLocalizationText2(40602, 7, 2));
        }
        else if (Count == 2)
        {
            HideObject(m_Raymond_Right);
            ShowObject(m_Psyco_Left);
            TypingText(m_Psyco_Left_Label, LocalizationTable.GetLocalizationText2(40602, 7, 3));
        }
        else if (Count == 3)
        {
            HideObject(m_Psyco_Left);
            ShowObject(m_Kail_Right);
            TypingText(m_Kail_Right_Label, LocalizationTable.GetLocalizationText2(40602, 7, 4));
        }
        else if (Count == 4)
        {
            HideObject(m_Kail_Right);
            ShowObject(m_Psyco_Left);
            TypingText(m_Psyco_Left_Label, LocalizationTable.GetLocalizationText2(40602, 7, 5));
        }
        else if (Count == 5)
        {
            HideObject(m_Psyco_Left);
            ShowObject(m_Raymond_Right);
            TypingText(m_Raymond_Right_Label, LocalizationTable.GetLocalizationText2(40602, 7, 6));
        }
        else if (Count == 6)
        {
            HideObject(m_Raymond_Right);
            ShowObject(m_Psyco_Left);
            TypingText(m_Psyco_Left_Label, LocalizationTable.GetLocalizationText2(40602, 7, 7));
        }
        else if (Count == 7)
        {
            HideObject(m_Psyco_Left);
            // The only step in these scripts that uses m_DualCharacter_Right.
            ShowObject(m_DualCharacter_Right);
            TypingText(m_DualCharacter_Right_Label, LocalizationTable.GetLocalizationText2(40602, 7, 8));
        }
        else if (Count == 8)
        {
            StoryManagerScript.SetStory(StoryManager.StoryType.Story2_7, true);
            StoryManagerScript.EndStory();
        }
    }

    /// <summary>
    /// The diary lines use GetLocalizationText3, which takes an extra argument, and the following
    /// line switches to GetLocalizationText2. m_Dohee_Left stays visible throughout, and step 3
    /// ends the story.
    /// </summary>
    public void Story3_1(int Count)
    {
        if (Count == 0)
        {
            Clear();
            ShowObject(m_Diary);
            ShowObject(m_Dohee_Left);
            TypingText(m_Dohee_Left_Label, LocalizationTable.GetLocalizationText3(40603, 1, 1, 1));
        }
        else if (Count == 1)
        {
            TypingText(m_Dohee_Left_Label, LocalizationTable.GetLocalizationText3(40603, 1, 1, 2));
        }
        else if (Count == 2)
        {
            // The diary is replaced by the picture, while m_Dohee_Left and its label stay in use
            // for the third line.
            HideObject(m_Diary);
            ShowObject(m_Picture);
            TypingText(m_Dohee_Left_Label, LocalizationTable.GetLocalizationText2(40603, 1, 2));
        }
        else if (Count == 3)
        {
            StoryManagerScript.SetStory(StoryManager.StoryType.Story3_1, true);
            StoryManagerScript.EndStory();
        }
    }

    /// <summary>
    /// Same shape as Story3_1, except that step 2 hides the diary without showing the picture,
    /// leaving only m_Dohee_Left for the last line.
    /// </summary>
    public void Story3_3(int Count)
    {
        if (Count == 0)
        {
            Clear();
            ShowObject(m_Diary);
            ShowObject(m_Dohee_Left);
            TypingText(m_Dohee_Left_Label, LocalizationTable.GetLocalizationText3(40603, 3, 1, 1));
        }
        else if (Count == 1)
        {
            TypingText(m_Dohee_Left_Label, LocalizationTable.GetLocalizationText3(40603, 3, 1, 2));
        }
        else if (Count == 2)
        {
            HideObject(m_Diary);
            TypingText(m_Dohee_Left_Label, LocalizationTable.GetLocalizationText2(40603, 3, 2));
        }
        else if (Count == 3)
        {
            StoryManagerScript.SetStory(StoryManager.StoryType.Story3_3, true);
            StoryManagerScript.EndStory();
        }
    }

    /// <summary>
    /// Two diary lines with m_Diary and m_Dohee_Left both shown. No step hides them, so they stay
    /// active until the next Clear; step 2 ends the story.
    /// </summary>
    public void Story3_5(int Count)
    {
        if (Count == 0)
        {
            Clear();
            ShowObject(m_Diary);
            ShowObject(m_Dohee_Left);
            TypingText(m_Dohee_Left_Label, LocalizationTable.GetLocalizationText3(40603, 5, 1, 1));
        }
        else if (Count == 1)
        {
            TypingText(m_Dohee_Left_Label, LocalizationTable.GetLocalizationText3(40603, 5, 1, 2));
        }
        else if (Count == 2)
        {
            StoryManagerScript.SetStory(StoryManager.StoryType.Story3_5, true);
            StoryManagerScript.EndStory();
        }
    }
    
    /// <summary>
    /// Same shape as Story3_5, differing only in the second argument of its text lookups.
    /// </summary>
    public void Story3_9(int Count)
    {
        if (Count == 0)
        {
            Clear();
            ShowObject(m_Diary);
            ShowObject(m_Dohee_Left);
            TypingText(m_Dohee_Left_Label, LocalizationTable.GetLocalizationText3(40603, 9, 1, 1));
        }
        else if (Count == 1)
        {
            TypingText(m_Dohee_Left_Label, LocalizationTable.GetLocalizationText3(40603, 9, 1, 2));
        }
        else if (Count == 2)
        {
            StoryManagerScript.SetStory(StoryManager.StoryType.Story3_9, true);
            StoryManagerScript.EndStory();
        }
    }

    /// <summary>
    /// m_Raymond_Left and m_Kail_Right alternate for five lines, each step hiding the other
    /// portrait first; step 5 ends the story.
    /// </summary>
    public void Story4_1(int Count)
    {
        if (Count == 0)
        {
            Clear();
            ShowObject(m_Raymond_Left);
            TypingText(m_Raymond_Left_Label, LocalizationTable.GetLocalizationText2(40604, 1, 1));
        }
        else if (Count == 1)
        {
            HideObject(m_Raymond_Left);
            ShowObject(m_Kail_Right);
            TypingText(m_Kail_Right_Label, LocalizationTable.GetLocalizationText2(40604, 1, 2));
        }
        else if (Count == 2)
        {
            HideObject(m_Kail_Right);
            ShowObject(m_Raymond_Left);
            TypingText(m_Raymond_Left_Label, LocalizationTable.GetLocalizationText2(40604, 1, 3));
        }
        else if (Count == 3)
        {
            HideObject(m_Raymond_Left);
            ShowObject(m_Kail_Right);
            TypingText(m_Kail_Right_Label, LocalizationTable.GetLocalizationText2(40604, 1, 4));
        }
        else if (Count == 4)
        {
            HideObject(m_Kail_Right);
            ShowObject(m_Raymond_Left);
            TypingText(m_Raymond_Left_Label, LocalizationTable.GetLocalizationText2(40604, 1, 5));
        }
        else if (Count == 5)
        {
            StoryManagerScript.SetStory(StoryManager.StoryType.Story4_1, true);
            StoryManagerScript.EndStory();
        }
    }
    
    /// <summary>
    /// Two separate GrimReaper portraits, m_GrimReaper_Left and m_GrimReaper_Right2, alternate for
    /// four lines; step 4 ends the story.
    /// </summary>
    public void Story4_4(int Count)
    {
        if (Count == 0)
        {
            Clear();
            ShowObject(m_GrimReaper_Left);
            TypingText(m_GrimReaper_Left_Label, LocalizationTable.GetLocalizationText2(40604, 4, 1));
        }
        else if (Count == 1)
        {
            HideObject(m_GrimReaper_Left);
            ShowObject(m_GrimReaper_Right2);
            TypingText(m_GrimReaper_Right2_Label, LocalizationTable.GetLocalizationText2(40604, 4, 2));
        }
        else if (Count == 2)
        {
            HideObject(m_GrimReaper_Right2);
            ShowObject(m_GrimReaper_Left);
            TypingText(m_GrimReaper_Left_Label, LocalizationTable.GetLocalizationText2(40604, 4, 3));
        }
        else if (Count == 3)
        {
            HideObject(m_GrimReaper_Left);
            ShowObject(m_GrimReaper_Right2);
            TypingText(m_GrimReaper_Right2_Label, LocalizationTable.GetLocalizationText2(40604, 4, 4));
        }
        else if (Count == 4)
        {
            StoryManagerScript.SetStory(StoryManager.StoryType.Story4_4, true);
            StoryManagerScript.EndStory();
        }
    }

    /// <summary>
    /// m_Psyco_Left and m_Raymond_Right alternate for seven lines, starting and finishing on
    /// m_Psyco_Left; step 7 ends the story.
    /// </summary>
    public void Story4_7(int Count)
    {
        if (Count == 0)
        {
            Clear();
            ShowObject(m_Psyco_Left);
            TypingText(m_Psyco_Left_Label, LocalizationTable.GetLocalizationText2(40604, 7, 1));
        }
        else if (Count == 1)
        {
            HideObject(m_Psyco_Left);
            ShowObject(m_Raymond_Right);
            TypingText(m_Raymond_Right_Label, LocalizationTable.GetLocalizationText2(40604, 7, 2));
        }
        else if (Count == 2)
        {
            HideObject(m_Raymond_Right);
            ShowObject(m_Psyco_Left);
            TypingText(m_Psyco_Left_Label, LocalizationTable.GetLocalizationText2(40604, 7, 3));
        }
        else if (Count == 3)
        {
            HideObject(m_Psyco_Left);
            ShowObject(m_Raymond_Right);
            TypingText(m_Raymond_Right_Label, LocalizationTable.GetLocalizationText2(40604, 7, 4));
        }
        else if (Count == 4)
        {
            HideObject(m_Raymond_Right);
            ShowObject(m_Psyco_Left);
            TypingText(m_Psyco_Left_Label, LocalizationTable.GetLocalizationText2(40604, 7, 5));
        }
        else if (Count == 5)
        {
            HideObject(m_Psyco_Left);
            ShowObject(m_Raymond_Right);
            TypingText(m_Raymond_Right_Label, LocalizationTable.GetLocalizationText2(40604, 7, 6));
        }
        else if (Count == 6)
        {
            HideObject(m_Raymond_Right);
            ShowObject(m_Psyco_Left);
            TypingText(m_Psyco_Left_Label, LocalizationTable.GetLocalizationText2(40604, 7, 7));
        }
        else if (Count == 7)
        {
            StoryManagerScript.SetStory(StoryManager.StoryType.Story4_7, true);
            StoryManagerScript.EndStory();
        }
    }

    /// <summary>
    /// m_Unknown_Left and m_Shadow_Left alternate in the left slot for four lines, each swap hiding
    /// the previous speaker so the two never overlap; step 4 ends the story.
    /// </summary>
    public void Story4_10(int Count)
    {
        if (Count == 0)
        {
            Clear();
            ShowObject(m_Unknown_Left);
            TypingText(m_Unknown_Left_Label, LocalizationTable.GetLocalizationText2(40604, 10, 1));
        }
        else if (Count == 1)
        {
            HideObject(m_Unknown_Left);
            ShowObject(m_Shadow_Left);
            TypingText(m_Shadow_Left_Label, LocalizationTable.GetLocalizationText2(40604, 10, 2));
        }
        else if (Count == 2)
        {
            HideObject(m_Shadow_Left);
            ShowObject(m_Unknown_Left);
            TypingText(m_Unknown_Left_Label, LocalizationTable.GetLocalizationText2(40604, 10, 3));
        }
        else if (Count == 3)
        {
            HideObject(m_Unknown_Left);
            ShowObject(m_Shadow_Left);
            TypingText(m_Shadow_Left_Label, LocalizationTable.GetLocalizationText2(40604, 10, 4));
        }
        else if (Count == 4)
        {
            StoryManagerScript.SetStory(StoryManager.StoryType.Story4_10, true);
            StoryManagerScript.EndStory();
        }
    }
}
