/// <summary>
/// Un avion del jugador: sus datos, si esta comprado, su precio, sus stats con las mejoras
/// compradas (extras), los maximos y el precio y los puntos de cada mejora.
/// </summary>
public class ObjectVehicles {
	private int vehicleid;
	private string name;
	/// <summary>
	/// The F18, F22 and F86 are type 1; the Mig29, Su35 and Drone are type 2.
	/// </summary>
	private int typevehicle;//1 se puede comprar en la version free
	private bool buy;
	/// <summary>
	/// The price is 0 for the F18, which starts bought.
	/// </summary>
	private int credits;//precio del avion

	/// <summary>
	/// These base stats have no setters, so upgrades only ever change the extras.
	/// </summary>
	private float life;
	private float danger;
	private float velocity;
	private float aceleration;

	//mejoras compradas
	private float extralife=0f;
	/// <summary>
	/// The extras start at 0, and ManagerPlayerPrefs saves them per vehicle.
	/// </summary>
	private float extradanger=0f;
	private float extravelocity=0f;
	private float extraaceleration=0f;

	//maximos fijos para todos los aviones (los del Shipyard)
	private float maxlife=2f;
	private float maxdanger=0.2f;
	/// <summary>
	/// For example, the F18's velocity of 8 sits 4 steps of pointsbuyvelocity 1 below maxvelocity
	/// 12. That costs 400 credits at 100 each.
	/// </summary>
	private float maxvelocity=12f;
	private float maxaceleration=4f;

	//precio de cada mejora
	private int creditslife=100;
	/// <summary>
	/// Every upgrade costs the same 100 credits on every vehicle.
	/// </summary>
	private int creditsdanger=100;
	private int creditsvelocity=100;
	private int creditsaceleration=100;

	//puntos que suma cada mejora
	private float pointsbuylife=0.2f;
	/// <summary>
	/// Danger rises in steps of 0.05, so the F18's 0.1 reaches maxdanger 0.2 after 2 steps.
	/// </summary>
	private float pointsbuydanger=0.05f;
	private float pointsbuyvelocity=1f;
	private float pointsbuyaceleration=0.4f;

	/// <summary>
	/// The argument order is id, name, type, bought, price, life, danger, velocity, acceleration,
	/// as in GameDataCloud's list.
	/// </summary>
	public ObjectVehicles(int vehicleid, string name, int typevehicle, bool buy, int credits, float life, float danger, float velocity, float aceleration){
		this.vehicleid=vehicleid;
		this.name=name;
		this.typevehicle=typevehicle;
		this.buy=buy;
		this.credits=credits;
		this.life=life;
		this.danger=danger;
		this.velocity=velocity;
		this.aceleration=aceleration;
	}

	public int getVehicleid(){ return vehicleid; }
	public string getName(){ return name; }
	public int getTypeVehicle(){ return typevehicle; }
	public int getCredits(){ return credits; }

	public bool getBuy(){ return buy; }
	public void setBuy(bool buy){ this.buy=buy; }

	public float getLife(){ return life; }
	public float getDanger(){ return danger; }
	public float getVelocity(){ return velocity; }
	public float getAceleration(){ return aceleration; }

	public float getExtralife(){ return extralife; }
	public void setExtralife(float extralife){ this.extralife=extralife; }
	public float getExtradanger(){ return extradanger; }
	public void setExtradanger(float extradanger){ this.extradanger=extradanger; }
	public float getExtravelocity(){ return extravelocity; }
	public void setExtravelocity(float extravelocity){ this.extravelocity=extravelocity; }
	public float getExtraaceleration(){ return extraaceleration; }
	public void setExtraaceleration(float extraaceleration){ this.extraaceleration=extraaceleration; }

	public float getMaxLife(){ return maxlife; }
	public float getMaxDanger(){ return maxdanger; }
	public float getMaxVelocity(){ return maxvelocity; }
	public float getMaxAceleration(){ return maxaceleration; }

	public int getCreditsLife(){ return creditslife; }
	public int getCreditsDanger(){ return creditsdanger; }
	public int getCreditsVelocity(){ return creditsvelocity; }
	public int getCreditsAceleration(){ return creditsaceleration; }

	public float getPointsbuylife(){ return pointsbuylife; }
	public float getPointsbuydanger(){ return pointsbuydanger; }
	public float getPointsbuyvelocity(){ return pointsbuyvelocity; }
	public float getPointsbuyaceleration(){ return pointsbuyaceleration; }
}
