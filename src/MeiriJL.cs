/*
 * Runs a twice-daily diamond reward popup. Times are hour counts, IntYearMonthDay plus the current
 * hour, compared against two deadlines stored in PlayerPrefs under 12timeDim and 18timeDim.
 * ShowWindow opens the popup once level L3 has been finished and the 12 deadline has passed.
 * OnClickMe111 moves the due deadline a day ahead, then shows an ad: its completion callback
 * grants 10 diamonds after one second, and its other callback restores the old deadlines. IsShowBX
 * reports whether either deadline is due.
 */
using UnityEngine;
using System;
using Doodle_Jump;

public class MeiriJL : MonoBehaviour {

    public UILabel numLabel;
    int dimNum;
    bool isClick;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public Transform UIopenShow;
    public Transform missionButton;
    public Transform jbButton;

    public void ShowWindow()
    {

           Data_LevelData data3 = Data_Util.GetLevelData("L3");
           if (data3.FinishCount <= 0)
           {
               return;
           }
           System.DateTime tempTime = System.DateTime.Now;
           int today = IntYearMonthDay(tempTime);
		   // A stored 0 means no deadline yet. Setting it twelve hours before today's count makes
		   // the check below pass at once, so the popup opens on the first eligible call.
		   if (PlayerPrefs.GetInt("12timeDim") == 0)
		   {
			   PlayerPrefs.SetInt("12timeDim",today-12);
		   }

           if (today + tempTime.Hour >= PlayerPrefs.GetInt("12timeDim"))
           {
               UIopenShow.gameObject.SetActive(true);
			   return;
           }

    }

    bool IsShowBX()
    {
        System.DateTime tempTime = System.DateTime.Now;
        int today = IntYearMonthDay(tempTime);
        if (today + tempTime.Hour >= PlayerPrefs.GetInt("18timeDim"))
        {
            return true;
        }
        if (today + tempTime.Hour >= PlayerPrefs.GetInt("12timeDim"))
        {
            
            return true;
        }

        return false;
    }
    void ShowBX()
    {
        if (IsShowBX())
        {
            missionButton.gameObject.SetActive(true);
        }
        else
        {
            missionButton.gameObject.SetActive(false);
        }
        Debug.Log("TTTTTTTTTTT IsShowBX =  " + IsShowBX());
    }

    private void CloseTimeUIopenShow()
    {
        UIopenShow.gameObject.SetActive(false);
        // dimNum must already have been set to 10 by the claim callback before this runs one
        // second later.
        PlayerSystem.Instance.moneySys.Dim += dimNum;
    }
    public void OnClickMe111()
    {
        System.DateTime tempTime = System.DateTime.Now;
        int today = IntYearMonthDay(tempTime);
		if (PlayerPrefs.GetInt("18timeDim") == 0)
		{
			   PlayerPrefs.SetInt("18timeDim",today+18);
		}
		if (PlayerPrefs.GetInt("12timeDim") == 0)
		{
			   PlayerPrefs.SetInt("12timeDim",today+12);
		}

        int last18 = PlayerPrefs.GetInt("18timeDim");
        int last12 = PlayerPrefs.GetInt("12timeDim");
        // Only one deadline moves per claim. The 18 deadline is checked first, and the 12 deadline
        // moves only when the 18 one is not yet due.
        if (today + tempTime.Hour >= PlayerPrefs.GetInt("18timeDim"))
        {
            PlayerPrefs.SetInt("18timeDim", today + 24 + 18);
        }
        else if (today + tempTime.Hour >= PlayerPrefs.GetInt("12timeDim"))
        {
            PlayerPrefs.SetInt("12timeDim", today + 24 + 12);
        }
        // Runs when the ad finishes, or straight away if there is no adm instance. It shows the
        // 10-diamond label, moves the 12 deadline to 36 hours past today's count, and defers
        // CloseTimeUIopenShow by one second, which adds the diamonds.
        System.Action CloseCall = delegate
        {
            isClick = true;
            dimNum = 10;
            numLabel.text = dimNum.ToString();
            jbButton.gameObject.SetActive(false);
            numLabel.transform.parent.gameObject.SetActive(true);
            PlayerPrefs.SetInt("12timeDim", today + 24 + 12);
            Invoke("CloseTimeUIopenShow", 1);
        };
        // Second callback given to ShowAd. It hides the popup, grants nothing and puts the
        // deadlines back, so the chest stays due.
        System.Action abtCloseCall = delegate
        {
            UIopenShow.gameObject.SetActive(false);
            PlayerPrefs.SetInt("18timeDim", last18);
            PlayerPrefs.SetInt("12timeDim", last12);
        };
        if (adm.Instance == null)
        {
            CloseCall();	
        }
        else
        {
            adm.Instance.ShowAd("ICgSSPbfOmYuTegTEPO", CloseCall, abtCloseCall);
        }
        
        missionButton.gameObject.SetActive(false);
    }



    int TimeToInt()
    {
        System.DateTime tempTime = System.DateTime.Now;
        return IntYearMonthDay(tempTime) + tempTime.Hour;
    }
    int IntYearMonthDay(System.DateTime xtime)
    {
        // Months count as 30 days and days as 24 hours. For example, month 3 and day 5 contribute
        // 3×720 + 5×24 = 2280 on top of the year term.
        return xtime.Year * 365 * 24 + xtime.Month * 30 * 24 + xtime.Day * 24;
    }
}
