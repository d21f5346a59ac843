/*
 * Begin plays TweenPosition moves in order. Step i tweens from m_Position[i] to m_Position2[i]
 * over m_Duration[i] seconds, then waits that long, so the second and third arrays need at least
 * as many entries as m_Position.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class UIDMGTweenMuliti : MonoBehaviour
{
	public Vector3[] m_Position;
	public Vector3[] m_Position2;
	public float[] m_Duration;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void Begin()
	{
		StartCoroutine(Begin2());
	}
	
	private IEnumerator Begin2()
	{
		for(int i = 0; i < m_Position.Length; ++i)
		{
			gameObject.GetComponent<TweenPosition>().ResetToBeginning();
			gameObject.GetComponent<TweenPosition>().from = m_Position[i];
			gameObject.GetComponent<TweenPosition>().to = m_Position2[i];
			gameObject.GetComponent<TweenPosition>().duration = m_Duration[i];
			gameObject.GetComponent<TweenPosition>().PlayForward();
			yield return new WaitForSeconds(m_Duration[i]);
		}	
	}
}
