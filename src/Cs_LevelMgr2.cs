/// <summary>
/// The level manager of game type 2: Cs_LevelMgr under keys prefixed "GT2_".
/// </summary>
public class Cs_LevelMgr2 : Cs_LevelMgr {
	private static Cs_LevelMgr2 instance;

	private Cs_LevelMgr2 () : base ("GT2_") {
	}

	public static new Cs_LevelMgr2 getInstance () {
		if (instance == null)
			instance = new Cs_LevelMgr2 ();
		return instance;
	}
}
