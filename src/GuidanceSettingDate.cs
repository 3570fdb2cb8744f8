/*
 * Supplies fixed guidance-mode positions: a camera position chosen by screen shape, and three
 * fixed world points.
 */
using UnityEngine;

public  class GuidanceSettingDate  {


    public static Vector3 cameraPos
    {
        get
        {
            // Any screen wider than tall, such as 1920x1080, takes the first branch.
            if(Screen.width * 1f /Screen.height > 1)
            {
                return new Vector3(0, 14.0f, -19.0f);
            }
            else if(Screen.width == Screen.height)
            {
                // Square screens only; portrait screens fall through to a higher camera.
                return new Vector3(0, 18.0f, -20f);
            }
            else
            {
                return new Vector3(0, 20f, -20f);
            }
        }
    }
    public  static Vector3 expPos = new Vector3(1.71f, 0, -11.73f);
    public  static Vector3 tankPos = new Vector3(-9.28f, 0, -12.0f);
    public  static Vector3 tankAIPos = new Vector3(9.56f, 0, -12.0f);
}
