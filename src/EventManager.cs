/*
 * Keeps a string-keyed registry of callbacks, each taking an object and an int, in one lazily
 * created instance. addEvent appends, so a callback added twice runs twice. removeEvent drops one
 * matching entry, and dispath calls the list in the order callbacks were added.
 */
using System.Collections.Generic;

/// <summary>
/// 事件中心：每个key保存一组回调，dispath时按添加顺序调用；removeEvent按委托相等移除。
/// </summary>
public class EventManager
{
	public delegate void EventCallBack(object data, int param);

	private static EventManager instance;
	private Dictionary<string, List<EventCallBack>> events = new Dictionary<string, List<EventCallBack>>();

	public static EventManager GetInstance()
	{
		if (instance == null) {
			instance = new EventManager();
		}
		return instance;
	}

	public void addEvent(string key, EventCallBack cb)
	{
		if (!events.ContainsKey(key)) {
			events[key] = new List<EventCallBack>();
		}
		events[key].Add(cb);
	}

	public void removeEvent(string key, EventCallBack cb)
	{
		if (events.ContainsKey(key)) {
			// The key's list stays in the dictionary even after its last callback is removed.
			events[key].Remove(cb);
		}
	}

	public void dispath(string key, object data, int param = 0)
	{
		if (!events.ContainsKey(key)) {
			return;
		}
		// 回调里可能增删事件，所以遍历副本
		foreach (EventCallBack cb in events[key].ToArray()) {
			cb(data, param);
		}
	}
}
