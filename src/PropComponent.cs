/*
 * Declares four empty [Game] components and HoldOnTime, whose float value MagnetPropCDSystem
 * lowers by one each Execute.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

//经验道具客户端
[Game]
public class PropExpComponent : IComponent
{
}
//敌人经验道具
[Game]
public class PropMExpComponent : IComponent
{
}

public class HoldOnTime : IComponent {
	public float value;
}

//吸铁石 服务器
[Game]
public class MagnetGoComponent : IComponent
{ }

//吸铁石道具
[Game]
public class PropMagnetComponent : IComponent
{}
