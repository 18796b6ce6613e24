/// <summary>
/// Una fila del ranking online: nombre, plataforma y puntuacion de la categoria pedida.
/// </summary>
public class ObjectRanking {
	private string name;
	private string platform;
	private int score;

	public ObjectRanking(string name, string platform, int score){
		this.name=name;
		this.platform=platform;
		this.score=score;
	}

	public string getName(){ return name; }
	public string getPlatform(){ return platform; }
	public int getScore(){ return score; }
}
