/*
 * Stays hidden until level L1 has been finished at least once; after that it stays shown and sets
 * the KEY_TeachNiudanSprite flag once.
 */
using UnityEngine;

public class NiudanTeach : MonoBehaviour 
{
	void Start () 
	{
		Data_LevelData ld = Data_Util.GetLevelData("L1");
		if(ld.FinishCount == 0)
		{
			gameObject.SetActive(false);
		}
		else
		{
			if(!PlayerPrefs.HasKey("KEY_TeachNiudanSprite"))
			{
				PlayerPrefs.SetInt("KEY_TeachNiudanSprite",1);
			}
		}
	}
}
