using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

//增加血量道具
[Game]
public class PropBloodComponent : IComponent
{

}
