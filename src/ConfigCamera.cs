using UnityEngine;

public class ConfigCamera : MonoBehaviour {
	public bool m_CharacterFix = false;
	
	/// <summary>
	/// Serializable so each entry shows in the Inspector as part of CameraList; without it the
	/// array is not saved by Unity.
	/// </summary>
	[System.Serializable]
	public class CameraSetting
	{
		public Vector3 Camera_Pos;
		public Vector3 Camera_Rot;
		public float MoveUpMax = 1;
		public float MoveDownMax = 1;
	}
	
	/// <summary>
	/// Values come from the editor; when nothing is assigned, the array may be empty.
	/// </summary>
	public CameraSetting[] CameraList;
	
	public float m_RightDelta = 0.9f;
	public float m_LeftDelta = 0.9f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
