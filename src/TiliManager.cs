/*
 * Tracks stamina from 0 to 6, saved in PlayerPrefs across sessions. A point returns for every 100
 * s since lastSetTime, which the CurTili setter resets. The unlimited flag makes stamina read as 6
 * and is saved under its own key. BuyTili charges through PlayerSystem and adds a point on
 * success.
 */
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
		// In unlimited mode, reads always report 6 whatever _curTili holds.
		get { if (isWuxian) { return 6; } return _curTili; }
		set
		{
			// The regeneration clock restarts when stamina drops from full or rises. Going from 6
			// to 5 or from 3 to 4 restarts it, but going from 4 to 3 keeps the running time.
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
			// Listeners are notified only when the clamped value actually changes.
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
		// Starts at 5 when no value has been saved.
		_curTili = 5;

		// The keys are built from the type name, for example "TiliManager_tili", so Awake and
		// OnDestroy must build them identically.
		string tiliKey = this.GetType() + "_tili";
		string lastSetKey = this.GetType() + "lastSet";
		string wuxianKey = "tiliwuxian";
		if (PlayerPrefs.HasKey(tiliKey))
		{
			_curTili = PlayerPrefs.GetInt(tiliKey);
			_curTili = Mathf.Clamp(_curTili, 0, 6);
		}

		if (PlayerPrefs.HasKey(lastSetKey))
		{
			// DateTime.Parse throws if the saved string is not a readable date.
			lastSetTime = System.DateTime.Parse(PlayerPrefs.GetString(lastSetKey));
		}
		else
		{
			lastSetTime = System.DateTime.Now;
		}

		Debug.Log("****读取是否体力无限");
		// Only the key's presence matters: any saved value turns unlimited mode on.
		if (PlayerPrefs.HasKey(wuxianKey))
		{
			int old = PlayerPrefs.GetInt(wuxianKey);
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
		string wuxianKey = "tiliwuxian";
		// Written even when no instance exists, so the next Awake reads unlimited mode from
		// PlayerPrefs.
		PlayerPrefs.SetInt(wuxianKey, 1);
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}

		string tiliKey = this.GetType() + "_tili";
		string lastSetKey = this.GetType() + "lastSet";
		string wuxianKey = "tiliwuxian";
		// Saves CurTili, which is 6 in unlimited mode rather than the raw _curTili.
		PlayerPrefs.SetInt(tiliKey, CurTili);
		// Written in the round-trip format, which DateTime.Parse reads in any culture.
		PlayerPrefs.SetString(lastSetKey, lastSetTime.ToString("o"));
		if (isWuxian)
		{
			PlayerPrefs.SetInt(wuxianKey, 1);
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
		// Time is checked only on every 20th frame.
		if (Time.frameCount % 20 != 0)
			return;

		double seconds = (DateTime.Now - lastSetTime).TotalSeconds;

		if (seconds > 100)
		{
			// The cast binds before the division, so 250 s gives 2 points. The setter then resets
			// the clock because the value rose, which drops the remaining 50 s.
			CurTili += (int)seconds / 100;
			if (CurTili >= 6)
			{
				_recoveryRemainTime = 0;
			}
		}
		else
		{
			// For example, 30 s elapsed leaves 70 s until the next point.
			_recoveryRemainTime = 100 - (int)seconds;
		}

	}

	public void BuyTili()
	{
		// Runs only if the payment succeeds. The setter clamps the result, so buying at 6 leaves
		// 6.
		Action onBuy = () =>
		{
			CurTili++;
			Debug.Log("cur tili:" + CurTili);
		};

		int type = TiliManager.buyTiliCost[0];
		int cost = TiliManager.buyTiliCost[1];
		if (PlayerSystem.Instance.EnoughMoney(type, cost))
		{
			PlayerSystem.Instance.PayMoney(type, cost, onBuy, null);
		}
		else
		{
			// When there is not enough money, the store opens instead and no stamina is added.
			UIStore.Instance.Show();
		}
	}
}
