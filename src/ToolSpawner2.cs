/*
 * Attaches at most one item prefab to this spawn point, based on how far above the last recorded
 * spawn of each kind it sits. It makes sure Data_RecordLevel and ToolSpawnRecorder exist, then
 * checks blood, shell and sprite spacing in that order. It updates the matching recorded position
 * and instantiates the prefab from Resources under 3_Prop/DaoJu as a child at zero local offset
 * and rotation.
 */
using UnityEngine;

public class ToolSpawner2 : MonoBehaviour {
	int type;
	// Use this for initialization
	public void Start () 
	{
		string toolPath = "3_Prop/DaoJu/";
		if(Data_RecordLevel.Instance==null)
		{
			Data_RecordLevel.CreateInstance();
		}
		type = -1;
		ToolSpawnRecorder.CreateInstance();
		// The height difference times 0.51 is compared against 1000, 500 and 100 in turn, so blood
		// wins when several are due; for example, 2000 units above the last blood spawn gives 1020
		// and spawns blood.
		if ((transform.position.y - ToolSpawnRecorder.Instance.lastBloodPos.y) * 0.51f > 1000)
		{
			type = 1;
			ToolSpawnRecorder.Instance.lastBloodPos = transform.position;
			Debug.Log("create blood:" + Data_RecordLevel.Instance.runMeter);
		}
		else if ((transform.position.y - ToolSpawnRecorder.Instance.lastShellPos.y) * 0.51f > 500)
		{
			type = 2;
			ToolSpawnRecorder.Instance.lastShellPos = transform.position;
			Debug.Log("create blood:" + Data_RecordLevel.Instance.runMeter);
		}
		else if ((transform.position.y - ToolSpawnRecorder.Instance.lastSpritePos.y) * 0.51f > 100)
		{
			type = 6;
			ToolSpawnRecorder.Instance.lastSpritePos = transform.position;
			Debug.Log("create blood:" + Data_RecordLevel.Instance.runMeter);
		}
        // Only one kind spawns per point, and only that kind's recorded position moves forward.
        if (type == -1)
            return;
		switch(type)
		{
		case 1:
			toolPath += "AddBlood";
			break;
		case 2:
			toolPath += "My_guarder";
			break;
		case 3:
			toolPath += "buger1";
			break;
		case 4:
			toolPath += "buger1";
			break;
		case 5:
			toolPath += "buger1";
			break;
		case 6:
			toolPath += "Sprit";
			break;
		}
        // A missing prefab is logged as an error and nothing is attached.
        GameObject go = Resources.Load<GameObject>(toolPath);
        if (go)
        {
            GameObject tool = Instantiate(go);
            tool.transform.parent = transform;
            tool.transform.localPosition = Vector3.zero;
            tool.transform.localRotation = Quaternion.identity;
            Debug.Log("ToolSpawner" + tool.name);
            if (go.name.Contains("buger"))
            {
                go.GetComponent<BugMove>().enabled = false;
                go.GetComponentInChildren<TweenPosition>().enabled = false;
            }
        }
        else
        {
            Debug.LogError("not find prefab:" + toolPath);
        }
    }
}
