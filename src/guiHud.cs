/*
 * Runs the in-game HUD and the round state. Start loads the overlay textures, locks the cursor,
 * counts this level entry in PlayerPrefs and spawns the player prefab chosen by the wp preference.
 * OnGUI redraws every frame: a body-part diagram tinted by the part colors, the crosshair, weapon
 * readouts, a box around currentTarget, the lives left, the Escape quit dialog, and the lose or
 * win panel. PlayerDeath and EnemyDeath count deaths and respawn after the first three; the fourth
 * of either makes OnGUI show an end panel.
 */
using UnityEngine;

public class guiHud : MonoBehaviour {

	public bool gunBool ;
	public bool laserBool ;
	public bool missileBool ;
	
	//gun 
	public int gunBulletCount ;
	public string gunName ;
	public int gunMagazineSize ;
	
	//lazer 
	public int currentLazerCount ;
	public string lazerName ;
	public int lazerFuelSize ;
	
	//missile 
	public GameObject currentTarget ;
	private Texture2D crossHair ;
	private Texture2D targetBox ;
	public GUISkin skin ;
	public GUISkin died ;
	private Texture2D headgreen ;
	private Texture2D chestgreen ;
	private Texture2D rightarmgreen ;
	private Texture2D leftarmgreen ;
	private Texture2D rightleggreen ;
	private Texture2D leftleggreen ;
	private Texture2D greyground ;
	private int timeDied =0;
	private int enemyDeaths=0;
	
	
	// Use this for initialization
	void Start () {
		crossHair = (Texture2D)Resources.Load("CrossHair") ;
		targetBox = (Texture2D)Resources.Load("targetBox") ;
		
		headgreen = (Texture2D) Resources.Load ("headgreen") ;
		chestgreen = (Texture2D) Resources.Load ("chestgreen") ;
		rightarmgreen = (Texture2D) Resources.Load ("rightarmgreen") ;
		leftarmgreen = (Texture2D) Resources.Load ("leftarmgreen") ;
		rightleggreen = (Texture2D) Resources.Load ("rightleggreen") ;
		leftleggreen = (Texture2D) Resources.Load ("leftleggreen") ;
		greyground = (Texture2D) Resources.Load ("greyground") ;
		
		
		
		Screen.lockCursor = true ;
		
		
		
		headColor = Color.green ;
		chestColor = Color.green ;
		rightArmColor = Color.green ;
		leftArmColor = Color.green ;
		rightLegColor = Color.green ;
		leftLegColor = Color.green ;
		
		// PlayerPrefs persists between sessions and nothing here resets this count. Starting from
		// 0, Continue on the first level can advance by build index, and on the second level it
		// returns to Main.
		PlayerPrefs.SetInt ("AmtofLevel", PlayerPrefs.GetInt("AmtofLevel") + 1) ;
	
	
	
		// Any value other than 1, including the 0 that GetInt returns for an unset key, spawns
		// Players2.
		if(PlayerPrefs.GetInt ("wp") == 1)
		{
		
			GameObject player = (GameObject)Instantiate (Players1, spawnSpot.transform.position, Players1.transform.rotation) ;
			player.name = "Player" ;
		}
		else
		{
			GameObject player = (GameObject)Instantiate (Players2, spawnSpot.transform.position, Players2.transform.rotation) ;
			player.name = "Player" ;
		}
		
	}
	
