/*
 * Shows a weekly rank reward popup and applies its rewards to the main screen when confirmed. Open
 * calls SetRankInfo, which reads the week rank bonus record from DataManager and fills in the rank
 * number, the league label and background, and five reward slots. Each slot shows either an icon
 * with a count or a None placeholder. On_Yes closes the popup and reads the same record again. It
 * updates the main screen's gold, water or friend point displays, then opens at most one follow-up
 * popup. No reward data is stored in fields, so every step reads current DataManager state.
 */
using UnityEngine;

/// <summary>
/// Event handler for the popup. The lifecycle methods it overrides and the m_PopupManger field used
/// in On_Yes come from UIEventHandler.
/// </summary>
public class UIEHPopupRankWeek : UIEventHandler
{
	/// <summary>
	/// Child object that must carry its own UIPanel, because SetOpenDepth reads it with
	/// GetComponent&lt;UIPanel&gt;. If it is unassigned or has no UIPanel, that method throws
	/// before the list depth is set.
	/// </summary>
	public GameObject ItemList;
	private int CurrentDepth = 0;

	/// <summary>
	/// Only forwards to the base Awake. Whatever setup UIEventHandler does there still runs for
	/// this popup.
	/// </summary>
	protected override void Awake ()
	{
		base.Awake ();
	}

	/**
	 * This function is called before the Start functions of all MonoBehaviours are called for the first time
	 */
	void Start () {

	}

	/**
	 * Update is called once per frame. Update may be newly painted frame (sometimes a threshold)
	 */
	void Update () {

	}

	/// <summary>
	/// Only forwards to the base Initialize. No popup-specific state is prepared here, because all
	/// content is built in Open.
	/// </summary>
	public override void Initialize()
	{
		base.Initialize();
	}

	/// <summary>
	/// Gives the popup's root panel the requested depth and the item list panel that depth plus
	/// one. For example, 20 gives the list 21, so under NGUI's depth ordering the reward list draws
	/// above the popup body. Both objects must have a UIPanel, or the access to depth throws.
	/// </summary>
	public override void SetOpenDepth(int CurrentDepth)
	{
		gameObject.GetComponent<UIPanel>().depth = CurrentDepth;
		ItemList.GetComponent<UIPanel>().depth = CurrentDepth + 1;
	}

	/// <summary>
	/// Rebuilds every visual from data each time the popup opens. Reopening after the bonus record
	/// changes shows the new rank, grade and rewards without any reset step.
	/// </summary>
	public override void Open()
	{
		SetRankInfo();
	}

	public override void Close()
	{
		
	}

