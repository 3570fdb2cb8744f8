/*
 * Name and ID that HealthSystem uses to credit a kill and name the killer.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class HurtByWho : IComponent
{
    public string name;
    public int id;
}
