// Stand-in for the NGUI package (not NGUI): the widgets and helpers the scripts use, compiled with them as the
// engine compiles a UI package's sources. UITiledSprite.cs and UIViewport.cs are the project's own.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}

public class UISprite : MonoBehaviour
{
	public enum Type { Simple, Sliced, Tiled, Filled }
	public UIAtlas atlas;
	public string spriteName;
	public virtual Type type { get { return Type.Simple; } }
}

public class UISlicedSprite : UISprite
{
	public override Type type { get { return Type.Sliced; } }
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIPanel : MonoBehaviour
{
}

public class TweenAlpha : MonoBehaviour
{
}

public class UISlider : MonoBehaviour
{
	public Transform foreground;
}

// While the mouse is held, the camera follows the drag sideways (pixelsPerUnit pixels of drag to one unit).
public class UIDraggableCamera : MonoBehaviour
{
	public float pixelsPerUnit = 400;

	void Update ()
	{
		if (Input.GetMouseButton (0))
			transform.position -= new Vector3 (Input.GetAxis ("Mouse X") / pixelsPerUnit, 0, 0);
	}
}

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;
}

public class SpringPosition : MonoBehaviour
{
}

public class UICamera : MonoBehaviour
{
	public static GameObject hoveredObject;

	// What NGUI does on a tap: the object under the finger is hovered and gets OnClick.
	public static void Click (GameObject target)
	{
		hoveredObject = target;
		target.SendMessage ("OnClick");
	}
}

// A click on the button sends functionName to target (the button itself when none is set).
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick ()
	{
		(target != null ? target : gameObject).SendMessage (functionName, gameObject);
	}
}
