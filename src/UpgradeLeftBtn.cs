/*
 * Left arrow for the character and rider scroll panels. It fades out when the active panel sits at
 * its left edge; when clicked, it scrolls that panel 600 units and recenters it.
 */
using UnityEngine;

//新的改变了UI显示降低代码复杂性
public class UpgradeLeftBtn : MonoBehaviour {

	public GameObject character;
	public GameObject rider;

	Transform charTr;
	Transform riderTr;
	UISprite tex;
	UIScrollView charSV;
	UIScrollView riderSV;
	float defaultAlpha;

	void Start () {
		charTr = character.transform;
		riderTr = rider.transform;

		tex = GetComponent<UISprite> ();
		charSV = character.GetComponent<UIScrollView> ();
		riderSV = rider.GetComponent<UIScrollView> ();
		defaultAlpha = tex.alpha;
	}

	/// <summary>
	/// Starting at -1 makes the first Update always apply an alpha; after that, alpha changes only
	/// when visibility flips.
	/// </summary>
	int isShow2 = -1;
	void Update () {//实时检测UI（语言设定改变之后）
		int isShow = 1;//1为显示 0为隐藏
		if (character.activeSelf){
			float x = charTr.transform.localPosition.x;
			// A local x above -50 means the content is at its left end; if both panels are active,
			// either one can hide the arrow.
			if(x > -50f){
				isShow = 0;
			}
		}
		if(rider.activeSelf){
			float x = riderTr.transform.localPosition.x;
			if(x > -50f){
				isShow = 0;
			}
		}
		if(isShow != isShow2){
			isShow2 = isShow;
			tex.alpha = (isShow == 1) ? defaultAlpha:0;
		}
	}

	void OnClick(){
		UIScrollView sv = null;
		// The rider panel is used whenever the character panel is inactive.
		if (character.activeSelf) {
			sv = charSV;
		}else {
			sv = riderSV;
		}
		sv.MoveRelative (new Vector3 (600f,0,0));
		if (sv.centerOnChild) {
			sv.centerOnChild.Recenter ();
		}
	}
}
