// Stand-in for the Standard Assets script CharacterMotor: EnemyMove fetches it and calls nothing on it.
using UnityEngine;

public class CharacterMotor : MonoBehaviour {
}
