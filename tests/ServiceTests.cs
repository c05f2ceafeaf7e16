// Daily task record, timed tasks and audio.
using UnityEngine;
using Xunit;

public class ServiceTests : SceneTest
{
	[Fact]
	public void TaskRecordStoresEachTypeDispatchesItAndSurvivesARestart()
	{
		// Before anything is recorded, reading a TaskRecord back gives null.
		Assert.Null(LocalDataManager.readData<TaskRecord>(null));
		List<TaskRecord.TaskMessage> got = new List<TaskRecord.TaskMessage>();
		// Collects the payload of every TASKGET dispatch, in order, so that types and attributes
		// can be checked below.
		EventManager.GetInstance().addEvent(EventKey.TASKGET, (d, p) => got.Add((TaskRecord.TaskMessage)d));
		LevelDataManager lm = LevelDataManager.GetInstance();
		// These level and endless values are set before recording, and they feed the copy entries
		// checked after the restart.
		lm.levelInfo = 2;
		lm.levelDiff = LevelDataManager.levelDifficulty.hard;
		EndlessData.curPage = 3;
		EndlessData.curLevel = 2;
		TaskRecord r = TaskRecord.Instance;
		r.RecordData(TaskType.crosscopy);
		r.RecordData(TaskType.endless, 500);
		r.RecordData(TaskType.killenemy, 1.9f, 1, 3.2f, 4);
		r.RecordData(TaskType.specsingle, 3, 4);
		r.RecordData(TaskType.useprop, 5);
		r.RecordData(TaskType.weapongrow, 6, 7);
		r.RecordData(TaskType.collectweapon);
		r.mGetMoneyD = 9;
		// Recording online dispatches nothing: its type is absent from the expected list below.
		r.RecordData(TaskType.online);
		Assert.Equal(new[] { TaskType.crosscopy, TaskType.endless, TaskType.killenemy, TaskType.specsingle, TaskType.useprop, TaskType.weapongrow, TaskType.collectweapon },
			got.Select(m => m.type));
		// Each message gives an attr1, attr2 pair, so seven messages give fourteen ints: crosscopy
		// 0,0; endless 500,0; killenemy 0,0; specsingle 3,4; useprop 5,0; weapongrow 6,7;
		// collectweapon 0,0.
		Assert.Equal(new[] { 0, 0, 500, 0, 0, 0, 3, 4, 5, 0, 6, 7, 0, 0 }, got.SelectMany(m => new[] { m.attr1, m.attr2 }).Select(f => (int)f));

		// Restart resets every static but keeps the saved file, so ReadData must rebuild the
		// record from disk.
		Restart();
		TaskRecord.ReadData();
		TaskRecord s = TaskRecord.Instance;
		Assert.NotSame(r, s);
		Assert.Equal(new[] { "1 3 hard", "0 22 easy" }, s.copyList.Select(c => c.chapter + " " + c.num + " " + c.level));
		TaskRecord.KillEnemyInfo k = Assert.Single(s.killEnemyList);
		// The kill entry was recorded with 1.9f, 1, 3.2f, 4 and comes back as whole numbers 1, 1,
		// 3, 4.
		Assert.Equal(new[] { 1, 1, 3, 4 }, new[] { k.scene, k.isBing, k.kind, k.weapon });
		Assert.Equal(9, s.mGetMoneyD);
		s.mEndlessMaxLevelF = 4;
		s.ChangeDay();
		Assert.Empty(s.copyList);
		Assert.Empty(s.killEnemyList);
		// Both lists are emptied, but the counters survive ChangeDay: 9 + 4 = 13.
		Assert.Equal(13, s.mGetMoneyD + s.mEndlessMaxLevelF);
	}

	[Fact]
	public void JumpSoundPlaysOrStopsOnTheObjectOnlyWithAnAudioManager()
	{
		GameObject go = Make("num");
		// No AudioManger exists yet, so no AudioSource is added.
		glFuncion.PlayJumpNumFun(go, true, "Audio/jump");
		Assert.Null(go.GetComponent<AudioSource>());
		Make("audio").AddComponent<AudioManger>();
		glFuncion.PlayJumpNumFun(go, true, "Audio/jump");
		AudioSource s = go.GetComponent<AudioSource>();
		Assert.True(s.isPlaying && s.loop);
		Assert.Equal("Audio/jump", s.clip.name);
		glFuncion.PlayJumpNumFun(go, false);
		Assert.False(s.isPlaying);
	}

	[Fact]
	public void TimedTaskFiresOnceAfterItsDelayUnlessRemovedOrReplaced()
	{
		int a = 0, b = 0, c = 0;
		PlanTool.TaskManager tm = PlanTool.TaskManager.Instance();
		tm.AddTimeTask("a", 1, p => a++, null, 1);
		tm.AddTimeTask("b", 1, p => b++, null, 1);
		tm.AddTimeTask("c", 1, p => c++, null, 1);
		tm.RemoveTask("b");
		tm.AddTimeTask("c", 1, p => c += 10, null, 1);
		// Forty-five frames of 0.02 s add up to 0.9 s, short of the 1 s delay.
		Run(45);
		Assert.Equal(0, a);
		// After 55 frames (1.1 s), a has fired once.
		Run(10);
		Assert.Equal(1, a);
		Run(100);
		// The removed task b never fires, and re-adding c replaced the first callback, so c is 10
		// and not 11.
		Assert.Equal(new[] { 1, 0, 10 }, new[] { a, b, c });
	}
}
