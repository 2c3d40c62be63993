using UnityEngine;

/// <summary>
/// Completes when the actor comes closer than Radius world units to this object.
/// </summary>
public class BB_Mission_MoveToPoint : BB_MissionObjectiveBase {

	//How much error is ok to call it complete
    public int Radius = 100;
	
	void Start(){
		
	}
	
	//Completes by completing each move to task.
	public override void MissionUpdate() { 
		
		if (GetActor() != null){
				
				
			// The test is strict: with Radius 100, a distance of exactly 100 does not complete it.
			if (Vector3.Distance(GetActor().transform.position, transform.position) < Radius){
				SetCompleted(true);
				return;
			}
		}
		
	}
	
	//Returns current destinaton so that new tasks that use this objective
	//automatically figure out where to go.
	public override GameObject GetObjectiveLocation()
	{
		return gameObject;
	}
}
