/*
 * On start, shows this object only if the current hour count reaches either threshold stored in
 * PlayerPrefs, and hides it otherwise.
 */
using UnityEngine;

public class JBButton : MonoBehaviour
{
    void Start()
    {
        ShowBX();
    }

    void Update()
    {

    }

    private bool IsShowBX()
    {
        System.DateTime dt = System.DateTime.Now;
        int today = IntYearMonthDay(dt);
        // Both keys read as 0 when missing, and any current time meets that, so the object shows.
        if (((today + dt.Hour) >= PlayerPrefs.GetInt("18timeDim")))
        {
            return true;
        }
        else
            if (((today + dt.Hour) >= PlayerPrefs.GetInt("12timeDim")))
        {
            return true;
        }

        return false;
    }

    private void ShowBX()
    {
        if (IsShowBX() == true)
        {
            this.gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }

        Debug.Log("TTTTTTTTTTT IsShowBX =  " + IsShowBX());
    }

    private int TimeToInt()
    {
        System.DateTime dt = System.DateTime.Now;
        return IntYearMonthDay(dt) + dt.Hour;
    }

    private int IntYearMonthDay(System.DateTime xtime)
    {
        // Encodes a date as approximate hours using 30-day months and 365-day years, so later
        // dates give larger values but not exact hour gaps.
        return xtime.Year * 365 * 24 + xtime.Month * 30 * 24 + xtime.Day * 24;
    }
}
