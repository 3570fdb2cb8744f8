/// <summary>An entry of MonoCtl's timing events.</summary>
[System.Serializable]
public class TimingEvent
{
}
