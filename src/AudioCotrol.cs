using UnityEngine;

public class AudioCotrol : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void Awake(){
		aa();
	}

	/// <summary>
	/// audioOffOn 0 (also the value when unset) means sound on. Any other value mutes all audio.
	/// </summary>
	public void aa() {
		//　　声音变量赋值为1
		if(PlayerPrefs.GetInt ("audioOffOn")==0){
			AudioListener.volume = 1;
		}
		//　　声音变量赋值为0
		else{
			AudioListener.volume = 0;
		}
	}
}
