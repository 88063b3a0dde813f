/*
 * Steps a UI Image through the sprites array, showing the next sprite after every spritePerFrame
 * Update calls; at the end it wraps to the first sprite when looping, otherwise halts on the last,
 * and can destroy its object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sprite_Animator : MonoBehaviour
{
    public int spritePerFrame = 6;
    public bool loop = true;
    public bool destroyOnEnd = false;

    public Sprite[] sprites;

    private int index = 0;
    private int frame = 0;

    private Image image;

    void Awake()
    {
        image = GetComponent<Image>();
    }

	// Update is called once per frame
	void Update ()
    {
        if (!loop && index == sprites.Length)
            return;

        frame++;

        // With spritePerFrame 6, frame counts from 1 up to 6, so the sprite changes on every sixth
        // Update.
        if (frame < spritePerFrame)
            return;

        image.sprite = sprites[index];

        frame = 0;
        index++;

        if(index >= sprites.Length)
        {
            if (loop) index = 0;
            if (destroyOnEnd) Destroy(gameObject);
        }
    }
}
