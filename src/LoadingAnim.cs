/*
 * Whenever any track of the Spine graphic completes an animation, track 0 is switched to the
 * looping Idle2 animation.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Spine.Unity;
using Spine;

public class LoadingAnim : MonoBehaviour
{
    public SkeletonGraphic m_Ani;

    private void Start()
    {
        m_Ani.AnimationState.Complete += ShowAniEnd;
    }

    private void ShowAniEnd(TrackEntry trackEntry)
    {
        m_Ani.AnimationState.SetAnimation(0, "Idle2", true);

    }
}
