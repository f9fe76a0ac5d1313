/*
 * Single shared record of the last positions where the blood, shell and sprite items spawned;
 * ToolSpawner2 compares against these to space spawns out. CreateInstance builds it on a new
 * GameObject only when none exists.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 记录道具创建位置
/// </summary>
public class ToolSpawnRecorder : MonoBehaviour
{
    private static ToolSpawnRecorder instance_;
    public static ToolSpawnRecorder Instance
    {
        get
        {
            return instance_;
        }
    }

    ////血包
    public Vector3 lastBloodPos;
	public Vector3 lastShellPos;
	public Vector3 lastSpritePos;

    public static void CreateInstance()
    {
        if (instance_ == null)
        {
            GameObject obj = new GameObject("tool spawn recorder");
            instance_ = obj.AddComponent<ToolSpawnRecorder>();
        }
    }
	void OnDestroy()
	{
		if (instance_ == this)
		{
			instance_ = null;
		}
	}
    //// Use this for initialization
    IEnumerator Start()
    {
        // Waits one frame when the record or its start point is not ready, then copies StartPoint
        // into all three positions.
        if (Data_RecordLevel.Instance == null || !Data_RecordLevel.Instance.isSetStartPoint)
        {
            yield return null;
        }
		lastShellPos=lastSpritePos = lastBloodPos = Data_RecordLevel.Instance.StartPoint;
    }
}
