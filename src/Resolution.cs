using UnityEngine;

//Script used for determining resolution in the game.
//Code not used.
public class Resolution : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void Awake()
    {
        SpriteRenderer sr = GetComponent<SpriteRenderer>();

        // orthographicSize is half the view height, so it is doubled.
        float worldScreenHeight = Camera.main.orthographicSize * 2;
        Vector2 worldScreenSize = new Vector2(Camera.main.aspect * worldScreenHeight, worldScreenHeight);

        Vector2 spriteSize = sr.sprite.bounds.size;
        Vector2 scale = transform.localScale;

        // The sprite is scaled to fill the longer screen side, e.g. a 16x9 view scales by width
        // over sprite width.
        if (worldScreenSize.x >= worldScreenSize.y)
        {
            scale *= worldScreenSize.x / spriteSize.x;
        }
        else
        {
            scale *= worldScreenSize.y / spriteSize.y;
        }
        transform.localScale = scale;
    }
}
