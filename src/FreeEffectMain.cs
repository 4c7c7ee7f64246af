/*
 * Draws a centered immediate-mode GUI panel with eight buttons. Each button, when clicked, spawns
 * a copy of its assigned Transform prefab at the world origin with no rotation. OnGUI rebuilds the
 * layout on every GUI event, and the click is handled in that same pass.
 */
using UnityEngine;

[System.Serializable]
public class FreeEffectMain : MonoBehaviour
{
	/// <summary>
	/// The width sizes the group and also centers it. On a 1920-pixel screen the group's left edge
	/// is 960 - 365 = 595.
	/// </summary>
	int mainMenuWidth = 730 ; 
	int mainMenuHeight = 80 ;
	/// <summary>
	/// Only the width and height are read here, because each button supplies its own x and y.
	/// </summary>
	Rect buttonRect = new Rect (0,0,80,30);
	string infoText = "Select EffectName Button";
	public Transform Type01;
	public Transform Type02;
	public Transform Type03;
	public Transform Type04;
	public Transform Type05;
	public Transform Type06;
	public Transform Type07;
	public Transform Type08;
	
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnGUI()
	{
		GUI.BeginGroup( new Rect (Screen.width/2-mainMenuWidth/2 ,20, mainMenuWidth, mainMenuHeight));
		
		GUI.Box(new Rect (0, 0, mainMenuWidth, mainMenuHeight), infoText);
		
		// Buttons sit 90 pixels apart (80 wide plus a 10-pixel gap), starting at x 10, so the
		// eighth button ends at 720, inside the 730-pixel group.
		if(GUI.Button(new Rect(10, 30, buttonRect.width, buttonRect.height), "Type01" ))
			Instantiate(Type01, Vector3.zero, Quaternion.identity);
		
		if(GUI.Button(new Rect(100, 30, buttonRect.width, buttonRect.height), "Type02" ))
			Instantiate(Type02, Vector3.zero, Quaternion.identity);
		
		if(GUI.Button(new Rect(190, 30, buttonRect.width, buttonRect.height), "Type03" ))
			Instantiate(Type03, Vector3.zero, Quaternion.identity);
		
		if(GUI.Button(new Rect(280, 30, buttonRect.width, buttonRect.height), "Type04" ))
			Instantiate(Type04, Vector3.zero, Quaternion.identity);
		
		if(GUI.Button(new Rect(370, 30, buttonRect.width, buttonRect.height), "Type05" ))
			Instantiate(Type05, Vector3.zero, Quaternion.identity);
		
		if(GUI.Button(new Rect(460, 30, buttonRect.width, buttonRect.height), "Type06" ))
			Instantiate(Type06, Vector3.zero, Quaternion.identity);
		
		if(GUI.Button(new Rect(550, 30, buttonRect.width, buttonRect.height), "Type07" ))
			Instantiate(Type07, Vector3.zero, Quaternion.identity);
		
		if(GUI.Button(new Rect(640, 30, buttonRect.width, buttonRect.height), "Type08" ))
			Instantiate(Type08, Vector3.zero, Quaternion.identity);
		
		// Closes the group opened by BeginGroup; every BeginGroup needs a matching EndGroup.
		GUI.EndGroup();
	}
}
