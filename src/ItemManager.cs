/*
 * Spawns pickup items during a run and shows the pickup display when one is collected. Item timing
 * and odds come from an ItemTable component: StartGame launches one coroutine per time-based entry
 * and resets the distance entries, AddMoveDistance feeds the distance entries, and KillZombie
 * rolls a drop at the zombie's death position. Every spawn goes through
 * ObjectManagerScript.GetItemObject. Weighted entries are turned into cumulative percentages and
 * compared with a roll from 0 to 100. SetGetAmmo places a pooled display copy on the player,
 * FixedUpdate returns finished copies to their pool, and m_WaitingItemCount links the two to space
 * out displays.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class ItemManager : BaseBehaviour {

	/// <summary>
	/// Set to true by StartGame and back to false by StopGame.
	/// </summary>
	private bool					m_StartGame			= false;

	public GameObject				m_ItemTableObj;								// 아이템 테이블 오브젝트
	private ItemTable				m_ItemTableScript;							// 아이템 테이블 스크립트
	/// <summary>
	/// Spawned items being tracked; DestroySameListItem keeps at most one per object ID here, and
	/// StopGame destroys all of them.
	/// </summary>
	private List<GameObject>		m_EnableItemList;							// 활성화 중인 아이템 리스트

	public GameObject[]				m_TotalItemList;							// 전체 아이템 리스트
	public GameObject[]				m_DisplayItemList;							// 아이템 획득시 표시될 아이템 리스트

	/// <summary>
	/// These four values are copied in Start from the smash item prefab and stay 0 if
	/// m_TotalItemList has no smash item.
	/// </summary>
	private float					m_SmashDistance;							// 스매쉬 거리
	private float					m_SmashCoolTime;							// 스매쉬 쿨타임
	private float					m_SmashPower;								// 스매쉬 파워
	private float					m_SmashedZombieRemoveTime;					// 스매쉬된 좀비 제거시간

	public float					m_DisplayItemScaleSize		= 1.0f;			// 아이템 획득시 표시될 아이템 크기
	public float					m_ItemPickupSpeed			= 14.0f;		// 아이템 획득시 날라갈 속도

	private Camera					m_MainCamera;								// 카메라 메인

	/// <summary>
	/// One entry per m_DisplayItemList prefab, pairing its object ID with a pool of display copies
	/// that SetGetAmmo_Routine allocates from.
	/// </summary>
	public List<GetItemInfo>		m_GetItemList;								// 획득한 아이템 리스트
	private List<GameObject>		m_GetItemDisplayList;						// 획득한 아이템 표시중인 리스트
	/// <summary>
	/// Number of pickup displays queued or showing; each new one waits this count times 0.1
	/// seconds, and FixedUpdate lowers it as displays finish.
	/// </summary>
	private int						m_WaitingItemCount;							// 대기중인 아이템 갯수
	public ItemDropRatioInfo[]		ItemDropRatioList;							// 아이템 획득 확률 표

	public class GetItemInfo {
		public ObjectPool			GetItem_ObjectPool;
		public int					ObjectID;
	}

	/// <summary>
	/// Serializable, so arrays of it can be edited in the Unity inspector.
	/// </summary>
	[Serializable]
	public class ItemDropRatioInfo {
		public int					Index						= 0;

		public float				m_ItemDropRatio_Nothing		= 50.0f;		// 아무것도 못먹을 확률
		public float				m_ItemDropRatio_Gold1		= 45.0f;		// 골드1개 획득할 확률
		public float				m_ItemDropRatio_Gold2		= 45.0f;		// 골드2개 획득할 확률
		public float				m_ItemDropRatio_Gold3		= 45.0f;		// 골드3개 획득할 확률
		public float				m_ItemDropRatio_Gold4		= 0.0f;			// 골드5개 획득할 확률
		public float				m_ItemDropRatio_Box			= 5.0f;			// 상자 획득할 확률
	}

	void Start() {

		m_EnableItemList				= new List<GameObject>();
		m_GetItemList					= new List<GetItemInfo>();
		m_GetItemDisplayList			= new List<GameObject>();

		// StartGame, StopGame, KillZombie and AddMoveDistance all read m_ItemTableScript, so the
		// table object must be assigned before they are called.
		if (m_ItemTableObj) {
			m_ItemTableScript			= m_ItemTableObj.GetComponent<ItemTable>();
		}

		LoadTable();

		// Takes the first prefab whose DropItem ID is the smash type and stops searching.
		for(int i = 0; i < m_TotalItemList.Length; i++) {
			if (m_TotalItemList[i].GetComponent<DropItem>().m_ObjectID == (int)ObjectManager.EItemType.ITEM_SMASH) {
				m_SmashDistance			= m_TotalItemList[i].GetComponent<Item_Smash>().m_SmashRange;
				m_SmashCoolTime			= m_TotalItemList[i].GetComponent<Item_Smash>().m_SmashCoolTime;
				m_SmashPower			= m_TotalItemList[i].GetComponent<Item_Smash>().m_SmashPower;
				m_SmashedZombieRemoveTime	= m_TotalItemList[i].GetComponent<Item_Smash>().m_SmashedZombieRemoveTime;
				break;
			}
		}

		m_MainCamera = ObjectManagerScript.CameraMain;

		// Builds one pool per display prefab, keyed by the prefab's DropItem object ID so
		// SetGetAmmo_Routine can look it up.
		for (int i = 0; i < m_DisplayItemList.Length; i++) {
			GetItemInfo SrcData				= new GetItemInfo();

			SrcData.GetItem_ObjectPool		= new ObjectPool();
			SrcData.GetItem_ObjectPool.Create(m_DisplayItemList[i], 3, 0);
			SrcData.ObjectID				= m_DisplayItemList[i].GetComponent<DropItem>().m_ObjectID;
			m_GetItemList.Add(SrcData);
		}
	}

	void OnDestroy() {

		m_EnableItemList.Clear();
		for (int i = 0; i < m_GetItemList.Count; i++) {
			if (m_GetItemList[i].GetItem_ObjectPool != null)
				m_GetItemList[i].GetItem_ObjectPool.Clear();
		}
		m_GetItemList.Clear();
	}

	void FixedUpdate () {
		// Retires at most one finished display per physics step; breaking right after RemoveAt
		// also avoids skipping the element that shifts into index i.
		for (int i = 0; i < m_GetItemDisplayList.Count; i++) {
			// 애니메이션 끝났으면 제거한다
			if (m_GetItemDisplayList[i].transform.FindChild("Obj").animation.isPlaying)
				continue;

			m_GetItemDisplayList[i].SetActive(false);
			m_GetItemDisplayList[i].GetComponent<PoolObject>().DestroyForce();
			m_GetItemDisplayList.RemoveAt(i);
			// Frees a slot so later pickups wait less.
			m_WaitingItemCount--;
			break;
		}
	}

	void LoadTable() {

		if(Application.platform == RuntimePlatform.WindowsEditor) {

		}
	}

	public  void StartGame() {

		m_StartGame				= true;

		// Starts one coroutine per time-based entry and passes the entry's index; they are started
		// by name so StopGame can stop them by name.
		for (int i = 0; i < m_ItemTableScript.m_CycleTimeBase_ItemList.Count; i++) {
			StartCoroutine("CycleTimeBaseItem", i);
		}

		for (int i = 0; i < m_ItemTableScript.m_ItemTimeBase_ItemList.Count; i++) {
			StartCoroutine("ItemTimeBaseItem", i);
		}

		// Each distance entry is reset when a game starts, as StopGame also does when it ends.
		for (int i = 0; i < m_ItemTableScript.m_CycleDistanceBase_ItemList.Count; i++) {
			m_ItemTableScript.m_CycleDistanceBase_ItemList[i].Reset();
		}
		for (int i = 0; i < m_ItemTableScript.m_ItemDistanceBase_ItemList.Count; i++) {
			m_ItemTableScript.m_ItemDistanceBase_ItemList[i].Reset();
		}
	}

	public void StopGame() {
		m_StartGame				= false;

		// Stopping by name ends every instance started by name here, whatever index it was given.
		StopCoroutine("CycleTimeBaseItem");
		StopCoroutine("ItemTimeBaseItem");

		for (int i = 0; i < m_ItemTableScript.m_CycleDistanceBase_ItemList.Count; i++) {
			m_ItemTableScript.m_CycleDistanceBase_ItemList[i].Reset();
		}
		for (int i = 0; i < m_ItemTableScript.m_ItemDistanceBase_ItemList.Count; i++) {
			m_ItemTableScript.m_ItemDistanceBase_ItemList[i].Reset();
		}

		// Destroy2 is called on every tracked item before the list is emptied.
		for (int i = 0; i < m_EnableItemList.Count; i++) {
			m_EnableItemList[i].GetComponent<DropItem>().Destroy2();
		}
		m_EnableItemList.Clear();
	}

	public void KillZombie(Vector3 DiePos) {

		// Ratios are relative weights; dividing each one by their sum turns the walk below into
		// cumulative percentages.
		float TotalPercentRatio		= 0.0f;
		for (int i = 0; i < m_ItemTableScript.m_DeadZombieBase_ItemList.Count; i++) {
			TotalPercentRatio		+= m_ItemTableScript.m_DeadZombieBase_ItemList[i].PercentRatio;
		}

		float TargetValue			= UnityEngine.Random.Range(0.0f, 100.0f);

		float PlusValue				= 0.0f;
		// Example: ratios 1 and 3 give cumulative values 25 and 100, so a roll of 30 picks the
		// second entry; an entry with ratio 0 adds nothing.
		for (int i = 0; i < m_ItemTableScript.m_DeadZombieBase_ItemList.Count; i++) {
			PlusValue				+= m_ItemTableScript.m_DeadZombieBase_ItemList[i].PercentRatio / TotalPercentRatio * 100.0f;
			if (PlusValue >= TargetValue) {
				// A roll of exactly 0 can match leading zero-weight entries; in that case nothing
				// drops.
				if (PlusValue == 0)
					return;

				CreateItem_Position(m_ItemTableScript.m_DeadZombieBase_ItemList[i].ItemType, DiePos);
				break;
			}
		}
	}

	/// <summary>
	/// Called with the distance moved; each entry whose AddElapsedDistance returns true gets a
	/// roll.
	/// </summary>
	public void AddMoveDistance(float MoveDistance) {

		for (int i = 0; i < m_ItemTableScript.m_CycleDistanceBase_ItemList.Count; i++) {
			if (m_ItemTableScript.m_CycleDistanceBase_ItemList[i].AddElapsedDistance(MoveDistance)) {
				CycleDistance_CheckComplete(i);
			}
		}

		for (int i = 0; i < m_ItemTableScript.m_ItemDistanceBase_ItemList.Count; i++) {
			if (m_ItemTableScript.m_ItemDistanceBase_ItemList[i].AddElapsedDistance(MoveDistance)) {
				ItemDistance_CheckComplete(i);
			}
		}
	}

	void ItemDistance_CheckComplete(int _Index) {
		float OriginPer		= m_ItemTableScript.m_ItemDistanceBase_ItemList[_Index].Percent;
		// A Percent of 0 never drops; values above 100 are clamped so the roll always succeeds.
		if (OriginPer == 0)
			return;
		if (OriginPer > 100)
			OriginPer			= 100;

		// Example: a Percent of 30 drops an item when the roll is at most 30, about 30% of the
		// time.
		float TargetValue	= UnityEngine.Random.Range(0.0f, 100.0f);
		if (TargetValue <= OriginPer) {
			CreateItem(m_ItemTableScript.m_ItemDistanceBase_ItemList[_Index].ItemType);
		}
	}

	/// <summary>
	/// Uses the same weighted pick as KillZombie, over this entry's own ItemInfo list, but spawns
	/// ahead of the player instead of at a given position.
	/// </summary>
	void CycleDistance_CheckComplete(int _Index) {

		float TotalPercentRatio		= 0.0f;
		for (int i = 0; i < m_ItemTableScript.m_CycleDistanceBase_ItemList[_Index].ItemInfo.Length; i++) {
			TotalPercentRatio		+= m_ItemTableScript.m_CycleDistanceBase_ItemList[_Index].ItemInfo[i].PercentRatio;
		}

		float TargetValue			= UnityEngine.Random.Range(0.0f, 100.0f);

		float PlusValue				= 0.0f;
		for (int i = 0; i < m_ItemTableScript.m_CycleDistanceBase_ItemList[_Index].ItemInfo.Length; i++) {
			PlusValue				+= m_ItemTableScript.m_CycleDistanceBase_ItemList[_Index].ItemInfo[i].PercentRatio / TotalPercentRatio * 100.0f;
			if (PlusValue >= TargetValue) {
				if (PlusValue == 0)
					return;

				CreateItem(m_ItemTableScript.m_CycleDistanceBase_ItemList[_Index].ItemInfo[i].ItemType);
				break;
			}
		}
	}

	/// <summary>
	/// Waits the entry's start delay once, then every m_CycleTime seconds makes one weighted pick
	/// among its ItemInfo entries, until StopGame stops it.
	/// </summary>
	IEnumerator CycleTimeBaseItem(int _Index) {

		// 잠시 딜레이 줬다가
		yield return new WaitForSeconds(m_ItemTableScript.m_CycleTimeBase_ItemList[_Index].m_DelayTime);

		//아이템을 계속 나오게 
		while(true) {

			// 다음 시간이 지난 뒤에 아이템을 나오게 한다.
			yield return new WaitForSeconds(m_ItemTableScript.m_CycleTimeBase_ItemList[_Index].m_CycleTime);

			float TotalPercentRatio		= 0.0f;
			for(int i = 0 ; i < m_ItemTableScript.m_CycleTimeBase_ItemList[_Index].ItemInfo.Length ; i++) {
				TotalPercentRatio		+= m_ItemTableScript.m_CycleTimeBase_ItemList[_Index].ItemInfo[i].PercentRatio;
			}

			float TargetValue			= UnityEngine.Random.Range(0.0f, 100.0f);

			float PlusValue				= 0.0f;
			for(int i = 0 ; i < m_ItemTableScript.m_CycleTimeBase_ItemList[_Index].ItemInfo.Length ; i++) {
				PlusValue				+= m_ItemTableScript.m_CycleTimeBase_ItemList[_Index].ItemInfo[i].PercentRatio / TotalPercentRatio * 100.0f;
				if (PlusValue >= TargetValue) {
					if (PlusValue == 0)
						yield return null;

					CreateItem(m_ItemTableScript.m_CycleTimeBase_ItemList[_Index].ItemInfo[i].ItemType);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Waits DelayTime once, then every CycleTime seconds rolls Percent for a single item type.
	/// </summary>
	IEnumerator ItemTimeBaseItem(int _Index) {

		// 잠시 딜레이 줬다가
		yield return new WaitForSeconds(m_ItemTableScript.m_ItemTimeBase_ItemList[_Index].DelayTime);

		while(true) {
			// 다음 시간이 지난 뒤에 아이템을 나오게 한다.
			yield return new WaitForSeconds(m_ItemTableScript.m_ItemTimeBase_ItemList[_Index].CycleTime);

			float OriginPer				= m_ItemTableScript.m_ItemTimeBase_ItemList[_Index].Percent;
			// Leaving the loop ends the coroutine, so this entry spawns nothing more until the
			// next StartGame.
			if (OriginPer == 0)
				break;
			if (OriginPer > 100)
				OriginPer				= 100;

			float TargetValue			= UnityEngine.Random.Range(0.0f, 100.0f);
			if (TargetValue <= OriginPer) {
				CreateItem(m_ItemTableScript.m_ItemTimeBase_ItemList[_Index].ItemType);
			}
		}
	}

	/// <summary>
	/// Spawns the item 50 units ahead of the player along z.
	/// </summary>
	void CreateItem(GameObject ItemObj) {

		if (ItemObj == null)
			return;

		Vector3 ranPos					= ObjectManagerScript.PlayerScript.GetPosition();
		ranPos.z						+= 50.0f;

		// Only the prefab's DropItem object ID is used; ObjectManagerScript supplies the actual
		// instance, and the position is set only if one comes back.
		GameObject srcObj				= ObjectManagerScript.GetItemObject(ItemObj.GetComponent<DropItem>().m_ObjectID, false, false, true);
		if (srcObj)
			srcObj.transform.position	= ranPos;
	}

	void CreateItem_Position(GameObject ItemObj, Vector3 Pos) {

		if (ItemObj == null)
			return;

		GameObject srcObj				= ObjectManagerScript.GetItemObject(ItemObj.GetComponent<DropItem>().m_ObjectID, false, false, true);
		if (srcObj)
			srcObj.transform.position = Pos;
	}

	/// <summary>
	/// Public variant that takes an object ID directly; NONE spawns nothing.
	/// </summary>
	public void CreateItem_Position(int ObjectID, Vector3 Pos) {

		if (ObjectID == (int)ObjectManager.EItemType.NONE)
			return;

		GameObject srcObj				= ObjectManagerScript.GetItemObject(ObjectID, false, false, true);
		if (srcObj)
			srcObj.transform.position = Pos;
	}

	/// <summary>
	/// Registers a newly spawned item, first destroying and removing a tracked item with the same
	/// object ID, so only the newest item of each type stays.
	/// </summary>
	public void DestroySameListItem(GameObject Obj) {

		for(int i = 0 ; i < m_EnableItemList.Count ; i++) {
			if (m_EnableItemList[i].GetComponent<DropItem>().m_ObjectID == Obj.GetComponent<DropItem>().m_ObjectID) {
				m_EnableItemList[i].GetComponent<DropItem>().Destroy2();
				m_EnableItemList.RemoveAt(i);
				break;
			}
		}
		m_EnableItemList.Add(Obj);
	}

	/// <summary>
	/// Only removes the reference from the list; the object itself is left as it is.
	/// </summary>
	public void DestroyListItem(GameObject Obj) {

		for(int i = 0 ; i < m_EnableItemList.Count ; i++) {
			if (m_EnableItemList[i] == Obj) {
				m_EnableItemList.RemoveAt(i);
				break;
			}
		}
	}

	public float GetSmashDistance() {
		return m_SmashDistance;
	}

	public float GetSmashCoolTime() {
		return m_SmashCoolTime;
	}

	public float GetSmashPower() {
		return m_SmashPower;
	}

	public float GetSmashedZombieRemoveTime() {
		return m_SmashedZombieRemoveTime;
	}

	/// <summary>
	/// Allocates a display copy of the collected item from its pool, plays its pickup animation
	/// over the player, and adds it to m_GetItemDisplayList for FixedUpdate to retire.
	/// </summary>
	IEnumerator SetGetAmmo_Routine(int ObjectID) {

		m_WaitingItemCount++;
		// Spaces out overlapping pickups: the third one in the queue waits 0.3 seconds.
		yield return new WaitForSeconds(m_WaitingItemCount * 0.1f);

		GameObject SelectedItemObj = null;
		for (int i = 0; i < m_GetItemList.Count; i++) {

			// 해당 아이템을 찾으면
			if (m_GetItemList[i].ObjectID == ObjectID) {

				// 비활성화 되어있는 거 가져와서
				SelectedItemObj			= m_GetItemList[i].GetItem_ObjectPool.Alloc();
				SelectedItemObj.GetComponent<DropItem>().m_IsEffect = true;

				// 레이어 임시로 변경
				SelectedItemObj.layer	= 9;
				// Layer 9 is set on the root and on every child transform, because changing a
				// parent's layer does not change its children's.
				Transform[] listObj		= SelectedItemObj.GetComponentsInChildren<Transform>();
				foreach (Transform srcObj in listObj) {
					srcObj.gameObject.layer	= 9;
				}

				// 활성화
				SelectedItemObj.SetActive(true);

				// 획득시 아이템 사이즈 변경
				Vector3 Sc;
				Sc.x					= m_DisplayItemScaleSize;
				Sc.y					= m_DisplayItemScaleSize;
				Sc.z					= m_DisplayItemScaleSize;
				SelectedItemObj.transform.localScale	= Sc;

				// The reload item uses a fixed 0.2 scale and a 1.4 height instead of the shared
				// settings.
				if (ObjectID == (int)ObjectManager.EItemType.ITEM_RELOAD) {
					Sc.x				= 0.2f;
					Sc.y				= 0.2f;
					Sc.z				= 0.2f;
					SelectedItemObj.transform.localScale	= Sc;
				}

				// 획득처리
				SelectedItemObj.transform.FindChild("Obj").animation.Play("Item_Get");

				// 아이템 처리
				SelectedItemObj.transform.parent = ObjectManagerScript.Player.transform;

				// 위치 조정
				Vector3 Pos				= Vector3.zero;
				Pos.y					= 1.0f;
				if (ObjectID == (int)ObjectManager.EItemType.ITEM_RELOAD)
					Pos.y				= 1.4f;

				// 위치적용
				SelectedItemObj.transform.localPosition			= Pos;

				// 방향 조정
				Vector3 Rot				= Vector3.zero;
				// Random yaw from 0 to 359, since the integer overload of Random.Range excludes
				// its upper bound.
				Rot.y					= UnityEngine.Random.Range(0, 360);
				SelectedItemObj.transform.localRotation		= Quaternion.Euler(Rot);

				// 해당 아이템 리스트에 넣고
				m_GetItemDisplayList.Add(SelectedItemObj);
				break;
			}
		}
	}

	/// <summary>
	/// Started by name with one argument, so each call runs its own routine instance.
	/// </summary>
	public void SetGetAmmo(int ObjectID) {
		StartCoroutine("SetGetAmmo_Routine", ObjectID);
	}
}
