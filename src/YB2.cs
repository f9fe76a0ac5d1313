/*
 * Every 4th frame, moves this object up by 160 whenever the player is more than 80 above it. For
 * example, player y 100 and object y 0 differ by 100, so the object moves to y 160.
 */
using UnityEngine;

public class YB2 : MonoBehaviour {
	GameObject meGo;
	Transform meTr;
	Transform tr;
	void Update () {
		if (Time.frameCount % 4 != 0)
			return;
		if (tr == null)
		{
			tr = transform;
			// The first eligible frame only caches the transform, and later frames look up the
			// player before any move happens.
			return;
		}
		// The player is looked up again whenever it is missing or inactive, and that frame skips
		// the height check.
		if (meTr == null ||
			meGo == null || meGo.activeSelf==false)
		{
			meGo = GameUlti.GetMeInLevel();
			if (meGo)
				meTr = meGo.transform;
			return;
		}
		if (meTr.position.y - tr.position.y > 80)
		{
			tr.position = tr.position + new Vector3(0, 160, 0);
		}
	}
	void OnDestroy()
	{
		meGo = null;
		meTr = null;
		tr = null;
	}
}
