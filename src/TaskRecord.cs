/*
 * Keeps one shared, serializable record of task progress: RecordData routes each game event by
 * TaskType to a handler that may append a CopyInfo or KillEnemyInfo entry, then broadcasts a
 * TaskMessage on EventKey.TASKGET and saves the whole record. ReadData replaces the shared
 * instance with what LocalDataManager loads, and SaveData writes it back. ChangeDay empties both
 * entry lists while the int counters are kept.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TaskRecord
{
    /** 复制战场 */
    public int mCrossCopyF = 0;

    /** 无限模式 */
    public int mEndlessMaxLevelF = 0;
    public int mEndlessMaxScoreF = 0;


    /** 我要赚钱 */
    public int mGetMoneyD = 0;

    public List<CopyInfo> copyList = new List<CopyInfo>();

    public List<KillEnemyInfo> killEnemyList = new List<KillEnemyInfo>();

    /// <summary>
    /// Payload sent to TASKGET listeners: the task type plus up to two numeric attributes whose
    /// meaning depends on the type.
    /// </summary>
    public class TaskMessage
    {
        public TaskType type;
        public float attr1;
        public float attr2;

        public TaskMessage(TaskType t, float a1 = 0, float a2 = 0)
        {
            type = t;
            attr1 = a1;
            attr2 = a2;
        }


    }

    private TaskRecord()
    {
    }

    private static TaskRecord instance = null;

    public static TaskRecord Instance
    {
        get
        {
            // Created lazily, so Instance is never null even after ReadData stores a null result.
            if (instance == null)
            {
                instance = new TaskRecord();
            }
            return instance;
        }
        set { instance = value; }
    }

    public static void ReadData()
    {
        TaskRecord data = LocalDataManager.readData<TaskRecord>(null);
        Instance = data;
    }

    public static void SaveData()
    {
        LocalDataManager.saveData<TaskRecord>(Instance, null);
    }

    //隔天之后把无效任务数据删除
    public void ChangeDay()
    {
        // Only the per-day lists are cleared; the counter fields keep their values.
        copyList.Clear();
        killEnemyList.Clear();
    }

    public void ResetCopy()
    {
    }

    /// <summary>
    /// Every call ends in SaveData, including TaskType.online and unmatched types that record
    /// nothing; attr3 and attr4 are read only for killenemy.
    /// </summary>
    public void RecordData(TaskType t , float attr1= 0, float attr2=0,float attr3=0,float attr4 =0)
    {
        switch (t)
        {
            case TaskType.crosscopy:
                HandleCopy();
                break;
            case TaskType.endless:
                HandleEndless((int)attr1);
                break;
            case TaskType.specsingle:
                HandleSpecialTask(attr1, attr2);
                break;
            case TaskType.collectweapon:
                HandleWeapon();
                break;
            case TaskType.useprop:
                HandleUseProp(attr1);
                break;
            case TaskType.online:
                break;
            case TaskType.killenemy:
                HandleEnemy(attr1, attr2, attr3, attr4);
                break;
            case TaskType.weapongrow:
                HandleWeaponGrow(attr1, attr2);
                break;
            default:
                break;
        }
        SaveData();
    }

    private void HandleCopy()
    {
        int chapter = LevelDataManager.GetInstance().levelIndex;
        int num = LevelDataManager.GetInstance().levelInfo;
        LevelDataManager.levelDifficulty diff = LevelDataManager.GetInstance().levelDiff;
        CopyInfo info = new CopyInfo();
        // Stored one higher than LevelDataManager's values, so a levelIndex of 0 is recorded as
        // chapter 1.
        info.chapter = chapter + 1;
        info.num = num + 1;
        info.level = diff;
        copyList.Add(info);
        EventManager.GetInstance().dispath(EventKey.TASKGET, new TaskMessage(TaskType.crosscopy), 0);
    }

    private void HandleEndless(int score)
    {
        CopyInfo info = new CopyInfo();
        // Chapter 0 marks an endless-mode entry; its level keeps the enum's default.
        info.chapter = 0;
        // Flattens page and level into one number: with 10 levels per page, level 3 on page 2
        // gives 3 + 1 * 10 = 13.
        info.num = EndlessData.curLevel + (EndlessData.curPage - 1) * EndlessData.levelsPerPage;
        copyList.Add(info);
        // The score travels only in the message and is not stored in the record.
        EventManager.GetInstance().dispath(EventKey.TASKGET, new TaskMessage(TaskType.endless, score), 0);
    }

    //特定目标
    private void HandleSpecialTask(float attr1,float attr2)
    {
        EventManager.GetInstance().dispath(EventKey.TASKGET, new TaskMessage(TaskType.specsingle, attr1,attr2), 0);
    }

    //收集武器
    private void HandleWeapon()
    {
        EventManager.GetInstance().dispath(EventKey.TASKGET, new TaskMessage(TaskType.collectweapon), 0);
    }

    //使用道具
    private void HandleUseProp(float attr1)
    {
        EventManager.GetInstance().dispath(EventKey.TASKGET, new TaskMessage(TaskType.useprop, attr1), 0);
    }

    //保留接口
    private void HandleGetProp(float attr1)
    {
        EventManager.GetInstance().dispath(EventKey.TASKGET, new TaskMessage(TaskType.useprop, attr1), 0);
    }

    private void HandleWeaponGrow(float attr1,float attr2)
    {
        EventManager.GetInstance().dispath(EventKey.TASKGET, new TaskMessage(TaskType.weapongrow, attr1, attr2), 0);
    }

    private void HandleEnemy(float scene, float isBing, float kind, float weapon)
    {
        KillEnemyInfo info = new KillEnemyInfo();
        // Float arguments are truncated to int, so 2.9 is stored as 2.
        info.scene = (int)scene;
        info.isBing = (int)isBing;
        info.kind = (int)kind;
        info.weapon = (int)weapon;
        killEnemyList.Add(info);
        // The message carries no attributes; the kill details exist only in the appended entry.
        EventManager.GetInstance().dispath(EventKey.TASKGET, new TaskMessage(TaskType.killenemy), 0);
    }

    [System.Serializable]
    public class CopyInfo
    {
        public int chapter;
        public int num;
        public LevelDataManager.levelDifficulty level;
    }

    [System.Serializable]
    public class KillEnemyInfo
    {
        public int scene;
        public int isBing;
        public int kind;
        public int weapon;
    }
}
