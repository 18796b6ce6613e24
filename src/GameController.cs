/// <summary>
/// Estado del nivel en juego: nivel seleccionado, vida y puntos del jugador, fin de partida,
/// pausa y las muertes de los enemigos por tipo.
/// </summary>
public class GameController {
	/// <summary>
	/// Created by the first getInstance call and then kept for the whole run, since the static
	/// field is never cleared here; every caller shares the same values.
	/// </summary>
	private static GameController instance;

	/// <summary>
	/// Defaults to 1, so a read before any set gives the first level; LevelSelection.Levels uses
	/// the same numbering, level1=1 to level8=8.
	/// </summary>
	private int gamelevelselected=1;
	/// <summary>
	/// Life and starting life both begin at 1f and are kept apart, so the current life can change
	/// while the starting value stays. The setters accept any float; no range is kept here.
	/// </summary>
	private float playerlife=1f;
	private float playerlifestart=1f;
	private int score=0;
	/// <summary>
	/// Three independent flags: setting one changes neither of the others, so a caller has to set
	/// each one it needs.
	/// </summary>
	private bool gameOver=false;
	private bool isWin=false;
	private bool gamePause=false;
	/// <summary>
	/// Plain int counters with no check for negatives or overflow; adding to one means reading it
	/// with the getter and writing the sum back.
	/// </summary>
	private int enemytotaldeath=0;
	private int totalActualShipsInstantiate=0;

	//Total de enemigos destruidos por tipo en el nivel
	private int totalenemy1deathaircraft=0;
	/// <summary>
	/// Types 1 to 6 line up with the six totals that GameDataCloud keeps for the save. This class
	/// never copies its per-level counts across to those totals.
	/// </summary>
	private int totalenemy2deathaircraft=0;
	private int totalenemy3deathaircraft=0;
	private int totalenemy4deathaircraft=0;
	private int totalenemy5deathaircraft=0;
	private int totalenemy6deathaircraft=0;

	//Si el ultimo enemigo de cada tipo ha muerto
	private bool enemy1deathaircraft=false;
	private bool enemy2deathaircraft=false;
	private bool enemy3deathaircraft=false;
	private bool enemy4deathaircraft=false;
	private bool enemy5deathaircraft=false;
	private bool enemy6deathaircraft=false;
	/// <summary>
	/// The carrier and the submarine have only a death flag and no count, unlike types 1 to 6.
	/// </summary>
	private bool enemyCarrierdeath=false;
	private bool enemySubmarinedeath=false;

	/// <summary>
	/// On the first call the object is built with the field defaults above, and every later call
	/// returns that same object. This class has no reset, so a new level starts from whatever the
	/// last one left unless each field is set again.
	/// </summary>
	public static GameController getInstance(){
		if(instance==null)instance=new GameController();
		return instance;
	}

	public int getGamelevelselected(){ return gamelevelselected; }
	public void setGamelevelselected(int gamelevelselected){ this.gamelevelselected=gamelevelselected; }

	public float getPlayerlife(){ return playerlife; }
	public void setPlayerlife(float playerlife){ this.playerlife=playerlife; }

	public float getPlayerlifestart(){ return playerlifestart; }
	public void setPlayerlifestart(float playerlifestart){ this.playerlifestart=playerlifestart; }

	public int getScore(){ return score; }
	public void setScore(int score){ this.score=score; }

	public bool getGameOver(){ return gameOver; }
	public void setGameOver(bool gameOver){ this.gameOver=gameOver; }

	public bool getisWin(){ return isWin; }
	public void setisWin(bool isWin){ this.isWin=isWin; }

	public bool getGamePause(){ return gamePause; }
	public void setGamePause(bool gamePause){ this.gamePause=gamePause; }

	public int getEnemytotaldeath(){ return enemytotaldeath; }
	public void setEnemytotaldeath(int enemytotaldeath){ this.enemytotaldeath=enemytotaldeath; }

	public int getTotalActualShipsInstantiate(){ return totalActualShipsInstantiate; }
	public void setTotalActualShipsInstantiate(int totalActualShipsInstantiate){ this.totalActualShipsInstantiate=totalActualShipsInstantiate; }

	/// <summary>
	/// A setter replaces the value instead of adding to it: setTotalenemy1deathaircraft(3) after a
	/// count of 5 leaves 3.
	/// </summary>
	public int getTotalenemy1deathaircraft(){ return totalenemy1deathaircraft; }
	public void setTotalenemy1deathaircraft(int total){ totalenemy1deathaircraft=total; }
	public int getTotalenemy2deathaircraft(){ return totalenemy2deathaircraft; }
	public void setTotalenemy2deathaircraft(int total){ totalenemy2deathaircraft=total; }
	public int getTotalenemy3deathaircraft(){ return totalenemy3deathaircraft; }
	public void setTotalenemy3deathaircraft(int total){ totalenemy3deathaircraft=total; }
	public int getTotalenemy4deathaircraft(){ return totalenemy4deathaircraft; }
	public void setTotalenemy4deathaircraft(int total){ totalenemy4deathaircraft=total; }
	public int getTotalenemy5deathaircraft(){ return totalenemy5deathaircraft; }
	public void setTotalenemy5deathaircraft(int total){ totalenemy5deathaircraft=total; }
	public int getTotalenemy6deathaircraft(){ return totalenemy6deathaircraft; }
	public void setTotalenemy6deathaircraft(int total){ totalenemy6deathaircraft=total; }

	/// <summary>
	/// Each flag starts false and changes only through its setter; none of them is cleared when a
	/// level ends.
	/// </summary>
	public bool getEnemy1deathaircraft(){ return enemy1deathaircraft; }
	public void setEnemy1deathaircraft(bool death){ enemy1deathaircraft=death; }
	public bool getEnemy2deathaircraft(){ return enemy2deathaircraft; }
	public void setEnemy2deathaircraft(bool death){ enemy2deathaircraft=death; }
	public bool getEnemy3deathaircraft(){ return enemy3deathaircraft; }
	public void setEnemy3deathaircraft(bool death){ enemy3deathaircraft=death; }
	public bool getEnemy4deathaircraft(){ return enemy4deathaircraft; }
	public void setEnemy4deathaircraft(bool death){ enemy4deathaircraft=death; }
	public bool getEnemy5deathaircraft(){ return enemy5deathaircraft; }
	public void setEnemy5deathaircraft(bool death){ enemy5deathaircraft=death; }
	public bool getEnemy6deathaircraft(){ return enemy6deathaircraft; }
	public void setEnemy6deathaircraft(bool death){ enemy6deathaircraft=death; }
	public bool getEnemyCarrierdeath(){ return enemyCarrierdeath; }
	public void setEnemyCarrierdeath(bool death){ enemyCarrierdeath=death; }
	public bool getEnemySubmarinedeath(){ return enemySubmarinedeath; }
	public void setEnemySubmarinedeath(bool death){ enemySubmarinedeath=death; }
}
