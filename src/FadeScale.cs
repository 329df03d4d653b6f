/*
 * Shrinks x and y scale once per frame in a coroutine, then destroys the object when x would reach
 * zero.
 */
using UnityEngine;
using System.Collections;

public class FadeScale : MonoBehaviour
{
    public bool destroy=true;

    void Start()
    {
        StartCoroutine(Out());
    }

    IEnumerator Out()
    {
        // A tenth of the starting x, also taken off y: an x of 2 shrinks by 0.2 per frame.
        float step = transform.localScale.x/10;
        while (true)
        {
            Vector3 newScale = transform.localScale;
            newScale.x = newScale.x - step;
            newScale.y = newScale.y - step;
            // Only x is tested; this final step is never applied, so the object keeps its last
            // positive scale.
            if (newScale.x <= 0)
            {
                if (destroy && gameObject!=null)
                    Destroy(gameObject);
                yield break;
            }
            else
            {
                transform.localScale = newScale;
                yield return null;
            }
        }
    }
}
