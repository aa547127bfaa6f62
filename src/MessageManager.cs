using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

/// <summary>
/// Owns a fixed pool of Message slots and recycles them in turn.
/// </summary>
public class MessageManager : MonoBehaviour {

	
	public static MessageManager Object;
	[SerializeField]
	public List<Message> ListMessage=new List<Message>();

	void Start () {
		Object=this;
		
		foreach (Message m in ListMessage) 
		{
			m.gameObject.SetActive(false);
		}

	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	/// <summary>
	/// Requires Start to have run, so that Object is set, and ListMessage to hold at least one
	/// slot.
	/// </summary>
	public static void SendGlobalMessage(string message,MessageImportance importance)
	{	
		Debug.Log(importance+" : "+message);
		// The text is compared only with the slot about to be reused. If that slot still shows
		// it, nothing is shown.
		if(!Object.ListMessage[0].gameObject.activeSelf || Object.ListMessage[0].MessageValue.text != message)
		{
			Message M=Object.ListMessage [0];
			M.Configure(message,importance);
			// Rotates the used slot to the end, so the slot reused next is always the one used
			// least recently.
			Object.ListMessage.RemoveAt (0);
			Object.ListMessage.Add (M);
		}
	}
}
