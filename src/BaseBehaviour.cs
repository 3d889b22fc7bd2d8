using UnityEngine;

/// <summary>
/// Empty lifecycle hooks; this class adds nothing over MonoBehaviour.
/// </summary>
public class BaseBehaviour : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
