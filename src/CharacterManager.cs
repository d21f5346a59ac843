/*
 * Holds per-character prefab references set in the inspector and answers lookups by character
 * type. Start replaces the two death-angel fields with inactive instances of their prefabs, and
 * OnDestroy destroys those instances along with this object. Each getter scans m_CharacterInfoList
 * in order and returns the matching entry's object, or null when no entry has that type.
 */
using UnityEngine;

public class CharacterManager : BaseBehaviour {


    // 캐릭터 정보
    [System.Serializable]
    public class CharacterInfo
    {
        public string Key;
        public AnimName.EPCCharacterType CharacterType;

        public GameObject CharacterObject;
        public GameObject m_Armor_Helmet;
        public GameObject m_Armor_Body;
        public GameObject m_Pistol;
    }

    // 죽었을 때 천사
    public GameObject m_DeathAngel;
    public GameObject m_DeathAngelSoul;

    // 캐릭터 풀 생성
    public CharacterInfo[] m_CharacterInfoList;

    // Use this for initialization
    void Start()
    {
        // From here on, the field refers to the spawned copy instead of the prefab, and that copy
        // is what OnDestroy removes.
        m_DeathAngel = Instantiate(m_DeathAngel) as GameObject;
        m_DeathAngel.SetActive(false);

        m_DeathAngelSoul = Instantiate(m_DeathAngelSoul) as GameObject;
        m_DeathAngelSoul.SetActive(false);
    }

    void OnDestroy()
    {
        Destroy(m_DeathAngel);
        Destroy(m_DeathAngelSoul);        
    }

    // Update is called once per frame
    void Update () {
	
	}
    
    public GameObject GetCharacterObject(AnimName.EPCCharacterType Type)
    {
        // If two entries share a type, the first one wins. All four getters search the same way,
        // so an entry's fields always come back together.
        for(int i = 0; i < m_CharacterInfoList.Length; i++)
        {
            if(m_CharacterInfoList[i].CharacterType == Type)
            {
                return m_CharacterInfoList[i].CharacterObject;
            }
        }

        // Returned when no entry matches, including when the list is empty.
        return null;
    }

    public GameObject GetArmor_Helmet(AnimName.EPCCharacterType Type)
    {
        for (int i = 0; i < m_CharacterInfoList.Length; i++)
        {
            if (m_CharacterInfoList[i].CharacterType == Type)
            {
                return m_CharacterInfoList[i].m_Armor_Helmet;
            }
        }

        return null;
    }

    public GameObject GetArmor_Body(AnimName.EPCCharacterType Type)
    {
        for (int i = 0; i < m_CharacterInfoList.Length; i++)
        {
            if (m_CharacterInfoList[i].CharacterType == Type)
            {
                return m_CharacterInfoList[i].m_Armor_Body;
            }
        }

        return null;
    }

    public GameObject GetPistol(AnimName.EPCCharacterType Type)
    {
        for (int i = 0; i < m_CharacterInfoList.Length; i++)
        {
            if (m_CharacterInfoList[i].CharacterType == Type)
            {
                return m_CharacterInfoList[i].m_Pistol;
            }
        }

        return null;
    }
 
}
