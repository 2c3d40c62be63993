using UnityEngine;

/// <summary>
/// Completes when every object in killActors has been destroyed.
/// </summary>
public class BB_Mission_DestroyObjects : BB_MissionObjectiveBase {
	
	public GameObject[] killActors;
	
	void Start(){
		
	}
	
	//Completes by completing each move to task.
	public override void MissionUpdate() { 
		
		if (GetActor() != null){
				
				
			// Destroyed objects compare equal to null, so null here means none is left.
			if (GetObjectiveTarget() == null){
				SetCompleted(true);
			}
		}
	}
	
	//Returns current destinaton so that new tasks that use this objective
	//automatically figure out where to go.
	public override GameObject GetObjectiveLocation()
	{
		return GetObjectiveTarget();
	}
	
	/// <summary>
	/// Returns the first surviving target, so the marker moves on to the next one as each falls.
	/// </summary>
	public GameObject GetObjectiveTarget(){
		
		for (int counter = 0; counter < killActors.Length; counter++)
		{
			if (killActors[counter] != null){
				return killActors[counter];
			}
		}
		
		return null;
	}
}
