using UnityEngine;

public class RenderEnable : MonoBehaviour {
    void Update()
    {
        // The renderer turns on when the object comes within 10 ahead of the camera, and then the
        // component removes itself so the check stops running.
        if (transform.position.x < Camera.main.transform.position.x + 10&&!renderer.enabled)
        {
            renderer.enabled = true;
            Destroy(GetComponent<RenderEnable>());
        }
    }
}
