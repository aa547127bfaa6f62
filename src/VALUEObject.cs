using UnityEngine;

/// <summary>
/// Holds a MATERIALS value set in the inspector.
/// </summary>
public class VALUEObject : MonoBehaviour {
	[SerializeField]
	public MATERIALS value;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
