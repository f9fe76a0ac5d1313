using System;
using UnityEngine;

public class TiliManager : MonoBehaviour
{
	public static Action onTiliChange;
	/// <summary>
	/// Index 0 is the currency type and index 1 the price passed to PlayerSystem.
	/// </summary>
	public static readonly int[] buyTiliCost = new int[] { 1, 100 };
	public static readonly int[] buyTiliwuxianCost = new int[] { 2, 2 };
	public static TiliManager Instance { get; private set; }

	public static void CreateInstance()
	{
		Debug.Log("create TiliManager");
		GameObject go = new GameObject("tili manager");
		Instance = go.AddComponent<TiliManager>();
	}

	private int _recoveryRemainTime;
	public int recoveryRemainTime
	{
		get { return _recoveryRemainTime; }
	}

	public bool isWuxian = false;	//体力无限

	private int _curTili = 0;
	public int CurTili
	{
		// Unlimited mode always reads as full, and the stored count is left untouched.
		get { if (isWuxian) { return 6; } return _curTili; }
		set
		{
			// Restarting the timer when leaving full or on any gain makes the next point arrive
			// 100 seconds after that change.
			if (_curTili >= 6 && value < 6)
			{
				lastSetTime = System.DateTime.Now;
			}
			else if (value > _curTili)
			{
				lastSetTime = System.DateTime.Now;
			}
			int old = _curTili;
			_curTili = Mathf.Clamp(value, 0, 6);
			if (old != _curTili && onTiliChange != null)
			{
				onTiliChange();
			}
			if (_curTili > 6)
			{
				_curTili = 6;
			}
			else if (_curTili < 0)
			{
				_curTili = 0;
			}
		}
	}


	private System.DateTime lastSetTime;



	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
		_curTili = 5;

		string key = this.GetType() + "_tili";
		string key2 = this.GetType() + "lastSet";
		string key3 = "tiliwuxian";
		if (PlayerPrefs.HasKey(key))
		{
			_curTili = PlayerPrefs.GetInt(key);
			_curTili = Mathf.Clamp(_curTili, 0, 6);
		}

		if (PlayerPrefs.HasKey(key2))
		{
			lastSetTime = System.DateTime.Parse(PlayerPrefs.GetString(key2));
		}
		else
		{
			lastSetTime = System.DateTime.Now;
		}

		Debug.Log("****读取是否体力无限");
		// Only the key's presence matters, and the stored value is not used.
		if (PlayerPrefs.HasKey(key3))
		{
			int old = PlayerPrefs.GetInt(key3);
			Debug.Log("****是无限" + old);
			isWuxian = true;
		}
		else
		{
			isWuxian = false;
		}
	}

	public static void SetWuxianTili()
	{
		Debug.Log("****设置体力无限");
		if (Instance!=null)
		{
			Debug.Log("****设置体力无限11111111111111111111111111");
			Instance.isWuxian = true;
		}
		else
		{
			Debug.Log("****TiliManager instance is null");
		}
		string key = "tiliwuxian";
		PlayerPrefs.SetInt(key, 1);
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}

		string key = this.GetType() + "_tili";
		string key2 = this.GetType() + "lastSet";
		string key3 = "tiliwuxian";
		PlayerPrefs.SetInt(key, CurTili);
		// Written in the round-trip format, which DateTime.Parse reads in any culture.
		PlayerPrefs.SetString(key2, lastSetTime.ToString("o"));
		if (isWuxian)
		{
			PlayerPrefs.SetInt(key3, 1);
		}
	}

	void Update()
	{
		if (CurTili >= 6)
		{
			return;
		}
		if (isWuxian)
		{
			CurTili = 6;
			return;
		}
		if (Time.frameCount % 20 != 0)
			return;

		double lt = (DateTime.Now - lastSetTime).TotalSeconds;

		// Grants one point per full 100 seconds. For example, 250 seconds elapsed adds 2, and that
		// gain restarts the timer, so the extra 50 seconds are dropped.
		if (lt > 100)
		{
			CurTili += (int)lt / 100;
			if (CurTili >= 6)
			{
				_recoveryRemainTime = 0;
			}
		}
		else
		{
			_recoveryRemainTime = 100 - (int)lt;
		}

	}

	public void BuyTili()
	{
		Action em = () =>
		{
			CurTili++;
			Debug.Log("cur tili:" + CurTili);
		};

		int type = TiliManager.buyTiliCost[0];
		int cost = TiliManager.buyTiliCost[1];
		if (PlayerSystem.Instance.EnoughMoney(type, cost))
		{
			PlayerSystem.Instance.PayMoney(type, cost, em, null);
		}
		else
		{
			UIStore.Instance.Show();
		}
	}
}
