using UnityEngine;
using DG.Tweening;

public class CaseScreenFade : MonoBehaviour
{
    bool shown = false;

    //fades the case selection in when it is closed, out and away when it is open
    public void ScreenFadeOut()
    {
        SpriteRenderer fadeRenderer = GetComponent<SpriteRenderer>();
        fadeRenderer.DOKill(false);
        if (!shown)
        {
            shown = true;
            fadeRenderer.color = new Color(fadeRenderer.color.r, fadeRenderer.color.g, fadeRenderer.color.b, 0f);
            fadeRenderer.DOFade(1f, 0.3f);
        }
        else
        {
            shown = false;
            fadeRenderer.DOFade(0f, 0.3f).OnComplete(() =>
            {
                gameObject.SetActive(false);
            });
        }
    }
}
