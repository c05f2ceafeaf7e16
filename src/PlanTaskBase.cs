/// <summary>
/// 一个定时任务：delay秒后回调，共执行times次
/// </summary>
public class PlanTaskBase
{
	/// <summary>
	/// Takes one object argument, the same type as the param field below.
	/// </summary>
	public delegate void TaskCallBack(object param);

	public string name;
	public float delay;
	public float elapsed;
	public int times;
	public TaskCallBack callBack;
	public object param;
}
