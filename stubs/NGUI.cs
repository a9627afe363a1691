// Stand-in for NGUI (asset store UI kit): the widgets and members the game's scripts use.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public string spriteName = string.Empty;
    public Color color = new Color(1f, 1f, 1f, 1f);
}

public class UISlicedSprite : UISprite { }

public class UIFilledSprite : UISprite
{
    public float fillAmount = 1f;
}

public class UILabel : MonoBehaviour
{
    public string text = string.Empty;
}

public class UICamera : MonoBehaviour { }

public class UIPanel : MonoBehaviour { }

public class UIRoot : MonoBehaviour
{
    public bool automatic;
}

public class UIButtonScale : MonoBehaviour { }

public class UIButtonColor : MonoBehaviour
{
    public GameObject tweenTarget;
    public Color defaultColor = new Color(1f, 1f, 1f, 1f);
    public Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);

    // The target's sprite takes the normal tint when true, the disabled tint when false.
    public void turnable(bool f)
    {
        UISprite sprite = (tweenTarget != null ? tweenTarget : gameObject).GetComponent<UISprite>();
        if (sprite != null) sprite.color = f ? defaultColor : disabledColor;
    }
}

public static class NGUITools
{
    // Plays the clip on the scene's "NGUI Sound" source, made on first use.
    public static AudioSource PlaySound(AudioClip clip)
    {
        if (clip == null) return null;
        GameObject player = GameObject.Find("NGUI Sound");
        if (player == null) player = new GameObject("NGUI Sound");
        AudioSource source = player.audio != null ? player.audio : player.AddComponent<AudioSource>();
        source.clip = clip;
        source.Play();
        return source;
    }
}
