/// <summary>
/// 每日任务类型
/// </summary>
public enum TaskType
{
	crosscopy,
	endless,
	specsingle,
	collectweapon,
	useprop,
	online,
	killenemy,
	weapongrow
}
