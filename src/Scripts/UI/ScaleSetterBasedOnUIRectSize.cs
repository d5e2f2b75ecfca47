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
        Rect rectOfRect = rectTransform.rect;

        if (thisLocalScale.x != rectOfRect.width || thisLocalScale.y != rectOfRect.height)
        {
            rectTransform.localScale = new Vector3(rectOfRect.width, rectOfRect.height, 1f);
        }
    }
}
