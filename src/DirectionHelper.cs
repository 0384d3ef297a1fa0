using UnityEngine;
using DG.Tweening;

public class DirectionHelper : MonoBehaviour
{
    [Space(10)]
    [Header("Sprites")]
    [Space(5)]
    public SpriteRenderer[] TargetSprites;

    void Start()
    {
        DOTween.defaultAutoKill = true;

        // Needs three children with SpriteRenderers and TargetSprites sized at least three.
        for (int i = 0; i < 3; i++)
        {
            TargetSprites[i] = transform.GetChild(i).GetComponent<SpriteRenderer>();
            TargetSprites[i].color = GamePlay.instance._defaultcolor;
        }
       Fade_0();
    }
    void DefaultColor()
    {
        for (int i = 0; i < 3; i++)
        {
            TargetSprites[i] = transform.GetChild(i).GetComponent<SpriteRenderer>();
            TargetSprites[i].color = GamePlay.instance._defaultcolor;
        }
    }
    void Fade_0()
    {
        // Resetting all three first leaves only the current arrow highlighted.
        DefaultColor();
        // Only the colour tween's completion advances the cycle. It is made after the fade, so it
        // finishes last and the next reset is not overwritten by it.
        TargetSprites[0].DOFade(1, 0.8f);
        TargetSprites[0].DOColor(GamePlay.instance._color, 0.8f).OnComplete(Fade_1);
    }
    void Fade_1()
    {
        DefaultColor();
        TargetSprites[1].DOFade(1, 0.8f);
        TargetSprites[1].DOColor(GamePlay.instance._color, 0.8f).OnComplete(Fade_2);
    }
    void Fade_2()
    {
        DefaultColor();
        // Completing arrow 2 restarts at arrow 0, so the cycle repeats while the object lives.
        TargetSprites[2].DOFade(1, 0.8f);
        TargetSprites[2].DOColor(GamePlay.instance._color, 0.8f).OnComplete(Fade_0);
    }
}
