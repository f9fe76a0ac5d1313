using UnityEngine;

namespace Doodle_Jump
{
    /// <summary>
    /// The camera group. It follows the player upward and never down, and keeps how far above the
    /// spider it is.
    /// </summary>
    public class GameCam : MonoBehaviour
    {
        public static GameCam Instance { get; private set; }
        public static float spriderDis;

        Transform shakeTr;
        float shakeEndTime;

        void Awake()
        {
            Instance = this;
            shakeTr = transform.Find("Cam/CamShake");
        }

        void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        void LateUpdate()
        {
            GameObject me = GameUlti.GetMeInLevel();
            if (me != null && me.transform.position.y > transform.position.y)
            {
                transform.position = new Vector3(transform.position.x, me.transform.position.y, transform.position.z);
            }
            if (Sprider.instance != null)
            {
                spriderDis = transform.position.y - Sprider.instance.transform.position.y;
            }
            if (shakeTr != null)
            {
                shakeTr.localPosition = Time.time < shakeEndTime
                    ? new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), 0)
                    : Vector3.zero;
            }
        }

        /// <summary>
        /// Shakes for 0.1 s per step of n, and tells the UI.
        /// </summary>
        public void camShake(int n)
        {
            shakeEndTime = Time.time + 0.1f * n;
            NotificationCenter.Instance.PostNotification(this, "CameraShake", n);
        }
    }
}
