using UnityEngine;

/// <summary>
/// Holds the Damage value of Damage: C# forbids a member named as its own class, so the field
/// sits here.
/// </summary>
public class DamageBase : MonoBehaviour {
	
	public float Damage = 1f;
}
