/*
 * Resumes play: re-enables play, restores the saved time scale, resets the animation.
 */
using UnityEngine;

public class TimeRegolarize : MonoBehaviour {

	public void ResumeGame()
    {
        GameManager.canPlay = true;
        Time.timeScale = UIManager.ScaleTime;
        GetComponent<Animator>().Play("None");
    }
}
