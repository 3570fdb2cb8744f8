/*
 * Game component pairing a prop entity with the other colliding entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

//碰撞组件
[Game]
public class CollisionComponent : IComponent {

	public GameEntity prop;
	public GameEntity other;

}
