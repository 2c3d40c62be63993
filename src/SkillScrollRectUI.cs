using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no behaviour yet; it is only referenced by type from SkillUIBehaviour.ScrollRects.
/// </summary>
public class SkillScrollRectUI : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
