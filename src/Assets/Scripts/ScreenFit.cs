/*
 * Scales this sprite on Start to the full view width of the main orthographic camera and to its
 * view height divided by 1.18.
 */
using UnityEngine;

public class ScreenFit : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;

    void Start()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        transform.localScale = new Vector3(1, 1, 1);
        float width = spriteRenderer.sprite.bounds.size.x;
        float height = spriteRenderer.sprite.bounds.size.y;

        float worldScreenHeight = Camera.main.orthographicSize * 2.0f;
        // With an orthographic size of 5 on a 1920 by 1080 screen, the height is 10 world units
        // and the width about 17.78.
        float worldScreenWidth = worldScreenHeight /Screen.height * Screen.width;

        Vector3 scale = new Vector3(1, 1, 1);
        scale.x = worldScreenWidth / width;

        scale.y = worldScreenHeight / height /1.18f;
        print(scale.y);

        transform.localScale = scale;

    }
}
