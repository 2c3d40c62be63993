/*
 * At start, sends one message with a string argument to each receiver and can set each receiver's
 * active state.
 */
using UnityEngine;

public class MessageMultiply : MonoBehaviour {
	
	public GameObject[] ReciverList;
	public string _message;
	public string _parametr1;
	/// <summary>
	/// -1 leaves the active state alone; otherwise 0 deactivates and any nonzero value activates.
	/// </summary>
	public int Activate = -1;
	
	void Start () {
		
		foreach( GameObject Reciver in ReciverList) {
			if (_message != string.Empty){
				 Reciver.SendMessage(_message, _parametr1);	
			}
			
			if (Activate != -1){
				Reciver.active = System.Convert.ToBoolean(Activate);
				Reciver.SetActiveRecursively(System.Convert.ToBoolean(Activate));
			}
		}
	}
	
}
