/*
 * Chooses the scene's background track in Start by matching the loaded scene name to a group. It
 * then loads Musicok/ plus that group's MusicName entry from Resources into the AudioSource. The
 * other methods pause the source, resume it, or fade it by enabling TweenVolume.
 */
using UnityEngine;

public class SetMusic : MonoBehaviour
{

	public string[] MusicName;
	

    // Use this for initialization
    void Start()
    {


		// Groups: L0 to L2 use entry 0, L3 to L6 entry 1, L7 to L10 entry 2, L11 to L16 entry 3
		// and endless entry 4. MusicName therefore needs five entries to cover every group, and
		// any other scene keeps the clip already on the source.
		if (Application.loadedLevelName == "L0" || Application.loadedLevelName == "L1" || Application.loadedLevelName == "L2")
		{
			transform.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Musicok/" + MusicName[0]);
		}
		 if (Application.loadedLevelName == "L3" || Application.loadedLevelName == "L4" || Application.loadedLevelName == "L5" || Application.loadedLevelName == "L6")
		{
			transform.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Musicok/" + MusicName[1]);
		}
		 if (Application.loadedLevelName == "L7" || Application.loadedLevelName == "L8" || Application.loadedLevelName == "L9" || Application.loadedLevelName == "L10")
		{
			transform.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Musicok/" + MusicName[2]);
		}
		 if (Application.loadedLevelName == "L11" || Application.loadedLevelName == "L12" || Application.loadedLevelName == "L13" || Application.loadedLevelName == "L14"
		 || Application.loadedLevelName == "L15" || Application.loadedLevelName == "L16"
		  )
		{
			transform.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Musicok/" + MusicName[3]);
		}

        if (Application.loadedLevelName == "endless")
		{
			transform.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Musicok/" + MusicName[4]);
		}
        

       
    }

    public void VolumeDown()
    {
        this.gameObject.GetComponent<TweenVolume>().enabled = true;
    }
    public void Pausemusic()
    {
        if (this.gameObject.GetComponent<AudioSource>().isPlaying)
        {

            this.gameObject.GetComponent<AudioSource>().Pause();
        }
    }
    public void Startmusic()
    {
        if (!this.gameObject.GetComponent<AudioSource>().isPlaying)
        {

            this.gameObject.GetComponent<AudioSource>().Play();
        }
    }

}
