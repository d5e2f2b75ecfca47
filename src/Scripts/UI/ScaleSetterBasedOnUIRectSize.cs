/*
 * Each LateUpdate, copies the RectTransform's width and height into its local x and y scale, with
 * z fixed at 1.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class ScaleSetterBasedOnUIRectSize : MonoBehaviour
{
    RectTransform rectTransform;

    private void Start()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    private void LateUpdate()
    {
        Vector3 thisLocalScale = rectTransform.localScale;
        Rect rect = rectTransform.rect;

        // The scale is written only when it differs, which avoids changing the transform every
        // frame.
        if (thisLocalScale.x != rect.width || thisLocalScale.y != rect.height)
        {
            rectTransform.localScale = new Vector3(rect.width, rect.height, 1f);
        }
    }
}
