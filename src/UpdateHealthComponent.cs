/*
 * A per-tank queue of health changes, applied in order and then emptied by
 * UpdateCurrentHealthSystem.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using Entitas.CodeGeneration.Attributes;

public class UpdateHealthComponent : IComponent
{
    public List<UpdateHealthObject> updateHealthList;
}
/// <summary>
/// 时时生命值对象
/// </summary>
public class UpdateHealthObject
{
    public float health;
    public UpdateHealthType updateType;
    public int attackID;
}
