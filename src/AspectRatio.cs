/*
 * Fixes the attached camera's aspect ratio once at startup. The ratio is picked from the screen's
 * width-to-height ratio, and AR stores a label naming the choice. With Menu set, the ratio is
 * always 16:10.
 */
using UnityEngine;
[ExecuteInEditMode]
public class AspectRatio : MonoBehaviour {
    public string AR;
    public float RAR;
    public bool Menu;
	// Use this for initialization
	void Start () {
            // The float cast comes before the divide, so an integer division cannot truncate the
            // ratio to 1.
            RAR = (float)Screen.width / Screen.height;
            if (!Menu)
            {
                // The bands are checked from widest down. For example, 1280x800 gives 1.6 and
                // lands in 16/10, and 1024x768 gives about 1.33 and falls through to 4/3.
                if (RAR >= 1.7f)
                {
                    camera.aspect = 16f / 9f;
                    AR = "16/9";
                }
                else if (RAR >= 1.6f )
                {
                    camera.aspect = 1.6f;
                    AR = "16/10";
                }
                else if (RAR >= 1.45f)
                {
                    camera.aspect = 1.5f;
                    AR = "3/2";
                }
                else
                {
                    camera.aspect = 4f / 3f;
                    AR = "4/3";
                }
            }
            else 
            {
                    camera.aspect = 1.6f;
                    AR = "16/10";
            }
	}
	
	
}
