/*
 * Holds inspector references for a star effect: trail and shine particles, a blurred and a plain
 * image, and curves for scaling in and moving out. It has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG;

public class LevelStar : MonoBehaviour
{
    public ParticleSystem TrailParticle;
    public ParticleSystem ShineParticle;

    public UnityEngine.UI.Image BlurSprite;
    public UnityEngine.UI.Image StarSprite;

    [SerializeField]
    public AnimationCurve StartScaleCurve = AnimationCurve.Linear(0, 0, 1, 0);  //缩放曲线

    [SerializeField]
    public AnimationCurve EndMoveCurve = AnimationCurve.Linear(0, 0, 1, 0);    //移动到背包位置曲线
}
