/*
 * Dog variant that passes Start, Update and LateUpdate straight to Dog.
 */
using UnityEngine;

public class Dog_ShitDog : Dog 
{

	public override void Start()
	{
		base.Start();
	}

	public override void Update()
	{
		base.Update();
	}
	
	public override void LateUpdate()
	{
		base.LateUpdate();
	}
}
