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
        float _scale = transform.localScale.x/10;
        while (true)
        {
            Vector3 scale_ = transform.localScale;
            scale_.x = scale_.x - _scale;
            scale_.y = scale_.y - _scale;
            // Only x is tested; this final step is never applied, so the object keeps its last
            // positive scale.
            if (scale_.x <= 0)
            {
                if (destroy && gameObject!=null)
                    Destroy(gameObject);
                yield break;
            }
            else
            {
                transform.localScale = scale_;
                yield return null;
            }
        }
    }
}
