/*
 * Pages through five content blocks, Item1 to Item5, inside the ItemList scroll panel under m_T1,
 * keeping one visible at a time. When the list is dragged past either end, the next or previous
 * block is swapped in. Update polls the list position every frame through CheckPosition, and
 * CurIndex1 is the shared page cursor between polls. Init shows the first block and picks the
 * Korean or the English label objects from Localization.language. On_Agree1 and On_Agree2 only
 * pass button presses on to the loading event handler.
 */
using UnityEngine;

public class UIDragAccessTerm : BaseBehaviour {

	/// <summary>
	/// Root whose ItemList/Grid/ItemN children are looked up by name in CheckPosition and Init, so
	/// renaming any node in that path makes the lookups return null.
	/// </summary>
	public Transform	m_T1;
	/// <summary>
	/// Second root; the only thing touched under it is the pair of Item1 labels, which Init
	/// switches together with m_T1's labels.
	/// </summary>
	public Transform	m_T2;
	/// <summary>
	/// 1-based number of the visible block; CheckPosition keeps it between 1 and 5 and builds the
	/// child name "Item" + index from it, and the start value 1 matches Init showing Item1.
	/// </summary>
	private int CurIndex1 = 1;
	private int CurIndex2;
	private bool Changing = false;

	// Use this for initialization
	void Awake () {
		base.Awake();
	}
	
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Because of polling, a page switch happens on the first frame after the drag crosses a
		// threshold, not during the drag event itself.
		CheckPosition();
	}

	void CheckPosition(){
		if(!Changing){
			// Forward case on pages 1 to 4. Example: on page 2 at y 2765, Item2 is hidden, Item3
			// is shown, the list jumps back to y 0 and CurIndex1 becomes 3.
			if(m_T1.transform.Find("ItemList").transform.localPosition.y >= 2760 && CurIndex1 < 5){
				Changing = true;
				m_T1.transform.Find("ItemList/Grid/Item"+CurIndex1.ToString()).gameObject.SetActive(false);
				m_T1.transform.Find("ItemList/Grid/Item"+(CurIndex1+1).ToString()).gameObject.SetActive(true);
				// Position and clipOffset are always set as a pair whose y values sum to zero (0
				// and 0 here, 2740 and -2740 below), so the clipped window stays in place on
				// screen while the content jumps.
				m_T1.transform.Find("ItemList").transform.localPosition = new Vector3(m_T1.transform.Find("ItemList").transform.localPosition.x, 0f, 0f);
				m_T1.transform.Find("ItemList").GetComponent<UIPanel>().clipOffset = new Vector2(0,0);
				CurIndex1++;
				Changing = false;
			}
			else if(m_T1.transform.Find("ItemList").transform.localPosition.y < 0 && CurIndex1 > 1){
				Changing = true;
				m_T1.transform.Find("ItemList/Grid/Item"+CurIndex1.ToString()).gameObject.SetActive(false);
				m_T1.transform.Find("ItemList/Grid/Item"+(CurIndex1-1).ToString()).gameObject.SetActive(true);
				m_T1.transform.Find("ItemList").transform.localPosition = new Vector3(m_T1.transform.Find("ItemList").transform.localPosition.x, 2740, 0f);
				m_T1.transform.Find("ItemList").GetComponent<UIPanel>().clipOffset = new Vector2(0,-2740);
				CurIndex1--;
				Changing = false;
			}
			else if(m_T1.transform.Find("ItemList").transform.localPosition.y >= 2760 && CurIndex1 == 5){
				Changing = true;
				m_T1.transform.Find("ItemList").transform.localPosition = new Vector3(m_T1.transform.Find("ItemList").transform.localPosition.x, 0f, 0f);
				m_T1.transform.Find("ItemList").GetComponent<UIPanel>().clipOffset = new Vector2(0,0);
				Changing = false;				
			}
		}
	}

	public void Init(){
		// Only Item1 is made active; CurIndex1 and the list position are not reset here.
		m_T1.transform.Find("ItemList/Grid/Item1").gameObject.SetActive(true);
		m_T1.transform.Find("ItemList/Grid/Item2").gameObject.SetActive(false);
		m_T1.transform.Find("ItemList/Grid/Item3").gameObject.SetActive(false);
		m_T1.transform.Find("ItemList/Grid/Item4").gameObject.SetActive(false);
		m_T1.transform.Find("ItemList/Grid/Item5").gameObject.SetActive(false);
		// Korean shows every Label_K and hides every Label_E; the five other named languages all
		// show Label_E instead. Any other Localization.language value matches no branch and leaves
		// the labels as they were.
		if(Localization.language=="Korean"){
			m_T1.transform.Find("ItemList/Grid/Item1/Label_E").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item2/Label_E").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item3/Label_E").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item4/Label_E").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item5/Label_E").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item1/Label_K").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item2/Label_K").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item3/Label_K").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item4/Label_K").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item5/Label_K").gameObject.SetActive(true);
			m_T2.transform.Find("ItemList/Grid/Item1/Label_E").gameObject.SetActive(false);
			m_T2.transform.Find("ItemList/Grid/Item1/Label_K").gameObject.SetActive(true);
		}
		else if(Localization.language=="English"){
			m_T1.transform.Find("ItemList/Grid/Item1/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item2/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item3/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item4/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item5/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item1/Label_K").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item2/Label_K").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item3/Label_K").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item4/Label_K").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item5/Label_K").gameObject.SetActive(false);
			m_T2.transform.Find("ItemList/Grid/Item1/Label_E").gameObject.SetActive(true);
			m_T2.transform.Find("ItemList/Grid/Item1/Label_K").gameObject.SetActive(false);
		}
		else if(Localization.language=="Spanish"){
			m_T1.transform.Find("ItemList/Grid/Item1/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item2/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item3/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item4/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item5/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item1/Label_K").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item2/Label_K").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item3/Label_K").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item4/Label_K").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item5/Label_K").gameObject.SetActive(false);
			m_T2.transform.Find("ItemList/Grid/Item1/Label_E").gameObject.SetActive(true);
			m_T2.transform.Find("ItemList/Grid/Item1/Label_K").gameObject.SetActive(false);
		}
		else if(Localization.language=="Japanese"){
			m_T1.transform.Find("ItemList/Grid/Item1/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item2/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item3/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item4/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item5/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item1/Label_K").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item2/Label_K").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item3/Label_K").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item4/Label_K").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item5/Label_K").gameObject.SetActive(false);
			m_T2.transform.Find("ItemList/Grid/Item1/Label_E").gameObject.SetActive(true);
			m_T2.transform.Find("ItemList/Grid/Item1/Label_K").gameObject.SetActive(false);
		}
		else if(Localization.language=="Simplified"){
			m_T1.transform.Find("ItemList/Grid/Item1/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item2/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item3/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item4/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item5/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item1/Label_K").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item2/Label_K").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item3/Label_K").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item4/Label_K").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item5/Label_K").gameObject.SetActive(false);
			m_T2.transform.Find("ItemList/Grid/Item1/Label_E").gameObject.SetActive(true);
			m_T2.transform.Find("ItemList/Grid/Item1/Label_K").gameObject.SetActive(false);
		}
		else if(Localization.language=="Traditional"){
			m_T1.transform.Find("ItemList/Grid/Item1/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item2/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item3/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item4/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item5/Label_E").gameObject.SetActive(true);
			m_T1.transform.Find("ItemList/Grid/Item1/Label_K").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item2/Label_K").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item3/Label_K").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item4/Label_K").gameObject.SetActive(false);
			m_T1.transform.Find("ItemList/Grid/Item5/Label_K").gameObject.SetActive(false);
			m_T2.transform.Find("ItemList/Grid/Item1/Label_E").gameObject.SetActive(true);
			m_T2.transform.Find("ItemList/Grid/Item1/Label_K").gameObject.SetActive(false);
		}

	}
	
	/// <summary>
	/// Both agree buttons only forward to EventHandlerLoadingScript, where the actual handling
	/// lives.
	/// </summary>
	public void On_Agree1()
	{
		ObjectManagerScript.UIManagerScript.EventHandlerLoadingScript.On_Agree1();
	}
	public void On_Agree2()
	{
		ObjectManagerScript.UIManagerScript.EventHandlerLoadingScript.On_Agree2();
	}

}