	/// <summary>
	/// Shows the quit dialog; Escape flips it and the cursor lock together.
	/// </summary>
	private bool toggle ;
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			toggle = !toggle ;
			Screen.lockCursor = !Screen.lockCursor ;
		}
	}
	
	void OnGUI()
	{
		// This is a bottom-left box, for example 0,810,384,270 on 1920x1080. Every part texture is
		// drawn over the grey one in this same rect, so the images must line up as layers.
		Rect allParts = new Rect (0,Screen.height*.75f,Screen.width/5,Screen.height/4) ;
		Color tempCol = GUI.color ;
		GUI.DrawTexture (allParts, greyground) ;
		
		GUI.color = chestColor ;
		GUI.DrawTexture (allParts, chestgreen) ;
		GUI.color = rightArmColor ;
		GUI.DrawTexture (allParts, rightarmgreen) ;
		GUI.color = leftArmColor ;
		GUI.DrawTexture (allParts, leftarmgreen) ;
		GUI.color = headColor ;
		GUI.DrawTexture (allParts, headgreen) ;
		GUI.color = leftLegColor ;
		GUI.DrawTexture (allParts, leftleggreen) ;
		GUI.color = rightLegColor ;
		GUI.DrawTexture (allParts, rightleggreen) ;
		
		GUI.color = tempCol ;
			
		
		GUI.DrawTexture (new Rect(Screen.width/2 - crossHair.width/2,
		                          Screen.height/2 - crossHair.height/2,
		                          crossHair.width,
		                          crossHair.height), crossHair) ;
		GUILayout.BeginArea (new Rect(10,10,Screen.width/4,Screen.height/4)) ;
		if(gunBool){
			GUI.skin = skin ;
			GUILayout.Label(gunName + " : " +  gunBulletCount.ToString() + ": :" + gunMagazineSize.ToString()) ; }
		if(laserBool){
			GUI.skin = skin ;
			GUILayout.Label(lazerName) ;
			// The scrollbar serves as a gauge: the thumb spans currentLazerCount out of
			// lazerFuelSize, so 30 of 100 fills under a third.
			GUILayout.HorizontalScrollbar(0,currentLazerCount,0,lazerFuelSize) ; }
		
		if(missileBool){
			if(currentTarget != null){
				TargetOverlay () ; 
			}
			
			
			}
		GUI.skin = skin ;
			GUILayout.Label ("Lives  " + (4 -timeDied).ToString()) ;
			
		
	GUILayout.EndArea () ;
		
		if(toggle)
		{
			GUI.Label (new Rect (Screen.width/2 - Screen.width/8, Screen.height/2, Screen.width/4, 200), "Do you Want to Quit") ;
			if(GUI.Button (new Rect(Screen.width/2 -Screen.width/16, Screen.height/2+50, Screen.width/8, 20), "Yes"))
			{
				Application.LoadLevel ("Main") ;
			}
			
			if(GUI.Button (new Rect(Screen.width/2 - Screen.width/16, Screen.height/2+100, Screen.width/8, 20), "No"))
			{
				toggle = !toggle ;
				Screen.lockCursor = true ;
			}
		}
		
		
		
		
		
		// Four deaths end the round; PlayerDeath brings no robot after the fourth.
		if(timeDied >=4)
		{	
			
				// This changes the field that GUI.skin is later set from, so the died skin takes
				// effect from the next OnGUI call.
				skin = died ;
				GUILayout.BeginArea (new Rect(Screen.width/2 - Screen.width/19, Screen.height/2,Screen.width/8, 150)) ;
				// The cursor is unlocked on every frame the panel shows, so the Continue button
				// can be clicked.
				Screen.lockCursor = false ;
				
				GUILayout.BeginVertical () ;
				GUILayout.FlexibleSpace () ;
				GUILayout.Label ("You Lose") ;
				if(GUILayout.Button ("Continue"))
				{
					// A count of 2 or more goes to Main. Otherwise a scene with build index 0 or 1
					// advances to the next index, and any later index goes to Main.
					if(PlayerPrefs.GetInt ("AmtofLevel") >= 2)
					{
						Application.LoadLevel ("Main") ;
					}
					
					else if(Application.loadedLevel < 2)
					{
						Application.LoadLevel (Application.loadedLevel +1) ;
					}
					else 
					{
						Application.LoadLevel ("Main") ;
					}
					
					
				}
				GUILayout.FlexibleSpace () ;
				GUILayout.EndVertical () ; 
				
				GUILayout.EndArea () ;
			
		}
		
		// This is the same panel for four enemy kills; it differs only in falling back to build
		// index 0 instead of loading Main by name.
		if(enemyDeaths >= 4)
		{	
			skin = died ;
			GUILayout.BeginArea (new Rect(Screen.width/2 - Screen.width/19, Screen.height/2,Screen.width/8, 150)) ;
			Screen.lockCursor = false ;
			
			GUILayout.BeginVertical () ;
			GUILayout.FlexibleSpace () ;
			GUILayout.Label ("You Win") ;
			if(GUILayout.Button ("Continue"))
			{
				if(PlayerPrefs.GetInt ("AmtofLevel") >= 2)
				{
					Application.LoadLevel ("Main") ;
				}
				
				else if(Application.loadedLevel < 2)
				{
					Application.LoadLevel (Application.loadedLevel +1) ;
				}
				else 
				{
					Application.LoadLevel (0) ;
				}
				
				
			}
			GUILayout.FlexibleSpace () ;
			GUILayout.EndVertical () ; 
			
			GUILayout.EndArea () ;
			
		}
	}
	
	
	/// <summary>
	/// Draws the box only when the bounds of currentTarget's collider touch the main camera's view
	/// frustum, and shrinks it with distance.
	/// </summary>
	void TargetOverlay()
	{
		Camera activeCamera = Camera.main ; 
		// With the last robot gone there is no camera, and no box to draw.
		if(activeCamera == null) return ;
		
		Plane[] camBounds = GeometryUtility.CalculateFrustumPlanes(activeCamera) ;
		// checks to see the exact amount of the target is in the screeen 
		//active cames and renderer of the targets
		if(GeometryUtility.TestPlanesAABB (camBounds, currentTarget.collider.bounds)){
			// distance between the target and the camera mutilplied to get a good size box around it 
			float dis = 1500/Vector3.Distance (Camera.main.transform.position, currentTarget.transform.position) ;
			
			Vector2 targetPos = Camera.main.WorldToScreenPoint (currentTarget.transform.position) ;
			// WorldToScreenPoint measures y from the bottom and GUI measures it from the top, so y
			// is flipped; both coordinates then move back half the box to centre it on the target.
			targetPos.y = Screen.height - targetPos.y - dis/2 ;
			targetPos.x = targetPos.x - dis/2 ;
			GUI.skin = skin ;
			GUI.DrawTexture (new Rect(targetPos.x,targetPos.y,dis,dis), targetBox) ;
			
		}
	}
	
	
	
	
	/// <summary>
	/// Being public, these can be set from outside, but Start and each respawn reset them to green.
	/// </summary>
	public Color headColor = Color.green ;
	public Color chestColor = Color.green;
	public Color rightArmColor = Color.green;
	public Color leftArmColor = Color.green;
	public Color rightLegColor = Color.green ;
	public Color leftLegColor = Color.green;
	
	public GameObject enem ;
	
	
	
	
	/// <summary>
	/// Respawns with all parts green again, after each of the first three deaths only.
	/// </summary>
	public void PlayerDeath()
	{
		timeDied ++ ;
		// At the fourth call timeDied reaches 4, and OnGUI shows the lose panel instead.
		if(timeDied <4)
		{
			
			if(PlayerPrefs.GetInt ("wp") == 1)
			{
				
				GameObject player = (GameObject)Instantiate (Players1, spawnSpot.transform.position, Players1.transform.rotation) ;
				player.name = "Player" ;
			}
			else
			{
				GameObject player = (GameObject)Instantiate (Players2, spawnSpot.transform.position, Players2.transform.rotation) ;
				player.name = "Player" ;
			}
			
			
			
		
			headColor = Color.green ;
			chestColor = Color.green;
			rightArmColor = Color.green;
			leftArmColor = Color.green;
			rightLegColor = Color.green ;
			leftLegColor = Color.green;
		}
		
	}

	/// <summary>
	/// Counts kills, such as those reported by hitBox. The first three bring a new EnemyBot at
	/// spawnSpot2, using the Players1 rotation; the fourth lets OnGUI show the win panel.
	/// </summary>
	public void EnemyDeath()
	{
		enemyDeaths ++ ;
		
		if(enemyDeaths <4){
		GameObject enemy = (GameObject)Instantiate (enem, spawnSpot2.transform.position, Players1.transform.rotation) ; 
		enemy.name = "EnemyBot" ;}
		
	}
	
	public GameObject spawnSpot ;
	public GameObject spawnSpot2 ;
	public GameObject Players1 ;
	public GameObject Players2 ;
	
}
