/// <summary>
/// The level manager of game type 3: Cs_LevelMgr under keys prefixed "GT3_".
/// </summary>
public class Cs_LevelMgr3 : Cs_LevelMgr {
	private static Cs_LevelMgr3 instance;

	private Cs_LevelMgr3 () : base ("GT3_") {
	}

	public static new Cs_LevelMgr3 getInstance () {
		if (instance == null)
			instance = new Cs_LevelMgr3 ();
		return instance;
	}
}
