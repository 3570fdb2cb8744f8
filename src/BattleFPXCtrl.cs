using UnityEngine;
using UnityEngine.UI;

/// <summary>"BattleNo1" win banner: shows the rank for holdOnTime seconds, then goes.</summary>
public class BattleFPXCtrl : MonoBehaviour
{
    public float holdOnTime = 3f;
    public Text rankTxt;

    public void init(int rank)
    {
        rankTxt.text = "No." + rank;
        Destroy(gameObject, holdOnTime);
    }
}
