using UnityEngine;

public class WorldDirection{

	// values:0右移 1左移 2上移 3下移
    public WorldDirection() { }

    /// <summary>
    /// Turns a screen direction into a flat world direction by nudging the screen point of the
    /// camera's spot on the ground one pixel and unprojecting it; any i outside 0..3 leaves the
    /// point unchanged and gives a zero vector.
    /// </summary>
    public static Vector3 getWorldDirection(int i)
    {
		Vector3 vResult = Vector3.zero;
		Vector3 vPlayer, vTemp;
		vPlayer = Camera.main.transform.position;
		// The camera's own point has no depth and unprojects to itself, so its spot on y = 0.
		vPlayer.y = 0f;
		Vector3 vScreenPoint = Camera.main.WorldToScreenPoint (vPlayer);
		switch(i){
		    case 0:
			    vScreenPoint.x = vScreenPoint.x + 1.0f;
			    break;
		    case 1:
			    vScreenPoint.x = vScreenPoint.x - 1.0f;
			    break;
		    case 2:
			    vScreenPoint.y = vScreenPoint.y + 1.0f;
			    break;
		    case 3:
			    vScreenPoint.y = vScreenPoint.y - 1.0f;
			    break;
		    default:
			break;
		}
		vTemp = Camera.main.ScreenToWorldPoint(vScreenPoint);
		// Flattening to the ground drops vertical tilt so the result lies in the ground plane.
		vTemp.y = vPlayer.y;
		vResult = vTemp - vPlayer;
		vResult.Normalize ();
		return vResult;
    }

    public static Vector3 getWorldDirection(Vector2 v)
    {
		Vector3 vResult = Vector3.zero;
		Vector3 vPlayer, vTemp;
		vPlayer = Camera.main.transform.position;
		// This overload projects the camera's spot on y = 0 and offsets by 10 pixels along the
		// normalized input, so stick magnitude does not matter.
		vPlayer.y = 0f;
		Vector3 vScreenPoint = Camera.main.WorldToScreenPoint (vPlayer);
		vScreenPoint.x = vScreenPoint.x + v.normalized.x*10;
		vScreenPoint.y = vScreenPoint.y + v.normalized.y*10;
		vTemp = Camera.main.ScreenToWorldPoint(vScreenPoint);
		vTemp.y = vPlayer.y;
		vResult = vTemp - vPlayer;
		vResult.Normalize ();
		return vResult;
    }
}
