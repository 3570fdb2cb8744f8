/*
 * AddSpeedSystem combines these three values into the tank's move speed.
 */
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;
[Game]
public class ExtraSpeedComponent : IComponent {
    public float extraSpeed;

    //龙头1级时的移速
    public float levelSpeed;

    //比例
    public float percent;
}
