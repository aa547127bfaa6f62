using UnityEngine;
using UnityEngine.UI;


using static Building;

/// <summary>
/// Has no behaviour of its own.
/// </summary>
public class MissionManager : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
