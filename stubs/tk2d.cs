// Stand-in for 2D Toolkit's animated sprite (asset store): only its colour.
using UnityEngine;

public class tk2dAnimatedSprite : MonoBehaviour
{
    public Color color = new Color(1f, 1f, 1f, 1f);
}
