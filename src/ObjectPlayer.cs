/// <summary>
/// Un jugador de la partida multijugador: id y nombre de Google Play y su puntuacion.
/// </summary>
public class ObjectPlayer {
	private string player_id;
	private string player_display_name;
	private int player_score;

	public ObjectPlayer(string player_id, string player_display_name, int player_score){
		this.player_id=player_id;
		this.player_display_name=player_display_name;
		this.player_score=player_score;
	}

	public string getPlayer_id(){ return player_id; }
	public string getPlayer_display_name(){ return player_display_name; }
	public int getPlayer_score(){ return player_score; }
	public void setPlayer_score(int player_score){ this.player_score=player_score; }
}
