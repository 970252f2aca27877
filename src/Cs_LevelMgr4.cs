/// <summary>
/// The level manager of game type 4: Cs_LevelMgr under keys prefixed "GT4_".
/// </summary>
public class Cs_LevelMgr4 : Cs_LevelMgr {
	private static Cs_LevelMgr4 instance;

	private Cs_LevelMgr4 () : base ("GT4_") {
	}

	public static new Cs_LevelMgr4 getInstance () {
		if (instance == null)
			instance = new Cs_LevelMgr4 ();
		return instance;
	}
}
