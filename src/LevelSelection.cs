/// <summary>
/// Numeros de los niveles del juego, tal como los comparan los menus.
/// </summary>
public class LevelSelection {
	public enum Levels{ level1=1, level2=2, level3=3, level4=4, level5=5, level6=6, level7=7, level8=8 };
}
