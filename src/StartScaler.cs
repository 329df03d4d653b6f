/*
 * Grows x and y scale from zero to the object's own scale once per frame in a coroutine, then
 * removes itself: the opposite of FadeScale.
 */
using UnityEngine;
using System.Collections;

public class StartScaler : MonoBehaviour
{
    Vector3 scale;

    void Start()
    {
        scale = transform.localScale;
        transform.localScale = new Vector3(0, 0, scale.z);
        StartCoroutine(In());
    }

    IEnumerator In()
    {
        float step = scale.x/10;
        while (transform.localScale.x + step < scale.x)
        {
            Vector3 newScale = transform.localScale;
            newScale.x += step;
            newScale.y += scale.y/10;
            transform.localScale = newScale;
            yield return null;
        }
        transform.localScale = scale;
        Destroy(this);
    }
}
