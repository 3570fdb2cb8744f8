/*
 * Empty MonoBehaviour; its Start and Update do nothing.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

public class AudioCtrl : MonoBehaviour
{


    void Start()
    {
    }

    

    void Update()
    {
      
    }

    
}
