/*
 * Counts down magnet entities and flags them for destruction. Each Execute subtracts 1 from every
 * MagnetGo entity's holdOnTime.value, so a value of 3 sets isDestroy on the third call.
 */
using Entitas;
using UnityEngine;

public class MagnetPropCDSystem : IInitializeSystem, IExecuteSystem
{
	//吸铁石组
	private IGroup<GameEntity> magnetGroup;

	//构造函数
	public MagnetPropCDSystem(Contexts ctx)
	{
		//初始化吸铁石组
		magnetGroup = ctx.game.GetGroup(GameMatcher.MagnetGo);
	}

	public void Initialize()
	{
	}

	public void Execute()
	{
		//道具冷却时间
		coolDown();
	}

	//道具冷却时间
	private void coolDown()
	{
		//遍历吸铁石组
		foreach (var entity in magnetGroup.GetEntities())
		{
			//吸铁石持续时间减少
			entity.holdOnTime.value--;

			//达到最大持续时间
			if (entity.holdOnTime.value <= 0)
			{
				//销毁吸铁石组
				entity.isDestroy = true;
			}
		}
	}
}
