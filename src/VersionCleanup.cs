/*
 * On start, wipes all saved PlayerPrefs once per version string, using that string itself as the
 * marker key.
 */
using UnityEngine;

// 主要是为了把之前的Prime version的操作 剔除掉, 当作游戏第一次进入的玩家处理
public class VersionCleanup : MonoBehaviour
{
    public const string version = "1.1.1";

    // Use this for initialization
    void Start()
    {
                if (!PlayerPrefs.HasKey(version))
                {
                    // 大于当前版本的时候清理数据
                    Debug.Log("版本数据不一致，清理数据");
                    Cleanup();
                    // The marker is written after DeleteAll, so it survives the wipe and later
                    // starts leave the data alone.
                    PlayerPrefs.SetInt(version, 1);
                }
                else
                {
                    Debug.Log("版本一致，不清理数据");
                }
    }

    void Cleanup()
    {
        PlayerPrefs.DeleteAll();
    }
}
