/*
 * Runs named timers: AddTimeTask queues a task, replacing any task of that name, and Update on the
 * instance (created on first use and kept across loads) adds scaled frame time and fires each due
 * task.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PlanTool
{
	/// <summary>
	/// 定时任务管理：第一次取实例时创建挂在场景里的对象，由它每帧计时
	/// </summary>
	public class TaskManager : MonoBehaviour
	{
		private static TaskManager instance;
		private List<PlanTaskBase> tasks = new List<PlanTaskBase>();

		public static TaskManager Instance()
		{
			if (instance == null) {
				GameObject go = new GameObject("PlanTool");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<TaskManager>();
			}
			return instance;
		}

		/// <summary>
		/// 同名任务会被替换
		/// </summary>
		public void AddTimeTask(string name, float delay, PlanTaskBase.TaskCallBack callBack, object param, int times)
		{
			RemoveTask(name);
			PlanTaskBase task = new PlanTaskBase();
			task.name = name;
			task.delay = delay;
			task.callBack = callBack;
			task.param = param;
			task.times = times;
			tasks.Add(task);
		}

		public void RemoveTask(string name)
		{
			tasks.RemoveAll(t => t.name == name);
		}

		void Update()
		{
			// A copy is walked so that callbacks may add or remove tasks, and Contains skips tasks
			// removed earlier in this pass.
			foreach (PlanTaskBase task in tasks.ToArray()) {
				task.elapsed += Time.deltaTime;
				if (task.elapsed < task.delay || !tasks.Contains(task)) {
					continue;
				}
				task.elapsed = 0;
				// times counts the calls left: 3 fires three times, and 0 or less still fires
				// once.
				if (--task.times <= 0) {
					tasks.Remove(task);
				}
				task.callBack(task.param);
			}
		}
	}
}
