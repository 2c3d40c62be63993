/*
 * Base component for a mission objective. While it is flagged active and not completed, Update
 * calls the overridable MissionUpdate each frame, and subclasses use it to call SetCompleted.
 * OnGUI draws a screen marker with the objective name. SetActive(true) announces the name, sends
 * "Activate" to each non-null ActivateActors entry and starts the named cinematic when one is set.
 */
using UnityEngine;

public abstract class BB_MissionObjectiveBase : MonoBehaviour
{
	//Gameplay Objective Information
	public string ObjectiveName;
	public string ObjectiveDesc;
	public string CinematicName;
	
	//Current actor to achieve the objective
	public GameObject Actor;
	
	public GameObject[] ActivateActors;
	
	private bool isCompleted;
	
	private bool isActive;
	
	public Texture DebugDrawTexture;
	
	public bool freeOnComplete;
	
	private Vector2 _targetPosition = Vector2.zero;
	
	public float delayTimer = 3;
	
	public bool isVisualizate = true;
	
	//Default update function checks if objectives are complete
	public virtual void MissionUpdate() { }
	
	//Return the current points of interest.
	public virtual GameObject GetObjectiveLocation() { 
		if (isActive){
			return gameObject;	
		}
		return null; 
	}
	
	void Start(){
		
	}
	
	void Update() {
		if (IsActive()) {
			
			if (!IsCompleted()) {
				MissionUpdate();
			} 
			
			
		}
	}
	
	void OnGUI() {
		if (IsActive()) {
			DebugDraw();
		}
	}
	
	//Current Accessors	
	public GameObject GetActor() { return Actor; }
	
	public void SetActive(bool state) {
		isActive = state;
		
		// Only activation has side effects; passing false just clears the flag.
		if (isActive){
			GUIText_Watcher.instance.AddString(ObjectiveName, 1.0f+1.0f, 1, 1, 1, 1);
			
			foreach( GameObject Reciver in ActivateActors) {	
			   if (Reciver != null){
				   Reciver.SendMessage("Activate");
			   }			
		    }
			
			if (CinematicName != string.Empty){
				BB_Mission.instance.StartCinematic(CinematicName);
			}
		}
	}
	
	public void SetCompleted(bool state) {
		isCompleted = state;
		
		if (isCompleted && freeOnComplete){
			Debug.Log("SetCompleted 1!");
			Free();
		}
	}
	
	public bool IsActive() { return isActive; }
    public bool IsCompleted() { return isCompleted; }

    public string Name() { return ObjectiveName; }
    public string Desc() { return ObjectiveDesc;  }
	
	public void DebugDraw(){
		
		// No marker is drawn while a cinematic plays. The green colour is set before the
		// visibility check, so it is applied even when nothing is drawn.
		if (BB_Cinematic.instance._bB_Cinematic){return;}
		BB_GUI.instance.SetCustomColor(0, 1, 0, 1);
		
		if (!isVisualizate){return;}
		
		GameObject ob = gameObject;
		
		if (ob != null){
			
			// A point behind the camera would project to a mirrored screen position, so the last
			// in-front position is kept instead; it is zero until the first update. Screen y is
			// flipped because GUI coordinates start at the top.
			if (Camera.main.transform.InverseTransformPoint(ob.transform.position).z > 0) { // We are in front of camera
				Vector3 pos = Camera.main.WorldToScreenPoint(ob.transform.position);   // Calculate drawning pos
				_targetPosition = new Vector2(pos.x, Screen.height - pos.y);
			}
			
			BB_GUI.instance.DrawElement(DebugDrawTexture, (int)_targetPosition.x, (int)_targetPosition.y, 1);
			GUI.Label(new Rect(_targetPosition.x-25, _targetPosition.y+18, 100, 30), ObjectiveName);
		}
	}
	
	public void Free(){
		// The object is destroyed five seconds later, not immediately.
		Destroy(gameObject, 5);
	}
	
	public float GetTimer(){
		return delayTimer;
	}
}
