/// <summary>
/// Very similar to UISprite, but draws using tiled sprites instead of simple sprites.
/// </summary>

[UnityEngine.ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	/// <summary>
	/// Only the reported type differs; everything else comes from UISlicedSprite.
	/// </summary>
	public override Type type { get { return Type.Tiled; } }
}
