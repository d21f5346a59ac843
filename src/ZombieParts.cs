/*
 * Randomizes a zombie's look. For each of head, body and leg that has a matching child object, it
 * picks one variant from the allowed list set on this component and asks a ZombiePartsInfo
 * catalogue for the prefab of that variant and the zombie's kind. It then points the child's
 * renderer at that prefab's mesh.
 */
using UnityEngine;

public class ZombieParts : MonoBehaviour 
{
	public enum EZombiePartsHead
	{
		Head1 = 0,
		Head2,
		Head3,
	}
	
	public enum EZombiePartsBody
	{
		Body1 = 0,
		Body2,
		Body3,
	}
	
	public enum EZombiePartsLeg
	{
		Leg1 = 0,
		Leg2,
		Leg3,
	}

	/// <summary>
	/// Allowed variants per region; each enum value is cast to int and used as the index into the
	/// catalogue's array for that region.
	/// </summary>
	public EZombiePartsHead[] m_PartsHead;
	public EZombiePartsBody[] m_PartsBody;
	public EZombiePartsLeg[] m_PartsLeg;

	void Awake () 
	{
		
	}

	void Start () 
	{
	
	}

	void Update () 
	{
	
	}

	public void SetParts(GameObject PartsInfo)
	{
		// With no catalogue object, the zombie keeps its current meshes.
		if(PartsInfo == null)
			return;

		if( transform.Find("Parts_Head") )
		{
			// Random.Range with int bounds excludes the maximum, so a list of 3 yields index 0, 1
			// or 2. The list must be non-empty, since index 0 of an empty array throws.
			int idx_rnd = UnityEngine.Random.Range(0, m_PartsHead.Length);

			SkinnedMeshRenderer ObjHead = transform.Find("Parts_Head").GetComponent<SkinnedMeshRenderer> ();
			// Needs PartsInfo to carry a ZombiePartsInfo and GetZombieParts to return an object;
			// in the shown catalogue that happens only for Walker and Shield kinds.
			SkinnedMeshRenderer MeshPartsHead = PartsInfo.GetComponent<ZombiePartsInfo>().GetZombieParts(GetComponent<Zombie>().GetZombieKind(), (int)Zombie.EZombieParts.eZombiePart_Head, (int)m_PartsHead[idx_rnd]).GetComponent<SkinnedMeshRenderer>();
			// sharedMesh is assigned by reference, so every zombie given this variant renders the
			// same mesh asset.
			ObjHead.sharedMesh =  MeshPartsHead.sharedMesh;
		}
		
		if( transform.Find("Parts_Body") )
		{
			int idx_rnd = UnityEngine.Random.Range(0, m_PartsBody.Length);

			SkinnedMeshRenderer ObjBody = transform.Find("Parts_Body").GetComponent<SkinnedMeshRenderer> ();
			SkinnedMeshRenderer MeshPartsBody = PartsInfo.GetComponent<ZombiePartsInfo>().GetZombieParts(GetComponent<Zombie>().GetZombieKind(), (int)Zombie.EZombieParts.eZombiePart_Body, (int)m_PartsBody[idx_rnd]).GetComponent<SkinnedMeshRenderer>();
			ObjBody.sharedMesh = MeshPartsBody.sharedMesh;
		}
		
		if( transform.Find("Parts_Leg") )
		{
			int idx_rnd = UnityEngine.Random.Range(0, m_PartsLeg.Length);

			SkinnedMeshRenderer ObjLeg = transform.Find("Parts_Leg").GetComponent<SkinnedMeshRenderer> ();
			SkinnedMeshRenderer MeshPartsLeg = PartsInfo.GetComponent<ZombiePartsInfo>().GetZombieParts(GetComponent<Zombie>().GetZombieKind(), (int)Zombie.EZombieParts.eZombiePart_Leg, (int)m_PartsLeg[idx_rnd]).GetComponent<SkinnedMeshRenderer>();
			ObjLeg.sharedMesh = MeshPartsLeg.sharedMesh;
		}
	}
}
