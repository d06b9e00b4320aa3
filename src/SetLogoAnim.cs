/*
 * After any animation of the SkeletonGraphic completes, track 0 is set to loop 'idle'. The graphic
 * comes from the serialized field or, if that is empty, from this GameObject.
 */
using Spine.Unity;
using Spine;
using UnityEngine;

public class SetLogoAnim : MonoBehaviour
{
    [SerializeField]
    SkeletonGraphic _animation;
    // Start is called before the first frame update
    void Start()
    {
        if (_animation == null)
        {
            _animation = gameObject.GetComponent<SkeletonGraphic>();
        }
        _animation.AnimationState.Complete += OnShowAniEnd;
    }

    public void OnShowAniEnd(TrackEntry trackEntry)
    {
        _animation.AnimationState.SetAnimation(0, "idle", true);
    }
}
