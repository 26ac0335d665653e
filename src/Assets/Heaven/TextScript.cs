/*
 * Shakes a transform by a random offset around the local position captured on enable until
 * shakeDuration counts down to zero, then snaps it back. If no transform is assigned, it shakes
 * its own.
 */
using UnityEngine;

public class TextScript : MonoBehaviour
{
    public Transform camTransform;

    Vector3 originalPos;
    public float shakeDuration = 10f;
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1;

    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = GetComponent<Transform>();
        }
    }

    void OnEnable()
    {
        originalPos = camTransform.localPosition;
    }

    private void Update()
    {
        if (shakeDuration > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

            // With the defaults of 10 and 1, the shake lasts about ten seconds.
            shakeDuration -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shakeDuration = 0f;
            camTransform.localPosition = originalPos;
        }
    }
}
