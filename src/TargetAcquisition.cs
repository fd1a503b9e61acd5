using UnityEngine;

/// <summary>
/// Tab cycles through objects tagged "targets" and pushes the choice to the HUD.
/// </summary>
public class TargetAcquisition : MonoBehaviour {
	public GameObject currentTarget;
	private GameObject[] targetList;
	private int currentTargetnum;
	public guiHud HUD;
	
	// Use this for initialization
	void Start () {
		// setting up first target
		
		GameObject[] go = GameObject.FindGameObjectsWithTag("targets");
		
		// With no targets at start, targetList and HUD stay null, and a later Tab press throws in
		// SwitchTargets.
		if (go.Length > 0) {
			
			targetList = GameObject.FindGameObjectsWithTag("targets");
			currentTarget = targetList[0];
			HUD = GameObject.FindGameObjectWithTag("HUD").GetComponent<guiHud>();
			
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
		// The list is refreshed only when the count changes; a swap of equal count keeps stale
		// entries.
		if (go.Length != targetListsize) {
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
