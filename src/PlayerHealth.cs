/*
 * Tracks six body-part health values and turns hits on them into HUD colours and damage effects.
 * takeDamage subtracts from the part numbered 1 (head) to 6 (left leg) and bursts five particles
 * from a random emitter in that part's list. CalcColor then compares what remains with the value
 * captured at Start and passes each crossed threshold to ApplyColor. ApplyColor sets the HUD
 * colour and, at red or zero, may start smoke, halve movement speed, or destroy a gun or the
 * player.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {
	
	
	public int head;
	public int chest;
	public int rightArm;
	public int leftArm;
	public int leftLeg;
	public int rightLeg;
	
	// bloody things
	
	public GameObject[] chestList;
	public GameObject[] rightArmList;
	public GameObject[] leftArmList;
	public GameObject[] rightLegList;
	public GameObject[] leftLegList;
	public GameObject[] headList;
	
	//smoke and shit
	
	public ParticleSystem leftArmSmoke;
	public ParticleSystem leftLegSmoke;
	public ParticleSystem rightArmSmoke;
	public ParticleSystem rightLegSmoke;
	
	
	public  Movement movement;
	
	public GameObject gun1;
	public GameObject gun2;
	
	private guiHud HUD;
	private Color curColor;
	
	private int headStart;
	private int chestStart;
	private int leftArmStart;
	private int rightArmStart;
	private int leftLegStart;
	private int rightLegStart;
	
	
	
	void Start () {
		
		// initialize blood fountain
		foreach (GameObject blood in chestList) {
			blood.particleEmitter.emit = false;
		}
		
		foreach (GameObject blood in headList) {
			blood.particleEmitter.emit = false;
		}
		
		foreach (GameObject blood in rightArmList) {
			blood.particleEmitter.emit = false;
		}
		
		foreach (GameObject blood in leftArmList) {
			blood.particleEmitter.emit = false;
		}
		
		foreach (GameObject blood in leftLegList) {
			blood.particleEmitter.emit = false;
		}
		
		foreach (GameObject blood in rightLegList) {
			blood.particleEmitter.emit = false;
		}
		
		// The values set in the Inspector are captured here and serve as full health in CalcColor.
		headStart = head;
		leftArmStart = leftArm;
		rightArmStart = rightArm;
		chestStart = chest;
		leftLegStart = leftLeg;
		rightLegStart = rightLeg;
		
		HUD = GameObject.FindGameObjectWithTag("HUD").GetComponent<guiHud>();
		
	}
	
	void Update () {
	
	}
	
	public void takeDamage (int part ,int dmg) {
		// Part numbers outside 1 to 6 change nothing, and health is not floored, so it can go
		// negative.
		switch (part) {
		case 1:
			head -= dmg;
			// Integer Random.Range excludes its upper bound, so head, chest and legs pick emitter
			// 0 or 1 and arms 0 to 2; each list needs that many entries.
			headList[Random.Range(0,2)].particleEmitter.Emit(5);
			
			CalcColor(head, headStart, part);
			
			break;
		case 2:
			chest -= dmg;
			chestList[Random.Range(0,2)].particleEmitter.Emit(5);
			
			CalcColor(chest, chestStart, part);
			
			break;
		case 3:
			rightArm -= dmg;
			rightArmList[Random.Range(0,3)].particleEmitter.Emit(5);
			
			CalcColor(rightArm, rightArmStart, part);
			
			break;
		case 4:
			leftArm -= dmg;
			leftArmList[Random.Range(0,3)].particleEmitter.Emit(5);
			
			CalcColor(leftArm, leftArmStart, part);
			
			break;
		case 5:
			rightLeg -= dmg;
			rightLegList[Random.Range(0,2)].particleEmitter.Emit(5);
			
			CalcColor(rightLeg, rightLegStart, part);
			
			break;	
		case 6:
			leftLeg -= dmg;
			leftLegList[Random.Range(0,2)].particleEmitter.Emit(5);
			
			CalcColor(leftLeg, leftLegStart, part);
			
			break;
		}
		
		
	}
	
	void CalcColor (int life , int totalHealth, int part) {
		
		// The checks are not exclusive. With a start of 100, life 30 applies yellow then red, and
		// life 0 applies yellow, red, then clear. So ApplyColor runs up to three times per hit,
		// every hit, and the last colour wins.
		if (life < totalHealth * .66) {
			curColor = Color.yellow;
			ApplyColor(part);
		}
		if (life < totalHealth * .33) {
			curColor = Color.red;
			ApplyColor(part);
		}
		if (life <= 0) {
			curColor = Color.clear;
			ApplyColor(part);
		}
	}
	
	void ApplyColor (int part) {
		switch (part) {
		case 1:
			HUD.headColor = curColor;
			if (curColor == Color.clear){
				// Destroy completes at the end of the frame, so HUD.PlayerDeath still runs.
				Destroy(this.gameObject);
				HUD.PlayerDeath();
			}
			break;
		case 2:
			HUD.chestColor = curColor;
			break;
		case 3:
			HUD.rightArmColor = curColor;
			if (curColor == Color.red){
				rightArmSmoke.enableEmission = true;
				
			}
			if (curColor == Color.clear){
				// Losing the right arm takes the laser offline and destroys gun2; the left arm
				// below does the same for gun1.
				HUD.lazerName = "Off Line!";
				HUD.currentLazerCount = 0;
				Destroy(gun2);
			}
			break;
		case 4:
			HUD.leftArmColor = curColor;
			if (curColor == Color.red){
				leftArmSmoke.enableEmission = true;
			}
			if (curColor == Color.clear){
				HUD.gunName = "Off Line!";
				HUD.gunBulletCount = 0;
				Destroy(gun1);
			}
			break;
		case 6:
			HUD.leftLegColor = curColor;
			// The smoke is off until the leg first turns red, so each leg halves the speed once.
			if (curColor == Color.red && !leftLegSmoke.enableEmission){
				leftLegSmoke.enableEmission = true;
				// speed - speed/2 halves the current speed, so losing both legs leaves a quarter.
				movement.speed = movement.speed -movement.speed/2;
			}
			break;
		case 5:
			HUD.rightLegColor = curColor;
			if (curColor == Color.red && !rightLegSmoke.enableEmission){
				rightLegSmoke.enableEmission = true;
				movement.speed = movement.speed -movement.speed/2;
			}
			break;
		
		}
	}
}