	/// <summary>
	/// Writes the popup's visuals in a fixed order: rank label, league label and background, reward
	/// slots one to five, then the friend rank label. Every lookup is a FindChild path relative to
	/// this transform. If a child is renamed or moved in the prefab, FindChild returns null, the
	/// chained GetComponent or gameObject access throws, and everything after that point is left
	/// unset.
	/// </summary>
	public void SetRankInfo()
	{

		// The record is fetched once here and drives every branch below: Rank, Grade, and the
		// numbered ChampRewardType, ChampRewardDetailType and ChampRewardAmount fields.
		MyRewardInfo.WeekRankBonus bonusInfo = DataManager.Instance().m_MyRewardInfo.GetWeekRankBonusInfo();

		// Reused later for the Friend section label. Each path through the rank formatting below
		// assigns it before it is written.
		string str = string.Empty;
		// Formats the rank as at least two digits. Rank -1 becomes "- -", 7 becomes "07", 0
		// becomes "00", and 12 or 150 are shown unchanged as "12" and "150". The -1 test comes
		// first so the "no rank" case never reaches the zero-padding branch.
		if (bonusInfo.Rank == -1)
			str = "- -";
		else if (bonusInfo.Rank < 10)
			str = "0" + bonusInfo.Rank.ToString();
		else
			str = bonusInfo.Rank.ToString();
		
		// Writes the formatted rank to the Champ section.
		transform.FindChild("Base/Champ/Label_Rank").GetComponent<UILabel>().text = str;

		// Grade selects both the league text and the single background image. Values 0 to 4 each
		// activate exactly one of Diamond, Ruby, Sapphire, Gold and Silver, in that order, and
		// deactivate the other four. A grade outside 0 to 4 matches no branch, so the league label
		// and backgrounds keep whatever state they already had.
		if (bonusInfo.Grade == 0) {
			// The league label is two localized strings joined by a newline. The first uses the
			// same fixed entry in every branch, and the second uses entry 25011 with the grade as
			// its index, so grade 2 passes index 2.
			transform.FindChild ("Base/Champ/Label_League").GetComponent<UILabel> ().text = LocalizationTable.GetLocalizationText (25138, 0) + "\n" + LocalizationTable.GetLocalizationText (25011, 0);
			// All five backgrounds are set explicitly in every branch, rather than only the chosen
			// one. This clears a background left active by an earlier open with a different grade.
			transform.FindChild ("Base/Champ/Bg/Diamond").gameObject.SetActive (true);
			transform.FindChild ("Base/Champ/Bg/Ruby").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Bg/Sapphire").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Bg/Gold").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Bg/Silver").gameObject.SetActive (false);
		} else if (bonusInfo.Grade == 1) {
			transform.FindChild ("Base/Champ/Label_League").GetComponent<UILabel> ().text = LocalizationTable.GetLocalizationText (25138, 0) + "\n" + LocalizationTable.GetLocalizationText (25011, 1);
			transform.FindChild ("Base/Champ/Bg/Diamond").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Bg/Ruby").gameObject.SetActive (true);
			transform.FindChild ("Base/Champ/Bg/Sapphire").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Bg/Gold").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Bg/Silver").gameObject.SetActive (false);
		} else if (bonusInfo.Grade == 2) {
			transform.FindChild ("Base/Champ/Label_League").GetComponent<UILabel> ().text = LocalizationTable.GetLocalizationText (25138, 0) + "\n" + LocalizationTable.GetLocalizationText (25011, 2);
			transform.FindChild ("Base/Champ/Bg/Diamond").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Bg/Ruby").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Bg/Sapphire").gameObject.SetActive (true);
			transform.FindChild ("Base/Champ/Bg/Gold").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Bg/Silver").gameObject.SetActive (false);
		} else if (bonusInfo.Grade == 3) {
			transform.FindChild ("Base/Champ/Label_League").GetComponent<UILabel> ().text = LocalizationTable.GetLocalizationText (25138, 0) + "\n" + LocalizationTable.GetLocalizationText (25011, 3);
			transform.FindChild ("Base/Champ/Bg/Diamond").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Bg/Ruby").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Bg/Sapphire").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Bg/Gold").gameObject.SetActive (true);
			transform.FindChild ("Base/Champ/Bg/Silver").gameObject.SetActive (false);
		} else if (bonusInfo.Grade == 4) {
			transform.FindChild ("Base/Champ/Label_League").GetComponent<UILabel> ().text = LocalizationTable.GetLocalizationText (25138, 0) + "\n" + LocalizationTable.GetLocalizationText (25011, 4);
			transform.FindChild ("Base/Champ/Bg/Diamond").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Bg/Ruby").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Bg/Sapphire").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Bg/Gold").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Bg/Silver").gameObject.SetActive (true);
		}

		// Reward slot one is shown when its type is above -1. A value of -1 or below hides the
		// Item child and shows the None placeholder instead. The Item and None children are always
		// toggled as a pair, so exactly one of them is active after this block.
		if (bonusInfo.ChampRewardType > -1) {
			// Showing Item and hiding None happens before the type is checked. For a type that
			// none of the branches below handle, the slot is visible but its count label and
			// sprite keep their earlier contents.
			transform.FindChild ("Base/Champ/Items/grid/Item 01/Item").gameObject.SetActive (true);
			transform.FindChild ("Base/Champ/Items/grid/Item 01/None").gameObject.SetActive (false);

			// Slot one writes a count and icon only for gold and water. Gold and water choose the
			// icon in two steps: GetGoldIconType or GetWaterIconType turns the amount into an icon
			// type, and GetItemIconInfo turns that type into a sprite name, so the icon can change
			// with the amount.
			if (bonusInfo.ChampRewardType == CommonDefine.ItemTypeDef.GOLD) {
				// 주화
				int type = ObjectManagerScript.UIManagerScript.GetUICommon().GetGoldIconType(bonusInfo.ChampRewardAmount);

				// The amount is printed with plain int ToString, without digit grouping, so 1500
				// appears as "1500".
				transform.FindChild ("Base/Champ/Items/grid/Item 01/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount.ToString ();
				// Sets the sprite on the nested Item object inside the slot's Item child, which is
				// a different object from the Item child toggled above.
				transform.FindChild ("Base/Champ/Items/grid/Item 01/Item/Item").GetComponent<UISprite> ().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo (type);
				// NGUI's MakePixelPerfect resizes the sprite to the new sprite's own pixel
				// dimensions. Without it, a larger or smaller icon would be stretched to the size
				// of whatever sprite the widget showed before.
				transform.FindChild ("Base/Champ/Items/grid/Item 01/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();

			} else if (bonusInfo.ChampRewardType == CommonDefine.ItemTypeDef.WATER) {
				// 수정
				int type = ObjectManagerScript.UIManagerScript.GetUICommon().GetWaterIconType(bonusInfo.ChampRewardAmount);

				// Same two-step icon lookup as gold, but through GetWaterIconType, so a water
				// amount can map to a different icon than the same gold amount.
				transform.FindChild ("Base/Champ/Items/grid/Item 01/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount.ToString ();
				transform.FindChild ("Base/Champ/Items/grid/Item 01/Item/Item").GetComponent<UISprite> ().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo (type);
				transform.FindChild ("Base/Champ/Items/grid/Item 01/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
		
			} else if (bonusInfo.ChampRewardType == CommonDefine.ItemTypeDef.INGAME_ITEM) {

			} else if (bonusInfo.ChampRewardType == CommonDefine.ItemTypeDef.WEAPON) {

			} else if (bonusInfo.ChampRewardType == CommonDefine.ItemTypeDef.WEAPON_BOX) {

			}

		} else {
			transform.FindChild ("Base/Champ/Items/grid/Item 01/Item").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Items/grid/Item 01/None").gameObject.SetActive (true);
		}

		// Slots two to five follow the same show and hide rule as slot one. They also handle
		// friend points and the awaken potion type, which slot one does not.
		if (bonusInfo.ChampRewardType2 > -1) {
			transform.FindChild ("Base/Champ/Items/grid/Item 02/Item").gameObject.SetActive (true);
			transform.FindChild ("Base/Champ/Items/grid/Item 02/None").gameObject.SetActive (false);

			// Gold and water in slot two use the same amount-based icon lookup as slot one,
			// reading ChampRewardAmount2.
			if (bonusInfo.ChampRewardType2 == CommonDefine.ItemTypeDef.GOLD) {
				// 주화
				int type = ObjectManagerScript.UIManagerScript.GetUICommon().GetGoldIconType(bonusInfo.ChampRewardAmount2);

				transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount2.ToString ();
				transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Item").GetComponent<UISprite> ().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo (type);
				transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();

			} else if (bonusInfo.ChampRewardType2 == CommonDefine.ItemTypeDef.WATER) {
				// 수정
				int type = ObjectManagerScript.UIManagerScript.GetUICommon().GetWaterIconType(bonusInfo.ChampRewardAmount2);

				transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount2.ToString ();
				transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Item").GetComponent<UISprite> ().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo (type);
				transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();

			} else if (bonusInfo.ChampRewardType2 == CommonDefine.ItemTypeDef.FRIEND_POINT) {
				// Friend points show their amount as the count, like gold and water.
				transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount2.ToString ();
				// Unlike gold and water, the friend point icon comes from one fixed icon type
				// constant, so the icon never depends on the amount.
				transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Item").GetComponent<UISprite> ().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo (CommonDefine.ItemIconTypeDef.FRIEND_POINT);
				transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
		
			} else if (bonusInfo.ChampRewardType2 == CommonDefine.ItemTypeDef.INGAME_ITEM) {

			} else if (bonusInfo.ChampRewardType2 == CommonDefine.ItemTypeDef.WEAPON) {

			} else if (bonusInfo.ChampRewardType2 == CommonDefine.ItemTypeDef.WEAPON_BOX) {

			} else if (bonusInfo.ChampRewardType2 == CommonDefine.ItemTypeDef.AWAKEN_POSION) {

				// The awaken potion icon is chosen by detail type and named directly as an atlas
				// sprite, without going through GetItemIconInfo. Detail 1 uses portion_04_mini, 2
				// uses portion_02_mini, 3 uses portion_03_mini and 4 uses portion_01_mini. Any
				// other detail value leaves the count label and sprite unchanged.
				if (bonusInfo.ChampRewardDetailType2 == 1) {
					// 1% 사용권
					transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount2.ToString ();
					// Literal sprite names must exist in the atlas used by this UISprite. If a
					// name is missing, NGUI cannot find a matching sprite, and the following
					// MakePixelPerfect call has no sprite to measure.
					transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Item").GetComponent<UISprite> ().spriteName = "portion_04_mini";
					transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();

				} else if (bonusInfo.ChampRewardDetailType2 == 2) {
					// 2% 사용권
					transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount2.ToString ();
					transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Item").GetComponent<UISprite> ().spriteName = "portion_02_mini";
					transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();

				} else if (bonusInfo.ChampRewardDetailType2 == 3) {
					// 3% 사용권
					transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount2.ToString ();
					transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Item").GetComponent<UISprite> ().spriteName = "portion_03_mini";
					transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();

				} else if (bonusInfo.ChampRewardDetailType2 == 4) {
					// 5% 사용권
					transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount2.ToString ();
					transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Item").GetComponent<UISprite> ().spriteName = "portion_01_mini";
					transform.FindChild ("Base/Champ/Items/grid/Item 02/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
				}
			}

		} else {
			// An absent second reward shows the None placeholder in place of the item. The slot
			// keeps its grid position rather than being removed.
			transform.FindChild ("Base/Champ/Items/grid/Item 02/Item").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Items/grid/Item 02/None").gameObject.SetActive (true);
		}

		// Slot three repeats slot two's logic with the fields numbered 3 and the "Item 03" paths.
		// Keep all five slot blocks in step when adding a reward type.
		if (bonusInfo.ChampRewardType3 > -1) {
			transform.FindChild ("Base/Champ/Items/grid/Item 03/Item").gameObject.SetActive (true);
			transform.FindChild ("Base/Champ/Items/grid/Item 03/None").gameObject.SetActive (false);

			if (bonusInfo.ChampRewardType3 == CommonDefine.ItemTypeDef.GOLD) {
				// 주화
				int type = ObjectManagerScript.UIManagerScript.GetUICommon().GetGoldIconType(bonusInfo.ChampRewardAmount3);

				transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount3.ToString ();
				transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Item").GetComponent<UISprite> ().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo (type);
				transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
		
				} else if (bonusInfo.ChampRewardType3 == CommonDefine.ItemTypeDef.WATER) {
				// 수정
				int type = ObjectManagerScript.UIManagerScript.GetUICommon().GetWaterIconType(bonusInfo.ChampRewardAmount3);

				transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount3.ToString ();
				transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Item").GetComponent<UISprite> ().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo (type);
				transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
		
				} else if (bonusInfo.ChampRewardType3 == CommonDefine.ItemTypeDef.FRIEND_POINT) {
				transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount3.ToString ();
				transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Item").GetComponent<UISprite> ().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo (CommonDefine.ItemIconTypeDef.FRIEND_POINT);
				transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
		
				} else if (bonusInfo.ChampRewardType3 == CommonDefine.ItemTypeDef.INGAME_ITEM) {

				} else if (bonusInfo.ChampRewardType3 == CommonDefine.ItemTypeDef.WEAPON) {

				} else if (bonusInfo.ChampRewardType3 == CommonDefine.ItemTypeDef.WEAPON_BOX) {

				} else if (bonusInfo.ChampRewardType3 == CommonDefine.ItemTypeDef.AWAKEN_POSION) {

				// Same detail-type mapping to potion sprite names as slot two: 1, 2, 3 and 4
				// select portion_04, portion_02, portion_03 and portion_01.
				if (bonusInfo.ChampRewardDetailType3 == 1) {
					// 1% 사용권
					transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount3.ToString ();
					transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Item").GetComponent<UISprite> ().spriteName = "portion_04_mini";
					transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
		
					} else if (bonusInfo.ChampRewardDetailType3 == 2) {
					// 2% 사용권
					transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount3.ToString ();
					transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Item").GetComponent<UISprite> ().spriteName = "portion_02_mini";
					transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
		
					} else if (bonusInfo.ChampRewardDetailType3 == 3) {
					// 3% 사용권
					transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount3.ToString ();
					transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Item").GetComponent<UISprite> ().spriteName = "portion_03_mini";
					transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
		
					} else if (bonusInfo.ChampRewardDetailType3 == 4) {
					// 5% 사용권
					transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount3.ToString ();
					transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Item").GetComponent<UISprite> ().spriteName = "portion_01_mini";
					transform.FindChild ("Base/Champ/Items/grid/Item 03/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
				}
			}

		} else {
			transform.FindChild ("Base/Champ/Items/grid/Item 03/Item").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Items/grid/Item 03/None").gameObject.SetActive (true);
		}

		// Slot four repeats the slot two logic with the fields numbered 4 and the "Item 04" paths.
		if (bonusInfo.ChampRewardType4 > -1) {
			transform.FindChild ("Base/Champ/Items/grid/Item 04/Item").gameObject.SetActive (true);
			transform.FindChild ("Base/Champ/Items/grid/Item 04/None").gameObject.SetActive (false);

			if (bonusInfo.ChampRewardType4 == CommonDefine.ItemTypeDef.GOLD) {
				// 주화
				int type = ObjectManagerScript.UIManagerScript.GetUICommon().GetGoldIconType(bonusInfo.ChampRewardAmount4);

				transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount4.ToString ();
				transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Item").GetComponent<UISprite> ().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo (type);
				transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
		
				} else if (bonusInfo.ChampRewardType4 == CommonDefine.ItemTypeDef.WATER) {
				// 수정
				int type = ObjectManagerScript.UIManagerScript.GetUICommon().GetWaterIconType(bonusInfo.ChampRewardAmount4);

				transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount4.ToString ();
				transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Item").GetComponent<UISprite> ().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo (type);
				transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
		
				} else if (bonusInfo.ChampRewardType4 == CommonDefine.ItemTypeDef.FRIEND_POINT) {
				transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount4.ToString ();
				transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Item").GetComponent<UISprite> ().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo (CommonDefine.ItemIconTypeDef.FRIEND_POINT);
				transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
		
				} else if (bonusInfo.ChampRewardType4 == CommonDefine.ItemTypeDef.INGAME_ITEM) {

				} else if (bonusInfo.ChampRewardType4 == CommonDefine.ItemTypeDef.WEAPON) {

				} else if (bonusInfo.ChampRewardType4 == CommonDefine.ItemTypeDef.WEAPON_BOX) {

				} else if (bonusInfo.ChampRewardType4 == CommonDefine.ItemTypeDef.AWAKEN_POSION) {

				if (bonusInfo.ChampRewardDetailType4 == 1) {
					// 1% 사용권
					transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount4.ToString ();
					transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Item").GetComponent<UISprite> ().spriteName = "portion_04_mini";
					transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
		
					} else if (bonusInfo.ChampRewardDetailType4 == 2) {
					// 2% 사용권
					transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount4.ToString ();
					transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Item").GetComponent<UISprite> ().spriteName = "portion_02_mini";
					transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
		
					} else if (bonusInfo.ChampRewardDetailType4 == 3) {
					// 3% 사용권
					transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount4.ToString ();
					transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Item").GetComponent<UISprite> ().spriteName = "portion_03_mini";
					transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
		
					} else if (bonusInfo.ChampRewardDetailType4 == 4) {
					// 5% 사용권
					transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount4.ToString ();
					transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Item").GetComponent<UISprite> ().spriteName = "portion_01_mini";
					transform.FindChild ("Base/Champ/Items/grid/Item 04/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
				}
			}

		} else {
			transform.FindChild ("Base/Champ/Items/grid/Item 04/Item").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Items/grid/Item 04/None").gameObject.SetActive (true);
		}

		// Slot five repeats the slot two logic with the fields numbered 5 and the "Item 05" paths.
		// It is the last slot that SetRankInfo fills.
		if (bonusInfo.ChampRewardType5 > -1) {
			transform.FindChild ("Base/Champ/Items/grid/Item 05/Item").gameObject.SetActive (true);
			transform.FindChild ("Base/Champ/Items/grid/Item 05/None").gameObject.SetActive (false);

			if (bonusInfo.ChampRewardType5 == CommonDefine.ItemTypeDef.GOLD) {
				// 주화
				int type = ObjectManagerScript.UIManagerScript.GetUICommon().GetGoldIconType(bonusInfo.ChampRewardAmount5);

				transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount5.ToString ();
				transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Item").GetComponent<UISprite> ().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo (type);
				transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
		
				} else if (bonusInfo.ChampRewardType5 == CommonDefine.ItemTypeDef.WATER) {
				// 수정
				int type = ObjectManagerScript.UIManagerScript.GetUICommon().GetWaterIconType(bonusInfo.ChampRewardAmount5);

				transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount5.ToString ();
				transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Item").GetComponent<UISprite> ().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo (type);
				transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
		
				} else if (bonusInfo.ChampRewardType5 == CommonDefine.ItemTypeDef.FRIEND_POINT) {
				transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount5.ToString ();
				transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Item").GetComponent<UISprite> ().spriteName = ObjectManagerScript.ProductTableScript.GetItemIconInfo (CommonDefine.ItemIconTypeDef.FRIEND_POINT);
				transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
		
				} else if (bonusInfo.ChampRewardType5 == CommonDefine.ItemTypeDef.INGAME_ITEM) {

				} else if (bonusInfo.ChampRewardType5 == CommonDefine.ItemTypeDef.WEAPON) {

				} else if (bonusInfo.ChampRewardType5 == CommonDefine.ItemTypeDef.WEAPON_BOX) {

				} else if (bonusInfo.ChampRewardType5 == CommonDefine.ItemTypeDef.AWAKEN_POSION) {

				if (bonusInfo.ChampRewardDetailType5 == 1) {
					// 1% 사용권
					transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount5.ToString ();
					transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Item").GetComponent<UISprite> ().spriteName = "portion_04_mini";
					transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
		
					} else if (bonusInfo.ChampRewardDetailType5 == 2) {
					// 2% 사용권
					transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount5.ToString ();
					transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Item").GetComponent<UISprite> ().spriteName = "portion_02_mini";
					transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
		
					} else if (bonusInfo.ChampRewardDetailType5 == 3) {
					// 3% 사용권
					transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount5.ToString ();
					transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Item").GetComponent<UISprite> ().spriteName = "portion_03_mini";
					transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
		
					} else if (bonusInfo.ChampRewardDetailType5 == 4) {
					// 5% 사용권
					transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Label_Count").GetComponent<UILabel> ().text = bonusInfo.ChampRewardAmount5.ToString ();
					transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Item").GetComponent<UISprite> ().spriteName = "portion_01_mini";
					transform.FindChild ("Base/Champ/Items/grid/Item 05/Item/Item").GetComponent<UISprite> ().MakePixelPerfect ();
				}
			}

		} else {
			// With no fifth reward, the placeholder is shown. Together with the other four blocks,
			// this makes every slot end in a defined Item or None state, whatever the reward types
			// were.
			transform.FindChild ("Base/Champ/Items/grid/Item 05/Item").gameObject.SetActive (false);
			transform.FindChild ("Base/Champ/Items/grid/Item 05/None").gameObject.SetActive (true);
		}

		// Friend
		if (bonusInfo.Rank == -1)
			str = "- -";
		else {
			int myRank = 1;
			if (myRank < 10)
				str = "0" + myRank.ToString();
		}
		transform.FindChild ("Base/Friend/Label_Rank").GetComponent<UILabel> ().text = str;
		
	}

	/// <summary>
	/// Handler for the popup's confirm button. It applies the week reward to the main screen
	/// displays and then chains to the next popup, if any. The bonus record is not cleared or
	/// changed here.
	/// </summary>
	public void On_Yes()
	{
		// The click sound plays before the popup closes, so it is heard even though this object is
		// about to be closed.
		ObjectManagerScript.SoundManagerScript.PlayUISound(SoundManager.EUISoundType.se_ui_buttonClick, false);
		// Closing does not stop this method. The rest of the handler still runs and works only on
		// DataManager state and other UI objects, not on this popup's children.
		m_PopupManger.ClosePopup (this.gameObject, true, true);

		// The record is read again rather than carried over from SetRankInfo, so the values
		// applied are whatever DataManager holds at the moment of the click.
		MyRewardInfo.WeekRankBonus bonusInfo = DataManager.Instance().m_MyRewardInfo.GetWeekRankBonusInfo();

		// Gold and water pass TotalAmount to SetPoint or SetWater, which are given a total rather
		// than the slot's reward amount. For slot one, a friend point or awaken potion type leaves
		// the main screen unchanged.
		if (bonusInfo.ChampRewardType == CommonDefine.ItemTypeDef.GOLD) {
			// The update is skipped entirely when no main screen handler is set. It is not queued
			// for later.
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null) {
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(bonusInfo.TotalAmount);
			}
		} else if (bonusInfo.ChampRewardType == CommonDefine.ItemTypeDef.WATER) {
			// Water uses the same TotalAmount for the slot, passed to SetWater instead of
			// SetPoint.
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(bonusInfo.TotalAmount);	
		} else if (bonusInfo.ChampRewardType == CommonDefine.ItemTypeDef.FRIEND_POINT) {
			
		} else if (bonusInfo.ChampRewardType == CommonDefine.ItemTypeDef.AWAKEN_POSION) {
			
		}

		// Slots two to five repeat this. If several slots carry gold, SetPoint is called once per
		// slot in slot order, and the last gold slot's TotalAmount is the value left on the
		// display, for example slot four's after slot two's.
		if (bonusInfo.ChampRewardType2 == CommonDefine.ItemTypeDef.GOLD) {
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(bonusInfo.TotalAmount2);
		} else if (bonusInfo.ChampRewardType2 == CommonDefine.ItemTypeDef.WATER) {
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(bonusInfo.TotalAmount2);
		} else if (bonusInfo.ChampRewardType2 == CommonDefine.ItemTypeDef.FRIEND_POINT) {
			// Friend points call AddFriendPoint with the slot's ChampRewardAmount, not a
			// TotalAmount, so for example an amount of 10 is passed as 10.
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null) {
				// The add happens only while the bottom panel is active. If the panel is inactive,
				// the friend points are not added on the display now and not remembered for later.
				if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.activeSelf)
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().AddFriendPoint(bonusInfo.ChampRewardAmount2);
			}
		} else if (bonusInfo.ChampRewardType2 == CommonDefine.ItemTypeDef.AWAKEN_POSION) {
			
		}

		// Slot three applies its reward the same way, reading TotalAmount3 for gold and water and
		// ChampRewardAmount3 for friend points.
		if (bonusInfo.ChampRewardType3 == CommonDefine.ItemTypeDef.GOLD) {
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(bonusInfo.TotalAmount3);
		} else if (bonusInfo.ChampRewardType3 == CommonDefine.ItemTypeDef.WATER) {
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(bonusInfo.TotalAmount3);
		} else if (bonusInfo.ChampRewardType3 == CommonDefine.ItemTypeDef.FRIEND_POINT) {
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null) {
				if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.activeSelf)
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().AddFriendPoint(bonusInfo.ChampRewardAmount3);
			}
		} else if (bonusInfo.ChampRewardType3 == CommonDefine.ItemTypeDef.AWAKEN_POSION) {
			
		}

		// Slot four applies its reward the same way with the fields numbered 4.
		if (bonusInfo.ChampRewardType4 == CommonDefine.ItemTypeDef.GOLD) {
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(bonusInfo.TotalAmount4);
		} else if (bonusInfo.ChampRewardType4 == CommonDefine.ItemTypeDef.WATER) {
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(bonusInfo.TotalAmount4);
		} else if (bonusInfo.ChampRewardType4 == CommonDefine.ItemTypeDef.FRIEND_POINT) {
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null) {
				if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.activeSelf)
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().AddFriendPoint(bonusInfo.ChampRewardAmount4);
			}
		} else if (bonusInfo.ChampRewardType4 == CommonDefine.ItemTypeDef.AWAKEN_POSION) {
			
		}

		// Slot five applies its reward the same way with the fields numbered 5. Its calls run
		// last, so its gold or water total overrides earlier slots of the same kind.
		if (bonusInfo.ChampRewardType5 == CommonDefine.ItemTypeDef.GOLD) {
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetPoint(bonusInfo.TotalAmount5);
		} else if (bonusInfo.ChampRewardType5 == CommonDefine.ItemTypeDef.WATER) {
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null)
				ObjectManagerScript.UIManagerScript.EventHandlerMainScript.SetWater(bonusInfo.TotalAmount5);
		} else if (bonusInfo.ChampRewardType5 == CommonDefine.ItemTypeDef.FRIEND_POINT) {
			if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript != null) {
				if (ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.activeSelf)
					ObjectManagerScript.UIManagerScript.EventHandlerMainScript.Panel_Main_Bottom.GetComponent<UIEHMainBottom>().AddFriendPoint(bonusInfo.ChampRewardAmount5);
			}
		} else if (bonusInfo.ChampRewardType5 == CommonDefine.ItemTypeDef.AWAKEN_POSION) {
			
		}
		
		// At most one follow-up popup opens, checked in this order: grade differs from the grade
		// in the friend list, then a daily login bonus is due, then a round unlock notice count
		// above zero. The first true condition wins and the rest are not checked.
		if (bonusInfo.Grade != DataManager.Instance().m_GameFriendList.GetMyGrade()) {
			// This popup is opened through the UI manager's popup manager rather than the
			// inherited m_PopupManger used by the other two branches.
			ObjectManagerScript.UIManagerScript.UIPopupManagerScript.Open_PopWeeklyAssign ();
		} else if (DataManager.Instance().m_MyRewardInfo.IsDayLoginBonus()) {
			// Reached only when the bonus grade matches the grade reported by the friend list.
			m_PopupManger.Open_LoginBonus ();
		} else if (DataManager.Instance().m_MySurvivalRecord.GetRoundUnlockNotice() > 0) {
			// Reached only when the grade matches and no daily login bonus is due. The arguments
			// are passed as fixed values.
			m_PopupManger.Open_PopMissionToSurvival (1, 0, null);
		}
	}

	
	/// <summary>
	/// Received packets are ignored. Everything this popup shows or applies comes from DataManager
	/// at call time.
	/// </summary>
	public override void Process_Packet (RecvPacket packet)
	{
	}
	
}
