using UnityEngine;

public class RenderEnable : MonoBehaviour {
    void Update()
    {
        // The renderer turns on when the object comes within x < 10, and then the component
        // removes itself so the check stops running.
        if (transform.position.x < 10&&!renderer.enabled)
        {
            renderer.enabled = true;
            Destroy(GetComponent<RenderEnable>());
        }
    }
}
