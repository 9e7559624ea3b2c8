/*
 * When an object tagged "EnemyCar" enters this trigger and the ShootingRangeMode on
 * "SinglePlayerManager" reports more than seven targets hit, all targets are reset.
 */
using UnityEngine;

public class ResetBox : MonoBehaviour
{
    ShootingRangeMode _srm;
	// Use this for initialization
	void Start ()
    {
        _srm = GameObject.Find("SinglePlayerManager").GetComponent<ShootingRangeMode>();
	}
	
	void OnTriggerEnter(Collider trigger)
    {
        if (trigger.gameObject.tag == "EnemyCar" && _srm.targetsHit > 7)
        {
            _srm.ResetAllTargets();
        }
    }
}
