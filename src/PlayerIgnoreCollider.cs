/*
 * An empty component: Start, Update and OnTriggerEnter have no bodies, so attaching it adds
 * nothing beyond what BaseBehaviour provides.
 */
using UnityEngine;

public class PlayerIgnoreCollider : BaseBehaviour
{
    /////////////////////////////////////////
    public PlayerIgnoreCollider()
    { // 생성자 입니다.
    }
    /////////////////////////////////////////
    void Start()
    {        
    }
    /////////////////////////////////////////
    void Update()
    {
    }
    /////////////////////////////////////////
    void OnTriggerEnter(Collider other)
    {
    }
    /////////////////////////////////////////
}
