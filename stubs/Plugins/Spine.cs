// Stand-in for the Spine runtime (Spine, Spine.Unity): a SkeletonGraphic whose AnimationState
// plays named animations on tracks and raises Complete when one ends; durations are set by the
// host or a test.
using System.Collections.Generic;

namespace Spine
{
    public class TrackEntry
    {
        public int TrackIndex { get; internal set; }
        public string Animation { get; internal set; }
        public bool Loop { get; internal set; }
        public float Duration { get; internal set; }
        public float TrackTime { get; internal set; }
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        private readonly Dictionary<int, TrackEntry> _tracks = new Dictionary<int, TrackEntry>();

        /// <summary>Length in seconds of each animation by name (1 when not given).</summary>
        public readonly Dictionary<string, float> durations = new Dictionary<string, float>();

        public event TrackEntryDelegate Complete;

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            float duration;
            var entry = new TrackEntry
            {
                TrackIndex = trackIndex,
                Animation = animationName,
                Loop = loop,
                Duration = durations.TryGetValue(animationName, out duration) ? duration : 1
            };
            _tracks[trackIndex] = entry;
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            TrackEntry entry;
            return _tracks.TryGetValue(trackIndex, out entry) ? entry : null;
        }

        /// <summary>Moves each track on; an animation reaching its end raises Complete (each loop too).</summary>
        public void Update(float delta)
        {
            foreach (TrackEntry entry in new List<TrackEntry>(_tracks.Values))
            {
                float before = entry.TrackTime;
                entry.TrackTime += delta;
                if (entry.Duration > 0 && (int)(entry.TrackTime / entry.Duration) > (int)(before / entry.Duration))
                {
                    if (!entry.Loop)
                    {
                        _tracks.Remove(entry.TrackIndex);
                    }
                    if (Complete != null)
                    {
                        Complete(entry);
                    }
                }
            }
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonGraphic : UnityEngine.UI.MaskableGraphic
    {
        private AnimationState _state;

        public AnimationState AnimationState
        {
            get { return _state ?? (_state = new AnimationState()); }
        }

        private void Update()
        {
            AnimationState.Update(UnityEngine.Time.deltaTime);
        }
    }
}
