using System;
using UnityEngine;

/// <summary>
/// Daily tasks. The games-played task counts settlements of the day; its progress is raised with
/// taskUpdateEvent and, once the goal is reached, onTaskUnGetEvent tells of a reward to collect.
/// </summary>
public class TaskMgr : Singleton<TaskMgr>
{
    /// <summary>Task kinds, in PathManager's icon order: killTank, gameUPgrade, killModle, playTimes, ...</summary>
    public const int playTimesTask = 3;
    const int playTimesGoal = 5;

    private int playTimes;
    private DateTime taskDay;

    private TaskMgr() { }

    public void Init()
    {
        taskDay = Singleton<TjTools>.Instance.LoadES2<DateTime>("taskDay");
        // A new day restarts the daily tasks.
        playTimes = taskDay.Date == DateTime.Now.Date ? Singleton<TjTools>.Instance.LoadES2<int>("taskPlayTimes") : 0;
        taskDay = DateTime.Now;
    }

    public void SetPlayTimes(int add)
    {
        playTimes += add;
        GameEvent.taskUpdateEvent.Invoke(playTimesTask, playTimes);
        if (playTimes - add < playTimesGoal && playTimes >= playTimesGoal)
        {
            GameEvent.onTaskUnGetEvent.Invoke();
        }
        OnCloseGame();
    }

    public void OnCloseGame()
    {
        ES2.Save(taskDay, "taskDay");
        ES2.Save(playTimes, "taskPlayTimes");
    }
}
