/// <summary>
/// Estado de la partida multijugador rapida: conectada, terminada, segundos que quedan y los
/// dos jugadores (el propio y el rival).
/// </summary>
public class GameMultiplayer {
	private static GameMultiplayer instance;

	private bool gcmultiplayer=false;
	private bool gcmultiplayerfinish=false;
	private int gcmultiplayertime=0;
	/// <summary>
	/// Both players start with a null id and name and a score of 0. The own player has no setter,
	/// so it is changed through the returned object, for example
	/// getPlayerOwnerUser().setPlayer_score(...). The rival is replaced whole through
	/// setPlayerRival.
	/// </summary>
	private ObjectPlayer playerowneruser=new ObjectPlayer(null,null,0);
	private ObjectPlayer playerrival=new ObjectPlayer(null,null,0);

	/// <summary>
	/// Created on the first call and kept for the run; nothing here resets the flags or the time
	/// after a match ends.
	/// </summary>
	public static GameMultiplayer getInstance(){
		if(instance==null)instance=new GameMultiplayer();
		return instance;
	}

	public bool getGCMultiplayer(){ return gcmultiplayer; }
	public void setGCMultiplayer(bool gcmultiplayer){ this.gcmultiplayer=gcmultiplayer; }
	public bool getGCMultiplayerFinish(){ return gcmultiplayerfinish; }
	public void setGCMultiplayerFinish(bool gcmultiplayerfinish){ this.gcmultiplayerfinish=gcmultiplayerfinish; }
	public int getGCMultiplayerTime(){ return gcmultiplayertime; }
	public void setGCMultiplayerTime(int gcmultiplayertime){ this.gcmultiplayertime=gcmultiplayertime; }
	public ObjectPlayer getPlayerOwnerUser(){ return playerowneruser; }
	public ObjectPlayer getPlayerRival(){ return playerrival; }
	public void setPlayerRival(ObjectPlayer playerrival){ this.playerrival=playerrival; }
}
