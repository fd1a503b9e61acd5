/*
 * Draws a sliding menu with Unity's immediate-mode GUI. It has five areas: main buttons, title,
 * instructions, robot choice and level choice. Each is offset horizontally by currentMenu, which
 * Update moves toward goalMenu, so a click only sets a goal and the pages slide into place. Clicks
 * go through buttonAction, which matches label strings and then changes goalMenu, stores the
 * chosen robot in PlayerPrefs under "wp", loads a scene, or quits. Until PlayerPrefs "ft" is 1,
 * Start loads scene 3 instead.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour {
	
	Texture2D title;
	
	public GUISkin tar;
	public GUISkin orange;
	
	/// <summary>
	/// Screen size is read once at Start; a later resize does not move the pages.
	/// </summary>
	private int sw;
	private int sh;
	
	private float currentMenu;
	
	private int goalMenu;
	private int numOfButton = 3;
	
	private Texture2D level1;
	private Texture2D level2;
	
	private Texture2D robo1;
	private Texture2D robo2;
	
	private ArrayList buttonList = new ArrayList();

	// Use this for initialization
	void Start () {
		sw = Screen.width;
		sh = Screen.height;
		
		if (PlayerPrefs.GetInt("ft") != 1) {
			// Loading a scene does not end Start, so the rest of setup still runs this frame.
			Application.LoadLevel(3);
		}
		// load pictures
		title = (Texture2D) Resources.Load("logo");
		
		
		level1 = (Texture2D) Resources.Load("level1");
		level2 = (Texture2D) Resources.Load("level2");
		
		robo1 = (Texture2D) Resources.Load("robo1");
		robo2 = (Texture2D) Resources.Load("robo2");
		
		//load up array list of buttons
		
		buttonList.Add("Start");
		buttonList.Add("Instructions");
		buttonList.Add("Exit");
		buttonList.Add("Back to Menu");
		
		
		// AmtofLevel is reset to 0 each time the menu starts.
		PlayerPrefs.SetInt("AmtofLevel",0);
	}
	
	// Update is called once per frame
	void Update () {
		moveMenu();
	}
	
	void OnGUI () {
		
		// set main menu buttons
		GUI.skin = orange;
		// x = sw/4 + 3·(sw/4)·currentMenu, so the area is centred at 0 and sits at -sw/2, off the
		// left edge, at -1 (Start). With sw = 800 that is 200 + 600·currentMenu.
		GUILayout.BeginArea(new Rect(sw/4 + ((sw/4) * currentMenu *3) , sh/4, sw/2, sh/2));
			GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				
				// Only the first three entries become main buttons; the fourth, "Back to Menu", is
				// drawn on the sub-pages.
				for (int i = 0; i< numOfButton ; i ++) {
					string text = buttonList[i].ToString();
					if (GUILayout.Button(text)){
						buttonAction(text);
					}
				}
				
				GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
		GUILayout.EndArea();
		
		// set title menu
		GUI.skin = tar;
		
		// The title moves one full screen width per unit of currentMenu and is raised by a quarter
		// of the height.
		GUILayout.BeginArea( new Rect (0 + (sw * currentMenu),-sh/4 ,sw ,sh));
			GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				
				GUILayout.Box(title);
				
				GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
		GUILayout.EndArea();
		
		// set the insructions page
		
		GUILayout.BeginArea(new Rect(sw/4 * -2 + (sw/4 * currentMenu *3) , sh/4, sw/2, sh/2));
			// The enclosing area is at -sw/2 + 3·(sw/4)·currentMenu, which is sw/4 at currentMenu
			// 1, so the instructions take the main menu's centred slot.
			GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				GUI.skin = orange;
				
				if (GUILayout.Button(buttonList[3].ToString())){
						
						buttonAction(buttonList[3].ToString());
				}
				
				GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
		GUILayout.EndArea();
		
		// set the choose robot page
		
		GUILayout.BeginArea(new Rect( sw +(sw/4 * currentMenu*4) ,0 , sw, sh));
			
			
			// The enclosing area is at sw + 4·(sw/4)·currentMenu, and sw/4 is integer-divided
			// first. It fills the screen at -1 (after Start) and slides off left at -2, when the
			// level page at 2·sw + 4·(sw/4)·currentMenu reaches 0.
			GUILayout.BeginVertical();
				
				GUILayout.FlexibleSpace();
				GUILayout.BeginHorizontal();
					
					
					GUI.skin = tar;
					if (GUILayout.Button(robo1)){
						
						buttonAction("r1");
					}
					if (GUILayout.Button(robo2)){
						
						buttonAction("r2");
					}
				GUILayout.EndHorizontal();
				GUI.skin = orange;
				
				if (GUILayout.Button(buttonList[3].ToString())){
						
						buttonAction(buttonList[3].ToString());
				}
				
				GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			
			
		GUILayout.EndArea();
		
		
		
		
		// set the level page
		
		GUILayout.BeginArea(new Rect( sw*2 +(sw/4 * currentMenu*4) ,0 , sw, sh));
			
			
			GUILayout.BeginVertical();
				
				GUILayout.FlexibleSpace();
				GUILayout.BeginHorizontal();
					
					
					GUI.skin = tar;
					if (GUILayout.Button(level1)){
						
						buttonAction("level1");
					}
					if (GUILayout.Button(level2)){
						
						buttonAction("level2");
					}
				GUILayout.EndHorizontal();
				GUI.skin = orange;
				
				if (GUILayout.Button(buttonList[3].ToString())){
						
						buttonAction(buttonList[3].ToString());
				}
				
				GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			
			
		GUILayout.EndArea();
		
	}
	
	/// <summary>
	/// Matching is by exact string, and unknown strings do nothing. goalMenu 0 is the main menu, 1
	/// instructions, -1 robot choice and -2 level choice.
	/// </summary>
	void buttonAction (string action) {
		if (action == "Start") {
			
			goalMenu = -1;
			
			
		}
		
		if (action == "Instructions") {
			
			goalMenu = 1;
			
		}
		
		if (action == "Back to Menu") {
			goalMenu = 0;
			
		}
		
		if (action == "r1") {
			// The chosen robot is stored as 1 or 2 under "wp" before moving on to the level page.
			PlayerPrefs.SetInt("wp",1);
			goalMenu = -2;
			
		}
		if (action == "r2") {
			PlayerPrefs.SetInt("wp",2);
			goalMenu = -2;
			
		}
		
		// levels
		
		
		if (action == "level1") {
			// Scene indices 1 and 2 are the two levels.
			Application.LoadLevel(1);
			
		}
		
		if (action == "Exit") {
			
			Application.Quit();
		}
		
		if (action == "level2") {
			Application.LoadLevel(2);
		}
		
		
		
		
		
		
	}
	
	/// <summary>
	/// Steps 0.01 per frame, so slide speed depends on frame rate; the last step lands on the goal.
	/// </summary>
	void moveMenu () {
		currentMenu = Mathf.MoveTowards(currentMenu, goalMenu, .01f);
	}
	
}
