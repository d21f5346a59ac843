// Part of the Unity engine stand-in: the engine enums that the scripts and the stand-in use.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor,
		WindowsPlayer,
		WindowsEditor,
		IPhonePlayer,
		Android,
		LinuxPlayer
	}

	public enum DeviceType
	{
		Handheld,
		Desktop
	}

	public enum WrapMode
	{
		Default,
		Once,
		Loop,
		ClampForever
	}

	public enum Space
	{
		World,
		Self
	}

	public enum ForceMode
	{
		Acceleration
	}

	public enum TextureFormat
	{
		DXT5
	}

	public enum CameraClearFlags
	{
		Skybox,
		SolidColor
	}

	public enum KeyCode
	{
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended
	}
}
