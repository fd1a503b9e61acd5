using UnityEngine;

/// <summary>
/// Tab cycles through objects tagged "targets" and pushes the choice to the HUD.
/// </summary>
public class TargetAcquisition : MonoBehaviour {
	public GameObject currentTarget;
	private GameObject[] targetList = new GameObject[0];
	private int currentTargetnum;
	public guiHud HUD;
	
	// Use this for initialization
	void Start () {
		// setting up first target
		
		GameObject[] go = GameObject.FindGameObjectsWithTag("targets");
		HUD = GameObject.FindGameObjectWithTag("HUD").GetComponent<guiHud>();
		
		// With no targets at start, the list stays empty until a Tab press finds some.
		if (go.Length > 0) {
			
			targetList = GameObject.FindGameObjectsWithTag("targets");
			currentTarget = targetList[0];
			
			upDateTarget();
			
			
			
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(Input.GetKeyDown(KeyCode.Tab)){
			GameObject[] go = GameObject.FindGameObjectsWithTag("targets");
			if (go.Length > 0) {
				
				SwitchTargets();
			}
		}
		
		
		
	}
	void SwitchTargets() {
		int targetListsize = targetList.Length;

		GameObject[] go = GameObject.FindGameObjectsWithTag("targets");
		// The list is refreshed when the count changes or one of its targets was destroyed.
		if (go.Length != targetListsize || System.Array.Exists(targetList, t => t == null)) {
			targetList = GameObject.FindGameObjectsWithTag("targets");
			targetListsize = targetList.Length;
		}

		// Wraps to the first target after the last one; a shrunken list also resets the index to 0
		// here.
		if (currentTargetnum < targetListsize - 1) {
			
			currentTargetnum ++;
			currentTarget = targetList[currentTargetnum];
			upDateTarget();
		}
		else
		{
			
			currentTargetnum = 0;
			currentTarget = targetList[currentTargetnum];
			upDateTarget();
		}
	}
	
	void upDateTarget () {
		
		HUD.currentTarget = currentTarget;
		
	}
}
