/*
 * Scrolls the renderer's main texture sideways without bound; at speed 0.5 the offset is 2 after
 * four seconds.
 */
using UnityEngine;

public class TestScript : MonoBehaviour
{
    public Renderer rend;
    public float scrollSpeed = 0.5f;


    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    void Update()
    {
        float offset = Time.time * scrollSpeed;
        rend.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));

    }
}
