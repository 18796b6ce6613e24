using UnityEngine;

/// <summary>
/// Damage an enemy "Bullet" takes from the player's aircraft when it hits it
/// (AircraftControllerFixUpdate reads GetComponent&lt;Damage&gt;().Damage).
/// </summary>
public class Damage : DamageBase {
}
