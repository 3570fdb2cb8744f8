/*
 * Game-context component holding two floats, hurtValue and r, with no behaviour of its own.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class MineValue : IComponent {
	public float hurtValue;
	public float r;
}
