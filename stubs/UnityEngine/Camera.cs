// Part of the Unity engine stand-in: Camera. Draws nothing; keeps its settings and does the
// projection maths between world, viewport and screen points.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float depth;
		public Color backgroundColor;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;

		// The camera on the object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go != null ? go.GetComponent<Camera>() : null;
			}
		}

		public float fov
		{
			get { return fieldOfView; }
			set { fieldOfView = value; }
		}

		// Half the view's width and height at the given distance (perspective), or everywhere (orthographic).
		void HalfExtents(float distance, out float halfWidth, out float halfHeight)
		{
			if (orthographic)
			{
				halfHeight = orthographicSize;
			}
			else
			{
				halfHeight = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * distance;
			}
			halfWidth = halfHeight * Screen.width / Screen.height;
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float halfWidth;
			float halfHeight;
			HalfExtents(local.z, out halfWidth, out halfHeight);
			return new Vector3(0.5f + local.x / halfWidth * 0.5f, 0.5f + local.y / halfHeight * 0.5f, local.z);
		}

		// position.z is the distance in front of the camera.
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float halfWidth;
			float halfHeight;
			HalfExtents(position.z, out halfWidth, out halfHeight);
			Vector3 local = new Vector3((position.x - 0.5f) * 2f * halfWidth, (position.y - 0.5f) * 2f * halfHeight, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		// A ray from the near plane through the screen point.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, nearClipPlane));
			if (orthographic)
			{
				return new Ray(origin, transform.forward);
			}
			return new Ray(origin, origin - transform.position);
		}
	}
}
