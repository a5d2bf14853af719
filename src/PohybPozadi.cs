/*
 * Slides a UI element left and right around its starting anchored position on a sine wave.
 */
using UnityEngine;

public class PohybPozadi : MonoBehaviour
{
    private RectTransform rectTransform;
    private Vector2 startPos;

    public float moveDistance = 100f;
    public float moveSpeed = 0.2f;

    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
        startPos = rectTransform.anchoredPosition;
    }

    void Update()
    {
        // The offset spans ±moveDistance; one full swing takes 2π/moveSpeed seconds, about 31 s at
        // 0.2.
        float x = Mathf.Sin(Time.time * moveSpeed) * moveDistance;
        rectTransform.anchoredPosition = startPos + new Vector2(x, 0);
    }
}
