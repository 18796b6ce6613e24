using UnityEngine;

/// <summary>
/// Weapons of the player's aircraft, on the aircraft itself: 0 minigun, 1 missile, 2 napalm (the
/// HUD's icons follow CurrentWeapon). LaunchWeapon fires the current weapon's projectile forward.
/// </summary>
public class WeaponControllerAirCraftCustom : MonoBehaviour {
	
	public int CurrentWeapon = 0;
	
	public GameObject projectileMinigun;
	public GameObject projectileMissile;
	public GameObject projectileNapalm;
	
	// Where the shots leave; the aircraft itself when unset.
	public Transform launchPoint;
	public float bulletSpeed = 300f;
	// Holding the touch button calls LaunchWeapon every frame; one shot per fireRate seconds.
	public float fireRate = 0.1f;
	private float nextFire;
	
	public void SwitchWeapon () {
		CurrentWeapon++;
		if(CurrentWeapon > 2){
			CurrentWeapon = 0;
		}
	}
	
	/// <summary>
	/// With setDanger the shot's Danger becomes danger; otherwise the projectile keeps its own.
	/// </summary>
	public void LaunchWeapon (float danger, bool setDanger) {
		if(Time.time < nextFire){
			return;
		}
		nextFire = Time.time + fireRate;
		
		GameObject projectile = projectileMinigun;
		if(CurrentWeapon == 1){
			projectile = projectileMissile;
		}
		if(CurrentWeapon == 2){
			projectile = projectileNapalm;
		}
		
		Transform launch = transform;
		if(launchPoint != null){
			launch = launchPoint;
		}
		
		GameObject shot = Instantiate(projectile, launch.position, launch.rotation) as GameObject;
		// The aircraft and its own shots never collide.
		Physics.IgnoreCollision(shot.collider, collider);
		
		if(setDanger){
			if(shot.GetComponent<Bullet>() != null){
				shot.GetComponent<Bullet>().Danger = danger;
			}
			if(shot.GetComponent<BulletAircraft>() != null){
				shot.GetComponent<BulletAircraft>().Danger = danger;
			}
		}
		
		shot.rigidbody.velocity = launch.forward * bulletSpeed;
	}
}
