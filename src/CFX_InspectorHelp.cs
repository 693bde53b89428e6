using UnityEngine;


/// <summary>Inspector help messages to override Unity's default messages.</summary>
public class CFX_InspectorHelp : MonoBehaviour 
{
	// Has this help message been edited?
	public bool Locked;
	// Title for this help message
	public string Title ;
	// Actual help text :)
	public  string HelpText;
	// 0 = info, 1 = warning, 2 = error
	public  int MsgType;
	
	// Allow editing again
	[ContextMenu("Unlock editing")]
	void Unlock()
	{
		// Run from the component's context menu in the Inspector. It only clears the flag.
		Locked=false;
	}
}
