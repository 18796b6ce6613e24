// Stand-in for the on-screen joystick assets: devices whose values the host sets (touch force in percent and direction; position in -1..1).
using UnityEngine;

public class UMJDemo_Joystick : MonoBehaviour {
	public float JSK_TouchForce;
	public Vector2 JSK_DirectionNormalized;
}

public class Joystick : MonoBehaviour {
	public Vector2 position;
}
