/*
 * Two separate services on one singleton. A dictionary links each game entity to one effect
 * object: SetLink adds or replaces the link, and GetPartical reads it, returning null for an
 * unknown entity. PlayParticalNoPool keeps one particle system per type id (0 coin, 1 gem, 2 and 3
 * skill upgrade). It creates the system from Resources on first use, then moves that same system
 * to each new parent and position before playing it again.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticalManger : MonoSingleton<ParticalManger>
{
    /// <summary>
    /// 存储各个组件特效
    /// </summary>
    public Dictionary<GameEntity, GameObject> particalDic;

	private ParticleSystem coinSys;
    private ParticleSystem gemSys;
    private ParticleSystem upSkillSys;
    private ParticleSystem upSkillSys1;

    private GameObject particalObj;

    void Awake()
    {
        // Created in Awake, so SetLink and GetPartical need this object to have woken first.
        particalDic = new Dictionary<GameEntity, GameObject>();
    }

    /// <summary>
    /// 给组件添加特效
    /// </summary>
    public void SetLink(GameEntity entity, GameObject partical)
    {
        if (particalDic.ContainsKey(entity))
        {
            particalDic[entity] = partical;
        }
        else
        {
            particalDic.Add(entity, partical);
        }
    }

    /// <summary>
    /// 获取特效
    /// </summary>
    public GameObject GetPartical(GameEntity entity)
    {
        if (particalDic.ContainsKey(entity))
        {
            return particalDic[entity];
        }
        return null;
    }

    /// <summary>
    /// Only pos[0] is read, and a null pos places the effect at the parent's origin. Ids outside 0
    /// to 3 do nothing. Each id has a single system, so playing an id again moves and restarts that
    /// one system.
    /// </summary>
    public void PlayParticalNoPool(int typeId, Transform root = null, Vector3[] pos = null)
    {
        switch (typeId)
        {
            case 0:
                if (coinSys == null)
                {
                    coinSys = CreatPartical(PathManager.uicoin, root, pos);
                }
                else
                {
                    // SetParent here keeps the world position and, with a null root, moves the
                    // system to the scene root. The lines below then reset its local position
                    // anyway.
                    coinSys.transform.SetParent(root);
                }
                if (pos != null)
                {
                    coinSys.transform.localPosition = pos[0];
                }
                else {
                    coinSys.transform.localPosition = Vector3.zero;
                }
                coinSys.Play();
                break;
            case 1:
                if (gemSys == null)
                {
                    gemSys = CreatPartical(PathManager.uigem, root, pos);
                }
                else
                {
                    gemSys.transform.SetParent(root);
                }
                if (pos != null)
                {
                    gemSys.transform.localPosition = pos[0];
                }
                else {
                    gemSys.transform.localPosition = Vector3.zero;
                }
                
                gemSys.Play();
                break;
            case 2:
                if (upSkillSys == null)
                {
                    upSkillSys = CreatPartical(PathManager.upskill, root, pos);
                }
                else
                {
                    upSkillSys.transform.SetParent(root);
                }
                if (pos != null)
                {
                    upSkillSys.transform.localPosition = pos[0];
                }
                else {
                    upSkillSys.transform.localPosition = Vector3.zero;
                }
                
                upSkillSys.Play();
                break;
            case 3:
                if (upSkillSys1 == null)
                {
                    upSkillSys1 = CreatPartical(PathManager.upskill_1, root, pos);
                }
                else
                {
                    upSkillSys1.transform.SetParent(root);
                }
                if (pos != null)
                {
                    upSkillSys1.transform.localPosition = pos[0];
                }
                else {
                    upSkillSys1.transform.localPosition = Vector3.zero;
                }
                
                // Only type 3 is halved, and this runs on every play. The other types keep the
                // unit scale CreatPartical gave them.
                upSkillSys1.transform.localScale = Vector3.one * 0.5f;
                upSkillSys1.Play();
                break;
        }
    }

    /// <summary>
    /// Instantiates the prefab under root when one is given, otherwise at the scene root. It resets
    /// the scale to one and places the object at pos[0] or the origin. particalObj then holds the
    /// most recently created effect.
    /// </summary>
    private ParticleSystem CreatPartical(string path, Transform root = null, Vector3[] pos = null) {

        if (root == null)
        {
            particalObj = Instantiate(Resources.Load<GameObject>(path));
        }
        else
        {
            particalObj = Instantiate(Resources.Load<GameObject>(path), root);
        }
        particalObj.transform.localScale = Vector3.one;
        if (pos == null)
        {
            particalObj.transform.localPosition = Vector3.zero;
        }
        else
        {
            particalObj.transform.localPosition = pos[0];
        }
        return particalObj.GetComponent<ParticleSystem>();
    }
}
