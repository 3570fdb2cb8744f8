/*
 * Plays a gem-collect burst. It sounds the gem audio, spawns five copies of the prefab at this
 * object's center, scatters each to a random point up to 200 units away on each axis, then flies
 * them one by one to the target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DarkTonic.MasterAudio;

public class GemPartical : MonoBehaviour {

    public GameObject _obj;

    public Transform traget;

    float dis = 200;
    //散开时间
    float sanTimmer = 0.2f;
    //飞到目标时间
    float quTimmer = 0.5f;
    float scal = 1;
    float disTimer = 0.1f;

	void Start () {
	
	}

    [ContextMenu("play")]
    public void Play() {
        MasterAudio.PlaySound3DAtVector3AndForget(PathManager.getgemsAudio, Vector3.zero, GlobalPersistanceData.Instance.SFXVolume);
        for(int i = 0; i < 5; i++) {
            //1生成子物体
            GameObject obj = GameObject.Instantiate<GameObject>(_obj);
            obj.transform.SetParent(transform);
            obj.transform.localScale = Vector3.one * scal;

            obj.transform.localPosition = Vector3.zero;
            obj.transform.DOLocalMove(new Vector3(UnityEngine.Random.Range(-dis, dis), UnityEngine.Random.Range(-dis, dis), 0), sanTimmer);
            StartCoroutine(fly(obj, i));
        }
        
    }

    IEnumerator fly(GameObject obj, int index) {
        // Copy i waits 0.1 × i + 0.2 seconds, so the first leaves as the scatter ends and the
        // fifth 0.4 seconds later.
        yield return new WaitForSeconds(disTimer * index + sanTimmer);
        obj.transform.DOMove(traget.position, quTimmer);
        // Destroyed 1.5 seconds after its flight starts, a second after the 0.5-second move ends.
        GameObject.Destroy(obj, quTimmer + 1);
    }
}
