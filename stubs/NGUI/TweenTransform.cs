// Part of the NGUI stand-in: tweens its object's position, rotation and scale from one
// transform to another.
using UnityEngine;

public class TweenTransform : UITweener
{
	public Transform from;
	public Transform to;

	protected override void OnUpdate(float factor)
	{
		transform.position = Vector3.Lerp(from.position, to.position, factor);
		transform.rotation = Quaternion.Slerp(from.rotation, to.rotation, factor);
		transform.localScale = Vector3.Lerp(from.localScale, to.localScale, factor);
	}
}
