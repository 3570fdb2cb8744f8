/*
 * Game component holding a prop's numeric value, such as its configured amount.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

//道具数值组件
[Game]
public class PropValueComponent : IComponent {

    public float value;
}
